// Plain stand-in for the Unity 4 engine (namespace UnityEngine), not the real engine: the objects,
// components and coroutines that the scripts in src/ use, with only the members they call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object exists) { return !ReferenceEquals(exists, null) && !exists.destroyed; }

		public override string ToString() { return name; }

		/// <summary>Clones a GameObject with its components and children, active and in play.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unlike Unity, which keeps the original's active state, the clone here is always
			// active; an inactive template still yields active clones.
			GameObject clone = ((GameObject) original).Clone();
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			// Unity delays destruction until the end of the frame; here the object leaves play at
			// once.
			if (gameObject != null) gameObject.TakeOutOfPlay();
			else ((Component) obj).gameObject.components.Remove((Component) obj);
			obj.destroyed = true;
			Engine.StopCoroutines();
		}

		/// <summary>Destroys obj in the first frame that ends t seconds from now.</summary>
		public static void Destroy(Object obj, float t) { Engine.destroyAt.Add((obj, Time.time + t)); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public bool activeSelf { get; private set; }

		/// <summary>Puts a new object in play.</summary>
		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = (Transform) AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent(typeof(Rigidbody)) as Rigidbody; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.StopCoroutines();
		}

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }

		public Component AddComponent(Type type)
		{
			Component component = (Component) Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component { return (T) AddComponent(typeof(T)); }

		/// <summary>Calls methodName on each script of this object that has it, as the engine reports contacts.</summary>
		public void SendMessage(string methodName, object value)
		{
			// A method no script has is skipped silently here, whereas Unity's default SendMessage
			// logs an error when nothing receives it.
			foreach (MonoBehaviour script in components.FindAll(c => c is MonoBehaviour)) Engine.Call(script, methodName, value);
		}

		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name + "(Clone)");
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components)
				if (component != transform) copy.components.Add(component.CopyTo(copy));
			foreach (Transform child in transform)
			{
				GameObject childCopy = child.gameObject.Clone();
				childCopy.activeSelf = child.gameObject.activeSelf;
				childCopy.transform.parent = copy.transform;
				childCopy.transform.localPosition = child.localPosition;
			}
			return copy;
		}

		internal void TakeOutOfPlay()
		{
			foreach (Transform child in transform) Destroy(child.gameObject);
			transform.parent = null;
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.GetComponent(typeof(Renderer)) as Renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D; } }
		public AudioSource audio { get { return gameObject.GetComponent(typeof(AudioSource)) as AudioSource; } }
		public Collider collider { get { return gameObject.GetComponent(typeof(Collider)) as Collider; } }

		internal virtual Component CopyTo(GameObject owner)
		{
			Component copy = (Component) MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;

		internal override Component CopyTo(GameObject owner)
		{
			Behaviour copy = (Behaviour) base.CopyTo(owner);
			copy.started = false;
			return copy;
		}
	}

	/// <summary>The scripts declare Start, Update and OnGUI themselves; the frame loop finds them by name.</summary>
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
	}

	/// <summary>position is the parent's position plus localPosition; rotation and scale are not passed down.</summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int resumeFrame;
		internal float resumeAt;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
