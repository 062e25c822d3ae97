// Stand-in for the Unity engine: the host loop that the engine itself would run. The example
// program registers a builder per scene name, starts a scene and runs frames; this file wakes
// objects (Awake, Start), runs FixedUpdate, the trigger step, Update, coroutines and LateUpdate,
// destroys objects at the end of the frame and loads scenes. Not part of the engine's own API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static float FixedStep = 0.02f;
		public static Action<string> Output = Console.WriteLine;
		public static readonly HashSet<string> HeldButtons = new HashSet<string>();

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> toDestroy = new List<Object>();
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		static bool building;
		static string nextScene;
		internal static AsyncOperation loading;
		internal static int frame;

		// A new start: no objects, scenes or held buttons, time at zero, prefs read again, no ads
		// service or Facebook user.
		public static void Reset () {
			objects.Clear(); builders.Clear(); coroutines.Clear(); toDestroy.Clear(); touching.Clear();
			HeldButtons.Clear();
			nextScene = null; loading = null; frame = 0;
			Time.time = 0f;
			Application.loadedLevelName = "";
			PlayerPrefs.Load();
			UnityEngine.Advertisements.Advertisement.Reset();
			FB.Reset();
		}

		public static void RegisterScene (string name, Action build) { builders[name] = build; }

		// Loads the first scene at once; later loads go through Application.LoadLevel.
		public static void Start (string scene) { LoadScene(scene); }

		// Takes an object the builder made out of the scene: it is kept as a prefab until instantiated.
		public static GameObject Prefab (GameObject g) {
			foreach (Transform t in Tree(g.transform)) { t.gameObject.prefab = true; objects.Remove(t.gameObject); }
			return g;
		}

		// Finds an object by name or by the end of its path of names; the host may ask for inactive ones.
		public static GameObject Find (string name, bool includeInactive) {
			string[] path = name.Split('/');
			foreach (GameObject g in objects) {
				if ((!includeInactive && !g.activeInHierarchy) || g.name != path[path.Length - 1]) continue;
				Transform t = g.transform;
				bool match = true;
				for (int i = path.Length - 2; i >= 0 && match; i--) {
					t = t.parent;
					match = t != null && t.name == path[i];
				}
				if (match) return g;
			}
			return null;
		}

		internal static void Log (string line) { Output(line); }

		internal static void Register (GameObject g) { objects.Add(g); }

		internal static IEnumerable<GameObject> Live () { return objects.ToArray(); }

		internal static void CheckScene (string name) {
			if (!builders.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' has no builder");
		}

		internal static void RequestScene (string name) {
			CheckScene(name);
			nextScene = name;
		}

		public static void Run (float seconds) {
			int frames = (int)Math.Ceiling(seconds / FixedStep - 1e-4);
			for (int i = 0; i < frames; i++) RunFrame();
		}

		public static void RunFrame () {
			frame++;
			Time.time += FixedStep;
			StartPending();
			CallAll("FixedUpdate");
			TriggerStep();
			StartPending();
			CallAll("Update");
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.done) continue;
				GameObject g = c.owner.gameObject;
				if (g.destroyed) { c.done = true; continue; }
				if (g.activeInHierarchy && frame >= c.resumeFrame && Time.time + 1e-4f >= c.resumeTime) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			CallAll("LateUpdate");
			EndOfFrame();
		}

		static void EndOfFrame () {
			foreach (Object o in toDestroy.ToArray()) {
				if (o is GameObject) DestroyNow((GameObject)o);
				else if (o is Component) ((Component)o).gameObject.components.Remove((Component)o);
			}
			toDestroy.Clear();
			if (loading != null && loading.allowSceneActivation) { nextScene = loading.scene; loading = null; }
			if (nextScene != null) { string s = nextScene; nextScene = null; LoadScene(s); }
		}

		static void LoadScene (string name) {
			foreach (GameObject g in objects.Where(o => o.transform.parent == null && !o.kept).ToArray()) DestroyNow(g);
			Application.loadedLevelName = name;
			Log("[scene] " + name);
			building = true;
			try { builders[name](); } finally { building = false; }
			foreach (GameObject g in objects.ToArray()) WakeComponents(g);
		}

		static void DestroyNow (GameObject g) {
			foreach (Transform t in Tree(g.transform)) { t.gameObject.destroyed = true; objects.Remove(t.gameObject); }
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
		}

		internal static void MarkDestroyed (Object o) { if (o != null) toDestroy.Add(o); }

		static IEnumerable<Transform> Tree (Transform t) {
			yield return t;
			foreach (Transform c in t.children.ToArray())
				foreach (Transform d in Tree(c)) yield return d;
		}

		// Awake for every component of an active object that has not had it yet.
		internal static void Wake (GameObject g) {
			if (building || g.prefab || g.destroyed) return;
			foreach (Transform t in Tree(g.transform)) WakeComponents(t.gameObject);
		}

		static void WakeComponents (GameObject g) {
			if (!g.activeInHierarchy || g.prefab) return;
			foreach (Component c in g.components.ToArray())
				if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
		}

		static void StartPending () {
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (c.awoken && !c.started && Enabled(c)) { c.started = true; Call(c, "Start"); }
		}

		static bool Enabled (Component c) { return !(c is Behaviour) || ((Behaviour)c).enabled; }

		static void CallAll (string message) {
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy && !g.destroyed)
					foreach (Component c in g.components.ToArray())
						if (c.started && Enabled(c)) Call(c, message);
		}

		internal static void Step (Coroutine c) {
			try {
				if (!c.routine.MoveNext()) { c.done = true; return; }
			} catch (Exception e) {
				c.done = true;
				Report(e);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeFrame = frame + 1;
			c.resumeTime = wait == null ? 0f : Time.time + wait.seconds;
		}

		// Calls a message method (public or private) if the component's class has one.
		public static void Call (Component c, string message, params object[] args) {
			Type type = c.GetType();
			string key = type.FullName + ":" + message + ":" + args.Length;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m == null) return;
			try {
				m.Invoke(c, args);
			} catch (TargetInvocationException e) {
				Report(e.InnerException);
			}
		}

		static void Report (Exception e) {
			Log("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace.Split('\n')[0].Trim());
		}

		// The whole of physics: trigger boxes that overlap get OnTriggerStay each fixed step, and
		// OnTriggerExit once they part.
		static void TriggerStep () {
			var boxes = new List<(BoxCollider box, Vector3 min, Vector3 max)>();
			foreach (GameObject g in objects)
				if (g.activeInHierarchy)
					foreach (BoxCollider b in g.components.OfType<BoxCollider>())
						if (b.enabled) { Vector3 min, max; b.Bounds(out min, out max); boxes.Add((b, min, max)); }
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					var a = boxes[i]; var b = boxes[j];
					if (a.box.gameObject == b.box.gameObject) continue;
					if (a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z)
						now.Add((a.box, b.box));
				}
			var alive = new HashSet<BoxCollider>(boxes.Select(b => b.box));
			foreach (var pair in touching)
				if (!now.Contains(pair) && alive.Contains(pair.Item1) && alive.Contains(pair.Item2)) Send(pair, "OnTriggerExit");
			foreach (var pair in now) Send(pair, "OnTriggerStay");
			touching = now;
		}

		static void Send ((BoxCollider a, BoxCollider b) pair, string message) {
			foreach (Component c in pair.a.gameObject.components.ToArray()) if (c.awoken) Call(c, message, pair.b);
			foreach (Component c in pair.b.gameObject.components.ToArray()) if (c.awoken) Call(c, message, pair.a);
		}

		// Copies an object with its children and components; public fields are copied, and
		// references to parts of the original point at the matching parts of the copy.
		internal static GameObject Clone (GameObject source, Transform parent) {
			var map = new Dictionary<object, object>();
			GameObject copy = CloneTree(source, parent, map);
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
						object v = f.GetValue(pair.Key);
						object mapped;
						f.SetValue(pair.Value, v != null && map.TryGetValue(v, out mapped) ? mapped : v);
					}
			return copy;
		}

		static GameObject CloneTree (GameObject source, Transform parent, Dictionary<object, object> map) {
			GameObject copy = new GameObject(source.name) { tag = source.tag, activeFlag = source.activeFlag };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = copy;
				if (c is Behaviour) ((Behaviour)n).enabled = ((Behaviour)c).enabled;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}
	}
}
