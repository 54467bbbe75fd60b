// Stand-in of the Unity engine (not the engine): the frame loop, scene loading, Instantiate and Destroy.
// The members marked public here are the few that the host and the tests use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, List<GameObject>> byName = new Dictionary<string, List<GameObject>>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static string pendingScene;
		static double fixedAccumulator;

		/// <summary>Name of the scene loaded last, and the scenes asked for so far (the host prints them).</summary>
		public static string SceneName { get; private set; }
		public static event Action<string> SceneLoaded;
		public static int FrameCount { get; private set; }
		/// <summary>Exceptions that scripts threw during messages: the engine logs them and goes on, as Unity does.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		sealed class Timer { public MonoBehaviour target; public string method; public float at, repeat; }

		public static void RegisterScene(string name, Action build) => builders[name] = build;

		/// <summary>Builds a registered scene at once (the host's start, and LoadScene at the end of a frame).</summary>
		public static void LoadScene(string name)
		{
			if (!builders.TryGetValue(name, out var build)) throw new ArgumentException("No scene named " + name);
			foreach (var go in objects.ToList()) Kill(go);
			objects.Clear(); byName.Clear(); behaviours.Clear(); destroys.Clear(); timers.Clear();
			pendingScene = null;
			building = true;
			try { build(); } finally { building = false; }
			SceneName = name;
			foreach (var go in objects.ToList()) if (go.activeInHierarchy) Awaken(go, false);
			SceneLoaded?.Invoke(name);
		}

		internal static void RequestScene(string name) => pendingScene = name;

		/// <summary>Takes an object and its children out of the scene: a prefab is never updated nor found.</summary>
		public static void MarkPrefab(GameObject go)
		{
			go.isPrefab = true;
			version++;
			objects.Remove(go);
			if (byName.TryGetValue(go.name, out var l)) l.Remove(go);
			foreach (var c in go.components) if (c is MonoBehaviour m) behaviours.Remove(m);
			foreach (var ch in go.transform.children) MarkPrefab(ch.gameObject);
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
			version++;
			Index(go, go.name);
		}
		static void Index(GameObject go, string n)
		{
			if (!byName.TryGetValue(n, out var l)) byName[n] = l = new List<GameObject>();
			l.Add(go);
		}
		internal static void Rename(GameObject go, string old, string n)
		{
			if (go.isPrefab || go.destroyed) return;
			if (byName.TryGetValue(old, out var l)) l.Remove(go);
			Index(go, n);
		}
		internal static GameObject Find(string name)
		{
			if (name != null && name.Contains('/')) { var parts = name.Trim('/').Split('/'); var t = Find(parts[0])?.transform; for (int i = 1; t != null && i < parts.Length; i++) t = t.Find(parts[i]); return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null; }
			if (name == null || !byName.TryGetValue(name, out var l)) return null;
			foreach (var go in l) if (!go.destroyed && go.activeInHierarchy) return go;
			return null;
		}
		internal static GameObject FindWithTag(string tag) => objects.FirstOrDefault(g => !g.destroyed && g.tag == tag && g.activeInHierarchy);

		/// <summary>Every live object of the scene (for the host and tests).</summary>
		public static IEnumerable<GameObject> SceneObjects => objects.Where(g => !g.destroyed);
		public static IEnumerable<T> FindAll<T>() where T : class
		{
			// Kept until the scene's objects or components change: the physics and Camera.main ask often.
			if (found.TryGetValue(typeof(T), out var f) && f.version == version) return (List<T>)f.list;
			var list = objects.Where(g => !g.destroyed).SelectMany(g => g.components.OfType<T>()).ToList();
			found[typeof(T)] = (version, list);
			return list;
		}
		static readonly Dictionary<Type, (int version, object list)> found = new Dictionary<Type, (int, object)>();
		/// <summary>Counts changes to the scene's objects and components.</summary>
		internal static int version;

		internal static void ComponentAdded(Component c)
		{
			version++;
			if (!(c is MonoBehaviour m) || c.gameObject.isPrefab) return;
			behaviours.Add(m);
			if (!building && c.gameObject.activeInHierarchy) Awake(m);
		}

		static void Awake(MonoBehaviour m)
		{
			if (m.awoken) return;
			m.awoken = true;
			Send(m, "Awake");
			if (m.enabled) Send(m, "OnEnable");
		}
		static void Awaken(GameObject go, bool children)
		{
			foreach (var c in go.components.ToList()) if (c is MonoBehaviour m && !m.destroyed) Awake(m);
			if (children) foreach (var ch in go.transform.children.ToList()) if (ch.gameObject.active) Awaken(ch.gameObject, true);
		}
		internal static void Activated(GameObject go) { if (!building && !go.isPrefab) Awaken(go, true); }

		// ---- the frame ----
		/// <summary>Runs n frames of 1/60 s each.</summary>
		public static void Step(int n = 1) { for (int i = 0; i < n; i++) Frame(); }

		static void Frame()
		{
			Input.BeginFrame();
			// Every frame lasts exactly 1/60 s of game time, scaled by timeScale, whatever the
			// wall clock does; Unity measures the real frame time.
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.unscaledDeltaTime = FrameTime;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += FrameTime;
			RunStarts();
			// As in Unity, the physics steps come first, so an object made in an Update has started
			// before its first physics step.
			fixedAccumulator += Time.deltaTime;
			float dt = Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (var m in behaviours.ToList()) if (Live(m) && m.started) Send(m, "FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = dt;
			foreach (var m in behaviours.ToList()) if (Live(m) && m.started) Send(m, "Update");
			foreach (var m in behaviours.ToList()) if (Live(m) && m.started) Send(m, "LateUpdate");
			RunTimers();
			GUI.BeginFrame();
			// Unity may call OnGUI several times a frame, once per GUI event; here it is called
			// once, so a queued click is seen in that one call.
			foreach (var m in behaviours.ToList()) if (Live(m) && m.started) Send(m, "OnGUI");
			GUI.EndFrame();
			RunDestroys();
			Input.EndFrame();
			FrameCount++;
			Time.frameCount = FrameCount;
			if (pendingScene != null) LoadScene(pendingScene);
		}

		static bool Live(MonoBehaviour m) => !m.destroyed && m.enabled && m.gameObject.activeInHierarchy && !m.gameObject.isPrefab;

		static void RunStarts()
		{
			// New objects made by a Start get their own Start in the same pass.
			for (int guard = 0; guard < 20; guard++)
			{
				var todo = behaviours.Where(m => !m.started && m.awoken && Live(m)).ToList();
				if (todo.Count == 0) return;
				foreach (var m in todo) { if (m.started || !Live(m)) continue; m.started = true; Send(m, "Start"); }
			}
		}

		// ---- messages ----
		static MethodInfo Method(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out var mi)) return mi;
			for (var ty = t; ty != null && mi == null && ty != typeof(MonoBehaviour); ty = ty.BaseType)
				mi = ty.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(t, name)] = mi;
		}
		internal static void Send(MonoBehaviour m, string name, object arg = null)
		{
			var mi = Method(m.GetType(), name);
			if (mi == null) return;
			try
			{
				var r = mi.Invoke(m, mi.GetParameters().Length == 1 ? new[] { arg } : null);
				// A message method returning IEnumerator, such as an IEnumerator Start, is called
				// but its body never runs, since nothing iterates the returned enumerator; Unity
				// would run it as a coroutine.
				if (r is IEnumerator) { /* no coroutines are started by the scripts */ }
			}
			catch (TargetInvocationException e) { Errors.Add(e.InnerException); if (!Debug.quiet) Console.Error.WriteLine($"[{m.GetType().Name}.{name}] {e.InnerException}"); }
		}
		internal static void SendToObject(GameObject go, string name, object arg)
		{
			foreach (var c in go.components.ToList()) if (c is MonoBehaviour m && !m.destroyed && m.awoken) Send(m, name, arg);
		}

		internal static void AddInvoke(MonoBehaviour m, string method, float t, float repeat) => timers.Add(new Timer { target = m, method = method, at = Time.time + t, repeat = repeat });
		internal static void CancelInvoke(MonoBehaviour m, string method) => timers.RemoveAll(x => x.target == (object)m && (method == null || x.method == method));
		static void RunTimers()
		{
			foreach (var t in timers.Where(x => x.at <= Time.time + 1e-5f).ToList())
			{
				if (t.repeat > 0) t.at += t.repeat; else timers.Remove(t);
				if (!t.target.destroyed && t.target.gameObject.activeInHierarchy) Send(t.target, t.method);
			}
		}

		// ---- destroy ----
		internal static void DestroyLater(Object obj, float t) => destroys.Add((obj, Time.time + Math.Max(t, 0)));
		static void RunDestroys()
		{
			var due = destroys.Where(d => d.at <= Time.time + 1e-5f).ToList();
			destroys.RemoveAll(d => d.at <= Time.time + 1e-5f);
			foreach (var d in due)
			{
				if (d.obj is GameObject go) { go.transform.parent?.children.Remove(go.transform); Kill(go); }
				else if (d.obj is Component c && !(c is Transform)) { version++; c.destroyed = true; c.gameObject.components.Remove(c); if (c is MonoBehaviour m) behaviours.Remove(m); }
				else d.obj.destroyed = true;
			}
		}
		/// <summary>
		/// No OnDisable or OnDestroy is sent to the killed scripts, unlike Unity.
		/// </summary>
		static void Kill(GameObject go)
		{
			if (go.destroyed) return;
			go.destroyed = true;
			version++;
			foreach (var c in go.components) { c.destroyed = true; if (c is MonoBehaviour m) behaviours.Remove(m); }
			objects.Remove(go);
			if (byName.TryGetValue(go.name, out var l)) l.Remove(go);
			timers.RemoveAll(x => x.target.gameObject == (object)go);
			foreach (var ch in go.transform.children.ToList()) Kill(ch.gameObject);
		}

		// ---- instantiate ----
		internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
		{
			if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original is GameObject g ? g : original is Component c ? c.gameObject : null;
			if (src == null) throw new ArgumentException("Cannot instantiate " + original.GetType().Name);
			var map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			GameObject copy;
			try { copy = CloneTree(src, null, map); }
			finally { building = wasBuilding; }
			copy.name = src.name + "(Clone)";
			if (pos.HasValue) copy.transform.position = pos.Value;
			if (rot.HasValue) copy.transform.rotation = rot.Value;
			foreach (var kv in map) if (kv.Key is MonoBehaviour) CopyFields(kv.Key, kv.Value, map);
			if (!building && copy.activeInHierarchy) Awaken(copy, true);
			return map[original];
		}
		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, isStatic = src.isStatic, layer = src.layer };
			go.active = src.active;
			map[src] = go;
			map[src.transform] = go.transform;
			src.transform.CopyTo(go.transform);
			if (parent != null) { go.transform.SetParent(parent, false); }
			foreach (var c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = go;
				go.components.Add(n);
				version++;
				c.CopyTo(n);
				map[c] = n;
				if (n is MonoBehaviour m) behaviours.Add(m);
			}
			foreach (var ch in src.transform.children.ToList()) CloneTree(ch.gameObject, go.transform, map);
			return go;
		}
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (var t = from.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (f.IsNotSerialized || f.IsInitOnly) continue;
					// Fields holding other classes end up shared by original and clone, and lists
					// and arrays are copied one level deep with references remapped; Unity
					// deep-copies serializable class fields.
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
			if (v is Array a)
			{
				var b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Remap(b.GetValue(i), map), i);
				return b;
			}
			if (v is IList l && v.GetType().IsGenericType)
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (var e in l) n.Add(Remap(e, map));
				return n;
			}
			return v;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; } = Engine.FrameTime;
		public static float unscaledDeltaTime { get; internal set; } = Engine.FrameTime;
		/// <summary>
		/// Defaults to 1/60 s here, so with timeScale 1 one physics step runs per frame; Unity's
		/// default fixed step is 0.02 s.
		/// </summary>
		public static float fixedDeltaTime { get; set; } = Engine.FrameTime;
		public static float timeScale { get; set; } = 1;
		public static float time { get; internal set; }
		/// <summary>
		/// Advances by 1/60 s a frame here instead of reading the real clock.
		/// </summary>
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

	public static class Application
	{
		/// <summary>
		/// Both are settable here and default to the Windows editor; in Unity they are read-only
		/// and report where the game runs.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
		public static bool isEditor { get; set; } = true;
		public static void Quit() { }
		public static int targetFrameRate { get; set; }
	}

	public static class Screen
	{
		/// <summary>
		/// Settable and 1280 by 720 unless changed here; Unity reports the actual screen size and
		/// does not let scripts set it.
		/// </summary>
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene is torn down and built anew at the end of the frame.</summary>
		public static void LoadScene(string name) => Engine.RequestScene(name);
		/// <summary>
		/// Loads nothing here; Unity loads the scene with that build index.
		/// </summary>
		public static void LoadScene(int index) { }
	}
}

namespace UnityEngine.UI
{
	/// <summary>The scripts import this namespace and use none of it.</summary>
	public class Text : Behaviour { public string text; }
}
