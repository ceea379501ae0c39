// Stand-in for the Unity engine: plain and headless, with no rendering, physics or sound.
// It keeps the game objects and their components, runs the lifecycle messages, Invoke timers and
// coroutines frame by frame in scaled time, loads scenes through the host and keeps PlayerPrefs in a
// text file. Engine (at the end) is not a Unity member: it is how the host drives time and scenes.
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
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// A destroyed object compares equal to null, as in Unity.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object other) { return other is Object ? this == (Object)other : other == null && this == null; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static GameObject Instantiate(GameObject original) { return original.Clone(null, original.name + "(Clone)"); }

		/// <summary>
		/// Removes the object at once, before Destroy returns, whereas Unity defers destruction
		/// until after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject) ((GameObject)obj).Remove();
			else if (obj is Component && obj) ((Component)obj).Remove();
		}

		/// <summary>
		/// Records the GameObject of any object, child or root; Unity applies DontDestroyOnLoad
		/// only to root objects.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { Engine.kept.Add(target as GameObject ?? ((Component)target).gameObject); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectsOfType(typeof(T)).FirstOrDefault(); }

		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.Active().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		/// <summary>
		/// Passing typeof(RectTransform) gives the object a RectTransform, as UI objects have.
		/// </summary>
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			Attach(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
			Engine.objects.Add(this);
			foreach (Type type in types.Where(t => t != typeof(RectTransform))) AddComponent(type);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (destroyed || value == active) return;
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Enable();
			else if (was && !activeInHierarchy) Disable();
		}

		void Enable()
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				if (activeInHierarchy && !b.destroyed) b.Wake();
			foreach (Transform child in transform.children.ToList())
				if (child.gameObject.active && activeInHierarchy) child.gameObject.Enable();
		}

		void Disable()
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Sleep();
			foreach (Transform child in transform.children.ToList())
				if (child.gameObject.active) child.gameObject.Disable();
		}

		internal void Remove()
		{
			if (destroyed) return;
			if (activeInHierarchy) Disable();
			destroyed = true;
			foreach (Transform child in transform.children.ToList()) child.gameObject.Remove();
			foreach (Component c in components) c.destroyed = true;
			transform.parent = null;
			Engine.objects.Remove(this);
			Engine.kept.Remove(this);
		}

		internal GameObject Clone(Transform parent, string cloneName)
		{
			GameObject copy = new GameObject(cloneName) { tag = tag, active = false };
			copy.components.Clear();
			foreach (Component c in components) copy.Attach(c.Copy());
			copy.transform.children.Clear();
			copy.transform.parent = parent;
			foreach (Transform child in transform.children) child.gameObject.Clone(copy.transform, child.name);
			copy.SetActive(active);
			return copy;
		}

		void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (c is MonoBehaviour && activeInHierarchy) ((MonoBehaviour)c).Wake();
			return c;
		}

		public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }

		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		/// <summary>
		/// Depth first from this object, over active objects only.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			if (!activeInHierarchy) return new T[0];
			return components.Where(c => !c.destroyed).OfType<T>()
				.Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }

		/// <summary>
		/// An undefined tag gives null here, and an empty array in FindGameObjectsWithTag, unlike
		/// Unity, which throws UnityException.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Active().FirstOrDefault(g => g.tag == tag); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }

		internal virtual Component Copy() { return (Component)MemberwiseClone(); }

		internal virtual void Remove()
		{
			owner.components.Remove(this);
			destroyed = true;
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// Adds local positions up the parent chain and ignores parent rotation and scale,
			// which Unity's world position includes.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Keeps localPosition, so the world position moves with the new parent, whereas
				// Unity's parent setter keeps the world position; no OnEnable or OnDisable is sent
				// when the move changes whether the object is active in the hierarchy.
				if ((object)parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if ((object)value != null) value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		internal override Component Copy()
		{
			Transform copy = (Transform)base.Copy();
			copy.children = new List<Transform>();
			copy.parentTransform = null;
			return copy;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: setting it sends no OnEnable or OnDisable, as Unity's enabled property
		/// does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onEnableSent;

		public static void print(object message) { Debug.Log(message); }

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Send("Awake");
			}
			if (enabled && gameObject.activeInHierarchy && !onEnableSent)
			{
				onEnableSent = true;
				Send("OnEnable");
			}
		}

		internal void Sleep()
		{
			Engine.coroutines.ForEach(c => c.done |= c.owner == this);
			if (onEnableSent)
			{
				onEnableSent = false;
				Send("OnDisable");
			}
		}

		internal override void Remove()
		{
			if (gameObject.activeInHierarchy) Sleep();
			base.Remove();
		}

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = copy.onEnableSent = false;
			return copy;
		}

		/// <summary>
		/// Calls a message by name whatever its access level; an exception is logged and the game
		/// goes on, as in Unity.
		/// </summary>
		internal void Send(string method)
		{
			MethodInfo m = Engine.Method(GetType(), method);
			if (m != null) Engine.Guard(() => m.Invoke(this, null));
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.time + time });
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
		}

		/// <summary>
		/// Starts the routine even on an inactive object; Unity logs an error and starts no
		/// coroutine there.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal float resumeAt;
		internal int frame;

		internal bool Due { get { return !done && (resumeAt < 0 ? Engine.frame > frame : Engine.time >= resumeAt); } }

		internal void Step()
		{
			bool more = false;
			Engine.Guard(() => more = routine.MoveNext());
			done |= !more;
			if (done) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			// Any yield other than WaitForSeconds resumes on the next frame, whereas Unity waits
			// for a yielded Coroutine to finish.
			resumeAt = wait != null ? Engine.time + wait.seconds : -1;
			frame = Engine.frame;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1 / m) : zero; } }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// The upper bound is excluded for ints.
		/// </summary>
		public static int Range(int min, int max) { return max > min ? random.Next(min, max) : min; }

		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>
		/// The load happens at the end of the frame, as in Unity.
		/// </summary>
		public static void LoadLevel(string name) { Engine.pendingLoad = name; }

		/// <summary>
		/// Counts scenes in the order they were first loaded, not by Unity's build settings; an
		/// index not loaded yet throws ArgumentOutOfRangeException.
		/// </summary>
		public static void LoadLevel(int index) { LoadLevel(Engine.scenes[index]); }

		/// <summary>
		/// Prints the address instead of opening it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("Opening " + url); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, string>();
				if (File.Exists(Engine.PrefsPath))
					foreach (string line in File.ReadAllLines(Engine.PrefsPath).Where(l => l.Contains('=')))
						values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
			}
			return values;
		}

		static string Get(string key) { string v; return Values().TryGetValue(key, out v) ? v : null; }

		static void Set(string key, string value)
		{
			Values()[key] = value ?? string.Empty;
			// Rewrites the whole file on every Set, whereas Unity writes PlayerPrefs to disk on
			// quit or PlayerPrefs.Save.
			File.WriteAllLines(Engine.PrefsPath, values.Select(p => p.Key + "=" + p.Value));
		}

		public static string GetString(string key, string defaultValue) { return Get(key) ?? defaultValue; }
		public static int GetInt(string key, int defaultValue) { return Get(key) != null ? int.Parse(Get(key), CultureInfo.InvariantCulture) : defaultValue; }
		public static float GetFloat(string key, float defaultValue) { return Get(key) != null ? float.Parse(Get(key), CultureInfo.InvariantCulture) : defaultValue; }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

		internal static void Forget() { values = null; }
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool mute;
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Moves the transform at once; Unity applies MovePosition during the next physics step.
		/// </summary>
		public void MovePosition(Vector3 position) { transform.position = position; }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute(string menuName) { }
	}

	/// <summary>
	/// Not a Unity member: the host's handle on the engine. It runs frames at a fixed step, calls the
	/// host back to build a scene that is loaded, and says where PlayerPrefs are kept.
	/// </summary>
	public static class Engine
	{
		public const float Step = 0.02f;
		public static string PrefsPath = "prefs.txt";
		public static Action<string> SceneLoaded;

		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<string> scenes = new List<string>();
		internal static string pendingLoad;
		internal static float time;
		internal static int frame;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy).ToList(); }

		internal static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (!methods.TryGetValue((type, name), out m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[(type, name)] = m;
			}
			return m;
		}

		internal static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException ? e.InnerException : e;
				Console.WriteLine(inner.GetType().Name + ": " + inner.Message + " " + inner.StackTrace?.Split('\n')[0].Trim());
			}
		}

		/// <summary>
		/// Runs frames of Step seconds (scaled by Time.timeScale) for the given time, at least one.
		/// </summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / Step)); i++) Frame();
		}

		static void Frame()
		{
			frame++;
			Time.deltaTime = Step * Time.timeScale;
			time += Time.deltaTime;
			List<MonoBehaviour> live = Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.started).ToList())
				if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					b.Send("Start");
				}
			foreach (MonoBehaviour b in live)
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) b.Send("Update");
			foreach (Coroutine c in coroutines.ToList())
				if (c.Due) c.Step();
			coroutines.RemoveAll(c => c.done);
			foreach (Invocation i in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToList())
			{
				invokes.Remove(i);
				if (!i.target.destroyed) i.target.Send(i.method);
			}
			if (pendingLoad != null) Load();
		}

		/// <summary>
		/// Destroys the root objects that DontDestroyOnLoad does not keep, records the scene and
		/// hands it to the host to build.
		/// </summary>
		static void Load()
		{
			string scene = pendingLoad;
			pendingLoad = null;
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !kept.Contains(g)).ToList()) g.Remove();
			invokes.RemoveAll(i => i.target.destroyed);
			if (!scenes.Contains(scene)) scenes.Add(scene);
			Application.loadedLevel = scenes.IndexOf(scene);
			SceneLoaded?.Invoke(scene);
		}

		/// <summary>
		/// The loaded scene's name.
		/// </summary>
		public static string Scene { get { return scenes.Count > 0 ? scenes[Application.loadedLevel] : string.Empty; } }

		/// <summary>
		/// Destroys every object and clears time, timers and the PlayerPrefs cache, as a new start.
		/// </summary>
		public static void Reset()
		{
			objects.ForEach(g => g.destroyed = true);
			objects.ForEach(g => g.components.ForEach(c => c.destroyed = true));
			objects.Clear();
			kept.Clear();
			invokes.Clear();
			coroutines.Clear();
			scenes.Clear();
			pendingLoad = null;
			time = 0;
			Time.timeScale = 1;
			Application.loadedLevel = 0;
			PlayerPrefs.Forget();
		}
	}
}
