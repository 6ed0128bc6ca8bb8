/*
 * Builds single objects by hand, advances them with Engine.Step or Engine.Run and reads the result
 * back through their components. The tests cover the kid's animator following its controller,
 * AlphaFix, both fader types, a fader without a renderer and DelayedEnable's timed switches.
 */
using System;
using UnityEngine;
using Xunit;

public class ScriptTests : EngineTest
{
	[Fact]
	public void TheKidsAnimatorFollowsItsController()
	{
		GameObject kid = Make("Kid", typeof(ThirdPersonController));
		ThirdPersonController controller = Get<ThirdPersonController>(kid);
		controller.moveSpeed = 2;
		Animator animator = OverworldScene.Under(kid, Make("Model", typeof(Animator), typeof(CharacterAnimator))).GetComponent(typeof(Animator)) as Animator;
		Engine.Step();
		// With moveSpeed 2 and canJump and jumping as first set, the kid reads as grounded and
		// moving, not jumping.
		Assert.Equal(new[] { true, false, true }, new[] { animator.GetBool("isGrounded"), animator.GetBool("jumping"), animator.GetBool("moving") });
		controller.canJump = false;
		controller.jumping = true;
		controller.moveSpeed = 1;
		Engine.Step();
		// Clearing canJump and setting jumping flips all three flags, and moveSpeed 1 counts as
		// not moving.
		Assert.Equal(new[] { false, true, false }, new[] { animator.GetBool("isGrounded"), animator.GetBool("jumping"), animator.GetBool("moving") });
	}

	[Fact]
	public void AlphaFixMakesTheMaterialOpaqueAtStart()
	{
		GameObject glass = Make("Glass", typeof(Renderer), typeof(AlphaFix));
		Get<Renderer>(glass).material.color = new Color(1, 1, 1, 0.3f);
		Engine.Step();
		// The 0.3 alpha set before the first step is replaced by 1.
		Assert.Equal(1, Alpha(glass));
	}

	[Theory]
	[InlineData(typeof(FadeOverTime))]
	[InlineData(typeof(FadeOverTime2))]
	public void FadeTakesAlphaDownFillBringsItBackAndFadeDelayWaitsFirst(Type script)
	{
		GameObject ghost = Make("Ghost", typeof(Renderer), script);
		// dynamic lets the same calls reach whichever fader type the row names.
		dynamic fader = ghost.GetComponent(script);
		fader.StartCoroutine(fader.Fade());
		Engine.Run(0.6f);
		// Near 0.5 at 0.6 s and faded only by 1.4 s, so the fade ends somewhere in that span.
		Assert.InRange(Alpha(ghost), 0.4f, 0.6f);
		Assert.False(fader.faded);
		Engine.Run(0.8f);
		Assert.True(fader.faded);
		Assert.InRange(Alpha(ghost), 0, 0.051f);

		fader.StartCoroutine(fader.Fill());
		Engine.Run(1.4f);
		Assert.True(fader.filled);
		Assert.InRange(Alpha(ghost), 0.95f, 1);

		float filled = Alpha(ghost);
		// faded is cleared so the last assertion shows FadeDelay setting it again; for 0.9 s of
		// the 1 s delay the alpha must not move.
		fader.faded = false;
		fader.StartCoroutine(fader.FadeDelay(1));
		Engine.Run(0.9f);
		Assert.Equal(filled, Alpha(ghost));
		Engine.Run(1.5f);
		Assert.True(fader.faded);
	}

	[Fact]
	public void FadeOverTimeWithoutARendererDoesNothing()
	{
		FadeOverTime fader = Make("Ghost", typeof(FadeOverTime)).GetComponent(typeof(FadeOverTime)) as FadeOverTime;
		fader.StartCoroutine(fader.Fade());
		fader.StartCoroutine(fader.Fill());
		// Without a Renderer neither flag is set, even after 2 s.
		Engine.Run(2);
		Assert.False(fader.faded);
		Assert.False(fader.filled);
	}

	[Fact]
	public void DelayedEnableSwitchesItsTargetAfterTheDelay()
	{
		GameObject target = Make("Target", typeof(LeftRightController));
		target.SetActive(false);
		DelayedEnable delayed = Make("Switch", typeof(DelayedEnable)).GetComponent(typeof(DelayedEnable)) as DelayedEnable;
		delayed.target = target;
		delayed.delay = 1;
		delayed.StartCoroutine(delayed.Activate());
		// Both coroutines wait out the same 1 s delay, so at 0.9 s nothing has changed and by 1.1
		// s the target is active with the named script off.
		delayed.StartCoroutine(delayed.DeactivateScript("LeftRightController"));
		Engine.Run(0.9f);
		Assert.False(target.activeSelf);
		Assert.True(Get<LeftRightController>(target).enabled);
		Engine.Run(0.2f);
		Assert.True(target.activeSelf);
		Assert.False(Get<LeftRightController>(target).enabled);

		delayed.StartCoroutine(delayed.Deactivate());
		// The reverse pair, with the same delay, undoes both changes.
		delayed.StartCoroutine(delayed.ActivateScript("LeftRightController"));
		Engine.Run(1.1f);
		Assert.False(target.activeSelf);
		Assert.True(Get<LeftRightController>(target).enabled);
	}
}
