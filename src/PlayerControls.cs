/*
 * Sets a 2D rigidbody's velocity every frame from two key bindings per direction. Each axis
 * becomes speed, minus speed or zero, so motion stops at once on release. A diagonal reaches about
 * 14.1 at a speed of 10.
 */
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
	
	public float speed = 10;
	
	public virtual void Update()
	{
		// When up and down are held together, up wins because the else-if skips the second check;
		// left likewise wins over right.
		if (Input.GetKey(moveUp) || Input.GetKey(moveUp2))
		{
			Vector2 velocity = rigidbody2D.velocity;
			velocity.y = speed;
			rigidbody2D.velocity = velocity;
		}
		else if (Input.GetKey(moveDown) || Input.GetKey(moveDown2))
		{
			Vector2 velocity = rigidbody2D.velocity;
			velocity.y = -speed;
			rigidbody2D.velocity = velocity;
		}
		else
		{
			Vector2 velocity = rigidbody2D.velocity;
			velocity.y = 0;
			rigidbody2D.velocity = velocity;
		}
		if (Input.GetKey(moveLeft) || Input.GetKey(moveLeft2))
		{
			Vector2 velocity = rigidbody2D.velocity;
			velocity.x = -speed;
			rigidbody2D.velocity = velocity;
		}
		else if (Input.GetKey(moveRight) || Input.GetKey(moveRight2))
		{
			Vector2 velocity = rigidbody2D.velocity;
			velocity.x = speed;
			rigidbody2D.velocity = velocity;
		}
		else
		{
			Vector2 velocity = rigidbody2D.velocity;
			velocity.x = 0;
			rigidbody2D.velocity = velocity;
		}
	}
}
