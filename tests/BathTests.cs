/*
 * Checks the bath minigame scripts one by one: each test builds objects, steps the Engine, and
 * asserts on positions, counts, GUI records and component fields. Each test is a worked trace at
 * 0.02 s a frame, where a Step count or a Run in seconds picks the frame in which a row spawns, a
 * fade starts or a score is added. The expected numbers therefore depend on that frame length.
 * Random outcomes are checked against ranges, except one expected roll.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BathTests : EngineTest
{
	[Fact]
	public void TheKidAcceleratesDecaysAndStopsUnderTheArrowKeys()
	{
		GameObject kid = Make("Kid", typeof(LeftRightController));
		// Each GUI event, the key-down and the repaint, moves at most 0.1.
		Engine.Hold(KeyCode.D);
		Engine.Step();
		Assert.Equal(0.2f, kid.transform.position.x, 4);
		// Released, the speed decays by 0.9 an event: 0.09, then 0.081.
		Engine.Release(KeyCode.D);
		Engine.Step();
		// The release frame also has two events, the key-up and the repaint: 0.2 + 0.09 + 0.081 =
		// 0.371.
		Assert.Equal(0.371f, kid.transform.position.x, 4);
		// Under 0.02 it snaps to 0.
		Engine.Step(20);
		float x = kid.transform.position.x;
		Engine.Step();
		Assert.Equal(x, kid.transform.position.x);
	}

	[Fact]
	public void UnderAHundredthOfDecayEachArrowPressStepsMoveSpeed()
	{
		GameObject kid = Make("Kid", typeof(LeftRightController));
		Get<LeftRightController>(kid).decayFactor = 0.005f;
		Get<LeftRightController>(kid).moveSpeed = 2;
		Engine.Hold(KeyCode.LeftArrow);
		Engine.Step(3);
		Engine.Hold(KeyCode.D);
		Engine.Step();
		// The kid ends exactly one moveSpeed to the left.
		Assert.Equal(-2, kid.transform.position.x);
	}

	[Fact]
	public void BubbleSpawnerSendsRowsThatNeverFillEverySlot()
	{
		GameObject bubble = Make("Bubble");
		bubble.SetActive(false);
		BubbleSpawner spawner = Make("Spawner", typeof(BubbleSpawner)).GetComponent(typeof(BubbleSpawner)) as BubbleSpawner;
		spawner.thePrefab = bubble;
		spawner.percentage = 99;
		// No row appears in the first 249 frames; the first comes in frame 250, five seconds in.
		Engine.Step(249);
		Assert.Empty(Clones("Bubble"));
		Engine.Step();
		// At 100 percent every slot but one gets a bubble.
		Assert.Equal(new float[] { -30, -20, -10, 0, 10, 20 }, Clones("Bubble").Select(b => b.transform.position.z));
		Assert.All(Clones("Bubble"), b => Assert.Equal(new Vector3(40, 5, b.transform.position.z), b.transform.position));
		Assert.Equal(100, spawner.percentage);
		Assert.Equal(246, spawner.rowSpacing);
		// Percentage rose from 99 to 100 and rowSpacing became 246, so 246 frames later a second
		// row of six makes twelve.
		Engine.Step(246);
		Assert.Equal(12, Clones("Bubble").Length);
		Assert.Equal(100, spawner.percentage);
	}

	[Fact]
	public void BubbleSpawner2LeavesAGapAndFadesEachBubbleAfterADelay()
	{
		GameObject bubble = Make("Bubble", typeof(Renderer), typeof(FadeOverTime));
		bubble.SetActive(false);
		GameObject spawnerObject = Make("Spawner", typeof(AudioSource), typeof(BubbleSpawner2));
		spawnerObject.transform.position = new Vector3(0, 1, 15);
		BubbleSpawner2 spawner = Get<BubbleSpawner2>(spawnerObject);
		spawner.thePrefab = bubble;
		spawner.percentage = 49;
		spawner.maxDelete = 2;
		Engine.Step(200);
		// The first row came in frame 200, and the next spacing is 190.
		Assert.Equal(190, spawner.rowSpacing);
		GameObject[] row = Clones("Bubble");
		Assert.All(row, b => Assert.Equal(new Vector3(b.transform.position.x, 1, 15), b.transform.position));
		// Slot x values -30 to 30 become indexes -3 to 3; with maxDelete 2 the gap is one or two
		// slots, and they are adjacent.
		int[] missing = Enumerable.Range(-3, 7).Except(row.Select(b => (int) Math.Round(b.transform.position.x / 10))).ToArray();
		Assert.InRange(missing.Length, 1, 2);
		Assert.InRange(missing.Max() - missing.Min(), 0, 1);
		// At 50 percent each fade starts between 1 and 2 seconds later.
		Engine.Run(0.96f);
		Assert.All(row, b => Assert.Equal(1, Alpha(b)));
		Engine.Run(2.2f);
		Assert.All(row, b => Assert.True(Get<FadeOverTime>(b).faded));
	}

	[Fact]
	public void BubblesFlyAtSpeedAndAreDestroyedOnceFaded()
	{
		GameObject bubble = Make("Bubble", typeof(Rigidbody), typeof(Renderer), typeof(AudioSource), typeof(FadeOverTime), typeof(Movement));
		Get<Movement>(bubble).moveDirection = new Vector3(0, 0, -1);
		Engine.Step();
		Vector3 velocity = Get<Rigidbody>(bubble).velocity;
		// After one Start the velocity is 2.5 along moveDirection, with a small nonzero sideways
		// x.
		Assert.Equal(-2.5f, velocity.z, 3);
		Assert.InRange(velocity.x, -0.001f, 0.001f);
		Assert.NotEqual(0, velocity.x);
		FadeOverTime fader = Get<FadeOverTime>(bubble);
		fader.StartCoroutine(fader.Fade());
		// The fade is started by hand; after 75 frames the bubble is out of Engine.objects, so any
		// source still playing is on another object.
		Engine.Run(1.5f);
		Assert.DoesNotContain(bubble, Engine.objects);
		// With this seed the roll plays the sound, which outlasts the bubble.
		Assert.Contains(Engine.objects, o => (o.GetComponent(typeof(AudioSource)) as AudioSource)?.isPlaying == true);
	}

	[Theory]
	[InlineData(50, 90)]
	[InlineData(150, 180)]
	[InlineData(-5, 0)]
	public void TheHealthBarShowsTheClampedHealthAsItsInnerWidth(float health, float width)
	{
		HealthBar bar = Make("HealthBar", typeof(HealthBar)).GetComponent(typeof(HealthBar)) as HealthBar;
		bar.healthBG = new Texture2D(200, 40) { name = "BG" };
		bar.healthFG = new Texture2D(180, 20) { name = "FG" };
		bar.sideMargins = 10;
		bar.currentHealth = health;
		Engine.Step();
		Assert.Equal(Math.Clamp(health, 0, 100), bar.currentHealth);
		// The background fills the outer group, under the clipped foreground.
		Assert.Equal(new[] { "Group", "BG", "Group", "FG" }, GUI.drawn.Select(d => d.text ?? d.kind));
		// The outer group sits at 1024 - 200 - 20 = 804, 20 from the top, with the background's
		// size of 200 by 40.
		Assert.Equal(new Rect(1024 - 200 - 20, 20, 200, 40), GUI.drawn[0].rect);
		// The inner width is 180 × clamped health / 100: 50 gives 90, 150 gives 180 and -5 gives
		// 0.
		Assert.Equal(new Rect(10, 10, width, 20), GUI.drawn[2].rect);
	}

	[Fact]
	public void TheBathAddsScoreOnceASecondWhileTimed()
	{
		GameObject board = Make("ScoreBoard", typeof(TextMesh), typeof(Scoreboard));
		Get<Scoreboard>(board).score = 50;
		ScoreTriggerBath bath = Make("Bath", typeof(AudioSource), typeof(ScoreTriggerBath)).GetComponent(typeof(ScoreTriggerBath)) as ScoreTriggerBath;
		bath.ScoreBoard = board;
		Engine.Run(1.5f);
		// The preset 50 is cleared while the bath is not timed.
		Assert.Equal(0, Get<Scoreboard>(board).score);
		bath.timed = true;
		Engine.Run(3.4f);
		// Then 3.4 timed seconds reach 400, and the TextMesh mirrors the score.
		Assert.Equal(400, Get<Scoreboard>(board).score);
		Assert.Equal("Score: 400", Get<TextMesh>(board).text);
	}

	[Theory]
	[InlineData(typeof(Bobbing))]
	[InlineData(typeof(Bobbing2))]
	public void ADuckBobsOnASpringToAnAnchorAboveTheWater(Type script)
	{
		GameObject anchor = Make("Anchor", typeof(Rigidbody));
		anchor.SetActive(false);
		GameObject duck = Make("Duck", typeof(Rigidbody), script);
		script.GetField("waterHeight").SetValue(duck.GetComponent(script), 2f);
		script.GetField("anchorPrefab").SetValue(duck.GetComponent(script), anchor);
		Engine.Step();
		GameObject anchorClone = Clones("Anchor").Single();
		// waterHeight 2 puts both the duck and the anchor clone at y 3; the clone hangs under the
		// duck and is the spring's body.
		Assert.Equal(new Vector3(0, 3, 0), duck.transform.position);
		Assert.Equal(new Vector3(0, 3, 0), anchorClone.transform.position);
		Assert.Same(duck.transform, anchorClone.transform.parent);
		Assert.Same(anchorClone.rigidbody, Get<SpringJoint>(duck).connectedBody);
		Assert.Equal(4, Get<SpringJoint>(duck).spring);
		// The range is centred on one push every ten frames.
		Assert.InRange(Pushes(duck), 60, 140);
	}

	[Fact]
	public void DuckAttachmentHangsTheDuckOnTheOtherObjectsRigidbody()
	{
		GameObject boat = Make("Boat", typeof(Rigidbody));
		GameObject duck = Make("Duck", typeof(Rigidbody), typeof(DuckAttachment));
		DuckAttachment attachment = Get<DuckAttachment>(duck);
		attachment.attachToObject = boat;
		attachment.waterHeight = 2;
		attachment.springStrength = 7;
		attachment.dampening = 2;
		Engine.Step();
		// The duck is lifted to y 3 and jointed to the boat's own Rigidbody with the given
		// strength and damping.
		Assert.Equal(3, duck.transform.position.y);
		Assert.Same(boat.rigidbody, Get<SpringJoint>(duck).connectedBody);
		Assert.Equal(7, Get<SpringJoint>(duck).spring);
		Assert.Equal(2, Get<SpringJoint>(duck).damper);
		Assert.InRange(Pushes(duck), 60, 140);
	}

	/// <summary>How many of a thousand frames push the duck.</summary>
	private static int Pushes(GameObject duck)
	{
		// Engine.Move never changes a velocity and the stub SpringJoint is not simulated, so any
		// change comes from a script.
		int pushes = 0;
		for (int i = 0; i < 1000; i++)
		{
			Vector3 before = duck.rigidbody.velocity;
			Engine.Step();
			if (!duck.rigidbody.velocity.Equals(before)) pushes++;
		}
		return pushes;
	}

	[Theory]
	[InlineData(typeof(Bobbing))]
	[InlineData(typeof(Bobbing2))]
	[InlineData(typeof(DuckAttachment))]
	public void ADuckWithoutARigidbodyIsSwitchedOff(Type script)
	{
		GameObject duck = Make("Duck", script);
		// The anchor has no Rigidbody; which field takes it depends on the script.
		script.GetField(script == typeof(DuckAttachment) ? "attachToObject" : "anchorPrefab").SetValue(duck.GetComponent(script), Make("Anchor"));
		Engine.Step(2);
		Assert.False(duck.activeSelf);
	}

	[Fact]
	public void TheDestroyZoneDestroysWhatIsInsideAndEmptiesItsList()
	{
		GameObject zone = Make("Zone", typeof(Collider), typeof(DestroyObjectInZone));
		Get<Collider>(zone).isTrigger = true;
		GameObject[] toys = { Make("Boat", typeof(Collider)), Make("Sponge", typeof(Collider)), Make("Soap", typeof(Collider)) };
		Engine.Step();
		foreach (GameObject toy in toys) zone.SendMessage("OnTriggerEnter", Get<Collider>(toy));
		zone.SendMessage("OnTriggerExit", Get<Collider>(toys[1]));
		DestroyObjectInZone destroyZone = Get<DestroyObjectInZone>(zone);
		Assert.Equal(2, destroyZone.objectsInZone.length);
		destroyZone.DestroyZone();
		// Boat and soap left play at once, because the stub's Destroy is immediate; the zone and
		// the sponge remain in creation order.
		Assert.Equal(new[] { zone, toys[1] }, Engine.objects);
		Assert.Equal(0, destroyZone.objectsInZone.length);
	}

	[Fact]
	public void ADestroyZoneWithoutATriggerSwitchesItselfOff()
	{
		GameObject zone = Make("Zone", typeof(Collider), typeof(DestroyObjectInZone));
		Engine.Step();
		// The zone's collider is not a trigger, so the script disabled itself in Start.
		Assert.False(Get<DestroyObjectInZone>(zone).enabled);
	}
}
