using UnityEngine;

[System.Serializable]
public class Movement : MonoBehaviour {
	
	public float speed = 2.5f;
	public float deleteTime = 25;
	public Vector3 moveDirection = new Vector3(0,0,1);	

	// Update is called once per frame
	public virtual void Update () 
	{ 
		Vector3 velocity;
		// Only nonzero axes of moveDirection are forced to the set speed; zero axes keep their
		// physics velocity.
		if (moveDirection.x != 0) {
			velocity = rigidbody.velocity;
			velocity.x = moveDirection.x * speed;
			rigidbody.velocity = velocity;
		}
		if (moveDirection.y != 0) {
			velocity = rigidbody.velocity;
			velocity.y = moveDirection.y * speed;
			rigidbody.velocity = velocity;
		}
		if (moveDirection.z != 0) {
			velocity = rigidbody.velocity;
			velocity.z = moveDirection.z * speed;
			rigidbody.velocity = velocity;
		}
		
		//semi full sail movements
		velocity = rigidbody.velocity;
		// Adds a small random drift on each axis; the difference of two Random.value calls lies in
		// (-1, 1) and is centred on zero.
		velocity.x = rigidbody.velocity.x + 0.01f*speed*(Random.value - Random.value)*Time.deltaTime;
		rigidbody.velocity = velocity;
		velocity = rigidbody.velocity;
		velocity.y = rigidbody.velocity.y + 0.01f*speed*(Random.value - Random.value)*Time.deltaTime;		
		rigidbody.velocity = velocity;
		velocity = rigidbody.velocity;
		velocity.z = rigidbody.velocity.z + 0.01f*speed*(Random.value - Random.value)*Time.deltaTime;
		rigidbody.velocity = velocity;
		
		// Requires a FadeOverTime on the same object; once its fade completes the object is
		// removed, with sound about four times in ten, played from a point so it outlasts the object.
		if ((gameObject.GetComponent(typeof(FadeOverTime)) as FadeOverTime).faded == true) {
			if (Random.value > 0.6f) AudioSource.PlayClipAtPoint(audio.clip, transform.position, audio.volume);
			Destroy(gameObject);
			}
	}
	
	public virtual void Start() {
	}
}
