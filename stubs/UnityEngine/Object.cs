// Stand-in for the Unity 4 engine (not Unity's code): objects, game objects, components, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
namespace UnityEngine {
public class Object {
	static int ids;
	int id = ++ids;
	internal bool dead;
	public virtual string name { get; set; } = "";
	public int GetInstanceID() => id;
	static bool A(Object o) => (object)o != null && !o.dead;
	public static implicit operator bool(Object o) => A(o);
	public static bool operator ==(Object a, Object b) => (object)a == null || (object)b == null ? !A(a) && !A(b) : ReferenceEquals(a, b);
	public static bool operator !=(Object a, Object b) => !(a == b);
	public override bool Equals(object o) => ReferenceEquals(this, o);
	public override int GetHashCode() => id;
	public override string ToString() => name + " (" + GetType().Name + ")";
	public static void Destroy(Object o, float t = 0) { if (A(o)) Player.dying.Add((o, Time.time + t)); }
	public static void DontDestroyOnLoad(Object o) { var g = Go(o); if (g) g.transform.root.gameObject.keep = true; }
	static GameObject Go(Object o) => o as GameObject ?? (o as Component)?.gameObject;
	public static Object[] FindObjectsOfType(Type t) {
		var l = new List<Object>();
		foreach (var g in Player.objects) if (g.activeInHierarchy) {
			if (t.IsInstanceOfType(g)) l.Add(g);
			foreach (var c in g.comps) if (t.IsInstanceOfType(c)) l.Add(c);
		}
		var a = (Object[])Array.CreateInstance(typeof(Object).IsAssignableFrom(t) ? t : typeof(Object), l.Count);
		l.CopyTo(a);
		return a;
	}
	public static Object Instantiate(Object o) => Copy(o, null);
	public static Object Instantiate(Object o, Vector3 p, Quaternion r) => Copy(o, t => { t.position = p; t.rotation = r; });
	static Object Copy(Object o, Action<Transform> pose) {
		var s = Go(o);
		// Reference-type fields stay shared with the source after this copy (a Material's offset
		// and scale tables, for one), whereas Unity's copy is independent.
		if (s is null) { var x = (Object)o.MemberwiseClone(); x.id = ++ids; x.name = o.name + "(Clone)"; return x; }
		var m = new Dictionary<Object, Object>();
		var g = Dup(s, null, m);
		// Copies only public, writable fields that are not NonSerialized, delegates or
		// dictionaries. Unity also copies private fields marked SerializeField, so here those keep
		// their initial values in the clone.
		foreach (var e in m) if (e.Key is Component k && !(k is Transform))
			foreach (var f in k.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && !typeof(Delegate).IsAssignableFrom(f.FieldType) && !typeof(IDictionary).IsAssignableFrom(f.FieldType))
					f.SetValue(e.Value, V(f.GetValue(k), m));
		g.name = s.name + "(Clone)";
		pose?.Invoke(g.transform);
		Player.Wake(g);
		return m[o];
	}
	static GameObject Dup(GameObject s, Transform p, Dictionary<Object, Object> m) {
		var g = new GameObject(s.name) { tag = s.tag, self = s.self };
		Transform a = s.transform, t = g.transform;
		m[s] = g; m[a] = t;
		t.lp = a.lp; t.lr = a.lr; t.ls = a.ls;
		if (p is not null) { t.p = p; p.kids.Add(t); }
		foreach (var c in s.comps) if (!(c is Transform)) m[c] = g.Add(c.GetType(), false);
		foreach (var k in a.kids) Dup(k.gameObject, t, m);
		return g;
	}
	static object V(object v, Dictionary<Object, Object> m) {
		if (v is Object o) return m.TryGetValue(o, out var n) ? n : o;
		if (v is Array a && a.Rank == 1) {
			var b = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
			for (int i = 0; i < a.Length; i++) b.SetValue(V(a.GetValue(i), m), i);
			return b;
		}
		if (v is IList l && v.GetType().IsGenericType) {
			var c = (IList)Activator.CreateInstance(v.GetType());
			foreach (var x in l) c.Add(V(x, m));
			return c;
		}
		// Any other value, such as an instance of a plain serializable class, is passed by
		// reference, so original and clone share it, whereas Unity gives the clone its own copy.
		return v;
	}
}
public sealed class GameObject : Object {
	internal List<Component> comps = new();
	internal bool self = true, keep;
	public string tag = "Untagged";
	public Transform transform { get; }
	public GameObject() : this("New Game Object") { }
	public GameObject(string n) { name = n; transform = (Transform)Add(typeof(Transform), false); Player.objects.Add(this); }
	public bool activeSelf => self;
	public bool activeInHierarchy => self && (transform.p is null || transform.p.gameObject.activeInHierarchy);
	public void SetActive(bool v) { if (self != v) { self = v; Player.Changed(this); } }
	public T AddComponent<T>() where T : Component => (T)Add(typeof(T), true);
	public Component AddComponent(Type t) => Add(t, true);
	internal Component Add(Type t, bool wake) {
		var c = (Component)Activator.CreateInstance(t);
		c.gameObject = this;
		comps.Add(c);
		Player.Register(c);
		if (wake && !Player.building && activeInHierarchy) Player.Awaken(c);
		return c;
	}
	public Component GetComponent(Type t) { foreach (var c in comps) if (t.IsInstanceOfType(c)) return c; return null; }
	public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
	public T[] GetComponents<T>() where T : Component => comps.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
	public Collider collider => GetComponent<Collider>();
	public Camera camera => GetComponent<Camera>();
	public Renderer renderer => GetComponent<Renderer>();
	public AudioSource audio => GetComponent<AudioSource>();
	public void SendMessage(string n, object a = null) {
		if (!(activeInHierarchy && Player.Send(this, n, a))) Debug.LogError("SendMessage " + n + " has no receiver!");
	}
	public static GameObject Find(string n) { foreach (var g in Player.objects) if (g.name == n && g.activeInHierarchy) return g; return null; }
}
public class Component : Object {
	internal bool awake;
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public override string name { get => gameObject?.name; set => gameObject.name = value; }
	public string tag { get => gameObject.tag; set => gameObject.tag = value; }
	public Collider collider => gameObject.collider;
	public Camera camera => gameObject.camera;
	public Renderer renderer => gameObject.renderer;
	public AudioSource audio => gameObject.audio;
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	public Component GetComponent(Type t) => gameObject.GetComponent(t);
	public T[] GetComponents<T>() where T : Component => gameObject.GetComponents<T>();
	public void SendMessage(string n, object a = null) => gameObject.SendMessage(n, a);
}
public class Behaviour : Component { public bool enabled = true; }
}
