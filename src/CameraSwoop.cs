/*
 * Moves this camera between the positions of a follow camera and an overhead camera. The SwoopIn
 * and SwoopOut coroutines each lerp over swoopSteps waits while SmoothLookAt aims at the kid or at
 * the overhead target. SmoothLookAt is turned off again when the swoop ends. Each swoop stamps
 * failSafeTimer and records its direction in tOut, then sets movementFailed when it finishes.
 * Update then snaps the camera exactly onto the destination, because the lerp stops short of it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CameraSwoop : MonoBehaviour {

	public GameObject kidObject;
	public GameObject adultObject;
	public GameObject followCamera;
	public GameObject overheadCamera;
	public GameObject overheadLookTarget;
	
	public float swoopTime = 5;
	/// <summary>
	/// Sets the granularity of both the wait per step (swoopTime/swoopSteps) and the lerp step
	/// (1/swoopSteps).
	/// </summary>
	public float swoopSteps = 100;	
	
	/// <summary>
	/// Set true when a swoop finishes, and cleared by Update once the final snap is done.
	/// </summary>
	public bool movementFailed = false;
	public float failSafeTimer = 0;
	public float failSafeDelay = 3;
	/// <summary>
	/// true after SwoopOut and false after SwoopIn; it picks which camera position Update snaps to.
	/// </summary>
	private bool tOut;

	/// <summary>
	/// Requires SmoothLookAt on this object. It stays off except during a swoop.
	/// </summary>
	public virtual void Start () {
		(gameObject.GetComponent(typeof(SmoothLookAt)) as SmoothLookAt).enabled = false;
	}

	public virtual void Update () {
		// The snap fires once movementFailed is set and failSafeDelay seconds have passed since
		// the swoop began. With swoopTime 5 and failSafeDelay 3, the swoop already takes longer
		// than the delay, so the snap happens on the frame after it ends.
		if (Time.time - failSafeDelay > failSafeTimer && movementFailed == true) {
			if (tOut == true)
				transform.position = overheadCamera.transform.position;
			else
				transform.position = followCamera.transform.position;		
			movementFailed = false;		
			}
	}
	/// <summary>
	/// Both camera positions are re-read on each step, so a moving follow camera is tracked while
	/// the swoop runs.
	/// </summary>
	public virtual IEnumerator SwoopIn() {
		tOut = false;		
		failSafeTimer = Time.time;
		float i = 0.00f;
		while (i < 1.00f) {
			transform.position = Vector3.Lerp(overheadCamera.transform.position, followCamera.transform.position, i);
			yield return new WaitForSeconds(swoopTime/swoopSteps);
			// SmoothLookAt is switched on only after the first wait and aimed at the kid. It is
			// re-enabled on later steps if something else turns it off.
			if ((gameObject.GetComponent(typeof(SmoothLookAt)) as SmoothLookAt).enabled == false) {
				(gameObject.GetComponent(typeof(SmoothLookAt)) as SmoothLookAt).enabled = true;
				(gameObject.GetComponent(typeof(SmoothLookAt)) as SmoothLookAt).target = kidObject.transform;
				}
			// i grows by 1/swoopSteps per wait of swoopTime/swoopSteps, so the swoop lasts
			// swoopTime and the lerp ends near the target rather than at it.
			i += 1/swoopSteps;
			}	
		(gameObject.GetComponent(typeof(SmoothLookAt)) as SmoothLookAt).enabled = false;
		movementFailed = true;
			
	}
	/// <summary>
	/// Mirrors SwoopIn in reverse. It lerps from the follow camera to the overhead camera and looks
	/// at overheadLookTarget.
	/// </summary>
	public virtual IEnumerator SwoopOut() {
		tOut = true;
		failSafeTimer = Time.time;
		float i = 0.00f;
		while (i < 1.00f) {
			transform.position = Vector3.Lerp(followCamera.transform.position, overheadCamera.transform.position, i);
			yield return new WaitForSeconds(swoopTime/swoopSteps);
			if ((gameObject.GetComponent(typeof(SmoothLookAt)) as SmoothLookAt).enabled == false) {
				(gameObject.GetComponent(typeof(SmoothLookAt)) as SmoothLookAt).enabled = true;
				(gameObject.GetComponent(typeof(SmoothLookAt)) as SmoothLookAt).target = overheadLookTarget.transform;
				}	
			i += 1/swoopSteps;
			}	
		(gameObject.GetComponent(typeof(SmoothLookAt)) as SmoothLookAt).enabled = false;
		// Hands the final placement to Update's snap using the overhead position, since tOut is
		// true.
		movementFailed = true;
	}			
}
