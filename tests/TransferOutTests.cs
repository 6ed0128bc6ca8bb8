/*
 * Each test begins inside the minigame, set up by the constructor, and ends it one way: a direct
 * call, bubble damage, the countdown, lava or the goal. A shared health bar starting at 10 is
 * handed to the scripts that do damage. AssertLeft reads PlayerControls straight after the ending
 * trigger, before running 6.5 s, because the controls come back at once while the kid and the
 * transition object go off later.
 */
using UnityEngine;
using Xunit;

/// <summary>The jobs that end a minigame through SceneTransition.TransferOut.</summary>
public class TransferOutTests : EngineTest
{
	private readonly OverworldScene scene;
	private readonly GameObject healthBar;

	/// <summary>Starts each test inside the minigame, with the kid's controls on.</summary>
	public TransferOutTests()
	{
		scene = new OverworldScene();
		healthBar = Make("HealthBar", typeof(HealthBar));
		HealthBar bar = Get<HealthBar>(healthBar);
		bar.healthBG = new Texture2D(200, 40);
		bar.healthFG = new Texture2D(180, 20);
		// Health 10 is the figure the damage tests halve twice.
		bar.currentHealth = 10;
		Engine.Step();
		Get<SceneTransition>(scene.transition).TransferIn();
		// 6.5 s covers the 1.5 s fade and the 5 s camera swoop, so each test starts with the kid's
		// controls on.
		Engine.Run(6.5f);
		Assert.True(Get<LeftRightController>(scene.kid).enabled);
	}

	[Fact]
	public void TransferOutBringsTheOverworldBackOnceForEachTransferIn()
	{
		SceneTransition transition = Get<SceneTransition>(scene.transition);
		// PlayerControls come back at once; the fills and the kid's fade out take 1.5 s.
		transition.TransferOut();
		Assert.True(Get<PlayerControls>(scene.character).enabled);
		Engine.Run(1.5f);
		Assert.True(Get<FadeOverTime>(scene.ground).filled);
		Assert.True(Get<FadeOverTime>(scene.character).filled);
		Assert.InRange(Alpha(scene.kid), 0, 0.051f);
		Assert.InRange(scene.tub.transform.localScale.x, 1.2f, 2);
		// At 1.5 s the kid is transparent but still active, and the camera is between 10 and 14 on
		// y.
		Assert.True(scene.kid.activeSelf);
		Assert.InRange(scene.cam.transform.position.y, 10, 14);

		// A second call would start the fill again from 0.
		transition.TransferOut();
		Engine.Step();
		// An alpha still near 1 one step later shows the repeat call did not restart the fill.
		Assert.InRange(Alpha(scene.ground), 0.95f, 1);
		Engine.Run(3.6f);
		// After 3.6 s more the kid is switched off.
		Assert.False(scene.kid.activeSelf);
		Engine.Step();
		// The transition object goes off one step after the kid.
		Assert.False(scene.transition.activeSelf);
		Engine.Run(1.5f);
		// 1.5 s further on, the camera has reached overheadCamera.
		Assert.Equal(scene.overheadCamera.transform.position, scene.cam.transform.position);
	}

	[Fact]
	public void BubblesHurtTheKidAndTheBathScoreFollowsTheHealth()
	{
		GameObject bath = Make("Bath", typeof(AudioSource), typeof(ScoreTriggerBath));
		scene.kid.AddComponent<AudioSource>();
		TakeDamage damage = scene.kid.AddComponent<TakeDamage>();
		damage.healthBarObject = healthBar;
		damage.sceneTransition = scene.transition;
		damage.scoreSender = bath;
		GameObject bubble = Make("Bubble", typeof(Collider), typeof(Movement));
		bubble.SetActive(false);
		GameObject sponge = Make("Sponge", typeof(Collider));

		scene.kid.SendMessage("OnTriggerEnter", Get<Collider>(sponge));
		scene.kid.SendMessage("OnTriggerEnter", Get<Collider>(bubble));
		Engine.Step();
		// The hits so far take health from 10 to 5, and scoreToAdd follows it to 5.
		Assert.Equal(5, Get<HealthBar>(healthBar).currentHealth);
		Assert.Equal(5, Get<ScoreTriggerBath>(bath).scoreToAdd);
		// With health left, the kid keeps its controls and the character stays locked.
		Assert.True(Get<LeftRightController>(scene.kid).enabled && !Get<PlayerControls>(scene.character).enabled);

		// A second bubble ends the minigame, with the kid's sound played once by then.
		scene.kid.SendMessage("OnTriggerEnter", Get<Collider>(bubble));
		Engine.Step();
		Assert.Equal(1, Get<AudioSource>(scene.kid).playCount);
		AssertLeft();
	}

	[Fact]
	public void TheClockShowsMinutesAndSecondsAndEndsTheMinigameAtZero()
	{
		GameObject clock = Make("Clock", typeof(TextMesh), typeof(AudioSource), typeof(CountDown));
		CountDown countDown = Get<CountDown>(clock);
		countDown.count = 125;
		countDown.sceneTransition = scene.transition;
		Engine.Step();
		// 125 s shows as two-digit minutes and seconds, 02:05.
		Assert.Equal("02:05", Get<TextMesh>(clock).text);
		Engine.Run(1);
		// One second of engine time takes one off the count.
		Assert.Equal("02:04", Get<TextMesh>(clock).text);

		countDown.count = 2;
		// From 2, running 2.1 s reaches zero: the display stops at 00:00, the timer stops, the
		// clock's sound plays once and the minigame ends.
		Engine.Run(2.1f);
		Assert.Equal("00:00", Get<TextMesh>(clock).text);
		Assert.False(countDown.timerRunning);
		Assert.Equal(1, Get<AudioSource>(clock).playCount);
		AssertLeft();
	}

	[Fact]
	public void LavaBurnsOnlyThePlayerWhileInsideUntilTheMinigameEnds()
	{
		LavaDamage lava = Make("Lava", typeof(Collider), typeof(LavaDamage)).GetComponent(typeof(LavaDamage)) as LavaDamage;
		lava.player = scene.kid;
		lava.healthBarObject = healthBar;
		lava.sceneTransition = scene.transition;
		lava.damagePerSecond = 250;
		lava.gameObject.SendMessage("OnTriggerStay", Get<Collider>(scene.character));
		// Only the object set as player takes damage, so the character's collider leaves health at
		// 10.
		Assert.Equal(10, Get<HealthBar>(healthBar).currentHealth);
		lava.gameObject.SendMessage("OnTriggerStay", Get<Collider>(scene.kid));
		// The 5 lost is damagePerSecond 250 times the 0.02 s step, taken within the call itself.
		Assert.Equal(5, Get<HealthBar>(healthBar).currentHealth, 4);
		Engine.Step();
		// At 5 health the minigame is still running, so PlayerControls stay off.
		Assert.False(Get<PlayerControls>(scene.character).enabled);

		// A second stay takes the last 5 and ends the minigame.
		lava.gameObject.SendMessage("OnTriggerStay", Get<Collider>(scene.kid));
		Engine.Step();
		AssertLeft();
	}

	[Fact]
	public void TouchingTheGoalEndsTheMinigame()
	{
		GameObject goal = Make("Goal", typeof(Collider), typeof(TouchTransferOut));
		Get<TouchTransferOut>(goal).sceneTransition = scene.transition;
		// Entering the goal ends the minigame with no step in between.
		goal.SendMessage("OnTriggerEnter", Get<Collider>(scene.kid));
		AssertLeft();
	}

	/// <summary>Left: PlayerControls on again, and after the delay the kid and the minigame off, the camera overhead.</summary>
	private void AssertLeft()
	{
		Assert.True(Get<PlayerControls>(scene.character).enabled);
		Engine.Run(6.5f);
		Assert.True(Get<FadeOverTime>(scene.ground).filled);
		Assert.False(scene.kid.activeSelf);
		Assert.False(scene.transition.activeSelf);
		Assert.Equal(scene.overheadCamera.transform.position, scene.cam.transform.position);
	}
}
