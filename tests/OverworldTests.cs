/*
 * Drives a built overworld scene through held keys, trigger messages, button clicks and timed
 * steps, and checks what the character, the mission point and the scene transition do. The theory
 * checks that only the hot button of the two drawn starts the minigame. The last test follows
 * TransferIn over 6.5 s of engine time, from the overworld fading to the kid's controls coming on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OverworldTests : EngineTest
{
	[Fact]
	public void EitherKeySetMovesTheCharacterAtSpeedAndStopsWithNoKeyHeld()
	{
		GameObject character = new OverworldScene().character;
		Engine.Hold(KeyCode.W);
		Engine.Hold(KeyCode.RightArrow);
		Engine.Step();
		// W and RightArrow together give 10 on each axis, not a vector scaled back to length 10.
		Assert.Equal(new Vector2(10, 10), Get<Rigidbody2D>(character).velocity);
		// The expected 0.2 is the speed 10 times one 0.02 s step, compared to four decimal places.
		Assert.Equal(0.2f, character.transform.position.x, 4);

		// Up beats down, left beats right.
		Engine.Hold(KeyCode.DownArrow);
		Engine.Hold(KeyCode.A);
		Engine.Step();
		Assert.Equal(new Vector2(-10, 10), Get<Rigidbody2D>(character).velocity);

		// With every held key released, one step brings the velocity straight to zero.
		foreach (KeyCode key in new[] { KeyCode.W, KeyCode.RightArrow, KeyCode.DownArrow, KeyCode.A }) Engine.Release(key);
		Engine.Step();
		Assert.Equal(new Vector2(0, 0), Get<Rigidbody2D>(character).velocity);
	}

	[Theory]
	[InlineData(minigameButtonID.top, "Bath time", true)]
	[InlineData(minigameButtonID.top, "Nap", false)]
	[InlineData(minigameButtonID.bottom, "Nap", true)]
	public void OnlyTheHotButtonStartsTheMinigameAndTheOtherShowsTheMessage(minigameButtonID hotButton, string pressed, bool starts)
	{
		OverworldScene scene = new OverworldScene();
		MissionSelect mission = Get<MissionSelect>(scene.missionPoint);
		mission.hotButton = hotButton;
		// A step before the trigger shows nothing is drawn while the character is outside the
		// mission point.
		Engine.Step();
		Assert.Empty(GUI.drawn);

		scene.missionPoint.SendMessage("OnTriggerEnter", Get<Collider>(scene.character));
		Engine.Step();
		Assert.Equal(new[] { "Bath time", "Nap" }, GUI.drawn.Select(d => d.text));

		// Click finds the button among what the previous step drew, so it must follow that step.
		Click(pressed);
		Engine.Step();
		Assert.Equal(starts, scene.kid.activeSelf);
		Assert.Equal(starts, !Get<PlayerControls>(scene.character).enabled);
		// A wrong press puts nonMiniGameMessage in the log and makes it the only drawn text; the
		// hot button shows the kid, turns PlayerControls off and draws nothing.
		Assert.Equal(starts, !log.ToString().Contains(mission.nonMiniGameMessage));
		Assert.Equal(starts ? new string[0] : new[] { mission.nonMiniGameMessage }, GUI.drawn.Select(d => d.text));

		scene.missionPoint.SendMessage("OnTriggerExit", Get<Collider>(scene.character));
		Engine.Step();
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void TransferInFadesTheOverworldAndBringsInTheKid()
	{
		OverworldScene scene = new OverworldScene();
		Engine.Step();
		// TransferIn acts before any further step: controls off, tub and kid shown.
		Get<SceneTransition>(scene.transition).TransferIn();
		Assert.False(Get<PlayerControls>(scene.character).enabled);
		Assert.True(scene.tub.activeSelf);
		Assert.True(scene.kid.activeSelf);

		Engine.Run(1.5f);
		Assert.True(Get<FadeOverTime>(scene.ground).faded);
		Assert.True(Get<FadeOverTime>(scene.character).faded);
		Assert.InRange(Alpha(scene.ground), 0, 0.051f);
		Assert.Contains("Signpost does not have a transparent texture", log.ToString());
		Assert.True(Get<FadeOverTime>(scene.kid).filled);
		Assert.InRange(scene.tub.transform.localScale.x, 2, 2.8f);
		Assert.False(Get<ThirdPersonCamera>(scene.kid).enabled);
		// The swoop takes swoopTime, 5 s: after 1.5 s the camera is about a quarter of the way down.
		Assert.InRange(scene.cam.transform.position.y, 29, 33);

		// After 6.5 s in all the camera rests on followCamera and the kid's three scripts are
		// enabled.
		Engine.Run(5);
		Assert.Equal(scene.followCamera.transform.position, scene.cam.transform.position);
		Assert.True(Get<ThirdPersonCamera>(scene.kid).enabled);
		Assert.True(Get<ThirdPersonController>(scene.kid).enabled);
		Assert.True(Get<LeftRightController>(scene.kid).enabled);
	}
}
