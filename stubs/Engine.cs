// Plain stand-in for the Unity 4 engine's host side, not the real engine: the frame loop that calls
// the scripts' Start, Update and OnGUI and resumes their coroutines, and the input that a player
// would give. The example and the tests drive it; its state is static, as the engine's is.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The objects in play, in the order they were made.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly Queue<Event> events = new Queue<Event>();
		internal static readonly List<(Object obj, float time)> destroyAt = new List<(Object, float)>();
		private static int frame;

		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			events.Clear();
			destroyAt.Clear();
			Input.held.Clear();
			Input.pressed.Clear();
			GUI.NewPass();
			frame = 0;
			Time.time = 0;
			Time.deltaTime = 0.02f;
			Random.seed = 0;
			Screen.width = 1024;
			Screen.height = 768;
		}

		/// <summary>
		/// One frame: Start once for each running script before its first Update, then Update,
		/// coroutines, rigidbodies, and an OnGUI pass for each queued input event and the repaint.
		/// </summary>
		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
			{
				frame++;
				Time.time += Time.deltaTime;
				foreach (MonoBehaviour script in Running())
					if (!script.started && Runs(script))
					{
						script.started = true;
						Call(script, "Start");
					}
				foreach (MonoBehaviour script in Running())
					if (script.started && Runs(script)) Call(script, "Update");
				foreach (Coroutine routine in coroutines.ToArray())
					if (coroutines.Contains(routine) && frame >= routine.resumeFrame && Time.time >= routine.resumeAt) Resume(routine);
				Move();
				foreach (var pending in destroyAt.ToArray())
					if (Time.time >= pending.time && destroyAt.Remove(pending) && pending.obj) Object.Destroy(pending.obj);
				events.Enqueue(new Event { type = EventType.Repaint });
				while (events.Count > 0)
				{
					Event.current = events.Dequeue();
					GUI.NewPass();
					foreach (MonoBehaviour script in Running())
						if (Runs(script)) Call(script, "OnGUI");
				}
				Input.pressed.Clear();
			}
		}

		public static void Run(float seconds) { Step((int) Math.Round(seconds / Time.deltaTime)); }

		public static void Hold(KeyCode key)
		{
			Input.held.Add(key);
			Input.pressed.Add(key);
			events.Enqueue(new Event { type = EventType.KeyDown, keyCode = key });
		}

		public static void Release(KeyCode key)
		{
			Input.held.Remove(key);
			events.Enqueue(new Event { type = EventType.KeyUp, keyCode = key });
		}

		/// <summary>A click at a screen point, seen by the next frame's OnGUI.</summary>
		public static void Click(float x, float y) { events.Enqueue(new Event { type = EventType.MouseDown, mousePosition = new Vector2(x, y) }); }

		/// <summary>Calls a script's method by name, as the engine does; an exception is logged and play goes on.</summary>
		internal static void Call(MonoBehaviour script, string method, params object[] args)
		{
			MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null) return;
			try
			{
				info.Invoke(script, info.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(script.GetType().Name + "." + method + ": " + e.InnerException);
			}
		}

		/// <summary>Runs the routine at once up to its first yield; it fails on an inactive object.</summary>
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because the game object '" + owner.gameObject + "' is inactive!");
				return null;
			}
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(coroutine);
			Resume(coroutine);
			return coroutine;
		}

		/// <summary>Ends the coroutines whose owner is destroyed or no longer active in the hierarchy.</summary>
		internal static void StopCoroutines()
		{
			coroutines.RemoveAll(c => c.owner.destroyed || c.owner.gameObject.destroyed || !c.owner.gameObject.activeInHierarchy);
		}

		private static void Resume(Coroutine coroutine)
		{
			bool more;
			try
			{
				more = coroutine.routine.MoveNext();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(coroutine.owner.GetType().Name + " coroutine: " + e);
				more = false;
			}
			if (!more)
			{
				coroutines.Remove(coroutine);
				return;
			}
			// null waits a frame; WaitForSeconds(t) waits until t more seconds of Time.time have passed.
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.resumeFrame = frame + 1;
			coroutine.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
		}

		private static void Move()
		{
			foreach (GameObject gameObject in objects)
			{
				if (!gameObject.activeInHierarchy) continue;
				Rigidbody body = gameObject.rigidbody;
				if (body != null) gameObject.transform.position += Time.deltaTime * body.velocity;
				Rigidbody2D body2D = gameObject.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D;
				if (body2D != null) gameObject.transform.position += Time.deltaTime * new Vector3(body2D.velocity.x, body2D.velocity.y, 0);
			}
		}

		private static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects.ToArray())
				foreach (Component component in gameObject.components)
					if (component is MonoBehaviour) scripts.Add((MonoBehaviour) component);
			return scripts;
		}

		/// <summary>An enabled script on an object in play and active in the hierarchy.</summary>
		private static bool Runs(MonoBehaviour script)
		{
			return script.enabled && !script.destroyed && !script.gameObject.destroyed && script.gameObject.activeInHierarchy;
		}
	}
}
