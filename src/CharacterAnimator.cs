/*
 * Drives an Animator from the ThirdPersonController on this object's parent. Each frame it copies
 * grounded state, the jumping flag, and whether moveSpeed exceeds idleThreshHold into the
 * Animator's bool parameters.
 */
using UnityEngine;

[System.Serializable]
public class CharacterAnimator : MonoBehaviour {
	
	public float idleThreshHold = 1;
	private ThirdPersonController characterController;
	private Animator animator;
	
	public virtual void Start () {
		animator = gameObject.GetComponent(typeof(Animator)) as Animator;
		// Requires a parent transform that carries ThirdPersonController, and the Animator on this
		// same object.
		characterController = transform.parent.gameObject.GetComponent(typeof(ThirdPersonController)) as ThirdPersonController;	
	}

	public virtual void Update () {
		// Grounded is taken from canJump.
		if (characterController.canJump == true)
			animator.SetBool("isGrounded", true); 
		else
			animator.SetBool("isGrounded", false);
		
		animator.SetBool("jumping", characterController.jumping);
		
		// The comparison is strict. With idleThreshHold 1, a moveSpeed of exactly 1 still counts
		// as not moving.
		if (characterController.moveSpeed > idleThreshHold)
			animator.SetBool("moving", true); 
		else
			animator.SetBool("moving", false);
	}
}
