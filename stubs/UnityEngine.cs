// Stand-in for the Unity engine (UnityEngine): a plain runtime for the game's scripts. It keeps the
// objects of the open scene, runs the scripts' messages (Awake, OnEnable, Start, Update, OnDisable),
// coroutines, Invoke and Destroy in fixed frames of 1/30 s, and loads scenes through builders that
// the host registers. No rendering, physics or input: the host reports what those would.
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
		public string name = "";
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		internal Object CloneRaw() { return (Object)MemberwiseClone(); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only a GameObject original is copied here, since the cast gives null for a
			// component; Unity also accepts a component, clones its whole object and returns the
			// copy's matching component.
			GameObject copy = Engine.Clone(original as GameObject);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy) {
				Engine.Activate(copy);
			}
			return copy as T;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj) {
				Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			}
		}

		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			// Marks the root of the target's hierarchy, so a child keeps its whole tree; Unity
			// applies DontDestroyOnLoad only to root objects and warns for others.
			go.transform.root.gameObject.kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool kept;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject() : this("GameObject") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) {
				return;
			}
			bool was = activeInHierarchy;
			active = value;
			if (was && !activeInHierarchy) {
				Engine.Deactivate(this);
			} else if (!was && activeInHierarchy) {
				Engine.Activate(this);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			Engine.Serialize(c);
			components.Add(c);
			if (activeInHierarchy) {
				Engine.Wake(c);
			}
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return transform.Hierarchy().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components).OfType<T>().ToArray(); }

		/// <summary>
		/// If no component has the method, nothing happens here; Unity's SendMessage by default
		/// logs an error when there is no receiver.
		/// </summary>
		public void SendMessage(string method, object value = null)
		{
			foreach (Component c in components.ToArray()) {
				Engine.Send(c, method, value);
			}
		}

		public static GameObject Find(string name)
		{
			// Compares the whole name only; Unity reads a name that contains '/' as a path down
			// the hierarchy.
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken, started;

		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
		public bool CompareTag(string t) { return owner.tag == t; }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) {
					return;
				}
				isEnabled = value;
				if (awoken && owner.activeInHierarchy) {
					Engine.Send(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int resumeFrame;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(co);
			Engine.Step(co);
			return co;
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>(this, new KeyValuePair<string, float>(methodName, Time.time + time)));
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			// Only the child lists are rewired and the local values stay as they are, so the world
			// position moves with the new parent; Unity's parent setter keeps the world position
			// and changes the local one instead.
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public Vector3 position {
			// Adds the parent's position only; Unity also applies the parent's rotation and scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Vector3 eulerAngles {
			get { return parentTransform == null ? localEulerAngles : parentTransform.eulerAngles + localEulerAngles; }
		}
		public Quaternion rotation {
			get { return Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
			// Subtracts Euler angles one axis at a time, while Unity combines rotations as
			// quaternions, which gives other results once parent and child both turn about more
			// than one axis.
			set { localEulerAngles = parentTransform == null ? value.eulerAngles : value.eulerAngles - parentTransform.eulerAngles; }
		}

		public void Rotate(Vector3 eulers) { localEulerAngles = localEulerAngles + eulers; }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/')) {
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) {
					return null;
				}
			}
			return t;
		}

		internal IEnumerable<Transform> Hierarchy()
		{
			yield return this;
			foreach (Transform child in children.ToArray()) {
				foreach (Transform t in child.Hierarchy()) {
					yield return t;
				}
			}
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	/// <summary>
	/// The frame loop that the host and the tests drive, the scene builders and the engine's own
	/// bookkeeping.
	/// </summary>
	public static class Engine
	{
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		internal static string sceneName = "";
		internal static string pendingScene;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>> invokes = new List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static int frame;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Destroys every object, kept ones too, and clears the clock: a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray()) {
				DestroyNow(g);
			}
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			pendingScene = null;
			sceneName = "";
			Time.time = 0f;
		}

		public static void LoadScene(string name)
		{
			if (!Scenes.ContainsKey(name)) {
				throw new ArgumentException("Scene '" + name + "' is not in the build.");
			}
			pendingScene = name;
		}

		/// <summary>Runs one frame: a pending scene load, Start and Update, Invoke, coroutines, Destroy.</summary>
		public static void Frame()
		{
			if (pendingScene != null) {
				string name = pendingScene;
				pendingScene = null;
				foreach (GameObject g in objects.Where(g => !g.transform.root.gameObject.kept).ToArray()) {
					DestroyNow(g);
				}
				sceneName = name;
				Scenes[name]();
			}
			frame++;
			Time.time += Time.deltaTime;
			foreach (Behaviour b in Live().ToArray()) {
				if (!b.started && Live(b)) {
					b.started = true;
					Send(b, "Start");
				}
			}
			foreach (Behaviour b in Live().ToArray()) {
				if (b.started && Live(b)) {
					Send(b, "Update");
				}
			}
			foreach (var inv in invokes.Where(i => i.Value.Value <= Time.time + 1e-4f).ToArray()) {
				invokes.Remove(inv);
				if (inv.Key) {
					Send(inv.Key, inv.Value.Key);
				}
			}
			foreach (Coroutine co in coroutines.ToArray()) {
				if (coroutines.Contains(co) && co.resumeFrame < frame && co.resumeAt <= Time.time + 1e-4f) {
					Step(co);
				}
			}
			foreach (var d in destroys.Where(d => d.Value <= Time.time + 1e-4f).ToArray()) {
				destroys.Remove(d);
				DestroyNow(d.Key);
			}
		}

		/// <summary>Runs frames for the given game seconds, at least one.</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime));
			for (int i = 0; i < frames; i++) {
				Frame();
			}
		}

		static IEnumerable<Behaviour> Live()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>();
		}

		static bool Live(Behaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Step(Coroutine co)
		{
			co.resumeFrame = frame;
			co.resumeAt = 0f;
			bool more = false;
			try {
				more = co.routine.MoveNext();
			} catch (Exception e) {
				Debug.LogError(e.GetType().Name + " in a coroutine of " + co.owner.GetType().Name + ": " + e.Message);
			}
			if (!more) {
				coroutines.Remove(co);
			} else if (co.routine.Current is WaitForSeconds w) {
				co.resumeAt = Time.time + w.seconds;
			}
		}

		internal static void Serialize(Component c)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.GetValue(c) != null || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) {
						continue;
					}
					if (f.FieldType == typeof(string)) {
						f.SetValue(c, "");
					} else if (f.FieldType.IsArray) {
						f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
					} else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) {
						f.SetValue(c, Activator.CreateInstance(f.FieldType));
					}
				}
			}
		}

		internal static void Wake(Component c)
		{
			if (!c.awoken) {
				c.awoken = true;
				Send(c, "Awake");
			}
			if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) {
				Send(c, "OnEnable");
			}
		}

		internal static void Activate(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) {
				if (go.activeInHierarchy) {
					Wake(c);
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				if (child.gameObject.activeInHierarchy) {
					Activate(child.gameObject);
				}
			}
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Transform t in go.transform.Hierarchy()) {
				if (t.gameObject != go && !t.gameObject.activeSelf) {
					continue;
				}
				foreach (Component c in t.gameObject.components.ToArray()) {
					if (c is Behaviour b && b.awoken && b.enabled) {
						Send(c, "OnDisable");
					}
					coroutines.RemoveAll(co => co.owner == c);
				}
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject go) {
				if (go.destroyed) {
					return;
				}
				foreach (Transform t in go.transform.Hierarchy().ToArray()) {
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
					foreach (Component c in t.gameObject.components) {
						c.destroyed = true;
					}
				}
				go.transform.parent = null;
			} else if (obj is Component c && !c.destroyed) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			coroutines.RemoveAll(co => co.owner.destroyed);
		}

		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, null, map);
			foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform))) {
				for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue(c);
						if (v is Object o && map.ContainsKey(o)) {
							f.SetValue(c, map[o]);
						} else if (v is Array a && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType())) {
							Array n = (Array)a.Clone();
							for (int i = 0; i < n.Length; i++) {
								if (n.GetValue(i) is Object e && map.ContainsKey(e)) {
									n.SetValue(map[e], i);
								}
							}
							f.SetValue(c, n);
						}
					}
				}
			}
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.active = original.active;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			copy.transform.localScale = original.transform.localScale;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components.Where(c => !(c is Transform))) {
				Component n = (Component)c.CloneRaw();
				n.gameObject = copy;
				n.awoken = false;
				n.started = false;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in original.transform.children) {
				CloneTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		/// <summary>Calls a message on a component by name, public or private, if it has one.</summary>
		internal static bool Send(Component c, string method, object value = null)
		{
			string key = c.GetType().FullName + "." + method;
			if (!methods.TryGetValue(key, out MethodInfo m)) {
				for (Type t = c.GetType(); m == null && t != null; t = t.BaseType) {
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == method);
				}
				methods[key] = m;
			}
			if (m == null) {
				return false;
			}
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new object[] { value == null || ps[0].ParameterType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, ps[0].ParameterType, CultureInfo.InvariantCulture) };
			try {
				m.Invoke(c, args);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException.GetType().Name + " in " + key + ": " + e.InnerException.Message);
			}
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		/// <summary>
		/// A fixed 1/30 s per frame, so game time depends only on the frame count; Unity measures
		/// each frame's real duration.
		/// </summary>
		public static float deltaTime { get { return 1f / 30f; } }
		public static float time { get; internal set; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-9f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public override bool Equals(object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
	}

	/// <summary>A rotation kept as its Euler angles.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Lerp(float a, float b, float t) { t = Math.Clamp(t, 0f, 1f); return a + (b - a) * t; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	/// <summary>Ints and strings by key, kept in a file once the host opens one.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		public static void Open(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path)) {
				foreach (string line in File.ReadAllLines(path)) {
					string[] p = line.Split('\t', 3);
					values[p[1]] = p[0] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
				}
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		/// <summary>
		/// When a file is open, each set rewrites the whole file at once; Unity keeps changes in
		/// memory until PlayerPrefs.Save or quit, and also stores floats, which this class cannot.
		/// </summary>
		public static void SetInt(string key, int value) { values[key] = value; Save(); }
		public static void SetString(string key, string value) { values[key] = value; Save(); }
		public static void DeleteAll() { values.Clear(); Save(); }

		static void Save()
		{
			if (file != null) {
				File.WriteAllLines(file, values.Select(p => (p.Value is int ? "i" : "s") + "\t" + p.Key + "\t" + p.Value));
			}
		}
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		/// <summary>
		/// Always Android, whatever machine runs the program.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string loadedLevelName { get { return Engine.sceneName; } }
		/// <summary>
		/// Only prints the URL; nothing is opened.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		/// <summary>
		/// Only prints the clip's name; no sound plays and volume has no effect.
		/// </summary>
		public void Play() { Console.WriteLine("sound: " + clip.name); }
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
	}

	public class Rigidbody : Component
	{
		public float drag;
		public bool isKinematic;
	}

	public class CharacterJoint : Component
	{
		public float breakForce = float.PositiveInfinity;
		public float breakTorque = float.PositiveInfinity;
	}

	public class Collider : Behaviour { }

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		/// <summary>
		/// The rect and pivot are ignored; the sprite keeps only its texture.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class SerializeField : Attribute { }

	public class HideInInspector : Attribute { }
}
