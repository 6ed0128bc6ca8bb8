// Plain stand-ins for the engine's standard-asset scripts, not the real ones: MonoBehaviours that
// hold what the scripts in src/ read and set, and do nothing of their own.
using UnityEngine;

public class SmoothLookAt : MonoBehaviour
{
	public Transform target;
}

public class ThirdPersonController : MonoBehaviour
{
	public bool canJump = true;
	public bool jumping;
	public float moveSpeed;
}

public class ThirdPersonCamera : MonoBehaviour
{
}
