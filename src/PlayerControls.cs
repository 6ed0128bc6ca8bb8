using System;
using UnityEngine;

[Serializable]
public class PlayerControls : MonoBehaviour
{
	public KeyCode moveUp;
	
	public KeyCode moveDown;
	
	public KeyCode moveLeft;
	
	public KeyCode moveRight;
	
	public KeyCode moveUp2;
	
	public KeyCode moveDown2;
	
	public KeyCode moveLeft2;
	
	public KeyCode moveRight2;
	
	public float speed = (float) 10;
	
	/// <summary>
	/// Each axis is set every frame, so with no key held the body stops on that axis at once.
	/// </summary>
	public virtual void Update()
	{
		// Up wins over down, and left over right, when both are held.
		if (Input.GetKey(moveUp) || Input.GetKey(moveUp2))
		{
			float y = speed;
			Vector2 velocity = rigidbody2D.velocity;
			velocity.y = y;
			rigidbody2D.velocity = velocity;
		}
		else if (Input.GetKey(moveDown) || Input.GetKey(moveDown2))
		{
			float y = (float) -1 * speed;
			Vector2 velocity = rigidbody2D.velocity;
			velocity.y = y;
			rigidbody2D.velocity = velocity;
		}
		else
		{
			// The int 0 is widened to float when assigned.
			int y = (int) 0;
			Vector2 velocity = rigidbody2D.velocity;
			velocity.y = y;
			rigidbody2D.velocity = velocity;
		}
		if (Input.GetKey(moveLeft) || Input.GetKey(moveLeft2))
		{
			float x = (float) -1 * speed;
			Vector2 velocity = rigidbody2D.velocity;
			velocity.x = x;
			rigidbody2D.velocity = velocity;
		}
		else if (Input.GetKey(moveRight) || Input.GetKey(moveRight2))
		{
			float x = speed;
			Vector2 velocity = rigidbody2D.velocity;
			velocity.x = x;
			rigidbody2D.velocity = velocity;
		}
		else
		{
			int x = (int) 0;
			Vector2 velocity = rigidbody2D.velocity;
			velocity.x = x;
			rigidbody2D.velocity = velocity;
		}
	}
}
