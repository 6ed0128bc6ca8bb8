/*
 * Cycles a mole between down and up positions on random timers. Update starts one coroutine at a
 * time, gated by processing. The down phase decides whether the mole pops up, and the up phase
 * drops it back. percentage and modifier change over time to shape the pop-up odds and how long
 * the mole stays up.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MoleBehavior : MonoBehaviour {
	 
	public float downTime = 2.5f;
	public float percentage = 100;
	public float modifier = 1;
	public bool isUp;
	public bool processing;


	public virtual void Start () {
		isUp = false;
	}
	
	public virtual void Update () {
		// processing stays true while a coroutine waits, so no second cycle overlaps it.
		if (processing == false) {
			if (isUp == true) {
				StartCoroutine(isUpFunction());
			}
			else {
				StartCoroutine(isDownFunction());
			}
		}
	} 
	/// <summary>
	/// After a random wait the mole is lowered to local y -1.30 and its WackAMoleTrigger is reset.
	/// </summary>
	public virtual IEnumerator isUpFunction() {
		processing = true;
		// The wait is (r1*r2*r3*4*downTime + downTime/4)*percentage/100. With downTime 2.5 and
		// percentage 100 it spans 0.625 to 10.625 s, skewed short because it is a product of three
		// uniform values.
		yield return new WaitForSeconds((Random.value*Random.value*Random.value*4*downTime+ downTime/4)*percentage/100);
		processing = false;			
		isUp = false;
		float down = -1.30f;
		Vector3 position = this.transform.localPosition;
		position.y = down;
		this.transform.localPosition = position;
		(this.gameObject.GetComponent(typeof(WackAMoleTrigger)) as WackAMoleTrigger).triggered = false;
	}
	public virtual IEnumerator isDownFunction() {
		processing = true;
		// Each down cycle waits downTime/4 to 1.25*downTime, which is 0.625 to 3.125 s with the
		// default.
		yield return new WaitForSeconds((Random.value*downTime+downTime/4));		// random mole "cycle"
		processing = false;
		// percentage falls by 5 each down cycle while it is above 10. With a start of 100: 95,
		// then a 95% pop-up chance, and a pop-up adds 5*1 to reach 100.
		if (percentage > 10) percentage -= 5;
		if (Random.value*100 < percentage) {
			isUp = true;	
			float up = -0.30f;
			Vector3 position = this.transform.localPosition;
			position.y = up;
			this.transform.localPosition = position;
			percentage +=5*modifier;
			// modifier falls by 0.05 per pop-up, so later pop-ups add less to percentage.
			if (modifier >= 0.05f) modifier-=0.05f;
		}
	
	}
}
