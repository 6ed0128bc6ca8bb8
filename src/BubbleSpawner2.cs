/*
 * Spawns rows of bubbles from this object's position along spreadDirection, leaving one random
 * slot empty in each row. Each bubble's FadeOverTime is given a random delay before it fades. Fill
 * rate and row frequency both ramp up over time, and a sound plays on random frames.
 */
using UnityEngine;

[System.Serializable]
public class BubbleSpawner2 : MonoBehaviour {
	public float percentage = 25;
	public GameObject thePrefab;
	public float Spacing = 10;
	public int numberOfBubbles = 7;
	public float maxDelete = 10;
	public int rampSpeed = 10;
	public int counter = 0;
	public int rowSpacing = 200;
	public Vector3 spreadDirection = new Vector3(1,0,0);
	
	public virtual void Update () {
		counter++;
		// Plays the attached audio on about 1% of frames.
		if (Random.value > 0.99f)
			audio.Play();
		if (counter%rowSpacing == 0) {
			if (percentage < 100) percentage+=1;
			int bubbleMod = (numberOfBubbles-1)/2;
			// skipped falls in [-bubbleMod, numberOfBubbles-bubbleMod). For example, with 7
			// bubbles it lies in [-3, 4).
			float skipped = Random.value*(numberOfBubbles)-bubbleMod;
			for (int i = -1*bubbleMod; i <= bubbleMod; i++) {
				// A slot is left empty when skipped lies within [i, i+1]. With skipped = 0.4 only
				// slot 0 is skipped; an exact integer such as 1.0 empties two slots, 0 and 1.
				if (i > skipped || i+1 < skipped) {					
					GameObject bubble = (GameObject)Instantiate(thePrefab, transform.position + i*Spacing*spreadDirection, transform.rotation);
					// The prefab must carry FadeOverTime. The delay is r*(max - p*max) + p*max,
					// with r = Random.value squared and p = percentage/100, so it spans [p*max,
					// max). At percentage 25 and maxDelete 10, that is 2.5 to 10 seconds, weighted
					// toward the short end.
					StartCoroutine(((FadeOverTime) bubble.gameObject.GetComponent(typeof(FadeOverTime))).FadeDelay( (Random.value*Random.value)*(maxDelete - percentage/100*maxDelete) +  percentage/100*maxDelete));
				}
			}
		}
		// Every 200 frames rowSpacing drops by rampSpeed while it exceeds 1.2*rampSpeed. With
		// defaults it goes 200, 190, … 20, then stops at 10. A changed rowSpacing can shift or
		// skip the next counter%rowSpacing hit.
		if (counter%200 == 0 && rowSpacing > rampSpeed*1.2f)
			rowSpacing-=rampSpeed;				
	}
}
