/*
 * Fades the renderer's material alpha down to about 0 (Fade) or up to about 1 (Fill), one step per
 * wait. Each finishes by setting faded or filled. FadeDelay starts Fade after a given delay.
 * Movement polls faded to remove the object, and BubbleSpawner2 calls FadeDelay on spawned
 * bubbles.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FadeOverTime : MonoBehaviour {

	public float fadeTime = 1;
	public int fadeSteps = 20;
	
	public bool faded = false;
	public bool filled = false;
	
	public virtual void Start() {
	}

	public virtual IEnumerator Fade() {
		// Without a renderer the coroutine ends at once, so faded never becomes true.
		if (renderer != null) {
			float currentTime = 1.0f;
			
			// Alpha drops by fadeTime/fadeSteps per wait of the same length. With 1 and 20 that is
			// 0.05 every 0.05 s, and any fadeTime gives about one second in total.
			while (currentTime >= 0) {
				Color modColor = renderer.material.color;
				modColor.a = currentTime;
				renderer.material.color = modColor;
				yield return new WaitForSeconds(fadeTime/fadeSteps);
				
				currentTime-=fadeTime/fadeSteps;			
				}
			// Movement destroys the object once this flag is set.
			faded = true;
			Debug.Log("faded set");
		}
	} 	
	public virtual IEnumerator Fill() {
		if (renderer != null) {
			float currentTime = 0;
			
			// This mirrors Fade: alpha climbs by fadeTime/fadeSteps per wait until it passes 1.
			while (currentTime <= 1.0f) {
	
				Color modColor = renderer.material.color;
				modColor.a = currentTime;
				renderer.material.color = modColor;
				yield return new WaitForSeconds(fadeTime/fadeSteps);
				
				currentTime+=fadeTime/fadeSteps;
				}
			filled = true;
		}
	}
	/// <summary>
	/// FadeDelay waits delay seconds and then starts Fade as a separate coroutine, so it finishes
	/// before the fade does.
	/// </summary>
	public virtual IEnumerator FadeDelay(float delay) {
		yield return new WaitForSeconds(delay);
		StartCoroutine(Fade());
	}
}
