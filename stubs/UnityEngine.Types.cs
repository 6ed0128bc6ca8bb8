// Plain stand-in for the Unity 4 engine (namespace UnityEngine), not the real engine: its value types,
// static services and plain-data components, with only the members that the scripts in src/ call.
// Nothing is rendered or simulated; GUI calls are recorded in GUI.drawn for a reader.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(float d, Vector3 a) { return new Vector3(d * a.x, d * a.y, d * a.z); }

		public static Vector3 Lerp(Vector3 from, Vector3 to, float t) { return from + Math.Clamp(t, 0f, 1f) * (to - from); }

		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public static class Mathf
	{
		public static float Floor(float f) { return (float) Math.Floor(f); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Random
	{
		private static System.Random generator = new System.Random(0);

		/// <summary>Seeds the generator, so that a run can repeat.</summary>
		public static int seed { set { generator = new System.Random(value); } }
		public static float value { get { return (float) generator.NextDouble(); } }
		public static float Range(float min, float max) { return min + value * (max - min); }
	}

	public static class Time
	{
		public static float time;
		/// <summary>Fixed, and settable by the host.</summary>
		public static float deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum KeyCode { None = 0, Space = 32, A = 97, D = 100, S = 115, W = 119, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }

		/// <summary>True only in the frame the key went down; the name is a KeyCode's, as "space".</summary>
		public static bool GetKeyDown(string name)
		{
			KeyCode key;
			return Enum.TryParse(name, true, out key) && pressed.Contains(key);
		}
	}

	public enum EventType { MouseDown, KeyDown, KeyUp, Repaint }

	public class Event
	{
		public static Event current;
		public EventType type;
		public KeyCode keyCode;
		public Vector2 mousePosition;
	}

	public static class GUI
	{
		/// <summary>What the current OnGUI pass drew: kind, Rect as given, text.</summary>
		public static readonly List<(string kind, Rect rect, string text)> drawn = new List<(string, Rect, string)>();
		private static readonly Stack<Vector2> groups = new Stack<Vector2>();
		private static Vector2 origin;

		/// <summary>True in the pass of a click inside position.</summary>
		public static bool Button(Rect position, string text)
		{
			drawn.Add(("Button", position, text));
			Event e = Event.current;
			return e.type == EventType.MouseDown && position.Contains(new Vector2(e.mousePosition.x - origin.x, e.mousePosition.y - origin.y));
		}

		public static void Box(Rect position, string text) { drawn.Add(("Box", position, text)); }

		public static void BeginGroup(Rect position)
		{
			drawn.Add(("Group", position, null));
			groups.Push(origin);
			origin = new Vector2(origin.x + position.x, origin.y + position.y);
		}

		public static void EndGroup() { origin = groups.Pop(); }

		public static void DrawTexture(Rect position, Texture image) { drawn.Add(("Texture", position, image.name)); }

		internal static void NewPass()
		{
			drawn.Clear();
			groups.Clear();
			origin = new Vector2();
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	/// <summary>A blank placeholder of the given size.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		/// <summary>Each copy gets its own Material, so that fading one does not fade the others.</summary>
		internal override Component CopyTo(GameObject owner)
		{
			Renderer copy = (Renderer) base.CopyTo(owner);
			copy.material = new Material { color = material.color };
			return copy;
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	/// <summary>Mass 1; the frame loop moves the object by velocity.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public void AddForce(float x, float y, float z) { velocity = velocity + Time.deltaTime * new Vector3(x, y, z); }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	/// <summary>Plain data: the spring is not simulated.</summary>
	public class SpringJoint : Component
	{
		public Rigidbody connectedBody;
		public float spring, damper;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	/// <summary>No sound: a play lasts its clip's length, and playCount tells how often it started.</summary>
	public class AudioSource : Component
	{
		public AudioClip clip = new AudioClip();
		public float volume = 1;
		public int playCount;
		private float playedAt;

		public bool isPlaying { get { return playCount > 0 && Time.time < playedAt + clip.length; } }

		public void Play()
		{
			playCount++;
			playedAt = Time.time;
		}

		/// <summary>Plays clip from a new object at position, which is destroyed once the clip ends.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			GameObject player = new GameObject("One shot audio");
			player.transform.position = position;
			AudioSource source = player.AddComponent<AudioSource>();
			source.clip = clip;
			source.volume = volume;
			source.Play();
			Object.Destroy(player, clip.length);
		}
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class Animator : Component
	{
		private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name)
		{
			bool value;
			bools.TryGetValue(name, out value);
			return value;
		}
	}
}
