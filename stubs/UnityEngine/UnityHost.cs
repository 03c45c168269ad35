// The host: not a Unity name. It does the Unity player's part for the stand-in: it keeps the
// scene's objects, registers levels in build order and assets by Resources path, runs frames
// (scripts' life cycle, invokes and coroutines on scaled time, triggers, navigation, cameras'
// image effects, end-of-frame destroys and level loads), sets input and resets everything.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class UnityHost {
		internal class InvokeCall {
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float repeat;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		internal static List<InvokeCall> invokes = new List<InvokeCall>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static int suspend;
		internal static int pendingLevel = -1;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static Vector3 acceleration;
		public static bool supportsImageEffects = true;
		public static bool quitRequested;
		public static List<string> openedURLs = new List<string>();

		/// <summary>
		/// Back to a new player: no objects, levels, assets, saved prefs, time or input.
		/// </summary>
		public static void Reset() {
			foreach (GameObject go in objects.Where(o => o.transform.parentT == null).ToList())
				try { DestroyNow(go); } catch (Exception) { }
			objects.Clear(); destroyQueue.Clear(); invokes.Clear(); routines.Clear();
			levels.Clear(); resources.Clear(); axes.Clear();
			suspend = 0; pendingLevel = -1;
			PlayerPrefs.DeleteAll();
			Time.now = 0; Time.deltaTime = 0f; Time.timeScale = 1f; Time.frameCount = 0;
			Application.loadedLevel = -1; Application.loadedLevelName = "";
			RenderSettings.skybox = null; RenderSettings.fog = false;
			Physics.Clear();
			Random.seed = Environment.TickCount;
			acceleration = Vector3.zero; supportsImageEffects = true; quitRequested = false; openedURLs.Clear();
		}

		public static void RegisterLevel(string name, Action build) { levels.Add(new KeyValuePair<string, Action>(name, build)); }

		/// <summary>
		/// A prefab kept out of the scene for Resources.Load(path): Find does not see it and its
		/// scripts do not run until it is instantiated.
		/// </summary>
		public static GameObject Prefab(string path) {
			GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
			go.asset = true;
			resources[path] = go;
			return go;
		}
		public static void Register(string path, Object asset) { resources[path] = asset; }

		/// <summary>
		/// Builds scene objects as a level load does: Awake and OnEnable wait until all are made.
		/// </summary>
		public static void Build(Action build) {
			suspend++;
			try { build(); } finally { suspend--; }
			Wake();
		}

		public static void SetAxis(string axis, float value) { axes[axis] = value; }

		public static void Run(float seconds) {
			for (float t = 0f; t < seconds - 1e-4f; t += 1f / 30f) Step();
		}

		/// <summary>
		/// One frame: Start, Update, invokes and coroutines, navigation, animation, triggers,
		/// rendering, then the end of the frame's destroys and level load.
		/// </summary>
		public static void Step(float seconds = 1f / 30f) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			Time.frameCount++;
			foreach (Behaviour b in Behaviours())
				if (!b.started && b.isActiveAndEnabled) {
					b.started = true;
					CallMessage(b, "Start");
				}
			foreach (Behaviour b in Behaviours())
				if (b.started && b.isActiveAndEnabled) CallMessage(b, "Update");
			RunInvokes();
			RunRoutines();
			List<Behaviour> engine = Behaviours();
			foreach (NavMeshAgent agent in engine.OfType<NavMeshAgent>().Where(a => a.isActiveAndEnabled)) agent.Walk(Time.deltaTime);
			foreach (Animation anim in engine.OfType<Animation>().Where(a => a.isActiveAndEnabled)) anim.Advance(Time.deltaTime);
			Physics.CheckTriggers();
			foreach (Camera cam in engine.OfType<Camera>().Where(c => c.isActiveAndEnabled)) cam.Render();
			foreach (KeyValuePair<Object, double> d in destroyQueue.Where(d => d.Value <= Time.now + 1e-4).ToList()) {
				destroyQueue.Remove(d);
				DestroyNow(d.Key);
			}
			if (pendingLevel >= 0) LoadLevelNow();
		}

		internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(o => o.inScene).ToList(); }
		internal static List<Behaviour> Behaviours() {
			return SceneObjects().SelectMany(o => o.components.OfType<Behaviour>()).Where(b => !b.destroyed).ToList();
		}

		/// <summary>
		/// Brings every script in line with its object's state: Awake once the object is first
		/// active in the scene, then OnEnable or OnDisable as its enabled state changes.
		/// </summary>
		internal static void Wake() {
			if (suspend > 0) return;
			foreach (GameObject go in SceneObjects())
				foreach (Behaviour b in go.components.OfType<Behaviour>().ToList()) {
					if (b.destroyed) continue;
					bool active = go.activeInHierarchy && go.inScene;
					if (!b.awoken && active) {
						b.awoken = true;
						CallMessage(b, "Awake");
					}
					bool on = b.isActiveAndEnabled;
					if (on != b.onEnabled) {
						b.onEnabled = on;
						if (!active) routines.RemoveAll(r => r.owner == b);
						CallMessage(b, on ? "OnEnable" : "OnDisable");
					}
				}
		}

		internal static MethodInfo FindMethod(Type type, string name) {
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 2)
						.OrderBy(x => x.GetParameters().Length).FirstOrDefault();
				methods[key] = m;
			}
			return m;
		}

		/// <summary>
		/// Calls the script's message method, if it has one; a returned routine runs as a coroutine.
		/// </summary>
		internal static bool CallMessage(Behaviour b, string name, params object[] args) {
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m == null || !(b is MonoBehaviour)) return false;
			try {
				object r = m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
				if (r is IEnumerator) StartRoutine((MonoBehaviour)b, (IEnumerator)r, name);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat) {
			invokes.Add(new InvokeCall { owner = owner, method = method, due = Time.now + time, repeat = repeat });
		}

		static void RunInvokes() {
			while (true) {
				InvokeCall next = invokes.Where(i => i.due <= Time.now + 1e-4).OrderBy(i => i.due).FirstOrDefault();
				if (next == null) return;
				if (next.repeat > 0f) next.due += next.repeat; else invokes.Remove(next);
				if (next.owner) CallMessage(next.owner, next.method);
				else invokes.Remove(next);
			}
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name) {
			Coroutine c = new Coroutine { owner = owner, name = name };
			c.stack.Push(routine);
			routines.Add(c);
			Advance(c);
			return c;
		}

		static void RunRoutines() {
			foreach (Coroutine c in routines.ToList()) {
				if (!routines.Contains(c)) continue;
				if (!c.owner) { routines.Remove(c); continue; }
				if (c.waitFor != null && !c.waitFor.done) continue;
				if (c.waitUntil > Time.now + 1e-4 || c.frame == Time.frameCount) continue;
				Advance(c);
			}
		}

		/// <summary>
		/// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds scaled time, and
		/// a nested routine or Coroutine its end.
		/// </summary>
		static void Advance(Coroutine c) {
			c.waitFor = null;
			c.waitUntil = 0;
			while (c.stack.Count > 0) {
				if (!c.stack.Peek().MoveNext()) { c.stack.Pop(); continue; }
				object y = c.stack.Peek().Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				c.frame = Time.frameCount;
				if (y is WaitForSeconds) c.waitUntil = Time.now + ((WaitForSeconds)y).seconds;
				else if (y is Coroutine) c.waitFor = (Coroutine)y;
				return;
			}
			c.done = true;
			routines.Remove(c);
		}

		internal static void DestroyNow(Object obj) {
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go == null && obj is Component && !(obj is Transform)) {
				Component c = (Component)obj;
				if (c is Behaviour && ((Behaviour)c).onEnabled) CallMessage((Behaviour)c, "OnDisable");
				if (c is Behaviour && ((Behaviour)c).awoken) CallMessage((Behaviour)c, "OnDestroy");
				Forget(c);
				c.gameObject.components.Remove(c);
				return;
			}
			if (go == null) { obj.destroyed = true; return; }
			List<Transform> tree = go.transform.Tree().ToList();
			foreach (Transform t in tree)
				foreach (Behaviour b in t.gameObject.components.OfType<Behaviour>().ToList()) {
					if (b.onEnabled) { b.onEnabled = false; CallMessage(b, "OnDisable"); }
				}
			foreach (Transform t in tree)
				foreach (Behaviour b in t.gameObject.components.OfType<Behaviour>().ToList())
					if (b.awoken) CallMessage(b, "OnDestroy");
			if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
			foreach (Transform t in tree) {
				foreach (Component c in t.gameObject.components) Forget(c);
				t.gameObject.destroyed = true;
				objects.Remove(t.gameObject);
			}
		}

		static void Forget(Component c) {
			c.destroyed = true;
			invokes.RemoveAll(i => i.owner == c);
			routines.RemoveAll(r => r.owner == c);
		}

		/// <summary>
		/// Every object not kept by DontDestroyOnLoad goes; then the level is built.
		/// </summary>
		static void LoadLevelNow() {
			int index = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject go in objects.Where(o => o.transform.parentT == null && !o.asset && !o.keep).ToList())
				DestroyNow(go);
			destroyQueue.RemoveAll(d => !d.Key);
			Application.loadedLevel = index;
			Application.loadedLevelName = levels[index].Key;
			Build(levels[index].Value);
		}
	}

	public static class Time {
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static int frameCount { get; internal set; }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) {
			int index = UnityHost.levels.FindIndex(l => l.Key == name);
			if (index < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else UnityHost.pendingLevel = index;
		}
		/// <summary>
		/// The index is not checked here. An index outside the registered levels fails at the
		/// frame's end with an ArgumentOutOfRangeException from levels[index], where Unity logs an
		/// error and loads nothing.
		/// </summary>
		public static void LoadLevel(int index) { UnityHost.pendingLevel = index; }
		public static void Quit() { UnityHost.quitRequested = true; Debug.Log("Application.Quit"); }
		public static void OpenURL(string url) { UnityHost.openedURLs.Add(url); Debug.Log("OpenURL " + url); }
	}

	public static class Resources {
		public static Object Load(string path) {
			Object o;
			return UnityHost.resources.TryGetValue(path, out o) ? o : null;
		}
		/// <summary>
		/// Empty here: nothing is freed, whereas Unity unloads the assets that no object
		/// references.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
		/// <summary>
		/// Empty here: prefs live only in this dictionary and go when the process ends or on Reset,
		/// whereas Unity writes them to persistent storage.
		/// </summary>
		public static void Save() { }
		static T Get<T>(string key, T def) { object v; return prefs.TryGetValue(key, out v) && v is T ? (T)v : def; }
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetString(string key, string value) { prefs[key] = value; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Input {
		public static Vector3 acceleration { get { return UnityHost.acceleration; } }
		public static float GetAxis(string axisName) {
			float v;
			// An axis never given to SetAxis reads 0 here. Unity throws an ArgumentException for
			// an axis not set up in its input manager.
			return UnityHost.axes.TryGetValue(axisName, out v) ? v : 0f;
		}
	}

	public static class Screen {
		/// <summary>
		/// A fixed 960 by 640 here, where Unity reports the real screen or window size in pixels.
		/// </summary>
		public static int width = 960;
		public static int height = 640;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class SystemInfo {
		public static bool supportsImageEffects { get { return UnityHost.supportsImageEffects; } }
	}

	public static class RenderSettings {
		public static Material skybox;
		public static bool fog;
	}

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	/// <summary>
	/// Ignored here: AddComponent does not add the required component, as Unity does when a script
	/// carrying this attribute is added.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
