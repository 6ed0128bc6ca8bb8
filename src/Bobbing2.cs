/*
 * Floats a rigidbody the same way Bobbing does: it lifts the object one unit above waterHeight and
 * springs it to an anchor spawned from anchorPrefab. It then randomly pushes the object, logging
 * each push.
 */
using UnityEngine;

[System.Serializable]
public class Bobbing2 : MonoBehaviour {

	public  float waterHeight;
	public GameObject anchorPrefab;
	public float forcePercentChance = 10;
	public float forceXZMod = .1f;
	public float forceYMod = 5;
	

	public  virtual void Start () {
		if (gameObject.GetComponent(typeof(Rigidbody))==null) {
			Debug.Log("Object not setup properly! attach a rigidBody!");
			gameObject.SetActive(false);			
		}
		
		// The anchor is instantiated after the move, so the spring's rest point is at waterHeight
		// + 1.
		float newWaterHeight = waterHeight + 1;
		Vector3 position = transform.position;
		position.y = newWaterHeight;
		transform.position = position;
        
		
		GameObject bouyancyAnchor;
		bouyancyAnchor = (GameObject)Instantiate(anchorPrefab, transform.position, Quaternion.identity);
		SpringJoint spring;
		spring = (SpringJoint)gameObject.AddComponent(typeof(SpringJoint));
		spring.connectedBody = bouyancyAnchor.rigidbody;
		spring.spring = 4.0F;
		bouyancyAnchor.transform.parent = transform;
	}
	
	public virtual void Update () {
		// With forcePercentChance 10 the test is Random.value > 0.9, so a push lands on about 10%
		// of frames. Raising the field to 100 makes the threshold 0, which gives a push nearly
		// every frame.
		if (Random.value > (100 - forcePercentChance)/100) {
			rigidbody.AddForce(Random.Range(-1.1f, 1.1f) * forceXZMod, Random.Range(-1.1f, 1.1f) * forceYMod, Random.Range(-1.1f, 1.1f) * forceXZMod);
	        // This log fires once per push, so with the default chance it appears on about one
	        // frame in ten.
	        Debug.Log("adding forces");
	    }        
	}
}
