// Stand-in for the Unity engine: only the members that src/, the start and the tests call, and a
// frame loop. No physics and no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static void Destroy (Object obj) {
			obj.destroyed = true;
			// Destroy acts at once here, and a GameObject passed in is only flagged and stays in
			// GameObject.all; Unity defers destruction to the end of the frame and removes
			// destroyed objects from the scene.
			if (obj is Component c) c.gameObject.components.Remove (c);
		}
	}

	public class GameObject : Object {
		// Stand-in only: the objects of the loaded scene.
		public static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component {
			return (T) AddComponent (typeof (T));
		}

		public Component AddComponent (Type type) {
			Component c = (Component) Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			return GetComponents<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return all.Where (g => g.activeSelf && g.tag == tag).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		class Timer {
			public MonoBehaviour owner;
			public double due;
			public string method;
			public IEnumerator routine;
		}
		static List<Timer> timers = new List<Timer> ();
		static double now;
		bool started;

		public void Invoke (string method, float time) {
			timers.Add (new Timer { owner = this, due = now + time, method = method });
		}

		public void StartCoroutine (string method) {
			Step (new Timer { owner = this, routine = (IEnumerator) Call (method) });
		}

		public static void print (object message) {
			Console.WriteLine (message);
		}

		object Call (string method) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			return m == null ? null : m.Invoke (this, null);
		}

		// Runs a coroutine to its next yield; a WaitForSeconds puts it off by that much scaled time.
		static void Step (Timer t) {
			if (!t.routine.MoveNext ()) return;
			WaitForSeconds wait = t.routine.Current as WaitForSeconds;
			// A yield of null is due at once, so a coroutine started from Start or Update resumes
			// in this same frame's timer pass, unlike Unity, which waits for the next frame.
			t.due = now + (wait == null ? 0 : wait.seconds);
			timers.Add (t);
		}

		// Stand-in only: one frame. Start once, then Update, on the enabled behaviours of active
		// objects, then the Invokes and coroutines whose time has come.
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour b in Live ()) {
				if (!b.started) {
					b.started = true;
					// A Start written as an IEnumerator is only called, so its body never runs;
					// Unity runs such a Start as a coroutine.
					b.Call ("Start");
				}
			}
			foreach (MonoBehaviour b in Live ()) {
				if (b.started) b.Call ("Update");
			}
			foreach (Timer t in timers.Where (t => t.due <= now).ToList ()) {
				if (!timers.Remove (t) || t.owner.destroyed) continue;
				if (t.routine == null) t.owner.Call (t.method);
				else Step (t);
			}
		}

		static List<MonoBehaviour> Live () {
			return GameObject.all.Where (g => g.activeSelf).SelectMany (g => g.GetComponents<MonoBehaviour> ()).Where (b => b.enabled).ToList ();
		}

		internal static void Unload () {
			GameObject.all.Clear ();
			timers.Clear ();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion turn = Quaternion.AngleAxis (angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public void LookAt (Vector3 target) {
			Vector3 d = target - position;
			double yaw = Math.Atan2 (d.x, d.z), pitch = -Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z));
			rotation = Quaternion.AngleAxis ((float) (yaw * 180 / Math.PI), Vector3.up) * Quaternion.AngleAxis ((float) (pitch * 180 / Math.PI), new Vector3 (1, 0, 0));
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString () {
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		internal static Quaternion AngleAxis (float angle, Vector3 axis) {
			double half = angle * Math.PI / 360, s = Math.Sin (half);
			return new Quaternion ((float) (axis.x * s), (float) (axis.y * s), (float) (axis.z * s), (float) Math.Cos (half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion p = q * new Quaternion (v.x, v.y, v.z, 0) * new Quaternion (-q.x, -q.y, -q.z, q.w);
			return new Vector3 (p.x, p.y, p.z);
		}
	}

	public enum RigidbodyConstraints { None, FreezeAll }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	public class AudioSource : Behaviour {
		public int plays;

		public void Play () {
			plays++;
		}
	}

	public class Canvas : Behaviour {
	}

	public class Sprite : Object {
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Input {
		// Stand-in only: the key that the start holds down this frame.
		public static string held;

		public static bool GetKey (string name) {
			return name == held;
		}
	}

	// Kept in PlayerPrefs.txt in the working folder, a key=value line each.
	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs () {
			if (prefs == null) {
				prefs = File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ();
			}
			return prefs;
		}

		public static int GetInt (string key) {
			int value;
			return Prefs ().TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			Prefs () [key] = value;
			// The file is written on every SetInt, while Unity keeps changes in memory until
			// PlayerPrefs.Save or quit.
			File.WriteAllLines (path, prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {
		// Stand-in only: the scenes that the start registers, in build order, and whether Quit was called.
		public static List<(string name, Action build)> scenes = new List<(string name, Action build)> ();
		public static bool hasQuit;
		public static int loadedLevel;

		public static void LoadLevel (string name) {
			LoadLevel (scenes.FindIndex (s => s.name == name));
		}

		public static void LoadLevel (int index) {
			// The load happens inside the call, clearing every object and timer, while Unity
			// finishes a level load in a later frame.
			MonoBehaviour.Unload ();
			loadedLevel = index;
			scenes [index].build ();
		}

		public static void Quit () {
			hasQuit = true;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("open " + url);
		}
	}
}
