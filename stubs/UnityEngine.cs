// Stand-in for the Unity engine, which cannot be had here: only what the game's scripts call, doing what
// the engine does, with no rendering, physics or sound. Engine.Step is the engine's frame; the start and
// the tests call it, and they deliver the contacts (OnTriggerEnter, OnTriggerStay, OnCollisionEnter).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			return copy;
		}

		public static void Destroy (Object obj, float t)
		{
			Engine.dying.Add (new KeyValuePair<float, Object> (Engine.time + t, obj));
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform = new Transform ();
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform.gameObject = this;
			Engine.scene.Add (this);
		}

		/// <summary>The live, active object of that name, or null.</summary>
		public static GameObject Find (string name)
		{
			return Engine.scene.FirstOrDefault (go => go.activeSelf && go.name == name);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type)
		{
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		internal IEnumerable<MonoBehaviour> Behaviours ()
		{
			return components.OfType<MonoBehaviour> ().Where (b => b.enabled);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion ();
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float distance = (float)Math.Sqrt (dx * dx + dy * dy + dz * dz);
			if (distance <= maxDistanceDelta || distance == 0f)
				return target;
			float k = maxDistanceDelta / distance;
			return new Vector3 (current.x + dx * k, current.y + dy * k, current.z + dz * k);
		}

		// As in Unity, positions closer than 1e-5 count as equal.
		public static bool operator == (Vector3 a, Vector3 b)
		{
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return dx * dx + dy * dy + dz * dz < 1e-10f;
		}

		public static bool operator != (Vector3 a, Vector3 b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return other is Vector3 && this == (Vector3)other;
		}

		public override int GetHashCode ()
		{
			return x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode ();
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public static class Input
	{
		internal static KeyCode down;

		public static bool GetKeyDown (KeyCode key)
		{
			return key != KeyCode.None && key == down;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	/// <summary>
	/// Keeps its keys in PlayerPrefs.txt in the working folder, "key=value" a line, between runs.
	/// </summary>
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, int> keys;

		static Dictionary<string, int> Keys ()
		{
			if (keys == null)
			{
				keys = new Dictionary<string, int> ();
				if (File.Exists (path))
					foreach (string[] pair in File.ReadAllLines (path).Select (line => line.Split ('=')).Where (pair => pair.Length == 2))
						keys[pair[0].Trim ()] = int.Parse (pair[1]);
			}
			return keys;
		}

		public static int GetInt (string key)
		{
			int value;
			Keys ().TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			Keys ()[key] = value;
			File.WriteAllLines (path, keys.Select (pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Application
	{
		/// <summary>The scene last asked for by LoadLevel.</summary>
		public static int loadedLevel;
		/// <summary>Set once the game has asked to quit.</summary>
		public static bool quitRequested;

		public static void LoadLevel (int index)
		{
			loadedLevel = index;
			Engine.scene.Clear ();
			Engine.dying.Clear ();
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL: " + url);
		}

		public static void Quit ()
		{
			quitRequested = true;
			Console.WriteLine ("Application.Quit: the game asked to quit");
		}
	}

	/// <summary>
	/// The engine's frame, which Unity runs itself: the start and the tests call Step.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal static readonly List<KeyValuePair<float, Object>> dying = new List<KeyValuePair<float, Object>> ();
		internal static float time;

		/// <summary>
		/// One frame of step seconds, with key pressed during it: Start once, then Update, on each enabled
		/// behaviour of each live, active object; then the Destroys that are due.
		/// </summary>
		public static void Step (float step, KeyCode key = KeyCode.None)
		{
			Time.deltaTime = step * Time.timeScale;
			Input.down = key;
			List<MonoBehaviour> frame = scene.Where (go => go.activeSelf).SelectMany (go => go.Behaviours ()).ToList ();
			foreach (MonoBehaviour behaviour in frame.Where (b => !b.started))
			{
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in frame)
				Call (behaviour, "Update");
			Input.down = KeyCode.None;
			time += Time.deltaTime;
			foreach (KeyValuePair<float, Object> due in dying.Where (d => d.Key <= time).ToList ())
			{
				dying.Remove (due);
				scene.Remove (due.Value as GameObject);
			}
		}

		static void Call (MonoBehaviour behaviour, string message)
		{
			MethodInfo method = behaviour.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
