/*
 * Grows the object uniformly from its current x scale to finalScale, and shrinks it back to the x
 * scale recorded in Start, one step per frame when run as coroutines.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ScaleOverTime : MonoBehaviour
{
	public float seconds = 10;
	
	public float finalScale = 5;
	
	public Vector3 startScale;
	
	public virtual void Start()
	{
		startScale = transform.localScale;
	}
	
	public virtual IEnumerator ScaleUp()
	{
		var i = transform.localScale.x;
		while (i < finalScale)
		{
			transform.localScale = new Vector3(i, i, i);
			yield return null;
			// Each step is (finalScale - startScale.x) * deltaTime / seconds, so going from 1 to 5
			// over 10 seconds advances 0.4 per second.
			i = i + (finalScale - startScale.x) / (seconds / Time.deltaTime);
		}
	}
	
	public virtual IEnumerator ScaleDown()
	{
		var i = transform.localScale.x;
		while (i > startScale.x)
		{
			transform.localScale = new Vector3(i, i, i);
			yield return null;
			i = i - (finalScale - startScale.x) / (seconds / Time.deltaTime);
		}
	}
}
