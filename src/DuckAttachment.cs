/*
 * Holds a rigidbody on a spring to another object and gives it random pushes. Start lifts it one
 * unit above waterHeight and joins it to attachToObject's rigidbody with a SpringJoint, and Update
 * nudges it on some frames.
 */
using System;
using UnityEngine;

[Serializable]
public class DuckAttachment : MonoBehaviour
{
	public GameObject attachToObject;
	
	public float springStrength = 0;
	
	public float waterHeight = 0;
	
	public float forcePercentChance = 10;
	
	public float forceXZMod = 0.1f;
	
	public float forceYMod = 5;
	
	public float dampening = 5.0f;

	public virtual void Start()
	{
		if ((gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody) == null)
		{
			Debug.Log("Object not setup properly! attach a rigidBody!");
			gameObject.SetActive(false);
		}
		float startHeight = waterHeight + 1;
		Vector3 position = transform.position;
		position.y = startHeight;
		transform.position = position;
		SpringJoint spring = gameObject.AddComponent(typeof(SpringJoint)) as SpringJoint;
		spring.connectedBody = attachToObject.rigidbody;
		spring.spring = springStrength;
		spring.damper = dampening;
	}
	
	public virtual void Update()
	{
		// The test passes only when Random.value exceeds (100 - forcePercentChance) / 100, so with
		// 10 about one frame in ten gets a push, and 0 or less gives none.
		if (!(UnityEngine.Random.value <= (100 - forcePercentChance) / 100)) 
		{
			rigidbody.AddForce(UnityEngine.Random.Range(-1.1f, 1.1f) * forceXZMod, UnityEngine.Random.Range(-1.1f, 1.1f) * forceYMod, UnityEngine.Random.Range(-1.1f, 1.1f) * forceXZMod);
			Debug.Log("adding forces");
		}
	}
}
