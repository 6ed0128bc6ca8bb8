// Plays one round as the engine would: the overworld scene with the bath minigame, built in code
// with the real scripts, stepped through the stand-in's frame loop. The example does the engine's
// part and no more: the player's keys and clicks, and the contacts the physics engine would report.
// Everything it prints is what the scripts computed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Builds the overworld scene and the bath minigame from components, links the kid's TakeDamage to
// the health bar, the transition object and the bath score, then plays five phases through the
// static Engine and prints what the scripts produced. The character walks with W and D held until
// it is within a unit of the mission point, enters its trigger and clicks the highlighted button.
// Six seconds of transfer follow, the bath runs until health reaches zero, and the transfer out is
// stepped until the transition object goes inactive. Each loop has a frame cap so that a goal
// never reached cannot hang the run.
OverworldScene scene = new OverworldScene();
GameObject character = scene.character, kid = scene.kid;
MissionSelect mission = (MissionSelect) scene.missionPoint.GetComponent(typeof(MissionSelect));

// The bath, under the SceneTransition object: a bubble spawner, a duck, the score and the health bar.
GameObject bubble = new GameObject("Bubble");
bubble.AddComponent<Rigidbody>();
bubble.AddComponent<Renderer>();
bubble.AddComponent<AudioSource>();
bubble.AddComponent<Collider>().isTrigger = true;
bubble.AddComponent<FadeOverTime>();
bubble.AddComponent<Movement>().moveDirection = new Vector3(0, 0, -1);
// The bubble is only a template and stays inactive; the spawner's clones are named
// "Bubble(Clone)", and the bath loop finds them by that name.
bubble.SetActive(false);
GameObject anchor = new GameObject("Anchor");
anchor.AddComponent<Rigidbody>();
// An inactive template that the Bobbing script on the duck clones.
anchor.SetActive(false);

GameObject spawner = OverworldScene.Under(scene.transition, new GameObject("BubbleSpawner"));
spawner.transform.position = new Vector3(0, 0, 12);
spawner.AddComponent<AudioSource>();
BubbleSpawner2 bubbleSpawner = spawner.AddComponent<BubbleSpawner2>();
bubbleSpawner.thePrefab = bubble;
bubbleSpawner.Spacing = 2;
bubbleSpawner.rowSpacing = 100;

GameObject duck = OverworldScene.Under(scene.transition, new GameObject("Duck"));
duck.transform.position = new Vector3(4, 0, 2);
duck.AddComponent<Rigidbody>();
duck.AddComponent<Bobbing>().anchorPrefab = anchor;

GameObject scoreBoard = OverworldScene.Under(scene.transition, new GameObject("ScoreBoard"));
scoreBoard.AddComponent<TextMesh>();
scoreBoard.AddComponent<Scoreboard>();
GameObject bathScore = OverworldScene.Under(scene.transition, new GameObject("BathScore"));
bathScore.AddComponent<AudioSource>();
ScoreTriggerBath scoreTrigger = bathScore.AddComponent<ScoreTriggerBath>();
scoreTrigger.ScoreBoard = scoreBoard;
scoreTrigger.timed = true;

GameObject healthBarObject = OverworldScene.Under(scene.transition, new GameObject("HealthBar"));
HealthBar healthBar = healthBarObject.AddComponent<HealthBar>();
healthBar.healthBG = new Texture2D(200, 40) { name = "HealthBG" };
healthBar.healthFG = new Texture2D(180, 20) { name = "HealthFG" };
healthBar.sideMargins = 10;
healthBar.currentHealth = 100;

// Off until the transfer in switches them on.
foreach (GameObject piece in new[] { spawner, duck, scoreBoard, bathScore, healthBarObject }) piece.SetActive(false);

kid.AddComponent<AudioSource>();
TakeDamage takeDamage = kid.AddComponent<TakeDamage>();
takeDamage.healthBarObject = healthBarObject;
takeDamage.sceneTransition = scene.transition;
takeDamage.scoreSender = bathScore;
takeDamage.damage = 25;

// The first frame runs every script's Start before any key is held.
Engine.Step();
Console.WriteLine("1. The character walks toward the mission point at " + scene.missionPoint.transform.position);
Engine.Hold(KeyCode.W);
Engine.Hold(KeyCode.D);
// The cap is 500 frames, ten seconds at 0.02 s a frame.
for (int frame = 1; Distance(character, scene.missionPoint) > 1 && frame <= 500; frame++)
{
	Engine.Step();
	if (frame % 5 == 0) Console.WriteLine("   character at " + character.transform.position);
}
Engine.Release(KeyCode.W);
Engine.Release(KeyCode.D);

Console.WriteLine("2. It enters the mission point");
scene.missionPoint.SendMessage("OnTriggerEnter", character.GetComponent(typeof(Collider)));
Engine.Step();
// GUI.drawn holds only the last OnGUI pass, so this Step is needed before the buttons can be
// listed or found.
foreach (var button in GUI.drawn) Console.WriteLine("   " + button.kind + " \"" + button.text + "\" at " + button.rect.x + ", " + button.rect.y);
string hot = mission.hotButton == minigameButtonID.top ? mission.button1Text : mission.button2Text;
Rect hotRect = GUI.drawn.Single(d => d.text == hot).rect;
Console.WriteLine("   clicking \"" + hot + "\"");
// The click lands on the centre of the recorded rect, and the next Step's OnGUI reads it.
Engine.Click(hotRect.x + hotRect.width / 2, hotRect.y + hotRect.height / 2);
Engine.Step();

Console.WriteLine("3. The transfer in");
for (int second = 1; second <= 6; second++)
{
	// Run(1) is 50 frames.
	Engine.Run(1);
	Console.WriteLine("   " + second + " s: overworld alpha " + Alpha(scene.ground) + ", tub scale " + scene.tub.transform.localScale.x.ToString("F2")
		+ ", kid alpha " + Alpha(kid) + ", camera at " + scene.cam.transform.position);
}
Console.WriteLine("   kid's controls on: " + ((Behaviour) kid.GetComponent(typeof(LeftRightController))).enabled
	+ ", overworld controls on: " + ((Behaviour) character.GetComponent(typeof(PlayerControls))).enabled);

Console.WriteLine("4. The bath");
HashSet<GameObject> touched = new HashSet<GameObject>();
// The cap is 6000 frames, two minutes of play.
for (int frame = 1; healthBar.currentHealth > 0 && frame <= 6000; frame++)
{
	// The player swings the kid left and right, a second each way.
	if (frame % 50 == 1) Engine.Hold(frame % 100 == 1 ? KeyCode.LeftArrow : KeyCode.RightArrow);
	// Left is held from frame 1 and released at 50, then Right is held from 51 and released at
	// 100, and the pattern repeats every 100 frames.
	if (frame % 50 == 0) Engine.Release(frame % 100 == 0 ? KeyCode.RightArrow : KeyCode.LeftArrow);
	Engine.Step();
	// The physics engine's part: a bubble within a unit of the kid enters its trigger, once.
	foreach (GameObject hit in Engine.objects.Where(o => o.name == "Bubble(Clone)" && Distance(o, kid) < 1 && touched.Add(o)).ToArray())
	{
		kid.SendMessage("OnTriggerEnter", hit.GetComponent(typeof(Collider)));
		Console.WriteLine("   a bubble hits the kid at " + kid.transform.position + ": health " + healthBar.currentHealth);
	}
	// Every 100 frames, and frame / 50 is the elapsed seconds; the last Group drawn is the health
	// bar's inner group, whose width follows health.
	if (frame % 100 == 0)
		Console.WriteLine("   " + frame / 50 + " s: " + ((TextMesh) scoreBoard.GetComponent(typeof(TextMesh))).text
			+ ", health bar width " + GUI.drawn.Where(d => d.kind == "Group").Last().rect.width
			+ ", kid at x " + kid.transform.position.x.ToString("F2")
			+ ", duck at " + duck.transform.position
			+ ", bubbles " + Engine.objects.Count(o => o.name == "Bubble(Clone)"));
}

Console.WriteLine("5. Health " + healthBar.currentHealth + ": the transfer out");
Engine.Step();
Console.WriteLine("   overworld controls on: " + ((Behaviour) character.GetComponent(typeof(PlayerControls))).enabled);
// The cap is 1000 frames; Run(1) then lets the fade back settle for a second.
for (int frame = 0; scene.transition.activeSelf && frame < 1000; frame++) Engine.Step();
Engine.Run(1);
Console.WriteLine("   overworld alpha " + Alpha(scene.ground) + ", kid active: " + kid.activeSelf
	+ ", minigame active: " + scene.transition.activeSelf + ", camera at " + scene.cam.transform.position);

static float Distance(GameObject a, GameObject b)
{
	// Plain Euclidean distance.
	Vector3 d = a.transform.position - b.transform.position;
	return (float) Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
}

static string Alpha(GameObject gameObject)
{
	// The object must have a Renderer; the alpha is printed with two decimals.
	return ((Renderer) gameObject.GetComponent(typeof(Renderer))).material.color.a.ToString("F2");
}
