using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, as the real engine's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine; what the scripts log is kept in log.</summary>
public abstract class EngineTest
{
	protected readonly StringWriter log = new StringWriter();

	protected EngineTest()
	{
		Engine.Reset();
		Console.SetOut(log);
	}

	protected static GameObject Make(string name, params Type[] components)
	{
		GameObject gameObject = new GameObject(name);
		foreach (Type type in components) gameObject.AddComponent(type);
		return gameObject;
	}

	protected static T Get<T>(GameObject gameObject) where T : Component { return (T) gameObject.GetComponent(typeof(T)); }

	protected static float Alpha(GameObject gameObject) { return Get<Renderer>(gameObject).material.color.a; }

	protected static GameObject[] Clones(string name) { return Engine.objects.Where(o => o.name == name + "(Clone)").ToArray(); }

	/// <summary>Clicks the middle of the button that the last frame drew with this text.</summary>
	protected static void Click(string text)
	{
		Rect rect = GUI.drawn.Single(d => d.kind == "Button" && d.text == text).rect;
		Engine.Click(rect.x + rect.width / 2, rect.y + rect.height / 2);
	}

	protected static void StepUntil(Func<bool> done)
	{
		for (int i = 0; i < 5000 && !done(); i++) Engine.Step();
		Assert.True(done());
	}
}
