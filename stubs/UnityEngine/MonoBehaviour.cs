// Stand-in for the Unity 4 engine (not Unity's code): scripts, coroutines, Invoke.
using System;
using System.Collections;
namespace UnityEngine {
public class MonoBehaviour : Behaviour {
	internal bool started;
	public bool useGUILayout = true;
	public static void print(object m) => Debug.Log(m);
	public Coroutine StartCoroutine(IEnumerator e) {
		if (!gameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!"); return null; }
		var c = new Coroutine { e = e, b = this };
		Player.routines.Add(c);
		c.Step();
		return c;
	}
	public void StopAllCoroutines() { foreach (var c in Player.routines) if (c.b == this) c.done = true; }
	public void Invoke(string n, float t) => InvokeRepeating(n, t, 0);
	public void InvokeRepeating(string n, float t, float r) => Player.invokes.Add(new Inv { b = this, n = n, at = Time.time + t, r = r, f = Time.frameCount });
	public void CancelInvoke(string n = null) { foreach (var i in Player.invokes) if (i.b == this && (n == null || i.n == n)) i.b = null; }
}
class Inv { internal MonoBehaviour b; internal string n; internal float at, r; internal int f; }
public class YieldInstruction { }
public sealed class WaitForSeconds : YieldInstruction { internal float s; public WaitForSeconds(float s) => this.s = s; }
public sealed class Coroutine : YieldInstruction {
	internal IEnumerator e;
	internal MonoBehaviour b;
	internal bool done;
	internal int f;
	internal float at;
	internal object w;
	internal bool Ready => !done && b && f != Time.frameCount && Time.Past(at) && !(w is Coroutine c && !c.done) && !(w is AsyncOperation o && !o.isDone);
	internal void Step() {
		f = Time.frameCount; w = null; at = 0;
		try { if (!e.MoveNext()) { done = true; return; } }
		catch (Exception x) { Player.Log(x); done = true; return; }
		if (e.Current is WaitForSeconds s) at = Time.time + s.s; else w = e.Current;
	}
}
public sealed class AsyncOperation : YieldInstruction {
	internal int level, frames;
	public float progress { get; internal set; }
	public bool isDone { get; internal set; }
}
}
