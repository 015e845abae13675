// Stand-in for the Unity engine (outside code, not had here): only what the game's scripts call.
// It runs MonoBehaviours as Unity does (Awake, OnEnable, Start, OnDisable by name; coroutines
// resumed frame by frame), keeps PlayerPrefs in a file and reads Resources from the output folder.
// Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Copies a GameObject and its components; fields that point at the original or its parts
		/// point at the copy. The copy is active.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject src = (GameObject)original;
			GameObject copy = new GameObject(src.name + "(Clone)");
			copy.active = false;
			copy.transform.position = position;
			copy.transform.localScale = src.transform.localScale;
			Dictionary<object, object> map = new Dictionary<object, object> { { src, copy }, { src.transform, copy.transform } };
			foreach (Component c in src.components) {
				Component cc = (Component)c.MemberwiseClone();
				cc.gameObject = copy;
				cc.awake = false;
				map[c] = cc;
				copy.components.Add(cc);
			}
			foreach (Component cc in copy.components)
				for (Type t = cc.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue(cc);
						if (v != null && map.ContainsKey(v))
							f.SetValue(cc, map[v]);
					}
			copy.SetActiveRecursively(true);
			return copy;
		}

		public static void Destroy(Object obj) {
			((GameObject)obj).SetActiveRecursively(false);
		}
	}

	public class GameObject : Object {
		static List<GameObject> all = new List<GameObject>();
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();
		public bool active { get; internal set; }

		public GameObject(string name) {
			this.name = name;
			active = true;
			all.Add(this);
		}

		public static GameObject Find(string name) {
			return all.Find(o => o.active && o.name == name);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (active)
				Engine.wake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		/// <summary>
		/// Waking calls Awake once, then OnEnable; going to sleep calls OnDisable and stops the
		/// object's coroutines.
		/// </summary>
		public void SetActiveRecursively(bool state) {
			if (active == state)
				return;
			active = state;
			foreach (Component c in components.ToArray()) {
				if (state)
					Engine.wake(c);
				else {
					Engine.call(c, "OnDisable");
					Engine.running.RemoveAll(co => co.owner == c);
				}
			}
		}
	}

	public class Transform {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awake;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component {
		/// <summary>
		/// Runs the routine to its first yield now and resumes it in later frames.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine co = new Coroutine { owner = this, routine = routine };
			co.step();
			if (!co.done)
				Engine.running.Add(co);
			return co;
		}
	}

	public class Camera : Component {
		public static Camera main;
		void Awake() { main = this; }
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		float until;

		internal bool ready() {
			if (routine.Current is WaitForSeconds)
				return Time.time >= until;
			if (routine.Current is Coroutine)
				return ((Coroutine)routine.Current).done;
			return true;
		}

		internal void step() {
			if (!routine.MoveNext())
				done = true;
			else if (routine.Current is WaitForSeconds)
				until = Time.time + ((WaitForSeconds)routine.Current).seconds;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The stand-in's own: what the Unity player does each frame.
	/// </summary>
	public static class Engine {
		internal static List<Coroutine> running = new List<Coroutine>();
		static List<Component> starting = new List<Component>();
		static int frames;

		/// <summary>
		/// Plays one frame: time moves a fixed step, new behaviours Start, due coroutines resume.
		/// </summary>
		public static void Frame() {
			Time.time = ++frames * Time.deltaTime;
			foreach (Component c in starting.ToArray())
				if (c.gameObject.active) {
					starting.Remove(c);
					IEnumerator routine = call(c, "Start") as IEnumerator;
					if (routine != null)
						((MonoBehaviour)c).StartCoroutine(routine);
				}
			foreach (Coroutine co in running.ToArray())
				if (running.Contains(co) && co.ready())
					co.step();
			running.RemoveAll(co => co.done);
		}

		internal static void wake(Component c) {
			if (!c.awake) {
				c.awake = true;
				call(c, "Awake");
				starting.Add(c);
			}
			call(c, "OnEnable");
		}

		internal static object call(Component c, string method) {
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return m == null ? null : m.Invoke(c, null);
		}
	}

	public static class Time {
		public static float time;
		public static float deltaTime = 1f / 64f;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() { return string.Format("({0}, {1}, {2})", x, y, z); }
	}

	public struct Quaternion {
		public static Quaternion identity = new Quaternion();
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf {
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
	}

	/// <summary>
	/// Kept in a file beside the program, so values survive a restart.
	/// </summary>
	public static class PlayerPrefs {
		static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
		static Dictionary<string, string> prefs = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue) { return HasKey(key) ? int.Parse(prefs[key]) : defaultValue; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static string GetString(string key) { return HasKey(key) ? prefs[key] : ""; }
		public static void SetString(string key, string value) { prefs[key] = value; save(); }
		public static void DeleteAll() { prefs.Clear(); save(); }
		static void save() { File.WriteAllText(file, JsonSerializer.Serialize(prefs)); }
	}

	public static class Application {
		/// <summary>
		/// No browser here: the address is written to the console.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public class TextAsset : Object {
		public string text;
	}

	public static class Resources {
		/// <summary>
		/// Loads a file of the output's Resources folder by its path without extension, or null.
		/// </summary>
		public static Object Load(string path) {
			foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*"))
				return new TextAsset { text = File.ReadAllText(file) };
			return null;
		}
	}

	public class AudioClip : Object {}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {}
}
