// A stand-in for the Unity engine, not Unity: only the members that the game's scripts, the start
// and the tests call, each doing its work in plain C#. Nothing is drawn; Frame runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return a + (b - a) * t;
		}
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf {
		public static float Repeat(float t, float length) {
			return Math.Clamp(t - MathF.Floor(t / length) * length, 0f, length);
		}
	}

	public static class Random {
		static readonly System.Random rnd = new System.Random();
		// The maximum is left out
		public static int Range(int min, int max) { return rnd.Next(min, max); }
		// Both ends can come out
		public static float Range(float min, float max) {
			return min + (max - min) * (float)(rnd.Next(int.MaxValue) / (double)(int.MaxValue - 1));
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Input {
		internal static bool down;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
	}

	// Ints kept in a file in the working folder, "key=value" a line
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values() {
			if (values == null) {
				values = new Dictionary<string, int>();
				if (File.Exists(file)) {
					foreach (string line in File.ReadAllLines(file)) {
						int eq = line.LastIndexOf('=');
						if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) values[line.Substring(0, eq)] = v;
					}
				}
			}
			return values;
		}
		public static int GetInt(string key) {
			Values().TryGetValue(key, out int v);
			return v;
		}
		/// <summary>
		/// Each SetInt rewrites the whole file at once; Unity keeps values in memory until Save or
		/// quit.
		/// </summary>
		public static void SetInt(string key, int value) {
			Values()[key] = value;
			var lines = new List<string>();
			foreach (var kv in values) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public class Object {
		public string name;

		// Clones a prefab's GameObject; references to the prefab's own parts point at the clone's
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only this one GameObject and its components are copied, without children, and Awake
			// waits for the next Frame.Run; Unity copies the whole hierarchy and wakes an active
			// clone during the call.
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var go = new GameObject(src.name + "(Clone)");
			go.tag = src.tag;
			go.SetActive(src.activeSelf);
			go.transform.position = position;
			for (int i = 1; i < src.components.Count; i++) go.components.Add(src.components[i].Copy(go));
			foreach (Component c in go.components) {
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					object v = f.GetValue(c);
					if (v == src) f.SetValue(c, go);
					else if (v is Component k && k.gameObject == src) f.SetValue(c, go.components[src.components.IndexOf(k)]);
				}
			}
			return original is GameObject ? go : go.components[src.components.IndexOf((Component)original)];
		}

		// The object leaves the scene t seconds later; a later call does not postpone it
		public static void Destroy(Object obj, float t) {
			// Only a GameObject casts here, unlike Unity, which also destroys a single component;
			// removal just takes the object out of Frame.objects, and references to it do not
			// compare equal to null afterwards as in Unity.
			Frame.doomed.TryAdd((GameObject)obj, Time.time + t);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Frame.objects.Add(this);
		}
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) { activeSelf = value; }
		/// <summary>
		/// No Awake is sent here, unlike Unity, which sends it at once for an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal virtual Component Copy(GameObject go) {
			var c = (Component)MemberwiseClone();
			c.gameObject = go;
			return c;
		}
	}

	public class MonoBehaviour : Component { }

	// Position is the world position; a child follows its parent's (translation only)
	public class Transform : Component {
		Vector3 local, angles;
		public Transform parent;

		public Vector3 position {
			get { return parent == null ? local : parent.position + local; }
			set { local = parent == null ? value : value - parent.position; }
		}
		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3(Mathf.Repeat(value.x, 360), Mathf.Repeat(value.y, 360), Mathf.Repeat(value.z, 360)); }
		}
		/// <summary>
		/// Uses only the z angle; Unity uses the full rotation.
		/// </summary>
		public Vector3 right {
			get {
				double z = angles.z * Math.PI / 180;
				return new Vector3((float)Math.Cos(z), (float)Math.Sin(z), 0);
			}
		}
	}

	public class Material {
		public Color color = new Color(1, 1, 1, 1);
		public Vector2 mainTextureOffset;
		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component {
		public Material material = new Material();
		internal override Component Copy(GameObject go) {
			var r = (Renderer)base.Copy(go);
			r.material = material.Copy();
			return r;
		}
	}

	public class Animator : Component {
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
		internal override Component Copy(GameObject go) {
			var a = (Animator)base.Copy(go);
			a.bools = new Dictionary<string, bool>(bools);
			return a;
		}
	}

	public class GUIText : Component {
		public string text;
	}

	public class TextMesh : Component {
		public string text;
	}

	// A box of the given size around its transform
	public class Collider2D : Component {
		public Vector2 size = new Vector2(1, 1);
		internal bool Holds(Vector2 p) {
			Vector3 c = transform.position;
			return Math.Abs(p.x - c.x) <= size.x / 2 && Math.Abs(p.y - c.y) <= size.y / 2;
		}
		internal bool Overlaps(Collider2D o) {
			Vector3 a = transform.position, b = o.transform.position;
			return Math.Abs(a.x - b.x) < (size.x + o.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + o.size.y) / 2;
		}
	}

	public static class Physics2D {
		// The active collider holding the point, else null
		public static Collider2D OverlapPoint(Vector2 point) {
			foreach (GameObject o in Frame.objects) {
				Collider2D c = o.activeInHierarchy ? o.GetComponent<Collider2D>() : null;
				if (c != null && c.Holds(point)) return c;
			}
			return null;
		}
	}

	// Orthographic, 800 x 600 pixels, 5 units half height: 60 pixels a unit, centred on the camera
	public class Camera : Component {
		public static Camera main;
		/// <summary>
		/// The last camera constructed becomes main; Unity looks for the enabled camera tagged
		/// MainCamera.
		/// </summary>
		public Camera() { main = this; }
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - 400) / 60, c.y + (p.y - 300) / 60, 0);
		}
	}

	// The stand-in's own driver: the scene's objects and the frames that run them
	public static class Frame {
		public const float Length = 1f / 30;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float>();
		static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		// An empty scene at time 0
		public static void Reset() {
			objects.Clear();
			doomed.Clear();
			awoken.Clear();
			started.Clear();
			touching.Clear();
			Time.time = 0;
		}

		// A mouse press at screen pixel (x, y), origin bottom left, then one frame
		public static void Click(float x, float y) {
			Input.mousePosition = new Vector3(x, y, 0);
			Input.down = true;
			Run(Length);
			Input.down = false;
		}

		public static void Wait(float seconds) {
			for (int i = (int)Math.Round(seconds / Length); i > 0; i--) Run(Length);
		}

		public static void Run(float dt) {
			Time.deltaTime = dt;
			Time.time += dt;
			var live = objects.FindAll(o => o.activeInHierarchy);
			var scripts = new List<MonoBehaviour>();
			foreach (GameObject o in live) foreach (Component c in o.components) if (c is MonoBehaviour m) scripts.Add(m);
			foreach (MonoBehaviour m in scripts) if (awoken.Add(m)) Send(m, "Awake");
			foreach (MonoBehaviour m in scripts) if (started.Add(m)) Send(m, "Start");

			// Triggers: both sides hear of a pair that starts to overlap
			var cols = new List<Collider2D>();
			foreach (GameObject o in live) if (o.GetComponent<Collider2D>() is Collider2D c) cols.Add(c);
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cols.Count; i++) {
				for (int j = i + 1; j < cols.Count; j++) {
					if (!cols[i].Overlaps(cols[j])) continue;
					now.Add((cols[i], cols[j]));
					if (touching.Contains((cols[i], cols[j]))) continue;
					Trigger(cols[i], cols[j]);
					Trigger(cols[j], cols[i]);
				}
			}
			touching = now;

			foreach (MonoBehaviour m in scripts) if (m.gameObject.activeInHierarchy) Send(m, "Update");
			foreach (MonoBehaviour m in scripts) if (m.gameObject.activeInHierarchy) Send(m, "OnGUI");
			foreach (var d in new List<KeyValuePair<GameObject, float>>(doomed)) {
				if (d.Value > Time.time) continue;
				objects.Remove(d.Key);
				doomed.Remove(d.Key);
			}
		}

		/// <summary>
		/// Any two overlapping colliders trigger here, unlike Unity, which needs a Rigidbody2D on
		/// one side and a collider set as a trigger.
		/// </summary>
		static void Trigger(Collider2D to, Collider2D other) {
			foreach (Component c in to.gameObject.components) if (c is MonoBehaviour m) Send(m, "OnTriggerEnter2D", other);
		}

		// Scripts' messages are found by name, as Unity does
		static void Send(MonoBehaviour m, string message, params object[] args) {
			var key = (m.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method)) {
				method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				messages[key] = method;
			}
			method?.Invoke(m, args.Length == 0 ? null : args);
		}
	}
}
