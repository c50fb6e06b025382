// Small working replacement of the iTween tweening package, written from its callers (not its source).
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	static System.Random rng = new System.Random(1);
	Hashtable args;
	string type;
	char k;
	int mode;
	float time, delay, t;
	bool local, loop, pong, back, begun, fixd, paused;
	Vector3 a, b;
	Vector3[] pts;
	float[] len;

	public static Hashtable Hash(params object[] p)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < p.Length; i += 2) h[p[i]] = p[i + 1];
		return h;
	}

	public static void MoveTo(GameObject g, Hashtable h) { Launch(g, h, 'm', 0); }
	public static void MoveFrom(GameObject g, Hashtable h) { Launch(g, h, 'm', 1); }
	public static void MoveBy(GameObject g, Hashtable h) { Launch(g, h, 'm', 2); }
	public static void ScaleTo(GameObject g, Hashtable h) { Launch(g, h, 's', 0); }
	public static void ScaleFrom(GameObject g, Hashtable h) { Launch(g, h, 's', 1); }
	public static void RotateTo(GameObject g, Hashtable h) { Launch(g, h, 'r', 0); }
	public static void RotateBy(GameObject g, Hashtable h) { Launch(g, h, 'r', 2); }
	public static void ValueTo(GameObject g, Hashtable h) { Launch(g, h, 'v', 0); }
	public static void ShakePosition(GameObject g, Hashtable h) { Launch(g, h, 'k', 0); }

	public static void Stop(GameObject g) { Stop(g, false); }
	public static void Stop(GameObject g, bool children)
	{
		foreach (iTween w in g.GetComponents<iTween>()) if (w.enabled) w.Kill();
		if (children) foreach (Transform c in g.transform) Stop(c.gameObject, true);
	}
	public static void Pause(GameObject g) { SetPaused(g, true); }
	public static void Resume(GameObject g) { SetPaused(g, false); }
	static void SetPaused(GameObject g, bool p) { foreach (iTween w in g.GetComponents<iTween>()) w.paused = p; }

	static void Launch(GameObject g, Hashtable h, char k, int mode)
	{
		Hashtable a = new Hashtable();
		foreach (DictionaryEntry e in h) a[e.Key.ToString().ToLowerInvariant()] = e.Value;
		string type = k == 'v' ? "v" + a["onupdate"] : k.ToString();
		foreach (iTween o in g.GetComponents<iTween>()) if (o.enabled && o.type == type) o.Kill();
		iTween w = g.AddComponent<iTween>();
		w.args = a; w.type = type; w.k = k; w.mode = mode;
		// A "speed" argument is ignored here and only time sets the duration, whereas iTween
		// derives the duration from speed when it is given.
		w.time = w.F("time", 1); w.delay = w.F("delay", 0); w.local = w.B("islocal", false);
		string lt = ("" + (a["looptype"] ?? a["loop"])).ToLowerInvariant();
		w.pong = lt == "pingpong";
		w.loop = w.pong || lt == "loop";
		if (mode == 1) { w.b = w.Get(); w.a = w.Target(w.b); w.Set(w.a); w.fixd = true; }
		if (w.delay <= 0) w.Begin();
	}

	void Kill() { enabled = false; Destroy(this); }

	float F(string key, float def) { object o = args[key]; return o == null ? def : System.Convert.ToSingle(o); }
	bool B(string key, bool def) { object o = args[key]; return o == null ? def : System.Convert.ToBoolean(o); }
	GameObject Tgt(string key)
	{
		object o = args[key];
		return o is GameObject ? (GameObject)o : o is Component ? ((Component)o).gameObject : gameObject;
	}

	Vector3 Get()
	{
		Transform r = transform;
		return k == 's' ? r.localScale : k == 'r' ? (local ? r.localEulerAngles : r.eulerAngles) : local ? r.localPosition : r.position;
	}
	void Set(Vector3 v)
	{
		Transform r = transform;
		if (k == 's') r.localScale = v;
		else if (k == 'r') { if (local) r.localEulerAngles = v; else r.eulerAngles = v; }
		else if (local) r.localPosition = v;
		else r.position = v;
	}
	Vector3 Amount() { return new Vector3(F("x", 0), F("y", 0), F("z", 0)); }
	Vector3 Target(Vector3 c)
	{
		object o = args[k == 'r' ? "rotation" : k == 's' ? "scale" : "position"];
		Vector3 v = o is Vector3 ? (Vector3)o : c;
		if (args["x"] != null) v.x = F("x", 0);
		if (args["y"] != null) v.y = F("y", 0);
		if (args["z"] != null) v.z = F("z", 0);
		return v;
	}
	static float Wrap(float d) { return ((d % 360) + 540) % 360 - 180; }

	void Begin()
	{
		begun = true;
		Vector3[] p = args["path"] as Vector3[];
		if (k == 'v') { a.x = F("from", 0); b.x = F("to", 0); }
		else if (k == 'm' && p != null && p.Length > 0)
		{
			List<Vector3> l = new List<Vector3>(p);
			if (B("movetopath", true)) l.Insert(0, Get()); else Set(p[0]);
			if (l.Count < 2) l.Add(l[0]);
			pts = l.ToArray();
			len = new float[pts.Length];
			for (int i = 1; i < pts.Length; i++) len[i] = len[i - 1] + Vector3.Distance(pts[i - 1], pts[i]);
		}
		else if (!fixd)
		{
			a = Get();
			b = k == 'k' ? Amount() : mode == 2 ? a + Amount() * (k == 'r' ? 360 : 1) : Target(a);
			if (k == 'r' && mode == 0) b = a + new Vector3(Wrap(b.x - a.x), Wrap(b.y - a.y), Wrap(b.z - a.z));
		}
	}

	Vector3 PathAt(float p)
	{
		if (p >= 1) return pts[pts.Length - 1];
		float d = p * len[len.Length - 1];
		int i = 0;
		while (i < pts.Length - 2 && len[i + 1] < d) i++;
		float s = len[i + 1] - len[i];
		// Positions move in straight segments between nodes, spaced by distance along the path,
		// whereas iTween's own paths follow a smoothed curve through the nodes.
		return pts[i] + (pts[i + 1] - pts[i]) * (s > 0 ? (d - len[i]) / s : 0);
	}

	void Update()
	{
		if (paused || args == null) return;
		t += Time.deltaTime;
		if (t < delay) return;
		if (!begun) Begin();
		float f = time > 0 ? Mathf.Clamp01((t - delay) / time) : 1;
		Apply(pong && back ? 1 - f : f);
		if (f < 1) return;
		if (loop) { t = delay; back = !back; return; }
		Kill();
		string n = args["oncomplete"] as string;
		GameObject g = Tgt("oncompletetarget");
		// oncompleteparams is never read, so the message goes out without an argument, unlike
		// iTween, which forwards it.
		if (n != null && g) g.SendMessage(n);
	}

	void Apply(float f)
	{
		float e = f >= 1 ? 1 : f <= 0 ? 0 : Ease(f);
		Vector3 v = e == 1 ? b : e == 0 ? a : a + (b - a) * e;
		if (k == 'v')
		{
			string n = args["onupdate"] as string;
			GameObject g = Tgt("onupdatetarget");
			if (n == null || !g) return;
			if (args["from"] is int && args["to"] is int) g.SendMessage(n, Mathf.RoundToInt(v.x));
			else g.SendMessage(n, v.x);
			return;
		}
		// The offset keeps its full amplitude every frame until the end, whereas iTween's shake
		// shrinks over time.
		if (k == 'k') { Set(f >= 1 ? a : a + new Vector3(R() * b.x, R() * b.y, R() * b.z)); return; }
		Transform tr = transform;
		if (pts != null)
		{
			float p = Mathf.Clamp01(e);
			Vector3 q = PathAt(p);
			Set(q);
			if (B("orienttopath", false))
			{
				Vector3 r = PathAt(Mathf.Min(1, p + F("lookahead", .05f)));
				if (local && tr.parent) r = tr.parent.TransformPoint(r);
				if ((r - tr.position).sqrMagnitude > 1e-8f) tr.LookAt(r);
			}
		}
		else Set(v);
		object lt = args["looktarget"];
		if (lt is Transform) tr.LookAt((Transform)lt);
		else if (lt is Vector3) tr.LookAt((Vector3)lt);
	}

	static float R() { return (float)(rng.NextDouble() * 2 - 1); }

	float Ease(float t)
	{
		const float s = 1.70158f;
		float u = t - 1;
		switch (("" + args["easetype"]).ToLowerInvariant())
		{
			case "linear": return t;
			case "easeinquad": return t * t;
			case "easeoutquad": return 1 - u * u;
			case "easeincubic": return t * t * t;
			case "easeoutquint": return 1 + u * u * u * u * u;
			case "easeinoutsine": return (1 - Mathf.Cos(Mathf.PI * t)) / 2;
			case "easeinback": return t * t * ((s + 1) * t - s);
			case "easeoutback": return 1 + u * u * ((s + 1) * u + s);
			case "easeoutelastic": return Mathf.Pow(2, -10 * t) * Mathf.Sin((t - .075f) * 2 * Mathf.PI / .3f) + 1;
			case "easeoutbounce":
				const float n = 7.5625f, d = 2.75f;
				if (t < 1 / d) return n * t * t;
				if (t < 2 / d) { t -= 1.5f / d; return n * t * t + .75f; }
				if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + .9375f; }
				t -= 2.625f / d; return n * t * t + .984375f;
			default: return 1 - Mathf.Pow(2, -10 * t);
		}
	}
}
