// Stand-in for the Unity engine (namespace UnityEngine): only the members the game's scripts call,
// acting as Unity 4 does where they rely on it, plus Engine, the frame loop that a host drives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<string> build;
		public static int loads;
		public static bool down, up;
		public static KeyCode? key;
		public static Vector3 mouse;
		public static TouchScreenKeyboard keyboard;
		internal static string pending;
		internal static List<Action> later = new List<Action>();
		static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();

		internal static void Invoke(MonoBehaviour b, string method, float delay)
		{
			invokes.Add(Tuple.Create(b, method, Time.time + delay));
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Runs(MonoBehaviour b)
		{
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}

		// One frame: Start before a behaviour's first Update, Update, due Invokes (scaled time),
		// the stand-in services' answers, then a level load.
		public static void Frame()
		{
			// Time moves a fixed 0.02 s times timeScale per frame, unlike Unity, where it follows
			// the real time between frames.
			Time.time += 0.02f * Time.timeScale;
			foreach (MonoBehaviour b in Live())
				if (!b.started && Runs(b)) { b.started = true; b.Call("Start"); }
			foreach (MonoBehaviour b in Live())
				if (b.started && Runs(b)) b.Call("Update");
			foreach (var i in invokes.Where(i => Time.time >= i.Item3).ToList()) {
				invokes.Remove(i);
				if (i.Item1) i.Item1.Call(i.Item2);
			}
			foreach (Action a in later.ToList()) { later.Remove(a); a(); }
			down = up = false;
			key = null;
			if (pending != null) {
				string scene = pending;
				pending = null;
				foreach (GameObject o in objects.Where(o => !o.kept).ToList()) o.Destroy();
				Application.loadedLevelName = scene;
				loads++;
				Debug.Log("scene: " + scene);
				build(scene);
			}
		}

		public static void Reset()
		{
			foreach (GameObject o in objects.ToList()) o.Destroy();
			invokes.Clear();
			later.Clear();
			pending = null;
			keyboard = null;
			Time.timeScale = 1;
			Time.time = 0;
		}
	}

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}
	}

	public class GameObject : Object
	{
		public List<Component> components = new List<Component>();
		public bool activeSelf = true;
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public bool active { get { return activeSelf; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public void SetActive(bool value)
		{
			// Only OnDisable is sent; turning an object on never calls OnEnable here, unlike
			// Unity.
			if (activeInHierarchy && !value) Disable();
			activeSelf = value;
		}

		void Disable()
		{
			foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy && o.IsUnder(this)).ToList())
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>())
					if (b.enabled) b.Call("OnDisable");
		}

		internal void Destroy()
		{
			if (activeInHierarchy) Disable();
			destroyed = true;
			components.ForEach(c => c.destroyed = true);
			Engine.objects.Remove(this);
		}

		bool IsUnder(GameObject root)
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject == root) return true;
			return false;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			// Awake runs here even on an inactive object, unlike Unity, which waits until the
			// object first becomes active.
			if (c is MonoBehaviour) (c as MonoBehaviour).Call("Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return Engine.objects.Where(o => o.activeInHierarchy && o.IsUnder(this)).SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		public void SendMessage(string method)
		{
			// A method no script has is skipped silently, unlike Unity's default, which logs an
			// error when there is no receiver.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Call(method);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.Invoke(this, methodName, time);
		}

		internal void Call(string method)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, null);
		}
	}

	public class GUIElement : Behaviour
	{
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The first camera on any active object, enabled or not, in creation order, unlike Unity,
		/// which returns an enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
	}

	public class GUILayer : Behaviour
	{
		// The topmost (highest z) enabled, active GUITexture at the point, or null.
		public GUIElement HitTest(Vector3 point)
		{
			return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.guiTexture)
				.Where(g => g != null && g.enabled && g.GetScreenRect().Contains(point))
				.OrderBy(g => g.transform.position.z).LastOrDefault();
		}
	}

	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Animator : Behaviour
	{
		public void SetTrigger(string name)
		{
			// Only logs the trigger; no animation state changes, unlike Unity's Animator.
			Debug.Log(this.name + ": trigger " + name);
		}
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Debug.Log("clip: " + clip.name);
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			// Any file under Resources beside the program, of any extension, gives an AudioClip
			// named by the path, unlike Unity, which loads the built asset of its own type.
			return Directory.GetFiles(dir, path + ".*").Length > 0 ? new AudioClip { name = path } : null;
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.mouse; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.up; }
		public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
	}

	public enum TouchScreenKeyboardType { Default }

	public class TouchScreenKeyboard
	{
		public string text;
		public bool done;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default, bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
		{
			// Every option but the placeholder is ignored and no keyboard appears, unlike Unity's
			// device keyboard; Engine.keyboard gets its text and done from outside.
			Debug.Log("keyboard: " + textPlaceholder);
			return Engine.keyboard = new TouchScreenKeyboard { text = text };
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
	}

	public static class Time
	{
		public static float timeScale = 1, time;
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x; this.y = y; this.width = width; this.height = height;
		}

		public bool Contains(Vector2 p)
		{
			return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Engine.pending = name; }
		public static void OpenURL(string url) { Debug.Log("open: " + url); }
	}

	// Kept in a plain text file, one "key<TAB>value" a line: the PLAYERPREFS setting, else
	// PlayerPrefs.txt in the working directory.
	public static class PlayerPrefs
	{
		static string file { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

		static Dictionary<string, string> Read()
		{
			if (!File.Exists(file)) return new Dictionary<string, string>();
			return File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]);
		}

		static void Write(string key, object value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value.ToString();
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static int GetInt(string key) { int i; return int.TryParse(GetString(key), out i) ? i : 0; }
		public static void SetInt(string key, int value) { Write(key, value); }
		public static string GetString(string key) { string s; return Read().TryGetValue(key, out s) ? s : ""; }
		public static void SetString(string key, string value) { Write(key, value); }
	}
}
