/*
 * Keeps a rigidbody floating near a water level. At start it lifts the object to one unit above
 * waterHeight, spawns an anchor from anchorPrefab at that spot, and ties the object to the
 * anchor's rigidbody with a spring joint. After that, on some frames it pushes the object with a
 * random force that is larger vertically than sideways.
 */
using UnityEngine;

[System.Serializable]
public class Bobbing : MonoBehaviour {

	public  float waterHeight;
	public GameObject anchorPrefab;
	public float forcePercentChance = 10;
	public float forceXZMod = .1f;
	public float forceYMod = 5;

	public virtual void Start () {
		if (gameObject.GetComponent(typeof(Rigidbody))==null) {
			Debug.Log("Object not setup properly! attach a rigidBody!");
			gameObject.SetActive(false);			
		}
		
		// The object starts one unit above waterHeight, and the anchor is created at that raised
		// position, so the spring settles around it.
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

		// forcePercentChance is a float, so the division keeps fractions. With 10 the threshold is
		// (100-10)/100 = 0.9, so roughly one frame in ten gets a push.
		if (Random.value > (100 - forcePercentChance)/100) {
			// Each axis gets a random factor in [-1.1, 1.1]. With the defaults, sideways pushes
			// stay within ±0.11 and vertical ones within ±5.5.
			rigidbody.AddForce(Random.Range(-1.1f, 1.1f) * forceXZMod, Random.Range(-1.1f, 1.1f) * forceYMod, Random.Range(-1.1f, 1.1f) * forceXZMod);
	    }        
	}
}
