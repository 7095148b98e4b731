// Stand-in for the Unity engine (UnityEngine): the Unity player's part. It holds the scenes, loads
// them, runs the frames in Unity's order and takes taps and keys; the example and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wakeAt;
			public int frame;
			public bool done;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static List<Object> doomed = new List<Object>();
		static List<Routine> routines = new List<Routine>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string pending;
		internal static bool building;
		static int frame;
		static float fixedClock;
		static GameObject pressed;

		// What the last frame drew: enabled GUI textures and texts, then the GUI calls.
		public static List<string> Drawn = new List<string>();

		public static void Scene (string name, Action build) {
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		// A fresh player: no scenes, objects, saved settings or time.
		public static void Reset () {
			foreach (var g in objects.ToList()) Kill(g);
			scenes.Clear();
			doomed.Clear();
			routines.Clear();
			Drawn.Clear();
			PlayerPrefs.ints.Clear();
			Physics.Reset();
			pending = null;
			pressed = null;
			frame = 0;
			fixedClock = Time.time = 0;
			Time.timeScale = 1;
			Random.numbers = new System.Random(1);
		}

		// Kept out of the scene, to be cloned with Instantiate.
		public static GameObject Prefab (string name) {
			var g = new GameObject(name);
			objects.Remove(g);
			g.inScene = false;
			return g;
		}

		public static IEnumerable<GameObject> Objects () {
			return objects.Where(g => g.activeInHierarchy);
		}

		internal static IEnumerable<T> Live<T> () where T : Component {
			return Objects().SelectMany(g => g.components).OfType<T>();
		}

		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
		}

		// A tap at screen pixel x, y (origin top-left), then one frame.
		public static void Click (float x, float y) {
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Input.click = true;
			Frame();
		}

		public static void Key (KeyCode key) {
			Input.keyUp = key;
			Frame();
		}

		// One frame of 1/60 s, in Unity's order.
		public static void Frame () {
			if (pressed) Send(pressed, "OnMouseUp");
			pressed = null;
			if (pending != null) Load();
			frame++;
			Time.deltaTime = Time.smoothDeltaTime = Time.timeScale / 60;
			Time.time += Time.deltaTime;
			foreach (var b in Live<MonoBehaviour>().ToList())
				if (!b.started && Running(b)) {
					b.started = true;
					Call(b, "Start");
				}
			float dt = Time.deltaTime;
			Time.deltaTime = Time.fixedDeltaTime;
			for (fixedClock += dt; fixedClock >= Time.fixedDeltaTime; fixedClock -= Time.fixedDeltaTime) {
				Each("FixedUpdate");
				Physics.Step();
			}
			Time.deltaTime = dt;
			if (Input.click) {
				var hit = Live<GUITexture>().LastOrDefault(t => t.enabled && t.HitTest(Input.mousePosition));
				if (hit) Send(pressed = hit.gameObject, "OnMouseDown");
			}
			Each("Update");
			// A destroyed owner's coroutines stop.
			routines.RemoveAll(r => r.done || (r.owner is object && !r.owner));
			foreach (var r in routines.ToList())
				if (frame >= r.frame && Time.time >= r.wakeAt) Step(r);
			Drawn.Clear();
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
			GUI.used = false;
			foreach (var t in Live<GUITexture>()) if (t.enabled) Drawn.Add(t.Drawn());
			foreach (var t in Live<GUIText>()) if (t.enabled) Drawn.Add("guitext " + t.text + " size " + t.fontSize);
			Each("OnGUI");
			Input.click = false;
			Input.keyUp = null;
			Sweep();
		}

		static bool Running (MonoBehaviour b) {
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Each (string message) {
			foreach (var b in Live<MonoBehaviour>().ToList())
				if (b.started && Running(b)) Call(b, message);
		}

		// Everything not kept goes, the scene is built, then Awake runs on all of its objects.
		static void Load () {
			var name = pending;
			pending = null;
			foreach (var g in objects.ToList()) if (!g.kept) Kill(g);
			int level = scenes.FindIndex(s => string.Equals(s.Key, name, StringComparison.OrdinalIgnoreCase));
			Console.WriteLine("load " + scenes[level].Key);
			Application.loadedLevel = level;
			int first = objects.Count;
			building = true;
			scenes[level].Value();
			building = false;
			foreach (var b in objects.Skip(first).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList()) Call(b, "Awake");
			Sweep();
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator body) {
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		internal static IEnumerator After (float seconds, Action then) {
			yield return new WaitForSeconds(seconds);
			then();
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds game time.
		static void Step (Routine r) {
			try {
				r.done = !r.body.MoveNext();
			} catch (Exception e) {
				Console.Error.WriteLine(e);
				r.done = true;
			}
			var wait = r.body.Current as WaitForSeconds;
			r.wakeAt = Time.time + (wait == null ? 0 : wait.seconds);
			r.frame = frame + 1;
		}

		// A message by name, private methods too; as in Unity an error is logged and play goes on.
		internal static object Call (object target, string method, params object[] args) {
			var key = (target.GetType(), method);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				return m == null ? null : m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}

		internal static void Send (GameObject g, string method, object arg = null) {
			foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Call(b, method, arg);
		}

		// Public fields and the engine's own state are copied; references inside the clone are
		// pointed at the clone's own parts.
		internal static void Copy (Component from, Component to, Dictionary<Object, Object> map) {
			for (var t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || t.Assembly == typeof(Host).Assembly) && !f.IsDefined(typeof(NonSerializedAttribute)))
						f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap (object value, Dictionary<Object, Object> map) {
			Object mapped;
			if (value is Object o && map.TryGetValue(o, out mapped)) return mapped;
			var list = value as Object[];
			if (list == null) return value;
			list = (Object[])list.Clone();
			for (int i = 0; i < list.Length; i++) list[i] = (Object)Remap(list[i], map);
			return list;
		}

		static void Sweep () {
			foreach (var o in doomed.ToList()) Kill(o);
			doomed.Clear();
		}

		static void Kill (Object o) {
			o.destroyed = true;
			if (o is Component c) {
				c.gameObject.components.Remove(c);
				return;
			}
			var g = (GameObject)o;
			objects.Remove(g);
			foreach (var k in g.components) k.destroyed = true;
			foreach (var t in g.transform.children.ToList()) Kill(t.gameObject);
			g.transform.parent = null;
		}
	}
}
