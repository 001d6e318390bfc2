// Stand-in for the Unity engine, not Unity: only the members that src/ and example/ call, and Engine,
// a small frame loop that does the engine's part. No rendering, physics, rotation or scale.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The required type is ignored, so nothing is added; Unity adds the required component
		/// when the script is added.
		/// </summary>
		public RequireComponent(Type type) {}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: setting it runs no OnEnable or OnDisable as in Unity; Step only skips
		/// disabled behaviours.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(Tuple.Create(this, methodName, Engine.time + time));
		}
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only sets the flag; Unity also runs OnEnable or OnDisable on the object's components.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		public override string ToString() { return name; }

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public Component AddComponent(Type type)
		{
			// Awake and OnEnable wait for the next Engine.Step here; Unity runs Awake at once when
			// a component is added to an active object.
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (GameObject child in transform.children)
				if (found == null)
					found = child.GetComponentInChildren<T>();
			return found;
		}

		/// <summary>
		/// A method that no component has is skipped silently; Unity by default logs an error when
		/// nothing receives the message.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToList())
				Engine.Call(c, methodName, value);
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public IEnumerable<GameObject> children { get { return Engine.objects.Where(o => o.transform.parent == this); } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value + parent.position * -1f; }
		}

		/// <summary>
		/// Throws when no child has the name, while Unity returns null.
		/// </summary>
		public Transform FindChild(string name) { return children.First(o => o.name == name).transform; }
	}

	public class Renderer : Behaviour {}
	public class SpriteRenderer : Renderer {}
	public class Collider2D : Behaviour {}
	public class BoxCollider2D : Collider2D {}

	public class Light : Behaviour
	{
		public Color color;
	}

	public class Collision2D
	{
		public Collider2D collider;
	}

	public class Animator : Behaviour
	{
		public string state;
		public List<string> triggers = new List<string>();
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void Play(string stateName) { state = stateName; }
		public void SetTrigger(string name) { triggers.Add(name); }
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class AudioClip
	{
		public string name;
	}

	public static class AudioSource
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
		{
			Console.WriteLine("Play " + clip.name + " at " + position + " volume " + volume);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do
					v = new Vector3(Range(-1000, 1001), Range(-1000, 1001), Range(-1000, 1001)) * .001f;
				while (v.x * v.x + v.y * v.y + v.z * v.z > 1);
				return v;
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static bool quit;

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Engine.objects.Clear();
			Engine.invokes.Clear();
		}

		public static void Quit() { quit = true; }
	}

	public static class Input
	{
		// What is held is set by the example or a test.
		public static HashSet<string> held = new HashSet<string>();
		public static bool GetButton(string name) { return held.Contains(name); }
		/// <summary>
		/// Gives only 1 or 0; Unity's axis eases between -1 and 1.
		/// </summary>
		public static float GetAxis(string name) { return held.Contains(name) ? 1f : 0f; }
	}

	// The engine's part: one frame step over the objects of the scene.
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		public static float time;
		static float fixedTime;
		static HashSet<Component> started = new HashSet<Component>();

		public static void Call(object target, string methodName, object value = null)
		{
			MethodInfo m = target.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m != null)
				m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
		}

		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			List<Component> live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
				.Where(c => !(c is Behaviour) || ((Behaviour)c).enabled).ToList();
			List<Component> fresh = live.Where(started.Add).ToList();
			foreach (Component c in fresh)
			{
				Call(c, "Awake");
				Call(c, "OnEnable");
			}
			foreach (Component c in fresh)
				Call(c, "Start");
			for (fixedTime += deltaTime; fixedTime >= 0.02f; fixedTime -= 0.02f)
				foreach (Component c in live)
					Call(c, "FixedUpdate");
			foreach (Component c in live)
				Call(c, "Update");
			time += deltaTime;
			foreach (var i in invokes.Where(i => i.Item3 <= time).ToList())
			{
				invokes.Remove(i);
				Call(i.Item1, i.Item2);
			}
		}
	}
}
