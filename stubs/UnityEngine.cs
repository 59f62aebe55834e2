// Stand-in for the Unity engine, which can't run here: no rendering, physics or audio output. It holds the
// state that the game's scripts read and runs their messages (Awake, Start, Update, invokes, coroutines,
// SendMessage) frame by frame, as Unity does. Host is the side that Unity's player takes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable 660, 661
	public class Object
	{
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		/// <summary>
		/// Unlike Unity, which can destroy a single component, this casts to GameObject, so passing
		/// a component throws; the object goes at the end of the first frame whose time reaches the
		/// delay.
		/// </summary>
		public static void Destroy(Object obj, float t) => Host.destroys.Add(((GameObject)obj, Time.time + t));

		/// <summary>
		/// Unlike Unity, which copies the whole hierarchy and each field deeply, this copies only
		/// the object's own components, shallowly, and leaves the copy active whatever the source's
		/// state.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in source.components.Where(c => c != source.transform))
				copy.Add((Component)component.MemberwiseClone());
			return copy;
		}

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

		public static Object[] FindObjectsOfType(Type type)
		{
			var live = Host.objects.Where(o => o.activeInHierarchy);
			var found = type == typeof(GameObject) ? live.ToArray<object>() : live.SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray<object>();
			var array = Array.CreateInstance(type, found.Length);
			found.CopyTo(array, 0);
			return (Object[])array;
		}
	}
#pragma warning restore 660, 661

	public sealed class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab, kept, activeSelf = true;

		public GameObject(string name) : this(name, false) { }

		// A prefab is kept out of the scene: it gets no message and is found by nothing until Instantiate copies it.
		public GameObject(string name, bool prefab)
		{
			this.name = name;
			this.prefab = prefab;
			transform = AddComponent<Transform>();
			if (!prefab)
				Host.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				// A copy of a started script starts anew.
				behaviour.started = false;
				if (!prefab)
					Host.Call(behaviour, "Awake");
			}
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			var received = false;
			foreach (var component in components.ToArray())
				received |= Host.Call(component, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		internal void Kill()
		{
			foreach (var o in Host.objects.Where(o => o.transform.Within(transform)).ToArray())
			{
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
				Host.objects.Remove(o);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Renderer renderer => GetComponent<Renderer>();

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		/// <summary>
		/// Unlike Unity, whose default leaves out inactive children, this includes them.
		/// </summary>
		public T[] GetComponentsInChildren<T>() => Host.objects.Where(o => o.transform.Within(transform)).SelectMany(o => o.components.OfType<T>()).ToArray();
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine };
			if (coroutine.Step())
				Host.coroutines.Add(coroutine);
			return coroutine;
		}

		public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Method(this, methodName).Invoke(this, null));

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Host.invokes.Add(new Invocation { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });

		public static void print(object message) => Debug.Log(message);
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wakeAt;
		internal bool endOfFrame;
		internal int frame;

		// Runs the routine to its next yield and notes what that waits for; false once the routine has ended.
		internal bool Step()
		{
			frame = Host.frame;
			if (!routine.MoveNext())
				return false;
			endOfFrame = routine.Current is WaitForEndOfFrame;
			wakeAt = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
			return true;
		}
	}

	class Invocation
	{
		internal MonoBehaviour owner;
		internal string method;
		internal float next, rate;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class WaitForEndOfFrame { }

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
		public Transform root => parent is null ? this : parent.root;

		internal bool Within(Transform ancestor) => ReferenceEquals(this, ancestor) || parent is not null && parent.Within(ancestor);
	}

	// The host's side: the build's scene list and the scene layout, key presses, and one call that runs a frame.
	public static class Host
	{
		public static string[] scenes = new string[0];
		public static Action<string> layout;
		public static bool quit;
		internal static int frame;
		internal static string levelToLoad;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<(GameObject target, float due)> destroys = new List<(GameObject, float)>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// The script's method of that name, private ones too; null where it has none.
		internal static MethodInfo Method(Component component, string name)
		{
			var key = (component.GetType(), name);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = component is MonoBehaviour ? key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
			return method;
		}

		// Calls the script's method of that name, with the value where it takes one; false where it has none.
		internal static bool Call(Component component, string name, object value = null)
		{
			var method = Method(component, name);
			method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
			return method != null;
		}

		// The key counts as pressed in the next frame.
		public static void Press(KeyCode key) => pressed.Add(key);

		public static void Frame(float step = 1f / 60f)
		{
			frame++;
			// Unlike Unity, which measures real time, a frame lasts the step the caller passes,
			// scaled by timeScale.
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			(keys, pressed) = (pressed, keys);
			foreach (var behaviour in Behaviours().Where(b => !b.started).ToArray())
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (var behaviour in Behaviours().Where(b => b.started).ToArray())
				Call(behaviour, "Update");
			foreach (var invocation in invokes.ToArray())
			{
				while (!invocation.owner.destroyed && Time.time >= invocation.next)
				{
					invocation.next += invocation.rate;
					Call(invocation.owner, invocation.method);
				}
			}
			invokes.RemoveAll(i => i.owner.destroyed);
			Resume(c => !c.endOfFrame && c.frame < frame && Time.time >= c.wakeAt);
			Resume(c => c.endOfFrame);
			if (levelToLoad != null)
				Load();
			foreach (var due in destroys.Where(d => Time.time >= d.due).ToArray())
			{
				destroys.Remove(due);
				due.target.Kill();
			}
			keys.Clear();
		}

		static IEnumerable<MonoBehaviour> Behaviours() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>());

		static void Resume(Func<Coroutine, bool> due)
		{
			foreach (var coroutine in coroutines.Where(due).ToArray())
			{
				if (coroutine.owner.destroyed || !coroutine.Step())
					coroutines.Remove(coroutine);
			}
		}

		static void Load()
		{
			var name = levelToLoad;
			levelToLoad = null;
			foreach (var o in objects.Where(o => !o.transform.root.gameObject.kept).ToArray())
				o.Kill();
			Application.loadedLevelName = name;
			Application.loadedLevel = Array.IndexOf(scenes, name);
			Debug.Log("[scene " + name + "]");
			layout?.Invoke(name);
		}

		// A clean start for tests: no objects, waits, keys or stored values, and game time at 0.
		public static void Reset()
		{
			foreach (var o in objects.ToArray())
				o.Kill();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			keys.Clear();
			pressed.Clear();
			levelToLoad = Application.loadedLevelName = null;
			quit = false;
			Time.time = 0f;
			Time.timeScale = 1f;
			PlayerPrefs.DeleteAll();
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static int loadedLevel;

		/// <summary>
		/// Unlike Unity, which refuses a scene that is not in the build, any name loads here, with
		/// loadedLevel -1 when it is not in scenes.
		/// </summary>
		public static void LoadLevel(string name) => Host.levelToLoad = name;
		public static void LoadLevel(int index) => LoadLevel(Host.scenes[index]);
		public static bool CanStreamedLevelBeLoaded(string levelName) => Host.scenes.Contains(levelName);
		/// <summary>
		/// Unity closes the player; this only sets a flag for the host to read.
		/// </summary>
		public static void Quit() => Host.quit = true;

		// There is no renderer: the screenshot is a blank placeholder file.
		public static void CaptureScreenshot(string filename) => File.WriteAllBytes(filename, new byte[0]);
	}

	// Kept in a file beside the running program, so that values last from one run to the next.
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values => values ??= File.Exists(file)
			? File.ReadAllLines(file).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var value) ? value : defaultValue;

		/// <summary>
		/// Unity keeps changes in memory until Save or quitting; here each SetInt and DeleteAll
		/// rewrites the file at once.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		static void Save() => File.WriteAllLines(file, Values.Select(pair => pair.Key + "\t" + pair.Value));
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1f;
	}

	public static class Screen
	{
		public static int width, height;
		/// <summary>
		/// Unlike Unity, where this lists the display's modes, it is empty until SetResolution,
		/// which replaces it with the one mode set.
		/// </summary>
		public static Resolution[] resolutions = new Resolution[0];

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			resolutions = new[] { new Resolution { width = width, height = height } };
		}
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Debug
	{
		/// <summary>
		/// Unity writes to its console and log; this writes to standard output, which GameTest
		/// redirects to read what was logged.
		/// </summary>
		public static void Log(object message) => Console.WriteLine(message);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
	}

	// Nothing here turns things, so a rotation keeps its Euler angles.
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
	}

	public struct Resolution
	{
		public int width, height;
	}

	public class AudioClip : Object { }

	/// <summary>
	/// Play and Stop only set isPlaying; nothing sounds, and unlike Unity it stays true after a
	/// clip would have ended.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1f, pitch = 1f;
		public bool loop;
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
	}

	public class Collider2D : Behaviour { }

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class HideInInspectorAttribute : Attribute { }

	public class ExecuteInEditModeAttribute : Attribute { }

	public enum KeyCode { Escape, RightShift }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
