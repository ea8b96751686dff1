// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI), not Unity itself: only the members the
// scripts call, with the behaviour they rest on, and Host, which plays the engine's part (runs frames,
// presses keys, starts an empty game). No physics, no rendering, no scene files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public enum KeyCode { None, Escape }

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion {
		public float x, y, z, w;
	}

	public static class Random {
		static System.Random random = new System.Random ();
		static float Next () { return (float) random.NextDouble () * 2 - 1; }
		public static Vector3 insideUnitSphere {
			get {
				Vector3 v;
				do { v = new Vector3 (Next (), Next (), Next ()); } while (v.x * v.x + v.y * v.y + v.z * v.z > 1);
				return v;
			}
		}
	}

	public class Object {
		public string name;
		public static T FindObjectOfType<T> () where T : Object { return FindObjectsOfType<T> ().FirstOrDefault (); }
		public static T[] FindObjectsOfType<T> () where T : Object {
			return GameObject.scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ().ToArray ();
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		bool active = true;
		/// <summary>
		/// Any string is taken as a tag here; Unity throws when the tag is not one defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Enable ();
		}

		void Enable () {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				b.Enable ();
			foreach (Transform child in transform.children.ToList ())
				if (child.gameObject.activeSelf)
					child.gameObject.Enable ();
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour && activeInHierarchy)
				(c as MonoBehaviour).Enable ();
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public static GameObject Find (string name) { return scene.FirstOrDefault (g => g.name == name && g.activeInHierarchy); }

		// Unity's SendMessage: the physics messages (OnTriggerEnter, OnCollisionEnter, ...) come this way.
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				b.Call (methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		/// <summary>
		/// A plain value: it does not follow the parent's position as Unity's world position does,
		/// so moving a parent leaves its children where they were.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public Transform GetChild (int index) { return children [index]; }
		public Transform FindChild (string name) { return children.FirstOrDefault (c => c.gameObject.name == name); }
	}

	public class MonoBehaviour : Behaviour {
		bool awake, started;

		internal void Enable () {
			if (!awake) {
				awake = true;
				Call ("Awake");
			}
			if (enabled)
				Call ("OnEnable");
		}

		internal void Begin () {
			if (!started && enabled && gameObject.activeInHierarchy) {
				started = true;
				Call ("Start");
			}
		}

		internal bool Call (string method, object value = null) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			m.Invoke (this, m.GetParameters ().Length == 0 ? null : new [] { value });
			return true;
		}

		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, 0); }

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Host.jobs.Add (new Host.Job { owner = this, method = methodName, repeat = repeatRate, frame = Host.frame + 1, due = Time.fixedTime + time });
		}

		// Runs the routine up to its next yield, then books the rest for a later frame.
		public void StartCoroutine (IEnumerator routine) {
			if (!routine.MoveNext ())
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Host.jobs.Add (new Host.Job { owner = this, routine = routine, frame = Host.frame + 1, due = Time.fixedTime + (wait == null ? 0 : wait.seconds) });
		}

		public static void print (object message) { Console.WriteLine (message); }
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
		public static float fixedTime;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Kept in memory only and emptied by Host.Reset; Unity keeps these between runs.
		/// </summary>
		internal static Dictionary<string, object> prefs = new Dictionary<string, object> ();
		static T Get<T> (string key, T defaultValue) {
			object value;
			return prefs.TryGetValue (key, out value) && value is T ? (T) value : defaultValue;
		}
		public static int GetInt (string key, int defaultValue = 0) { return Get (key, defaultValue); }
		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static float GetFloat (string key, float defaultValue = 0) { return Get (key, defaultValue); }
		public static void SetFloat (string key, float value) { prefs [key] = value; }
	}

	// What the scripts ask of the application is printed and kept here for a caller to read.
	public static class Application {
		/// <summary>
		/// Set by the caller; LoadLevel never changes it, whereas in Unity it reports the index of
		/// the scene loaded.
		/// </summary>
		public static int loadedLevel;
		public static string levelAsked;
		public static string openedURL;
		public static bool hasQuit;

		public static void LoadLevel (string name) {
			Console.WriteLine ("Load scene " + name);
			levelAsked = name;
			// No scene is read: every object and pending Invoke or coroutine is dropped at once
			// and the caller builds the next scene, where Unity would load the scene of that name
			// from the build.
			Host.Unload ();
		}
		public static void LoadLevel (int index) { LoadLevel ("" + index); }
		public static void Quit () { Console.WriteLine ("Quit"); hasQuit = true; }
		public static void OpenURL (string url) { Console.WriteLine ("Open " + url); openedURL = url; }
	}

	public static class Input {
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode> ();
		public static bool GetKeyDown (KeyCode key) { return pressed.Contains (key); }
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public static Camera main { get { return Object.FindObjectsOfType<Camera> ().FirstOrDefault (c => c.enabled && c.tag == "MainCamera"); } }
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;
		/// <summary>
		/// With no clip, isPlaying stays true until Stop; in Unity it turns false when the clip
		/// ends.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) { return bools.ContainsKey (name) && bools [name]; }
	}

	public class RuntimeAnimatorController : Object {
	}

	public class LensFlare : Behaviour {
	}

	public class Sprite : Object {
	}

	// The host's part: Unity's frame loop, the keyboard, and a new empty game.
	public static class Host {
		internal class Job {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float repeat;
			public float due;
			public int frame;
		}

		internal static List<Job> jobs = new List<Job> ();
		internal static int frame;

		// No objects, no saved values, time running from zero, no ads shown.
		public static void Reset () {
			Unload ();
			Application.levelAsked = Application.openedURL = null;
			Application.hasQuit = false;
			PlayerPrefs.prefs.Clear ();
			Time.timeScale = 1;
			Time.fixedTime = 0;
			Advertisements.Advertisement.ready = false;
			Advertisements.Advertisement.shown = 0;
			GoogleMobileAdsDemoScript.shown = 0;
		}

		// The current scene's objects go, and with them what they had pending.
		internal static void Unload () {
			GameObject.scene.Clear ();
			jobs.Clear ();
		}

		// The key counts as pressed during the next frame only.
		public static void Press (KeyCode key) { Input.pressed.Add (key); }

		// Runs frames for this span of game time: Start, Update, then what is due of Invoke and coroutines.
		public static void Run (float seconds, float step = 0.02f) {
			for (int n = (int) Math.Round (seconds / step); n > 0; n--) {
				frame++;
				Time.deltaTime = step * Time.timeScale;
				Time.fixedTime += Time.deltaTime;
				List<MonoBehaviour> live = Object.FindObjectsOfType<MonoBehaviour> ().ToList ();
				foreach (MonoBehaviour b in live)
					b.Begin ();
				foreach (MonoBehaviour b in live)
					if (b.enabled && b.gameObject.activeInHierarchy)
						b.Call ("Update");
				foreach (Job j in jobs.ToList ())
					if (jobs.Contains (j) && j.frame <= frame && Time.fixedTime >= j.due)
						Fire (j);
				Input.pressed.Clear ();
			}
		}

		static void Fire (Job j) {
			jobs.Remove (j);
			// A routine goes on here after its object is deactivated; Unity stops an object's
			// coroutines when it is deactivated.
			if (j.routine != null) {
				j.owner.StartCoroutine (j.routine);
				return;
			}
			if (!j.owner.Call (j.method))
				Console.WriteLine ("Trying to Invoke method: " + j.owner.GetType ().Name + "." + j.method + " couldn't be called.");
			if (j.repeat > 0) {
				j.due += j.repeat;
				j.frame = frame + 1;
				jobs.Add (j);
			}
		}
	}
}

namespace UnityEngine.UI {

	public class Image : Behaviour {
		public float fillAmount;
		public Sprite sprite;
	}

	public class Text : Behaviour {
		public string text = "";
	}
}
