// Stand-in for the Unity engine (UnityEngine): objects, components, the order of their events,
// time, coroutines, PlayerPrefs, Resources and scenes, kept as plain C# so the game's scripts run
// without the engine. Frames.Run lets the host and the tests advance game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		internal bool kept;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		/// <summary>
		/// Gives the bare name, where Unity's ToString adds the type in brackets.
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return Frames.Clone(original); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Frames.Clone(original); }
		public static void Destroy(Object obj) { if (obj != null) Frames.pendingDestroy.Add(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.transform.root.gameObject.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal Func<GameObject> factory;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components) : this(name, true, components) { }
		internal GameObject(string name, bool inScene, params Type[] types)
		{
			this.name = name;
			Type transformType = types.FirstOrDefault(t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform);
			transform = (Transform)Activator.CreateInstance(transformType);
			transform.gameObject = this;
			components.Add(transform);
			if (inScene) Frames.objects.Add(this);
			foreach (Type t in types.Where(t => !typeof(Transform).IsAssignableFrom(t))) Attach((Component)Activator.CreateInstance(t));
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Frames.Activate(this, value);
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(c => !(c as Object).destroyed); }
		public T[] GetComponents<T>() where T : class { return components.OfType<T>().Where(c => !(c as Object).destroyed).ToArray(); }
		public T AddComponent<T>() where T : Component, new() { T c = new T(); Attach(c); return c; }

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m) { Frames.fresh.Add(m); if (Frames.building == 0) Frames.Wake(); }
		}

		/// <summary>Calls the named method on every component that has it; logs an error when none does.</summary>
		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				received |= Frames.Call(c, methodName);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) { return Frames.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return Frames.Live().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy) Frames.Call(m, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Frames.invokes.Add(new Frames.Pending { owner = this, name = methodName, wait = time, frame = Frames.frameCount }); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = Frames.Find(GetType(), methodName);
			return StartCoroutine((IEnumerator)method.Invoke(this, null), methodName);
		}
		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
		Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			var pending = new Frames.Pending { owner = this, name = methodName, routine = routine };
			Frames.Resume(pending);
			return new Coroutine();
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Frames.Pending p in Frames.routines.Where(p => p.owner == this && p.name == methodName)) p.stopped = true;
		}
	}

	public sealed class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			// Adds only the parent's position and ignores its rotation and scale, which Unity's
			// world position also applies.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		/// <summary>
		/// World rotation is the local one, unlike Unity, where the parents' rotations combine into
		/// it.
		/// </summary>
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public Vector3 eulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		// The world position stays, as Unity's SetParent does by default.
		public void SetParent(Transform newParent)
		{
			Vector3 world = position;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			position = world;
		}
		public void SetSiblingIndex(int index) { parentTransform.children.Remove(this); parentTransform.children.Insert(index, this); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class RectTransform : Transform { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	/// <summary>A rotation kept as its Euler angles.</summary>
	public struct Quaternion
	{
		Vector3 angles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { angles = new Vector3(x, y, z) }; }
		public Vector3 eulerAngles { get { return angles; } }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float unscaledDeltaTime;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		public static void InitState(int seed) { generator = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		/// <summary>
		/// Never gives max, since NextDouble stays below 1; Unity's float Range includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public enum KeyCode { None, Escape, Return, Space }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		/// <summary>Presses a key for the next frame.</summary>
		public static void Press(KeyCode key) { pressed.Add(key); }
		/// <summary>
		/// A pressed key reads as down until the end of the next Step; no device is read, as Unity
		/// would.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
	}

	public static class Application
	{
		public static event Action quitting;
		public static string loadedLevelName { get { return SceneManagement.SceneManager.current; } }
		/// <summary>
		/// Logs and raises quitting, but the process keeps running; a Unity player exits.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); if (quitting != null) quitting(); }
		/// <summary>
		/// Only logs; Unity opens the address.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	/// <summary>Saved settings: kept in memory, written to the file the host names on Save.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		public static void Open(string path)
		{
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3))
				values[f[0]] = f[1] == "i" ? int.Parse(f[2]) : f[2];
		}
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Writes only once Open has named a file; Unity also writes preferences by itself when the
		/// application quits.
		/// </summary>
		public static void Save()
		{
			if (file != null)
				File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value));
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>Registers a prefab: each Instantiate of it builds a fresh copy.</summary>
		public static void Register(string path, Func<GameObject> prefab) { assets[path] = new GameObject(path, false) { factory = prefab }; }
		public static void Register(string path, Object asset) { asset.name = path; assets[path] = asset; }

		// Any other path gives a blank placeholder named after it: missing art.
		public static Object Load(string path) { return assets.TryGetValue(path, out Object a) ? a : new GameObject(path, false); }
		/// <summary>
		/// As with Load, a missing path, or an asset of another type, gives a blank named after the
		/// path, where Unity returns null.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			if (assets.TryGetValue(path, out Object a) && a is T asset) return asset;
			T blank = typeof(T) == typeof(GameObject) ? (T)(Object)new GameObject(path, false) : (T)Activator.CreateInstance(typeof(T));
			blank.name = path;
			return blank;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Sprite : Object { }
	public class Font : Object { }
	public class RuntimeAnimatorController : Object { }
	public class Material : Object { public Texture mainTexture; }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>
		/// Stays true after Play until Stop is called; in Unity it turns false when the clip ends.
		/// </summary>
		public bool isPlaying { get; private set; }
		public AudioClip lastPlayed { get; private set; }
		public void Play() { isPlaying = true; lastPlayed = clip; }
		public void PlayOneShot(AudioClip sound) { isPlaying = true; lastPlayed = sound; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public RuntimeAnimatorController runtimeAnimatorController;
		public string state { get; private set; }
		public void Play(string stateName) { state = stateName; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) ? (float)v : 0; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
	}

	/// <summary>
	/// Runs the frames: Start before an object's first Update, FixedUpdate and Update each step,
	/// then Invoke and coroutines on scaled time, then the destroys of the frame.
	/// </summary>
	public static class Frames
	{
		public const float step = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> fresh = new List<MonoBehaviour>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Pending> routines = new List<Pending>();
		internal static int building, frameCount;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal class Pending
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator routine;
			public float wait;
			public int frame;
			public bool stopped;
		}

		public static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed).ToList(); }

		/// <summary>Runs that much game time in fixed steps (at least one frame).</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / step)); i++) Step();
		}

		public static void Step()
		{
			frameCount++;
			Time.unscaledDeltaTime = step;
			Time.deltaTime = step * Time.timeScale;
			// A script made during another's Start gets its Start in this frame too.
			for (List<MonoBehaviour> unstarted; (unstarted = Running().Where(m => !m.started && Running(m)).ToList()).Count > 0; )
				foreach (MonoBehaviour m in unstarted) if (!m.started && Running(m)) { m.started = true; Call(m, "Start"); }
			if (Time.timeScale > 0) foreach (MonoBehaviour m in Running()) if (m.started && Running(m)) Call(m, "FixedUpdate");
			// No LateUpdate follows, unlike Unity, which calls it after every Update of the frame.
			foreach (MonoBehaviour m in Running()) if (m.started && Running(m)) Call(m, "Update");
			foreach (Pending p in invokes.ToList())
			{
				if (p.owner.destroyed) { invokes.Remove(p); continue; }
				if (p.frame == frameCount || (p.wait -= Time.deltaTime) > 0) continue;
				invokes.Remove(p);
				Call(p.owner, p.name);
			}
			foreach (Pending p in routines.ToList())
			{
				if (p.stopped || p.owner.destroyed || !p.owner.gameObject.activeInHierarchy) { routines.Remove(p); continue; }
				if (p.frame == frameCount || (p.wait -= Time.deltaTime) > 0) continue;
				routines.Remove(p);
				Resume(p);
			}
			Input.pressed.Clear();
			EndOfFrame();
		}

		/// <summary>Carries out the destroys asked for during the frame.</summary>
		public static void EndOfFrame()
		{
			while (pendingDestroy.Count > 0)
			{
				Object o = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				DestroyNow(o);
			}
		}

		/// <summary>Destroys every object, kept ones too, and forgets what was pending: a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject g in Live()) DestroyNow(g);
			pendingDestroy.Clear();
			invokes.Clear();
			routines.Clear();
			Time.timeScale = 1;
		}

		static List<MonoBehaviour> Running() { return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }
		static bool Running(MonoBehaviour m) { return !m.destroyed && m.awoken && m.enabled && m.gameObject.activeInHierarchy; }

		internal static void Resume(Pending p)
		{
			if (p.stopped || !p.routine.MoveNext()) return;
			// Any yield other than WaitForSeconds waits one frame, so a yielded coroutine,
			// IEnumerator or WaitForEndOfFrame is not waited on as Unity would wait on it.
			p.wait = p.routine.Current is WaitForSeconds w ? w.seconds : 0;
			p.frame = frameCount;
			routines.Add(p);
		}

		internal static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			return methods[(type, name)] = found;
		}

		/// <summary>Calls a message method if the component has one; an exception is logged, as Unity does.</summary>
		internal static bool Call(Component c, string name)
		{
			MethodInfo method = Find(c.GetType(), name);
			if (method == null) return false;
			try { method.Invoke(c, null); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
			return true;
		}

		// Awake then OnEnable for the new components of active objects; the others wake when activated.
		internal static void Wake()
		{
			List<MonoBehaviour> list = fresh.ToList();
			fresh.Clear();
			foreach (MonoBehaviour m in list)
				if (!m.awoken && m.gameObject.activeInHierarchy) Awaken(m);
		}

		static void Awaken(MonoBehaviour m)
		{
			m.awoken = true;
			Call(m, "Awake");
			if (m.enabled) Call(m, "OnEnable");
		}

		internal static void Activate(GameObject g, bool on)
		{
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (on && !m.awoken) Awaken(m);
				else if (m.awoken && m.enabled) Call(m, on ? "OnEnable" : "OnDisable");
			}
			foreach (Transform child in g.transform)
				if (child.gameObject.activeSelf) Activate(child.gameObject, on);
		}

		internal static GameObject Build(Func<GameObject> factory)
		{
			GameObject g;
			building++;
			try { g = factory(); }
			finally { building--; }
			if (building == 0) Wake();
			return g;
		}

		/// <summary>
		/// Unity copies the object with its fields, components and children and names it with
		/// "(Clone)"; here a GameObject is rebuilt from its registered factory, or made empty under
		/// the same name, and any other object is a new instance of its type with only the name
		/// copied.
		/// </summary>
		internal static Object Clone(Object original)
		{
			if (original is GameObject prefab)
				return Build(prefab.factory ?? (() => new GameObject(prefab.name)));
			Object copy = (Object)Activator.CreateInstance(original.GetType());
			copy.name = original.name;
			return copy;
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform) DestroyNow(child.gameObject);
				bool wasActive = g.activeInHierarchy;
				foreach (Component c in g.components.ToList()) DestroyComponent(c, wasActive);
				g.destroyed = true;
				objects.Remove(g);
				if (g.transform.parent != null) g.transform.parent = null;
			}
			else if (o is Component c) { DestroyComponent(c, c.gameObject.activeInHierarchy); c.gameObject.components.Remove(c); }
			else o.destroyed = true;
		}

		static void DestroyComponent(Component c, bool active)
		{
			if (c is MonoBehaviour m && m.awoken)
			{
				if (active && m.enabled) Call(m, "OnDisable");
				Call(m, "OnDestroy");
			}
			c.destroyed = true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string current = string.Empty;

		/// <summary>Registers how the scene of that name is built.</summary>
		public static void Register(string name, Action build) { scenes[name] = build; }

		/// <summary>Destroys what DontDestroyOnLoad does not keep, then builds the named scene.</summary>
		public static void LoadScene(string name)
		{
			// The old objects are destroyed and the new scene is built at once, within this call,
			// whereas Unity finishes loading the scene in the next frame.
			foreach (GameObject g in Frames.Live().Where(g => g.transform.parent == null && !g.kept)) Object.Destroy(g);
			Frames.EndOfFrame();
			current = name;
			Frames.Build(() => { scenes[name](); return null; });
		}
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			// Only logs; Unity Analytics sends the event to its service.
			Debug.Log("Analytics " + customEventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
		}
	}
}
