/*
 * Forces the object's material alpha to 1 once at start, making it fully opaque.
 */
using UnityEngine;

[System.Serializable]
public class AlphaFix : MonoBehaviour {
	
	public virtual void Start () {
		Color color = renderer.material.color;
		color.a = 1;
		renderer.material.color = color;
	}
}
