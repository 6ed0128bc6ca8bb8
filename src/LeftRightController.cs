/*
 * Moves this object sideways from key events in OnGUI. When decayFactor rounds down to zero at two
 * decimals, each arrow key press jumps moveSpeed units. Otherwise arrow or A/D presses set an
 * acceleration that each GUI event adds into a decaying, capped speed.
 */
using System;
using UnityEngine;

[Serializable]
public class LeftRightController : MonoBehaviour
{
	public float moveSpeed = 1;
	
	public float decayFactor = 0.9f;
	
	private float xSpeed = 0;
	
	private int acceleration = 0;

	public virtual void Start()
	{
		
	}

 
	 public virtual void OnGUI()
    {
        Event e = Event.current;
        // A decayFactor of 0.009 still counts as zero here, because 0.9 floors to 0.
        if (Mathf.Floor(decayFactor * 100) / 100 == 0)
        {
            if (e.type == EventType.KeyDown)
            {
                if (e.keyCode == KeyCode.LeftArrow) transform.position = new Vector3(transform.position.x - moveSpeed, transform.position.y, transform.position.z);
                if (e.keyCode == KeyCode.RightArrow) transform.position = new Vector3(transform.position.x + moveSpeed, transform.position.y, transform.position.z);
            }
        } else
        {
            
            if (e.type == EventType.KeyDown)
            {
                // The cast to int drops fractions, so moveSpeed 1 gives -2 or 2 and moveSpeed 1.5
                // gives -2 or 2 as well.
                if (e.keyCode == KeyCode.LeftArrow || e.keyCode == KeyCode.A) acceleration = (int) (-1 - moveSpeed);
                if (e.keyCode == KeyCode.RightArrow || e.keyCode == KeyCode.D) acceleration = (int) (1 + moveSpeed);
            } else if (e.type == EventType.KeyUp)
            {
                if (e.keyCode == KeyCode.LeftArrow || e.keyCode == KeyCode.RightArrow || e.keyCode == KeyCode.A || e.keyCode == KeyCode.D) acceleration = 0;
            }
            

            xSpeed += acceleration;
            xSpeed *= decayFactor;

            // Speeds under 0.02 snap to zero and the rest are capped at ±0.1. With acceleration 2
            // and decay 0.9, the speed is 1.8 before the cap, so the object moves 0.1 per event.
            if (Mathf.Abs(xSpeed) < 0.02f) xSpeed = 0;

            xSpeed = Mathf.Max(Mathf.Min(xSpeed, 0.1f), -0.1f);

            float curX = transform.position.x + xSpeed;
            transform.position = new Vector3(curX, transform.position.y, transform.position.z);
        }
    }

	public virtual void Update()
	{
	}
}
