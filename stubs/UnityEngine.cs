// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI), which cannot run here and no registry serves.
// It holds only the members that src/ calls, each doing its plain part, and Engine: the engine's own loop
// (frames, key presses), which the example and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public struct Color
	{
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x; this.y = y; this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float t) { return new Vector3 (a.x * t, a.y * t, a.z * t); }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}

		public override string ToString ()
		{
			return string.Format ("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		// Turns +z toward the direction, keeping up on the y axis: a turn about y, then about x.
		public static Quaternion LookRotation (Vector3 forward)
		{
			float yaw = (float)Math.Atan2 (forward.x, forward.z) / 2;
			float pitch = -(float)Math.Asin (forward.y / forward.magnitude) / 2;
			float sy = (float)Math.Sin (yaw), cy = (float)Math.Cos (yaw), sx = (float)Math.Sin (pitch), cx = (float)Math.Cos (pitch);
			return new Quaternion (cy * sx, sy * cx, -sy * sx, cy * cx);
		}

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp (t, 0f, 1f);
			float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			Quaternion q = new Quaternion (a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t, a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t);
			float n = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			// v + 2w(u x v) + 2u x (u x v), with u the vector part
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 c = new Vector3 (u.y * v.z - u.z * v.y, u.z * v.x - u.x * v.z, u.x * v.y - u.y * v.x);
			Vector3 cc = new Vector3 (u.y * c.z - u.z * c.y, u.z * c.x - u.x * c.z, u.x * c.y - u.y * c.x);
			return v + c * (2 * q.w) + cc * 2;
		}
	}

	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }
	}

	public class Sprite : Object
	{
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && Engine.scene.Contains (this) && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			// Awake runs here even on an inactive object, unlike Unity, which calls Awake only
			// once the object is active.
			Engine.Call (component, "Awake");
			return component;
		}

		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
				Engine.Call (behaviour, methodName, value);
			}
		}

		public static GameObject Find (string name)
		{
			return Engine.scene.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return gameObject.components.OfType<T> ().Concat (transform.children.SelectMany (c => c.GetComponentsInChildren<T> ())).ToArray ();
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }

		public void LookAt (Transform target)
		{
			rotation = Quaternion.LookRotation (target.position - position);
		}
	}

	public class Collider : Component
	{
	}

	public class Animation : Component
	{
		string playing;

		public void CrossFade (string animation)
		{
			// A clip counts as playing until another is faded to, with no clip length, unlike
			// Unity, where a non-looping clip stops when it ends.
			playing = animation;
		}

		public bool IsPlaying (string animation)
		{
			return playing == animation;
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine> ();

		public static void print (object message)
		{
			Debug.Log (message);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { routine = routine };
			if (coroutine.Step ()) {
				coroutines.Add (coroutine);
			}
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		float wait;

		// Runs to the next yield; false once the routine has ended.
		internal bool Step ()
		{
			if (!routine.MoveNext ()) {
				return false;
			}
			WaitForSeconds seconds = routine.Current as WaitForSeconds;
			wait = seconds == null ? 0 : seconds.seconds;
			return true;
		}

		internal bool Advance ()
		{
			wait -= Time.deltaTime;
			return wait > 0 || Step ();
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation
	{
		internal string sceneName;

		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation;
	}

	public static class Application
	{
		public static event Action quitting;

		public static string loadedLevelName { get; private set; }

		public static void LoadLevel (string name)
		{
			Engine.scene.Clear ();
			loadedLevelName = name;
			Debug.Log ("Scene loaded: " + name);
		}

		public static AsyncOperation LoadLevelAsync (string name)
		{
			Engine.loading = new AsyncOperation { sceneName = name };
			return Engine.loading;
		}

		public static void Quit ()
		{
			// Quit only raises quitting and the program goes on, unlike a Unity player, which then
			// shuts down.
			quitting?.Invoke ();
		}

		public static void OpenURL (string url)
		{
			// Prints the address instead of opening it in a browser as Unity does.
			Console.WriteLine ("OpenURL: " + url);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key)
		{
			return down.Contains (key);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory for one run only, unlike Unity, which saves them to disk.
		/// </summary>
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			return values.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Resources
	{
		public static T Load<T> (string path) where T : Object, new()
		{
			// A Sprite is found only when a .png of that path lies in a Resources folder beside
			// the program, and it holds nothing but its name. Unity instead loads the asset from
			// the build.
			if (!File.Exists (Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png"))) {
				return null;
			}
			return new T { name = path };
		}
	}

	public static class Gizmos
	{
		public static void DrawLine (Vector3 from, Vector3 to)
		{
			Console.WriteLine ("Gizmo line " + from + " - " + to);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	// The engine's part: what Unity's player loop and input do, for the example and the tests.
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal static AsyncOperation loading;

		// The player presses a key: GetKeyDown answers true during the next frame.
		public static void Press (KeyCode key)
		{
			Input.down.Add (key);
		}

		public static void Frame (float seconds = 0.1f)
		{
			Time.deltaTime = seconds * Time.timeScale;
			List<MonoBehaviour> behaviours = scene.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour behaviour in behaviours.Where (b => !b.started && b.gameObject.activeInHierarchy)) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours.Where (b => b.started && b.gameObject.activeInHierarchy)) {
				Call (behaviour, "Update");
			}
			foreach (MonoBehaviour behaviour in behaviours.Where (b => b.gameObject.activeInHierarchy)) {
				// Coroutines of an inactive object pause here, unlike Unity, where deactivating
				// the object stops them for good.
				behaviour.coroutines.RemoveAll (c => !c.Advance ());
			}
			Input.down.Clear ();
			if (loading == null) {
				return;
			}
			if (loading.progress < 0.9f) {
				loading.progress = Math.Min (0.9f, loading.progress + 0.25f);
			} else if (loading.allowSceneActivation) {
				loading.progress = 1;
				loading.isDone = true;
				Application.LoadLevel (loading.sceneName);
				loading = null;
			}
		}

		// Calls a behaviour's message method, private or not, where it has one.
		internal static void Call (Component component, string methodName, object value = null)
		{
			MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke (component, method.GetParameters ().Length == 0 ? null : new [] { value });
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Text : Component
	{
		public string text = "";
	}
}
