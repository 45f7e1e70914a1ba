// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI's Image), which is not on these
// machines: only the members that the scripts and the example host use, and a plain frame step
// (Frame) that does the engine's part. It draws nothing and simulates no real physics.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 right { get { return new Vector2 (1, 0); } }
		public static Vector2 operator - (Vector2 a) { return new Vector2 (-a.x, -a.y); }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator * (Vector2 a, float f) { return new Vector2 (a.x * f, a.y * f); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3 (a.x * f, a.y * f, a.z * f); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
		}
		public override string ToString () { return string.Format ("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }
		static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		// Rotates v by q.
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Cross (u, v) * 2;
			return v + t * q.w + Cross (u, t);
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString () { return string.Format ("({0}, {1}, {2}, {3})", x, y, width, height); }
	}

	// Only translation and scale: the scripts' GUI matrices are never rotated.
	public struct Matrix4x4 {
		public Vector3 position, scale;
		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) { return new Matrix4x4 { position = pos, scale = s }; }
	}

	public enum KeyCode { Escape }
	public enum ForceMode { Impulse }
	public class GUIStyle { }

	public static class Mathf {
		public static int FloorToInt (float f) { return (int)Math.Floor (f); }
	}

	public static class Random {
		static System.Random random = new System.Random ();
		public static int seed { set { random = new System.Random (value); } }
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Debug {
		public static void Log (object message) { Console.Error.WriteLine (message); }
		public static void LogError (object message) { Console.Error.WriteLine ("error: " + message); }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory for this process, unlike Unity, which saves PlayerPrefs to
		/// disk between runs; a missing key gives 0, as in Unity.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) { int v; ints.TryGetValue (key, out v); return v; }
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Time {
		/// <summary>
		/// Every frame lasts exactly 1/60 second, unlike Unity, which measures real frame time.
		/// </summary>
		public static float timeScale = 1, unscaledDeltaTime = 1 / 60f;
		public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1280x800, unlike Unity, which reports the real window size.
		/// </summary>
		public const int width = 1280, height = 800;
	}

	public static class Input {
		// The keys and named touch buttons that went down or up this frame: the host adds them,
		// the frame step clears them.
		public static readonly HashSet<object> down = new HashSet<object> (), up = new HashSet<object> ();
		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
	}

	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (1, 1, 1));
		public static int depth;
		// This frame's tap in screen pixels, set by the host; a button that takes it uses it up.
		public static Vector2? tap;
		public static readonly List<(string kind, Rect rect, string text)> drawn = new List<(string, Rect, string)> ();
		public static void Box (Rect position, string text, GUIStyle style) { drawn.Add (("box", position, text)); }
		public static bool Button (Rect position, string text, GUIStyle style) {
			drawn.Add (("button", position, text));
			if (tap == null) {
				return false;
			}
			Vector2 p = new Vector2 ((tap.Value.x - matrix.position.x) / matrix.scale.x, (tap.Value.y - matrix.position.y) / matrix.scale.y);
			if (!position.Contains (p)) {
				return false;
			}
			tap = null;
			return true;
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static bool quit;
		internal static int next = -1;
		public static void LoadLevel (int index) { next = index; }
		public static void LoadLevel (string name) { next = Array.IndexOf (Frame.scenes, name); }
		/// <summary>
		/// Unity's Quit closes the player; here it only sets quit, which the host's input loop
		/// checks.
		/// </summary>
		public static void Quit () { quit = true; }
	}

	public class Object {
		public static GameObject Instantiate (GameObject original) { return original.Clone (); }
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = original.Clone ();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
		// Takes effect at the end of the frame.
		public static void Destroy (GameObject obj) { Frame.destroyed.Add (obj); }
	}

	public class GameObject : Object {
		public static readonly List<GameObject> scene = new List<GameObject> ();
		public string name, tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		public readonly List<Component> components = new List<Component> ();
		public GameObject gameObject { get { return this; } }

		// A prefab is a template: it takes no part in frames until it is instantiated.
		public GameObject (string name, bool prefab = false) {
			this.name = name;
			transform = AddComponent<Transform> ();
			if (!prefab) {
				scene.Add (this);
			}
		}
		public void SetActive (bool value) { activeSelf = value; }
		public T GetComponent<T> () where T : Component { return (T)components.Find (c => c is T); }
		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}
		public static GameObject Find (string name) { return scene.Find (g => g.activeSelf && g.name == name); }
		/// <summary>
		/// A method no script has is skipped silently, unlike Unity, whose default options log an
		/// error for a message with no receiver.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToArray ()) {
				(c as MonoBehaviour)?.Call (methodName, value);
			}
		}
		internal GameObject Clone () {
			// The copy always starts active, unlike Unity, where a copy of an inactive object is
			// inactive too.
			GameObject copy = new GameObject (name + "(Clone)") { tag = tag };
			copy.components.Clear ();
			foreach (Component c in components) {
				Component cc = c.Copy ();
				cc.gameObject = copy;
				copy.components.Add (cc);
			}
			copy.transform = copy.GetComponent<Transform> ();
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		// A clone keeps the field values.
		internal virtual Component Copy () { return (Component)MemberwiseClone (); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		// Moves along the object's own axes.
		public void Translate (Vector3 translation) { position = position + rotation * translation; }
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z)); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// Calls the named message method, if this script has one, as the engine does.
		internal void Call (string methodName, object value = null) {
			MethodInfo m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new [] { value }, null);
			}
		}
	}

	public class Animator : Behaviour {
		Dictionary<string, object> parameters = new Dictionary<string, object> ();
		public void SetBool (string name, bool value) { parameters [name] = value; }
		public void SetInteger (string name, int value) { parameters [name] = value; }
		public bool GetBool (string name) { object v; return parameters.TryGetValue (name, out v) && (bool)v; }
		public int GetInteger (string name) { object v; return parameters.TryGetValue (name, out v) ? (int)v : 0; }
		internal override Component Copy () {
			Animator copy = (Animator)base.Copy ();
			copy.parameters = new Dictionary<string, object> (parameters);
			return copy;
		}
	}

	public class AudioSource : Behaviour {
		public float pitch = 1;
		/// <summary>
		/// isPlaying stays true once played, unlike Unity, where it turns false when the clip ends.
		/// </summary>
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}

	public class Material {
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		public Material material = new Material ();
	}

	public class CharacterController : Component { }

	public class Rigidbody : Component {
		/// <summary>
		/// Nothing but this velocity moves a body here, with no gravity, drag or bounce, unlike
		/// Unity, where gravity is on by default.
		/// </summary>
		public Vector3 velocity;
		// A body of mass 1: an impulse adds to its velocity.
		public void AddForce (Vector3 force, ForceMode mode) { velocity = velocity + force; }
	}

	// A box collider, axis-aligned, centred on the object's position.
	public class Collider : Component {
		public bool isTrigger;
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class Collision {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody> (); } }
	}

	// The engine's part, driven by the host: scene loading and the frame step.
	public static class Frame {
		public static string[] scenes = new string [0];
		// The host's code that builds the scene of a build index.
		public static Action<int> build;
		public static int count;
		internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject> ();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		public static void Load (int index) {
			GameObject.scene.Clear ();
			destroyed.Clear ();
			started.Clear ();
			touching.Clear ();
			GUI.drawn.Clear ();
			Application.loadedLevel = index;
			Application.next = -1;
			build (index);
		}

		static IEnumerable<MonoBehaviour> Scripts (GameObject[] objects) {
			foreach (GameObject g in objects) {
				foreach (Component c in g.components.ToArray ()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (g.activeSelf && b != null && b.enabled) {
						yield return b;
					}
				}
			}
		}

		public static void Step () {
			GameObject[] objects = GameObject.scene.ToArray ();
			foreach (MonoBehaviour b in Scripts (objects)) {
				if (started.Add (b)) {
					b.Call ("Start");
				}
			}
			// Physics runs on scaled time, so none runs while time is frozen.
			if (Time.timeScale > 0) {
				Contacts (objects);
			}
			foreach (MonoBehaviour b in Scripts (objects)) {
				b.Call ("Update");
			}
			GUI.drawn.Clear ();
			// OnGUI runs once per frame here, unlike Unity, which calls it for each GUI event, at
			// least once for layout and once for repaint.
			foreach (MonoBehaviour b in Scripts (objects)) {
				b.Call ("OnGUI");
			}
			GameObject.scene.RemoveAll (destroyed.Contains);
			destroyed.Clear ();
			Input.down.Clear ();
			Input.up.Clear ();
			GUI.tap = null;
			count++;
			if (Application.next >= 0) {
				Load (Application.next);
			}
		}

		// Moves bodies by their velocity, then tells both objects of each pair of colliders that
		// began to overlap this frame.
		static void Contacts (GameObject[] objects) {
			List<Collider> colliders = new List<Collider> ();
			foreach (GameObject g in objects) {
				Rigidbody body = g.GetComponent<Rigidbody> ();
				if (g.activeSelf && body != null) {
					g.transform.position = g.transform.position + body.velocity * Time.deltaTime;
				}
				Collider c = g.GetComponent<Collider> ();
				if (g.activeSelf && c != null) {
					colliders.Add (c);
				}
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					Vector3 d = a.transform.position - b.transform.position;
					Vector3 s = (a.size + b.size) * 0.5f;
					if (Math.Abs (d.x) >= s.x || Math.Abs (d.y) >= s.y || Math.Abs (d.z) >= s.z || !now.Add ((a, b)) || touching.Contains ((a, b))) {
						continue;
					}
					// Contacts need no Rigidbody on either object here, unlike Unity, which
					// reports a collision or trigger only if at least one of the pair has one.
					if (a.isTrigger || b.isTrigger) {
						a.gameObject.SendMessage ("OnTriggerEnter", b);
						b.gameObject.SendMessage ("OnTriggerEnter", a);
					} else {
						a.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = b.gameObject });
						b.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			}
			touching = now;
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public float fillAmount = 1;
	}
}
