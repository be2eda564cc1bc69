// Stand-in for the Unity engine (UnityEngine): the members these scripts call, and a plain frame loop in place of the Unity player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString ()
		{
			// Prints only x and y; Unity's Vector3 also prints z.
			return $"({x:0.##}, {y:0.##})";
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color white = new Color { r = 1, g = 1, b = 1, a = 1 };
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static KeyCode held, heldBefore;
		public static Vector3 mousePosition;

		public static bool GetKeyDown (KeyCode key)
		{
			return key == held && key != heldBefore;
		}
	}

	public static class Time
	{
		public static float time, deltaTime;
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Camera
	{
		public static Camera main = new Camera ();

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			// Returns the screen point unchanged, unlike Unity, which maps it through the camera.
			return position;
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Object
	{
		public string name;

		public static void Destroy (Object obj)
		{
			// Removes a component at once and ignores a GameObject; Unity destroys either, at the
			// end of the frame.
			if (obj is Component c)
				c.gameObject.components.Remove (c);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = new GameObject (original.name + "(Clone)");
			clone.transform.position = position;
			return clone;
		}

		public static T FindObjectOfType<T> () where T : Component
		{
			return GameObject.all.Select (g => g.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> all = new List<GameObject> ();
		public List<Component> components = new List<Component> ();
		public Transform transform;
		public bool kept;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public static GameObject Find (string name)
		{
			return all.Find (g => g.name == name);
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public void SendMessage (string methodName)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ())
				received |= b.Call (methodName);
			if (!received)
				Console.WriteLine ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}
	}

	public class Transform : Component
	{
		public Vector3 position, localScale = new Vector3 (1, 1, 1);

		public Vector3 localPosition
		{
			// Same as position here, since nothing has a parent; in Unity it is relative to the
			// parent.
			get { return position; }
			set { position = value; }
		}
	}

	public class BoxCollider : Component
	{
		public bool enabled = true;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
			Console.WriteLine (gameObject.name + " plays");
		}
	}

	public class MonoBehaviour : Component
	{
		bool started;
		List<(IEnumerator routine, float at)> routines = new List<(IEnumerator, float)> ();

		public static void print (object message)
		{
			Console.WriteLine (message);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ())
				routines.Add ((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal bool Call (string methodName)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (this, null);
			return method != null;
		}

		internal void Frame ()
		{
			if (!started)
			{
				started = true;
				Call ("Start");
			}
			Call ("Update");
			foreach (var r in routines.ToArray ())
			{
				if (r.at <= Time.time)
				{
					routines.Remove (r);
					StartCoroutine (r.routine);
				}
			}
		}
	}

	public static class Application
	{
		public static string[] levels;
		public static Action<int> build;
		public static int loadedLevel;
		static int pending = -1;

		public static void LoadLevel (int index)
		{
			if (index >= 0 && index < levels.Length)
				pending = index;
			else
				Console.WriteLine ($"Level {index} couldn't be loaded: it is not in the build list");
		}

		public static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (GameObject g in GameObject.all.ToArray ())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToArray ())
					if (g.components.Contains (b))
						b.Frame ();
			Input.heldBefore = Input.held;
			if (pending < 0)
				return;
			GameObject.all.RemoveAll (g => !g.kept);
			loadedLevel = pending;
			pending = -1;
			build (loadedLevel);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (string sceneName)
		{
			int index = Array.IndexOf (Application.levels, sceneName);
			if (index < 0)
				Console.WriteLine ($"Level '{sceneName}' couldn't be loaded: it is not in the build list");
			else
				Application.LoadLevel (index);
		}
	}
}
