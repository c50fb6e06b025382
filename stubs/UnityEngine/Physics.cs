// Stand-in for the Unity 4 engine (not Unity's code): box colliders, rigidbodies, rays, cameras.
using System;
using System.Collections.Generic;
namespace UnityEngine {
public class Collider : Component {
	public bool enabled = true, isTrigger;
	public Vector3 center, size = Vector3.one;
	static Vector3 A(Vector3 v) => new(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
	internal void Box(out Vector3 c, out Vector3 e) {
		var t = transform;
		var h = Vector3.Scale(size * .5f, t.lossyScale);
		var q = t.rotation;
		c = t.TransformPoint(center);
		e = A(q * new Vector3(h.x, 0, 0)) + A(q * new Vector3(0, h.y, 0)) + A(q * new Vector3(0, 0, h.z));
	}
	public bool Raycast(Ray r, out RaycastHit h, float d) {
		h = default;
		if (!enabled || !gameObject.activeInHierarchy) return false;
		var t = transform;
		Vector3 o = t.InverseTransformPoint(r.origin), v = t.InverseTransformPoint(r.origin + r.direction) - o, l = center - size * .5f, u = center + size * .5f;
		float a = 0, b = d;
		if (!S(o.x, v.x, l.x, u.x, ref a, ref b) || !S(o.y, v.y, l.y, u.y, ref a, ref b) || !S(o.z, v.z, l.z, u.z, ref a, ref b)) return false;
		h = new RaycastHit { point = r.GetPoint(a), distance = a, collider = this };
		return true;
	}
	static bool S(float o, float v, float l, float u, ref float a, ref float b) {
		if (Math.Abs(v) < 1e-9f) return o >= l && o <= u;
		float p = (l - o) / v, q = (u - o) / v;
		if (p > q) (p, q) = (q, p);
		a = Math.Max(a, p); b = Math.Min(b, q);
		return a <= b;
	}
}
/// <summary>
/// Rigidbody only stores two flags here and nothing moves it, whereas in Unity the physics engine
/// simulates it with gravity, velocity and collisions.
/// </summary>
public class Rigidbody : Component { public bool isKinematic, useGravity = true; }
public struct Ray {
	public Vector3 origin, direction;
	public Ray(Vector3 o, Vector3 d) { origin = o; direction = d.normalized; }
	/// <summary>
	/// aspect is a fixed field defaulting to 16:9 in this stub, whereas Unity derives a camera's
	/// aspect from the screen or viewport size unless it is set.
	/// </summary>
	public Vector3 GetPoint(float d) => origin + direction * d;
}
public struct RaycastHit {
	public Vector3 point;
	public float distance;
	public Collider collider;
	public Transform transform => collider ? collider.transform : null;
}
public class Camera : Behaviour {
	public float fieldOfView = 60, orthographicSize = 5, aspect = 16 / 9f;
	public bool orthographic;
	static List<Camera> All() {
		var l = new List<Camera>();
		foreach (var g in Player.objects) if (g.activeInHierarchy) foreach (var c in g.comps) if (c is Camera k && k.enabled) l.Add(k);
		return l;
	}
	public static Camera main => All().Find(c => c.tag == "MainCamera");
	public static Camera[] allCameras => All().ToArray();
	float H => orthographic ? orthographicSize : MathF.Tan(fieldOfView * MathF.PI / 360);
	public Vector3 WorldToScreenPoint(Vector3 w) {
		var v = Quaternion.Inverse(transform.rotation) * (w - transform.position);
		float y = orthographic ? H : H * v.z, x = y * aspect;
		return new Vector3((v.x / x + 1) * Screen.width / 2, (v.y / y + 1) * Screen.height / 2, v.z);
	}
	public Ray ScreenPointToRay(Vector3 s) {
		var q = transform.rotation;
		var l = new Vector3((s.x / Screen.width * 2 - 1) * H * aspect, (s.y / Screen.height * 2 - 1) * H, orthographic ? 0 : 1);
		return orthographic ? new Ray(transform.position + q * l, q * Vector3.forward) : new Ray(transform.position, q * l);
	}
}
}
