// Stand-in for the Unity engine: the host's handle on it (Engine) - the frame loop, messages to scripts, scene loading - plus Resources, Time, Application and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public static class Engine {
	public static Action<string> Print = Console.WriteLine;
	public static List<string> Events = new List<string>();

	internal static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly List<Coroutine> routines = new List<Coroutine>();
	// An async load completes this many frames after the one that asked for it (a sixth of a second
	// at 60 frames a second); the old scene runs meanwhile.
	const int AsyncFrames = 10;
	internal static int frame;
	internal static bool building;

	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
	internal static readonly Dictionary<string, Func<Object>> resources = new Dictionary<string, Func<Object>>();
	static readonly List<MonoBehaviour> awakeQueue = new List<MonoBehaviour>();
	static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
	static readonly List<AsyncOperation> pendingOps = new List<AsyncOperation>();
	static string pendingLoad;
	static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
	static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();

	// ---- host API ----

	public static void Reset() {
		foreach (GameObject g in objects.ToArray()) g.Kill();
		objects.Clear();
		routines.Clear();
		awakeQueue.Clear();
		destroyQueue.Clear();
		pendingOps.Clear();
		pendingLoad = null;
		building = false;
		frame = 0;
		Events.Clear();
		Time.Reset();
		Input.Reset();
		Physics.Reset();
		Screen.Reset();
		SystemInfo.Reset();
		AudioListener.volume = 1f;
		iPhoneSettings.screenCanDarken = true;
		iPhoneKeyboard.Reset();
		JNI.Reset();
		Random.Reset();
		Application.loadedLevelName = "";
		PlayerPrefs.Reload();
	}

	public static void RegisterScene(string name, Action build) { scenes[name] = build; }

	// An asset that Resources.Load finds by path, as if kept in a Resources folder.
	public static void RegisterResource(string path, Func<Object> make) { resources[path] = make; }

	public static void LoadScene(string name) { DoLoad(name); }

	public static void Step(float dt) {
		if (dt < 0f) dt = 0f;
		frame++;
		Time.BeginFrame(dt);
		RunStarts();
		// Every owed fixed step runs however long the frame was, unlike Unity, which caps a
		// frame's time, and with it deltaTime and the catch-up steps, at Time.maximumDeltaTime.
		while (Time.timeScale > 0f && Time.accum >= Time.stepD - 1e-7) {
			Time.accum -= Time.stepD;
			Time.ft += Time.stepD;
			Time.inFixed = true;
			try {
				foreach (MonoBehaviour mb in Running()) Call(mb, "FixedUpdate");
				Physics.Simulate(Time.step);
			} finally { Time.inFixed = false; }
		}
		RunStarts();
		// Scripts get no LateUpdate or OnGUI here, unlike Unity, which calls LateUpdate each frame
		// after Update and the coroutines.
		foreach (MonoBehaviour mb in Running()) Call(mb, "Update");
		RunRoutines();
		AudioSource.Advance(dt);
		Camera.CheckVisibility();
		EndOfFrame();
	}

	public static GameObject Prefab(string name) {
		GameObject g = new GameObject(name);
		g.prefabRoot = true;
		return g;
	}

	public static GameObject FindAny(string name) {
		foreach (GameObject g in objects.ToArray())
			if (!g.destroyed && g.name == name && g.InScene) return g;
		return null;
	}

	public static IEnumerable<GameObject> AllObjects {
		get {
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject g in objects) if (g.InScene) list.Add(g);
			return list;
		}
	}

	public static void ApplicationPause(bool paused) {
		foreach (GameObject g in SceneObjects()) if (g.active) Send(g, "OnApplicationPause", true, paused);
	}

	public static void ApplicationQuit() {
		foreach (GameObject g in SceneObjects()) if (g.active) Send(g, "OnApplicationQuit", false, null);
	}

	// ---- inside the stand-in ----

	internal static void Emit(string line) {
		Events.Add(line);
		if (Print != null) Print(line);
	}

	internal static void Report(Exception e) {
		if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
		string where = "";
		System.Diagnostics.StackFrame f = new System.Diagnostics.StackTrace(e, false).GetFrame(0);
		MethodBase m = f == null ? null : f.GetMethod();
		if (m != null && m.DeclaringType != null) where = " (in " + m.DeclaringType.Name + "." + m.Name + ")";
		Emit("error: " + e.GetType().Name + ": " + e.Message + where);
	}

	static List<GameObject> SceneObjects() {
		List<GameObject> list = new List<GameObject>();
		foreach (GameObject g in objects) if (!g.destroyed && g.InScene) list.Add(g);
		return list;
	}

	// Scripts that get Update and FixedUpdate: on active scene objects, enabled, started.
	static List<MonoBehaviour> Running() {
		List<MonoBehaviour> list = new List<MonoBehaviour>();
		foreach (GameObject g in SceneObjects()) {
			if (!g.active) continue;
			foreach (Component c in g.components) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed && mb.enabled && mb.started) list.Add(mb);
			}
		}
		return list;
	}

	static void RunStarts() {
		for (int round = 0; round < 20; round++) {
			bool any = false;
			foreach (GameObject g in SceneObjects()) {
				if (!g.active) continue;
				foreach (Component c in g.components.ToArray()) {
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed || !g.active) continue;
					if (!mb.awoken) { RunAwake(mb); any = true; }
					if (!mb.started && mb.enabled && !mb.destroyed) {
						mb.started = true;
						Call(mb, "Start");
						any = true;
					}
				}
			}
			if (!any) return;
		}
	}

	internal static void Created(Component c) {
		MonoBehaviour mb = c as MonoBehaviour;
		if (mb == null || !c.gameObject.InScene) return;
		if (building) awakeQueue.Add(mb);
		else if (c.gameObject.active) RunAwake(mb);
	}

	internal static void AwakeObject(GameObject g) {
		foreach (Component c in g.components.ToArray()) {
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !mb.destroyed) RunAwake(mb);
		}
	}

	static void RunAwake(MonoBehaviour mb) {
		if (mb.awoken) return;
		mb.awoken = true;
		Call(mb, "Awake");
	}

	internal static MethodInfo FindMethod(Type type, string name, int argc) {
		(Type, string, int) key = (type, name, argc);
		MethodInfo found;
		if (methods.TryGetValue(key, out found)) return found;
		for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == argc) { found = m; break; }
		methods[key] = found;
		return found;
	}

	internal static Type FindComponentType(string name) {
		Type found;
		if (componentTypes.TryGetValue(name, out found)) return found;
		List<Assembly> assemblies = new List<Assembly> { typeof(Engine).Assembly };
		assemblies.AddRange(AppDomain.CurrentDomain.GetAssemblies());
		foreach (Assembly a in assemblies) {
			Type[] types;
			try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
			foreach (Type t in types)
				if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) { found = t; break; }
			if (found != null) break;
		}
		if (found != null) componentTypes[name] = found;
		return found;
	}

	static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args) {
		try {
			object r = m.Invoke(mb, args);
			IEnumerator e = r as IEnumerator;
			if (e != null) StartRoutine(mb, e, null);
		} catch (Exception e) { Report(e); }
	}

	static void Call(MonoBehaviour mb, string name) {
		MethodInfo m = FindMethod(mb.GetType(), name, 0);
		if (m != null) Invoke(mb, m, null);
	}

	// To every script on the object with a method of that name, public or not; a method without
	// the parameter is called too. Nothing happens when there is none.
	internal static void Send(GameObject g, string name, bool hasArg, object arg) {
		foreach (Component c in g.components.ToArray()) {
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.destroyed) continue;
			MethodInfo m = null;
			object[] args = null;
			if (hasArg) {
				m = FindMethod(mb.GetType(), name, 1);
				if (m != null) {
					Type p = m.GetParameters()[0].ParameterType;
					if (arg == null ? !p.IsValueType : p.IsInstanceOfType(arg)) args = new object[] { arg };
					else m = null;
				}
			}
			if (m == null) m = FindMethod(mb.GetType(), name, 0);
			if (m != null) Invoke(mb, m, args);
		}
	}

	internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name) {
		if (routine == null) return null;
		if (Object.IsNull(owner) || !owner.gameObject.active) {
			Debug.LogError("Coroutine couldn't be started because the game object '" + (ReferenceEquals(owner, null) ? "" : owner.gameObject.name) + "' is inactive!");
			return null;
		}
		Coroutine co = new Coroutine();
		co.owner = owner;
		co.routine = routine;
		co.name = name;
		routines.Add(co);
		co.Run();
		return co;
	}

	internal static void StopRoutines(GameObject g) {
		foreach (Coroutine c in routines)
			if (ReferenceEquals(c.owner.gameObject, g)) c.done = true;
	}

	static void RunRoutines() {
		foreach (Coroutine co in routines.ToArray()) {
			if (co.done) continue;
			if (Object.IsNull(co.owner) || co.owner.gameObject.destroyed || !co.owner.gameObject.active) { co.done = true; continue; }
			if (co.lastFrame != frame && co.Ready()) co.Run();
		}
		routines.RemoveAll(c => c.done);
	}

	internal static void QueueDestroy(Object obj, float t) {
		destroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.Now + t));
	}

	internal static void RequestLoad(string name, AsyncOperation op) {
		if (op == null) { pendingLoad = name; return; }
		op.scene = name;
		op.dueFrame = frame + AsyncFrames;
		pendingOps.Add(op);
	}

	static void EndOfFrame() {
		double now = Time.Now + 1e-9;
		List<Object> due = new List<Object>();
		destroyQueue.RemoveAll(d => {
			if (d.Value > now) return false;
			due.Add(d.Key);
			return true;
		});
		foreach (Object o in due) DestroyNow(o);
		objects.RemoveAll(g => g.destroyed);
		if (pendingLoad != null) {
			string name = pendingLoad;
			pendingLoad = null;
			DoLoad(name);
		}
		foreach (AsyncOperation op in pendingOps.ToArray()) {
			if (op.dueFrame > frame) continue;
			pendingOps.Remove(op);
			DoLoad(op.scene);
			op.isDone = true;
		}
	}

	static void DestroyNow(Object o) {
		if (o.destroyed) return;
		GameObject g = o as GameObject;
		if (!ReferenceEquals(g, null)) { g.Kill(); return; }
		Component c = o as Component;
		if (!ReferenceEquals(c, null)) {
			// A Transform is kept without any message here, unlike Unity, which logs an error that
			// a Transform cannot be destroyed.
			if (c is Transform) return;
			// A destroyed script gets no OnDisable or OnDestroy here, unlike Unity, which calls
			// both on it.
			c.gameObject.components.Remove(c);
		}
		o.destroyed = true;
	}

	static void DoLoad(string name) {
		Action build;
		if (!scenes.TryGetValue(name, out build)) {
			Emit("error: Level '" + name + "' (-1) couldn't be loaded because it is not registered");
			return;
		}
		foreach (GameObject g in objects.ToArray())
			if (!g.destroyed && ReferenceEquals(g.transform.m_parent, null) && g.InScene && !g.Kept) g.Kill();
		objects.RemoveAll(g => g.destroyed);
		Application.loadedLevelName = name;
		Emit("load: " + name);
		building = true;
		try { build(); } finally { building = false; }
		MonoBehaviour[] queued = awakeQueue.ToArray();
		awakeQueue.Clear();
		foreach (MonoBehaviour mb in queued)
			if (!mb.destroyed && mb.gameObject.InScene && mb.gameObject.active) RunAwake(mb);
	}
}

public static class Resources {
	public static Object Load(string path) {
		Func<Object> make;
		// Each load calls the registered factory again, so two loads of one path may give
		// different objects, unlike Unity, which returns the same loaded asset.
		return Engine.resources.TryGetValue(path, out make) ? make() : null;
	}
}

public static class Time {
	internal const float step = 0.02f;
	internal const double stepD = 0.02;
	internal static double t, ft, rt, accum;
	internal static float dt;
	internal static bool inFixed;
	static float scale = 1f;

	// Inside FixedUpdate and the physics messages, as in the engine, the fixed step and time.
	public static float deltaTime { get { return inFixed ? step : dt; } }
	public static float time { get { return (float)Now; } }
	public static float fixedTime { get { return (float)ft; } }
	public static float realtimeSinceStartup { get { return (float)rt; } }
	public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }

	internal static double Now { get { return inFixed ? ft : t; } }

	internal static void BeginFrame(float real) {
		// Real time here is the sum of the frame lengths passed to Step, unlike Unity, which reads
		// the system clock.
		rt += real;
		dt = real * scale;
		t += (double)real * scale;
		accum += (double)real * scale;
	}

	internal static void Reset() {
		t = ft = rt = accum = 0.0;
		dt = 0f;
		scale = 1f;
		inFixed = false;
	}
}

public static class Application {
	public static string loadedLevelName { get; internal set; } = "";
	public static bool isEditor { get { return false; } }
	public static bool isPlaying { get { return true; } }

	// LoadLevel loads at the end of the frame, LoadLevelAsync a few frames later.
	public static void LoadLevel(string name) { Engine.RequestLoad(name, null); }

	public static AsyncOperation LoadLevelAsync(string name) {
		AsyncOperation op = new AsyncOperation();
		Engine.RequestLoad(name, op);
		return op;
	}
}

public static class Debug {
	public static void Log(object message) { Engine.Emit("log: " + message); }
	public static void LogError(object message) { Engine.Emit("error: " + message); }
}

}
