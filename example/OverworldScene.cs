/*
 * Builds in code a whole overworld scene with one minigame and keeps each object in a readonly
 * field. The player character gets WASD and arrow-key controls. The kid starts hidden. The camera
 * gets a CameraSwoop wired between the kid, the character, two fixed camera points and the ground.
 * The bath transition is given the overworld, character, camera and kid, and the mission point's
 * MissionSelect is pointed at that transition.
 */
using UnityEngine;

/// <summary>
/// What an overworld scene with one minigame holds, built in code with the fields a scene would set:
/// the overworld and its character, a mission point, the minigame's SceneTransition object with a
/// piece under it, the kid, and the camera with the two places it swoops between.
/// </summary>
public class OverworldScene
{
	/// <summary>
	/// Every field is assigned once in the constructor, so a test can reach any piece of the scene
	/// by name.
	/// </summary>
	public readonly GameObject overWorld, ground, signpost, character, missionPoint, transition, tub, kid, cam, followCamera, overheadCamera;

	public OverworldScene()
	{
		overWorld = new GameObject("OverWorld");
		ground = Under(overWorld, new GameObject("Ground"));
		ground.AddComponent<Renderer>();
		ground.AddComponent<FadeOverTime>();
		// Has no FadeOverTime, so the transfers only log it.
		signpost = Under(overWorld, new GameObject("Signpost"));

		character = new GameObject("Character");
		character.AddComponent<Renderer>();
		character.AddComponent<FadeOverTime>();
		character.AddComponent<Rigidbody2D>();
		character.AddComponent<Collider>();
		PlayerControls controls = character.AddComponent<PlayerControls>();
		controls.moveUp = KeyCode.W;
		controls.moveDown = KeyCode.S;
		controls.moveLeft = KeyCode.A;
		controls.moveRight = KeyCode.D;
		controls.moveUp2 = KeyCode.UpArrow;
		controls.moveDown2 = KeyCode.DownArrow;
		controls.moveLeft2 = KeyCode.LeftArrow;
		controls.moveRight2 = KeyCode.RightArrow;

		kid = new GameObject("Kid");
		kid.AddComponent<Renderer>();
		kid.AddComponent<FadeOverTime>();
		kid.AddComponent<Collider>();
		// The kid's three scripts are disabled and the kid is set inactive, so the engine's frame
		// loop skips their Start and Update until both are turned on.
		kid.AddComponent<ThirdPersonCamera>().enabled = false;
		kid.AddComponent<ThirdPersonController>().enabled = false;
		kid.AddComponent<LeftRightController>().enabled = false;
		kid.SetActive(false);

		followCamera = new GameObject("FollowCamera");
		followCamera.transform.position = new Vector3(0, 3, -6);
		overheadCamera = new GameObject("OverheadCamera");
		overheadCamera.transform.position = new Vector3(0, 40, -20);
		cam = new GameObject("Camera");
		// The camera begins at the overhead point, (0, 40, -20).
		cam.transform.position = overheadCamera.transform.position;
		cam.AddComponent<SmoothLookAt>();
		CameraSwoop swoop = cam.AddComponent<CameraSwoop>();
		swoop.kidObject = kid;
		swoop.adultObject = character;
		swoop.followCamera = followCamera;
		swoop.overheadCamera = overheadCamera;
		swoop.overheadLookTarget = ground;

		transition = new GameObject("BathTransition");
		SceneTransition sceneTransition = transition.AddComponent<SceneTransition>();
		sceneTransition.overWorld = overWorld;
		sceneTransition.overWorldCharacter = character;
		sceneTransition.cam = cam;
		sceneTransition.kidCharacter = kid;
		transition.AddComponent<DelayedEnable>();
		tub = Under(transition, new GameObject("Tub"));
		ScaleOverTime scale = tub.AddComponent<ScaleOverTime>();
		scale.seconds = 2;
		scale.finalScale = 3;
		// The tub starts inactive, and the engine refuses to start a coroutine on an inactive
		// object.
		tub.SetActive(false);

		missionPoint = new GameObject("MissionPoint");
		missionPoint.transform.position = new Vector3(5, 5, 0);
		// The mission point's collider is a trigger.
		missionPoint.AddComponent<Collider>().isTrigger = true;
		MissionSelect mission = missionPoint.AddComponent<MissionSelect>();
		mission.sceneTransition = transition;
		mission.button1Text = "Bath time";
		mission.button2Text = "Nap";
	}

	/// <summary>
	/// Returns the child, so that making and parenting an object fit into one assignment.
	/// </summary>
	public static GameObject Under(GameObject parent, GameObject child)
	{
		child.transform.parent = parent.transform;
		return child;
	}
}
