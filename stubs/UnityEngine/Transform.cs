// Stand-in for the Unity 4 engine (not Unity's code): the transform hierarchy.
using System.Collections;
using System.Collections.Generic;
namespace UnityEngine {
public class Transform : Component, IEnumerable {
	internal Vector3 lp, ls = Vector3.one;
	internal Quaternion lr = Quaternion.identity;
	internal Transform p;
	internal List<Transform> kids = new();
	static float D(float a, float b) => b == 0 ? 0 : a / b;
	static Vector3 D(Vector3 a, Vector3 b) => new(D(a.x, b.x), D(a.y, b.y), D(a.z, b.z));
	public Vector3 localPosition { get => lp; set => lp = value; }
	public Quaternion localRotation { get => lr; set => lr = value; }
	public Vector3 localScale { get => ls; set => ls = value; }
	public Vector3 position { get => p is null ? lp : p.TransformPoint(lp); set => lp = p is null ? value : p.InverseTransformPoint(value); }
	public Quaternion rotation { get => p is null ? lr : p.rotation * lr; set => lr = p is null ? value : Quaternion.Inverse(p.rotation) * value; }
	public Vector3 lossyScale => p is null ? ls : Vector3.Scale(p.lossyScale, ls);
	public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
	public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }
	public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
	public Vector3 up => rotation * Vector3.up;
	public Vector3 right => rotation * Vector3.right;
	/// <summary>
	/// root is internal in this stub, so game code cannot use it, unlike Unity, where
	/// Transform.root is public.
	/// </summary>
	internal Transform root => p is null ? this : p.root;
	public Transform parent {
		get => p;
		set {
			if (ReferenceEquals(value, p)) return;
			Vector3 wp = position, ws = lossyScale;
			var wr = rotation;
			p?.kids.Remove(this);
			p = value;
			p?.kids.Add(this);
			ls = p is null ? ws : D(ws, p.lossyScale);
			rotation = wr;
			position = wp;
			Player.Changed(gameObject);
		}
	}
	public int childCount => kids.Count;
	public Transform GetChild(int i) => kids[i];
	public Transform Find(string n) {
		var t = this;
		foreach (var s in n.Split('/')) if ((t = t.kids.Find(k => k.name == s)) is null) return null;
		return t;
	}
	public IEnumerator GetEnumerator() => kids.ToArray().GetEnumerator();
	public void LookAt(Transform t) => LookAt(t.position);
	public void LookAt(Vector3 w) { var d = w - position; if (d != Vector3.zero) rotation = Quaternion.LookRotation(d); }
	public void Translate(Vector3 v) => position += rotation * v;
	public void Rotate(Vector3 e) => lr *= Quaternion.Euler(e);
	public Vector3 TransformPoint(Vector3 v) { var w = lp + lr * Vector3.Scale(ls, v); return p is null ? w : p.TransformPoint(w); }
	public Vector3 InverseTransformPoint(Vector3 w) => D(Quaternion.Inverse(lr) * ((p is null ? w : p.InverseTransformPoint(w)) - lp), ls);
}
}
