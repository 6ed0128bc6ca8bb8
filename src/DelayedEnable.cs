/*
 * Provides coroutines that wait delay seconds and then activate or deactivate the target object,
 * or enable or disable one of its components. Callers must run each through StartCoroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DelayedEnable : MonoBehaviour {
	
	public GameObject target;
	public float delay = 5;
	
	public virtual IEnumerator Activate() {
		yield return new WaitForSeconds(delay);
		
		target.SetActive(true);	
	}
	
	/// <summary>
	/// name is passed to GetComponent(string) and the result is cast to Behaviour, so the named
	/// component must derive from Behaviour to be toggled.
	/// </summary>
	public virtual IEnumerator ActivateScript(string name) {
		yield return new WaitForSeconds(delay);
		
		(target.GetComponent(name) as Behaviour).enabled = true;		
	}
	
	public virtual IEnumerator Deactivate() {
		yield return new WaitForSeconds(delay);
		
		target.SetActive(false);		
	}
	
	/// <summary>
	/// This is the counterpart of ActivateScript with the same lookup, but it disables the
	/// component.
	/// </summary>
	public virtual IEnumerator DeactivateScript(string name) {
		yield return new WaitForSeconds(delay);
		
		(target.GetComponent(name) as Behaviour).enabled = false;
	}
}
