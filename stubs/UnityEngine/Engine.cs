// Stand-in for the Unity engine, not Unity itself: the host's frame loop, time, input, the log and
// PlayerPrefs, for a start program or a test to drive.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		static List<(Object target, float at)> doomed = new List<(Object, float)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int frame;

		/// <summary>Unloads the scene, lets go of the keys and starts time again at zero.</summary>
		public static void Reset () {
			objects.Clear();
			Input.held.Clear();
			doomed.Clear();
			frame = 0;
			Time.time = 0;
		}

		/// <summary>Live components of type T on active objects.</summary>
		public static List<T> Live<T> () where T : Component {
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().Where(c => !c.destroyed).ToList();
		}

		/// <summary>One physics step: Awake and Start where due, FixedUpdate, triggers, mouse, Update, coroutines, animation.</summary>
		public static void Step () {
			frame++;
			Time.time = frame * Time.fixedDeltaTime;
			foreach (MonoBehaviour m in Live<MonoBehaviour>()) Wake(m);
			foreach (MonoBehaviour m in Live<MonoBehaviour>()) if (m.enabled && !m.started) { m.started = true; Call(m, "Start", null); }
			foreach (MonoBehaviour m in Live<MonoBehaviour>()) if (m.enabled) Call(m, "FixedUpdate", null);
			Physics.Triggers();
			// Unity sends OnMouseOver only while the cursor is over the object's collider; this
			// stub sends it each step to whatever object the host sets, collider or not.
			if (Input.mouseOver) Input.mouseOver.SendMessage("OnMouseOver");
			foreach (MonoBehaviour m in Live<MonoBehaviour>()) if (m.enabled) Call(m, "Update", null);
			foreach (MonoBehaviour m in Live<MonoBehaviour>())
				foreach (Coroutine c in m.routines.ToList())
					if (m.routines.Contains(c) && c.frame < frame && Time.time + 0.001f >= c.until) Resume(m, c);
			foreach (Component c in Live<Component>()) c.Step();
			foreach (var d in doomed.Where(d => d.at <= Time.time + 0.001f).ToList()) { doomed.Remove(d); Remove(d.target); }
			Input.released.Clear();
		}

		public static void Run (float seconds) {
			for (int i = Mathf.RoundToInt(seconds / Time.fixedDeltaTime); i > 0; i--) Step();
		}

		internal static void Wake (MonoBehaviour m) {
			if (!m.awoken) { m.awoken = true; Call(m, "Awake", null); }
		}

		internal static void Resume (MonoBehaviour m, Coroutine c) {
			c.frame = frame;
			if (!c.routine.MoveNext()) { m.routines.Remove(c); return; }
			c.until = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
		}

		/// <summary>Calls a script's method by name, as the engine does; a script's exception is logged.</summary>
		internal static object Call (MonoBehaviour target, string method, object value) {
			var key = (target.GetType(), method);
			if (!methods.TryGetValue(key, out MethodInfo info)) methods[key] = info = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null) return null;
			try {
				return info.Invoke(target, info.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
				return null;
			}
		}

		internal static void Destroy (Object o, float t) { doomed.Add((o, Time.time + t)); }

		static void Remove (Object o) {
			o.destroyed = true;
			if (o is Component c) c.gameObject.components.Remove(c);
			if (o is GameObject g) {
				foreach (Component part in g.components) part.destroyed = true;
				foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
				g.transform.parent = null;
				objects.Remove(g);
			}
		}
	}

	public static class Time {
		public static float time;
		public static float fixedDeltaTime = 0.02f;
		/// <summary>
		/// Here deltaTime always equals fixedDeltaTime and Update runs once per physics step,
		/// unlike Unity, where Update follows rendered frames with their own delta.
		/// </summary>
		public static float deltaTime { get { return fixedDeltaTime; } }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Debug {
		public static void Log (object message) { Console.Error.WriteLine(message); }
	}

	/// <summary>
	/// Only these keys exist, numbered from zero; Unity's KeyCode has many more, with other
	/// numbers, so keys match only by name.
	/// </summary>
	public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Space, LeftShift, LeftControl, Escape }

	/// <summary>The host holds keys and the mouse button; a key let go is up for the next step.</summary>
	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> released = new HashSet<KeyCode>();
		public static bool mouseButton;
		public static GameObject mouseOver;

		public static void Hold (KeyCode key) { held.Add(key); }
		public static void Release (KeyCode key) { if (held.Remove(key)) released.Add(key); }
		public static bool GetKey (KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp (KeyCode key) { return released.Contains(key); }
		/// <summary>
		/// Only button 0 can ever be down in this stub; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton (int button) { return button == 0 && mouseButton; }
	}

	/// <summary>Kept in memory; Save writes them to the file at path, which setting path reads back.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> prefs = new Dictionary<string, string>();
		static string file;
		static CultureInfo invariant = CultureInfo.InvariantCulture;

		public static string path {
			get { return file; }
			set {
				file = value;
				prefs.Clear();
				if (File.Exists(file))
					foreach (string[] pair in File.ReadAllLines(file).Select(l => l.Split('\t'))) prefs[pair[0]] = pair[1];
			}
		}
		public static void Save () { File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value)); }
		public static bool HasKey (string key) { return prefs.ContainsKey(key); }
		public static void DeleteKey (string key) { prefs.Remove(key); }
		public static string GetString (string key) { return prefs.TryGetValue(key, out string v) ? v : ""; }
		public static int GetInt (string key) { return int.TryParse(GetString(key), out int i) ? i : 0; }
		public static float GetFloat (string key, float fallback = 0) {
			return float.TryParse(GetString(key), NumberStyles.Float, invariant, out float f) ? f : fallback;
		}
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static void SetInt (string key, int value) { prefs[key] = value.ToString(invariant); }
		public static void SetFloat (string key, float value) { prefs[key] = value.ToString(invariant); }
	}
}
