/*
 * Runs a mole through its up and down cycle with a cylinder under it, and checks the time that
 * whacking it adds to the clock.
 */
using UnityEngine;
using Xunit;

public class WackAMoleTests : EngineTest
{
	[Fact]
	public void MolesPopUpAndGoDownWithTheirCylinder()
	{
		GameObject mole = Make("Mole", typeof(AudioSource), typeof(MoleBehavior), typeof(WackAMoleTrigger));
		// -1.3 is the down height the mole returns to.
		mole.transform.localPosition = new Vector3(0, -1.3f, 0);
		GameObject cylinder = OverworldScene.Under(mole, Make("Cylinder", typeof(CylinderCollisionBehavior)));
		MoleBehavior behavior = Get<MoleBehavior>(mole);
		// Over 100 percent every down cycle ends in a pop-up.
		behavior.percentage = 200;
		// One pop-up raises percentage by 5 and lowers modifier by 0.05: 200 to 205, 2 to 1.95.
		behavior.modifier = 2;
		StepUntil(() => behavior.isUp);
		Engine.Step();
		// Up, the mole is one unit higher at -0.3 while the cylinder drops to -4; down again they
		// are at -1.3 and 3.
		Assert.Equal(-0.3f, mole.transform.localPosition.y);
		Assert.Equal(-4, cylinder.transform.localPosition.y);
		Assert.Equal(205, behavior.percentage);
		Assert.Equal(1.95f, behavior.modifier, 4);

		// triggered sends the mole down, and the down cycle clears it.
		Get<WackAMoleTrigger>(mole).triggered = true;
		StepUntil(() => !behavior.isUp);
		Engine.Step();
		Assert.Equal(-1.3f, mole.transform.localPosition.y);
		Assert.Equal(3, cylinder.transform.localPosition.y);
		Assert.False(Get<WackAMoleTrigger>(mole).triggered);
	}

	[Fact]
	public void OnlyTheFirstWhackOfAPopUpAddsTimeToTheClock()
	{
		GameObject clock = Make("Clock", typeof(TextMesh), typeof(AudioSource), typeof(CountDown));
		Get<CountDown>(clock).count = 10;
		GameObject mole = Make("Mole", typeof(AudioSource), typeof(WackAMoleTrigger));
		Get<WackAMoleTrigger>(mole).clock = clock;
		GameObject hammer = Make("Hammer", typeof(Collider));
		Engine.Step();
		mole.SendMessage("OnTriggerEnter", Get<Collider>(hammer));
		// Two entries from one hammer add 5 s only once, 10 to 15, with one sound.
		mole.SendMessage("OnTriggerEnter", Get<Collider>(hammer));
		Assert.Equal(15, Get<CountDown>(clock).count);
		Assert.Equal(1, Get<AudioSource>(mole).playCount);
	}
}
