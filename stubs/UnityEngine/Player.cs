// Stand-in for the Unity 4 engine (not Unity's code): the frame loop, life cycle, levels, time, input, host side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
namespace UnityEngine {
public static class Player {
	internal static List<GameObject> objects = new();
	internal static List<MonoBehaviour> mbs = new();
	internal static List<Collider> cols = new();
	internal static List<Rigidbody> bodies = new();
	internal static List<Coroutine> routines = new();
	internal static List<Inv> invokes = new();
	internal static List<(Object o, float t)> dying = new();
	internal static Queue<AsyncOperation> loads = new();
	internal static Dictionary<string, object> androidStatics = new();
	static List<(string n, Action b)> levels = new();
	static HashSet<long> touching = new();
	static Queue<Touch> touchQ = new();
	static Queue<KeyCode> keyQ = new();
	static Dictionary<(Type, string), MethodInfo[]> mc = new();
	internal static bool building;
	internal static int next = -1;
	public static bool isEditor, isWebPlayer, quitRequested;
	public static SystemLanguage systemLanguage = SystemLanguage.English;

	public static void AddLevel(string name, Action build) => levels.Add((name, build));
	public static void LoadFirstLevel() => Load(0);
	public static void Run(float seconds) { for (int n = (int)Math.Round(seconds * 60); n > 0; n--) Frame(); }
	public static void QueueTouch(Vector2 pos, TouchPhase phase) => touchQ.Enqueue(new Touch { position = pos, phase = phase });
	public static void QueueKey(KeyCode k) => keyQ.Enqueue(k);
	public static void SetAxis(string name, float v) => Input.axes[name] = v;
	public static void SetAcceleration(Vector3 a) => Input.acceleration = a;
	public static void SetAndroidStatic(string cls, string field, object v) => androidStatics[cls + "/" + field] = v;
	public static void Quit() { foreach (var b in mbs.ToArray()) if (b && b.awake && b.gameObject.activeInHierarchy) Call(b, "OnApplicationQuit", null, out _); }
	public static void Reset() {
		foreach (var g in objects) { g.dead = true; foreach (var c in g.comps) c.dead = true; }
		objects.Clear(); mbs.Clear(); cols.Clear(); bodies.Clear(); routines.Clear(); invokes.Clear(); dying.Clear();
		loads.Clear(); touching.Clear(); touchQ.Clear(); keyQ.Clear(); Input.axes.Clear(); androidStatics.Clear();
		Input.touch = new Touch[0]; Input.key = KeyCode.None; Input.acceleration = default;
		Time.t = Time.rt = 0; Time.dt = 0; Time.timeScale = 1; Time.frameCount = 0;
		next = -1; building = quitRequested = isEditor = isWebPlayer = false; systemLanguage = SystemLanguage.English;
		Application.loadedLevel = -1; Application.loadedLevelName = "";
	}

	public static void Frame() {
		Time.frameCount++;
		// Each frame advances game time by a fixed 1/60 s scaled by timeScale, and real time by a
		// fixed 1/60 s, unlike Unity, which measures the real time elapsed between frames.
		Time.dt = 1 / 60f * Time.timeScale; Time.t += Time.timeScale / 60.0; Time.rt += 1 / 60.0;
		Input.touch = touchQ.Count > 0 ? new[] { touchQ.Dequeue() } : new Touch[0];
		Input.key = keyQ.Count > 0 ? keyQ.Dequeue() : KeyCode.None;
		foreach (var b in mbs.ToArray()) if (!b.started && Live(b)) {
			b.started = true;
			if (Call(b, "Start", null, out var r) && r is IEnumerator e) b.StartCoroutine(e);
		}
		Each("Update");
		foreach (var c in routines.ToArray()) if (c.Ready) c.Step();
		routines.RemoveAll(c => c.done || !c.b);
		foreach (var i in invokes.ToArray()) if (i.b && i.f != Time.frameCount && Time.Past(i.at)) {
			var b = i.b;
			if (i.r > 0) i.at += i.r; else i.b = null;
			if (!Call(b, i.n, null, out _)) Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + i.n + " couldn't be called.");
		}
		invokes.RemoveAll(i => !i.b);
		Each("LateUpdate");
		Triggers();
		var due = dying.FindAll(d => Time.Past(d.t));
		dying.RemoveAll(d => Time.Past(d.t));
		foreach (var d in due) Kill(d.o);
		// An async load finishes after exactly five frames, its progress rising by 0.2 each frame,
		// unlike Unity, where progress follows the real background load.
		if (loads.Count > 0) {
			var a = loads.Peek();
			a.progress = ++a.frames * .2f;
			if (a.frames >= 5) { loads.Dequeue(); Load(a.level); a.progress = 1; a.isDone = true; }
		}
		if (next >= 0) { int l = next; next = -1; Load(l); }
		mbs.RemoveAll(b => b.dead); cols.RemoveAll(c => c.dead); bodies.RemoveAll(c => c.dead);
	}
	static bool Live(MonoBehaviour b) => !b.dead && b.awake && b.enabled && b.gameObject.activeInHierarchy;
	static void Each(string n) { foreach (var b in mbs.ToArray()) if (b.started && Live(b)) Call(b, n, null, out _); }
	/// <summary>
	/// Only OnTriggerEnter is sent here, for any enabled collider on a rigidbody's object whose box
	/// overlaps another, whatever isTrigger says; Unity also sends OnTriggerStay and OnTriggerExit,
	/// and sends OnCollisionEnter instead when neither collider is a trigger.
	/// </summary>
	static void Triggers() {
		var now = new HashSet<long>();
		var ev = new List<(Collider, Collider)>();
		foreach (var r in bodies.ToArray()) if (r && r.gameObject.activeInHierarchy)
			foreach (var x in r.gameObject.comps) if (x is Collider a && a.enabled) {
				a.Box(out var p, out var e);
				foreach (var b in cols) if (!b.dead && b.enabled && b.gameObject != r.gameObject && b.gameObject.activeInHierarchy) {
					b.Box(out var q, out var f);
					if (Math.Abs(p.x - q.x) < e.x + f.x && Math.Abs(p.y - q.y) < e.y + f.y && Math.Abs(p.z - q.z) < e.z + f.z) {
						long i = a.GetInstanceID(), j = b.GetInstanceID(), k = Math.Min(i, j) << 32 | Math.Max(i, j);
						if (now.Add(k) && !touching.Contains(k)) ev.Add((a, b));
					}
				}
			}
		touching = now;
		foreach (var (a, b) in ev) { Send(a.gameObject, "OnTriggerEnter", b); Send(b.gameObject, "OnTriggerEnter", a); }
	}

	internal static void Register(Component c) {
		if (c is MonoBehaviour b) mbs.Add(b);
		if (c is Collider k) cols.Add(k);
		if (c is Rigidbody r) bodies.Add(r);
	}
	internal static void Awaken(Component c) { c.awake = true; if (c is MonoBehaviour b) Call(b, "Awake", null, out _); }
	internal static void Wake(GameObject g) {
		if (building || !g.activeInHierarchy) return;
		foreach (var c in g.comps.ToArray()) if (!c.awake && !c.dead && g.activeInHierarchy) Awaken(c);
		foreach (var k in g.transform.kids.ToArray()) Wake(k.gameObject);
	}
	static void Halt(GameObject g) {
		foreach (var c in g.comps) if (c is MonoBehaviour b) b.StopAllCoroutines();
		foreach (var k in g.transform.kids) Halt(k.gameObject);
	}
	internal static void Changed(GameObject g) { if (g.activeInHierarchy) Wake(g); else Halt(g); }
	internal static void Kill(Object o) {
		if (!o) return;
		if (o is GameObject g) {
			foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour b && b.awake) Call(b, "OnDestroy", null, out _);
			foreach (var k in g.transform.kids.ToArray()) Kill(k.gameObject);
			foreach (var c in g.comps) c.dead = true;
			g.dead = true;
			g.transform.p?.kids.Remove(g.transform);
			objects.Remove(g);
		}
		else if (o is Transform) Debug.LogError("Can't destroy Transform component of '" + o.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
		else if (o is Component c) {
			if (c is MonoBehaviour b && b.awake) Call(b, "OnDestroy", null, out _);
			c.dead = true;
			c.gameObject.comps.Remove(c);
		}
		else o.dead = true;
	}
	internal static bool Ok(int i) {
		if (i >= 0 && i < levels.Count) return true;
		Debug.LogError("Level " + i + " couldn't be loaded because it has not been added to the build settings.");
		return false;
	}
	internal static int Index(string n) => levels.FindIndex(l => l.n == n);
	static void Load(int i) {
		foreach (var g in objects.ToArray()) if (g.transform.p is null && !g.keep) Kill(g);
		Application.loadedLevel = i; Application.loadedLevelName = levels[i].n;
		building = true;
		try { levels[i].b(); } finally { building = false; }
		foreach (var g in objects.ToArray()) if (g.transform.p is null) Wake(g);
	}

	static MethodInfo[] M(Type t, string n) {
		if (!mc.TryGetValue((t, n), out var r)) {
			var l = new List<MethodInfo>();
			for (var x = t; x != typeof(MonoBehaviour); x = x.BaseType)
				foreach (var m in x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == n && m.GetParameters().Length < 2 && !m.ContainsGenericParameters) l.Add(m);
			mc[(t, n)] = r = l.ToArray();
		}
		return r;
	}
	internal static bool Call(MonoBehaviour b, string n, object a, out object r) {
		r = null;
		var ms = M(b.GetType(), n);
		if (ms.Length == 0) return false;
		var m = Array.Find(ms, x => x.GetParameters().Length == (a == null ? 0 : 1)) ?? ms[0];
		var p = m.GetParameters();
		try { r = m.Invoke(b, p.Length == 0 ? null : new[] { Conv(a, p[0].ParameterType) }); }
		catch (Exception x) { Log(x); }
		return true;
	}
	static object Conv(object a, Type t) {
		if (a == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
		if (t.IsInstanceOfType(a)) return a;
		if (t.IsEnum) return Enum.ToObject(t, a);
		if (t.IsPrimitive && a is IConvertible)
			return Convert.ChangeType(t == typeof(float) || t == typeof(double) || !(a is float || a is double) ? a : Math.Truncate(Convert.ToDouble(a)), t, CultureInfo.InvariantCulture);
		return a;
	}
	internal static bool Send(GameObject g, string n, object a) {
		bool any = false;
		foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour b && !b.dead) any |= Call(b, n, a, out _);
		return any;
	}
	internal static void Log(Exception x) {
		if (x is TargetInvocationException t && t.InnerException != null) x = t.InnerException;
		var s = (x.StackTrace ?? "").Split('\n');
		Debug.LogError(x.GetType().Name + ": " + x.Message + "\n" + string.Join("\n", s, 0, Math.Min(4, s.Length)));
	}
}
public static class Time {
	internal static double t, rt;
	internal static float dt;
	internal static bool Past(float at) => t >= at - 1e-5;
	public static float timeScale = 1;
	public static float time => (float)t;
	public static float deltaTime => dt;
	public static float realtimeSinceStartup => (float)rt;
	public static int frameCount { get; internal set; }
}
public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
public struct Touch { public Vector2 position; public TouchPhase phase; public int fingerId; }
public enum KeyCode { None = 0, Return = 13, Escape = 27, Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }
public static class Input {
	internal static Touch[] touch = new Touch[0];
	internal static KeyCode key;
	internal static Dictionary<string, float> axes = new();
	public static Vector3 acceleration { get; internal set; }
	public static int touchCount => touch.Length;
	public static Touch[] touches => (Touch[])touch.Clone();
	public static Touch GetTouch(int i) => touch[i];
	public static bool GetKeyDown(KeyCode k) => k != KeyCode.None && k == key;
	/// <summary>
	/// An axis that was never set reads 0 here, whereas Unity throws an ArgumentException for an
	/// axis that is not defined in its input settings.
	/// </summary>
	public static float GetAxis(string n) => axes.TryGetValue(n, out var v) ? v : 0;
}
public static class Application {
	public static int loadedLevel { get; internal set; } = -1;
	public static string loadedLevelName { get; internal set; } = "";
	/// <summary>
	/// The frame loop here never reads targetFrameRate, which in Unity sets the rendering frame
	/// rate.
	/// </summary>
	public static int targetFrameRate = -1;
	public static bool isEditor => Player.isEditor;
	public static bool isWebPlayer => Player.isWebPlayer;
	public static SystemLanguage systemLanguage => Player.systemLanguage;
	/// <summary>
	/// Returns the working directory, unlike Unity, which gives a per-application folder that
	/// depends on the platform.
	/// </summary>
	public static string persistentDataPath => Directory.GetCurrentDirectory();
	public static void LoadLevel(string n) => LoadLevel(Player.Index(n));
	public static void LoadLevel(int i) { if (Player.Ok(i)) Player.next = i; }
	public static AsyncOperation LoadLevelAsync(string n) => LoadLevelAsync(Player.Index(n));
	public static AsyncOperation LoadLevelAsync(int i) { var a = new AsyncOperation { level = i }; if (Player.Ok(i)) Player.loads.Enqueue(a); return a; }
	/// <summary>
	/// Only sets quitRequested here, whereas Unity's Application.Quit shuts the player down and is
	/// ignored in the editor.
	/// </summary>
	public static void Quit() => Player.quitRequested = true;
}
}
