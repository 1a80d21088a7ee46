// Stand-in for the Unity engine (UnityEngine): the members the game's scripts call, and the frame
// loop that the start (example/) drives. No rendering or physics: messages arrive by name, as
// Unity sends them, when the start reports input and overlaps. Positions ignore rotation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, and any other Object fails the cast, whereas
			// Unity's Instantiate also accepts components and assets.
			GameObject copy = ((GameObject)original).Copy (null);
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			return copy;
		}

		/// <summary>The object goes at the end of the frame.</summary>
		public static void Destroy (Object obj)
		{
			// Only GameObjects can be destroyed here, and a component passed in fails the cast,
			// whereas Unity removes just that component.
			Engine.doomed.Add ((GameObject)obj);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.roots.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			// Waking calls only Awake. This stub never sends OnEnable or OnDisable, which Unity
			// sends when an object is shown or hidden.
			activeSelf = value;
			if (activeInHierarchy)
				Engine.Wake (this);
			else
				Engine.routines.RemoveAll (r => r.owner.transform.IsUnder (transform));
		}

		public T GetComponent<T> () where T : class { return components.OfType<T> ().FirstOrDefault (); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type); }

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			if (activeInHierarchy)
				Engine.Wake (this);
			return c;
		}

		/// <summary>Active objects only; "a/b" is b whose parent is a.</summary>
		public static GameObject Find (string path)
		{
			string[] names = path.Split ('/');
			return Engine.All ().FirstOrDefault (g => {
				if (!g.activeInHierarchy) return false;
				Transform t = g.transform;
				for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
					if (t == null || t.gameObject.name != names[i]) return false;
				return true;
			});
		}

		/// <summary>A deep copy, with its children and components, under parent.</summary>
		internal GameObject Copy (Transform parent)
		{
			GameObject go = new GameObject (name) { tag = tag, activeSelf = activeSelf };
			go.transform.localPosition = transform.localPosition;
			go.transform.localRotation = transform.localRotation;
			go.transform.localScale = transform.localScale;
			go.transform.parent = parent;
			foreach (Component c in components)
				go.components.Add (c.CopyTo (go));
			foreach (Transform child in transform.children.ToList ())
				child.gameObject.Copy (go.transform);
			if (go.activeInHierarchy)
				Engine.Wake (go);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Animation animation { get { return gameObject.GetComponent<Animation> (); } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }

		internal virtual Component CopyTo (GameObject owner)
		{
			Component c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		internal override Component CopyTo (GameObject owner)
		{
			MonoBehaviour b = (MonoBehaviour)base.CopyTo (owner);
			b.awake = b.started = false;
			return b;
		}

		/// <summary>Runs the named coroutine at once up to its first yield.</summary>
		public void StartCoroutine (string methodName)
		{
			Run (methodName, (IEnumerator)Engine.Call (this, methodName));
		}

		/// <summary>The same, with the coroutine's one argument.</summary>
		public void StartCoroutine (string methodName, object value)
		{
			Run (methodName, (IEnumerator)Engine.Call (this, methodName, value));
		}

		public void StopCoroutine (string methodName)
		{
			Engine.routines.RemoveAll (r => r.owner == this && r.name == methodName);
		}

		public void StopAllCoroutines ()
		{
			Engine.routines.RemoveAll (r => r.owner == this);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Run (null, Repeat (methodName, time, repeatRate));
		}

		public void CancelInvoke ()
		{
			Engine.routines.RemoveAll (r => r.owner == this && r.name == null);
		}

		IEnumerator Repeat (string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds (time);
			while (true) {
				Engine.Call (this, methodName);
				yield return new WaitForSeconds (repeatRate);
			}
		}

		void Run (string methodName, IEnumerator body)
		{
			Engine.Routine r = new Engine.Routine { owner = this, name = methodName, body = body };
			Engine.routines.Add (r);
			r.Step ();
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform == null) Engine.roots.Remove (gameObject); else parentTransform.children.Remove (this);
				parentTransform = value;
				if (value == null) Engine.roots.Add (gameObject); else value.children.Add (this);
			}
		}

		Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale (parent.lossyScale, localScale); } }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + Vector3.Scale (parent.lossyScale, localPosition); }
			set {
				if (parent == null) {
					localPosition = value;
				} else {
					Vector3 d = value - parent.position, s = parent.lossyScale;
					localPosition = new Vector3 (d.x / s.x, d.y / s.y, d.z / s.z);
				}
			}
		}

		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }

		internal bool IsUnder (Transform t)
		{
			return this == t || (parent != null && parent.IsUnder (t));
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		/// <summary>Degrees; applied z first, then x, then y.</summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return Turn (y, 0, 1, 0) * Turn (x, 1, 0, 0) * Turn (z, 0, 0, 1);
		}

		static Quaternion Turn (float degrees, float ax, float ay, float az)
		{
			double half = degrees * Math.PI / 360, s = Math.Sin (half);
			return new Quaternion ((float)(ax * s), (float)(ay * s), (float)(az * s), (float)Math.Cos (half));
		}
	}

	/// <summary>Saved values: a missing key, or one saved as another type, reads 0 or "".</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key) { return values.TryGetValue (key, out object v) && v is int i ? i : 0; }
		public static float GetFloat (string key) { return values.TryGetValue (key, out object v) && v is float f ? f : 0; }
		public static string GetString (string key) { return values.TryGetValue (key, out object v) && v is string s ? s : ""; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static void SetFloat (string key, float value) { values[key] = value; }
		public static void SetString (string key, string value) { values[key] = value; }
		public static void DeleteAll () { values.Clear (); }

		/// <summary>One line a key: key, type (i, f or s) and value, tab-separated.</summary>
		public static void Load (string path)
		{
			DeleteAll ();
			if (!File.Exists (path)) return;
			foreach (string[] p in File.ReadAllLines (path).Select (l => l.Split ('\t')).Where (p => p.Length == 3))
				values[p[0]] = p[1] == "i" ? int.Parse (p[2]) : p[1] == "f" ? float.Parse (p[2], CultureInfo.InvariantCulture) : (object)p[2];
		}

		public static void Save (string path)
		{
			File.WriteAllLines (path, values.Select (kv => kv.Key + "\t" + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Convert.ToString (kv.Value, CultureInfo.InvariantCulture)));
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.Out.WriteLine (message); }
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.time; } }
		/// <summary>
		/// deltaTime here is always 0.02 times timeScale, while Unity's follows the real frame
		/// time.
		/// </summary>
		public static float deltaTime { get { return (float)(Engine.FrameLength * timeScale); } }
		public static float timeScale = 1;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		/// <summary>The scene goes, and the named one is built, at the end of the frame.</summary>
		public static void LoadLevel (string name) { LoadLevelAsync (name); }

		public static AsyncOperation LoadLevelAsync (string name)
		{
			return Engine.loading = new AsyncOperation { scene = name };
		}

		public static void Quit () { Engine.Out.WriteLine ("quit"); Engine.quit = true; }
		public static void OpenURL (string url) { Engine.Out.WriteLine ("open " + url); }
	}

	public class AsyncOperation
	{
		internal string scene;
		public bool allowSceneActivation = true;
		public bool isDone;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static Vector3 acceleration;
		public static bool GetKey (KeyCode key) { return keys.Contains (key); }
		/// <summary>
		/// Keys are cleared at the end of each frame, so GetKey is true only in the frame a key was
		/// reported, the same as GetKeyDown. In Unity, GetKey stays true while the key is held.
		/// </summary>
		public static bool GetKeyDown (KeyCode key) { return keys.Contains (key); }
		public static float GetAxis (string axisName) { return axes.TryGetValue (axisName, out float v) ? v : 0; }
	}

	public static class AudioListener { public static float volume = 1; }
	public static class Screen { public static int sleepTimeout; }
	public static class SleepTimeout { public const int NeverSleep = -1; }

	public class AudioSource : Behaviour { }
	public class Renderer : Behaviour { }
	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }
	public class TextMesh : Component { }
	public class AnimationClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Animation : Behaviour
	{
		public string playing;
		/// <summary>
		/// The fade length is ignored and the clip counts as playing at once, while Unity blends
		/// over fadeLength seconds.
		/// </summary>
		public void CrossFade (string animation, float fadeLength) { playing = animation; }
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random ();
		public static int Range (int min, int max) { return rng.Next (min, max); }
	}

	public static class Mathf
	{
		public static int RoundToInt (float f) { return (int)Math.Round (f); }
		public static int Max (int a, int b) { return Math.Max (a, b); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Unity's part that the start drives: the scene's objects, the frame loop, messages, input and
	/// scene loads. Not part of Unity's API.
	/// </summary>
	public static class Engine
	{
		public const double FrameLength = 0.02;
		public static TextWriter Out = Console.Out;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static string scene;
		public static bool quit;
		internal static double time;
		internal static int frame;
		public static readonly List<GameObject> roots = new List<GameObject> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static readonly List<GameObject> doomed = new List<GameObject> ();
		static readonly List<GameObject[]> overlaps = new List<GameObject[]> ();
		internal static AsyncOperation loading;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			double until;
			int since;

			public bool Due { get { return body.Current is AsyncOperation a ? a.isDone : frame > since && time + 1e-6 >= until; } }

			public void Step ()
			{
				if (!body.MoveNext ()) {
					routines.Remove (this);
					return;
				}
				since = frame;
				until = body.Current is WaitForSeconds w ? time + w.seconds : 0;
			}
		}

		/// <summary>A new launch: time 0, no input, the named scene built.</summary>
		public static void Start (string name, bool android)
		{
			time = frame = 0;
			quit = false;
			Time.timeScale = AudioListener.volume = 1;
			Screen.sleepTimeout = 0;
			Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
			Input.keys.Clear ();
			Input.axes.Clear ();
			Input.acceleration = new Vector3 ();
			Build (name);
		}

		static void Build (string name)
		{
			roots.Clear ();
			routines.Clear ();
			overlaps.Clear ();
			doomed.Clear ();
			loading = null;
			scene = name;
			scenes[name] ();
		}

		public static IEnumerable<GameObject> All ()
		{
			return roots.ToList ().SelectMany (Tree);
		}

		static IEnumerable<GameObject> Tree (GameObject g)
		{
			return new[] { g }.Concat (g.transform.children.ToList ().SelectMany (t => Tree (t.gameObject)));
		}

		public static IEnumerable<Component> Components (GameObject g) { return g.components.ToList (); }

		static IEnumerable<MonoBehaviour> Behaviours (GameObject g)
		{
			return g.components.OfType<MonoBehaviour> ().ToList ();
		}

		/// <summary>Calls the named method, private ones too, if the behaviour has it.</summary>
		internal static object Call (MonoBehaviour b, string method, params object[] args)
		{
			string key = b.GetType ().FullName + "." + method + "/" + args.Length;
			if (!methods.TryGetValue (key, out MethodInfo m))
				methods[key] = m = b.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault (i => i.Name == method && i.GetParameters ().Length == args.Length);
			try {
				return m == null ? null : m.Invoke (b, args);
			} catch (TargetInvocationException e) {
				// As in Unity, a script's exception is logged and the frame goes on.
				Out.WriteLine (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
				return null;
			}
		}

		internal static void Wake (GameObject g)
		{
			foreach (GameObject o in Tree (g).Where (o => o.activeInHierarchy))
				foreach (MonoBehaviour b in Behaviours (o).Where (b => !b.awake)) {
					b.awake = true;
					Call (b, "Awake");
				}
		}

		/// <summary>Sends a message to every enabled behaviour of the object.</summary>
		public static void Send (GameObject g, string message, params object[] args)
		{
			foreach (MonoBehaviour b in Behaviours (g).Where (b => b.enabled))
				Call (b, message, args);
		}

		public static void Trigger (GameObject a, GameObject b, bool enter)
		{
			overlaps.RemoveAll (p => p[0] == a && p[1] == b);
			if (enter) overlaps.Add (new[] { a, b });
			Overlap (a, b, enter ? "OnTriggerEnter" : "OnTriggerExit");
		}

		static void Overlap (GameObject a, GameObject b, string message)
		{
			Send (a, message, b.GetComponent<Collider> ());
			Send (b, message, a.GetComponent<Collider> ());
		}

		/// <summary>The contact is at b.</summary>
		public static void Collide (GameObject a, GameObject b, bool enter)
		{
			ContactPoint[] contacts = { new ContactPoint { point = b.transform.position } };
			string message = enter ? "OnCollisionEnter" : "OnCollisionExit";
			Send (a, message, new Collision { gameObject = b, contacts = contacts });
			Send (b, message, new Collision { gameObject = a, contacts = contacts });
		}

		public static void KeyDown (KeyCode key) { Input.keys.Add (key); }
		public static void SetAxis (string axisName, float value) { Input.axes[axisName] = value; }

		static void Phase (string method)
		{
			foreach (GameObject g in All ())
				foreach (MonoBehaviour b in Behaviours (g))
					if (g.activeInHierarchy && b.enabled && !doomed.Contains (g) && g.components.Contains (b)) {
						if (!b.started) {
							b.started = true;
							Call (b, "Start");
						}
						if (method != null) Call (b, method);
					}
		}

		/// <summary>One frame of FrameLength seconds, scaled by Time.timeScale.</summary>
		public static void Frame ()
		{
			frame++;
			time += FrameLength * Time.timeScale;
			Phase (null);
			if (Time.timeScale > 0) {
				Phase ("FixedUpdate");
				foreach (GameObject[] p in overlaps.ToList ().Where (p => p[0].activeInHierarchy && p[1].activeInHierarchy))
					Overlap (p[0], p[1], "OnTriggerStay");
			}
			Phase ("Update");
			foreach (Routine r in routines.ToList ())
				if (routines.Contains (r) && r.Due) r.Step ();
			Phase ("LateUpdate");
			Input.keys.Clear ();
			foreach (GameObject g in doomed.ToList ()) {
				routines.RemoveAll (r => r.owner.transform.IsUnder (g.transform));
				if (g.transform.parent == null) roots.Remove (g); else g.transform.parent.children.Remove (g.transform);
			}
			doomed.Clear ();
			if (loading != null && loading.allowSceneActivation) {
				AsyncOperation done = loading;
				Out.WriteLine ("load " + done.scene);
				Build (done.scene);
				done.isDone = true;
			}
		}
	}
}
