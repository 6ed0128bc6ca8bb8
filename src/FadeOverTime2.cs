/*
 * Fades the renderer's material alpha down (Fade) or up (Fill) in steps, then sets faded or
 * filled. FadeDelay starts Fade after a delay. Unlike FadeOverTime, it has no renderer check.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FadeOverTime2 : MonoBehaviour {

	public float fadeTime = 1;
	public int fadeSteps = 20;
	
	public bool faded = false;
	public bool filled = false;
	
	public virtual void Start() {
	}

	public virtual IEnumerator Fade() {
		float currentTime = 1.0f;
		
		// The alpha step and the wait are both fadeTime/fadeSteps. With the defaults, alpha goes
		// 1, 0.95, 0.90 … down to about 0 over roughly one second.
		while (currentTime >= 0) {
			Color modColor = renderer.material.color;
			modColor.a = currentTime;
			renderer.material.color = modColor;
			yield return new WaitForSeconds(fadeTime/fadeSteps);
			
			currentTime-=fadeTime/fadeSteps;			
			}
		faded = true;
		Debug.Log("faded set");
	} 	
	public virtual IEnumerator Fill() {
		float currentTime = 0;
		
		// Alpha rises from 0 by the same step and stops once it passes 1.
		while (currentTime <= 1.0f) {

			Color modColor = renderer.material.color;
			modColor.a = currentTime;
			renderer.material.color = modColor;
			yield return new WaitForSeconds(fadeTime/fadeSteps);
			
			currentTime+=fadeTime/fadeSteps;
			}
		filled = true;
	}
	/// <summary>
	/// The wait runs here, and the fade itself runs as a separate coroutine.
	/// </summary>
	public virtual IEnumerator FadeDelay(float delay) {
		yield return new WaitForSeconds(delay);
		StartCoroutine(Fade());
	}
}
