// Stand-in for the Unity 4 engine (not Unity's code): vectors.
using System;
using static System.FormattableString;
#pragma warning disable 660,661
namespace UnityEngine {
/// <summary>
/// Vector2 here lacks normalized, Dot, Distance, division and other members that Unity's Vector2
/// provides.
/// </summary>
public struct Vector2 {
	public float x,y;
	public Vector2(float x,float y) { this.x = x; this.y = y; }
	public static readonly Vector2 zero = new(0,0);
	public float sqrMagnitude => x*x+y*y;
	public float magnitude => MathF.Sqrt(sqrMagnitude);
	public static Vector2 operator +(Vector2 a,Vector2 b) => new(a.x+b.x,a.y+b.y);
	public static Vector2 operator -(Vector2 a,Vector2 b) => new(a.x-b.x,a.y-b.y);
	public static Vector2 operator *(Vector2 a,float d) => new(a.x*d,a.y*d);
	public static Vector2 operator *(float d,Vector2 a) => a*d;
	public static bool operator ==(Vector2 a,Vector2 b) => (a-b).sqrMagnitude < 1e-10f;
	public static bool operator !=(Vector2 a,Vector2 b) => !(a == b);
	public static implicit operator Vector3(Vector2 v) => new(v.x,v.y,0);
	public static implicit operator Vector2(Vector3 v) => new(v.x,v.y);
	public override string ToString() => Invariant($"({x:F1}, {y:F1})");
}
public struct Vector3 {
	public float x,y,z;
	public Vector3(float x,float y,float z) { this.x = x; this.y = y; this.z = z; }
	public Vector3(float x,float y) : this(x,y,0) { }
	public static readonly Vector3 zero = new(0,0,0),one = new(1,1,1),
		up = new(0,1,0),down = new(0,-1,0),forward = new(0,0,1),
		back = new(0,0,-1),right = new(1,0,0),left = new(-1,0,0);
	public float sqrMagnitude => x*x+y*y+z*z;
	public float magnitude => MathF.Sqrt(sqrMagnitude);
	public Vector3 normalized => Normalize(this);
	public static Vector3 Normalize(Vector3 v) { float m = v.magnitude; return m > 1e-5f ? v/m : zero; }
	public static float Dot(Vector3 a,Vector3 b) => a.x*b.x+a.y*b.y+a.z*b.z;
	public static Vector3 Cross(Vector3 a,Vector3 b) => new(a.y*b.z-a.z*b.y,a.z*b.x-a.x*b.z,a.x*b.y-a.y*b.x);
	public static Vector3 Scale(Vector3 a,Vector3 b) => new(a.x*b.x,a.y*b.y,a.z*b.z);
	public static float Distance(Vector3 a,Vector3 b) => (a-b).magnitude;
	public static Vector3 Lerp(Vector3 a,Vector3 b,float t) => a+(b-a)*Mathf.Clamp01(t);
	public static Vector3 operator +(Vector3 a,Vector3 b) => new(a.x+b.x,a.y+b.y,a.z+b.z);
	public static Vector3 operator -(Vector3 a,Vector3 b) => new(a.x-b.x,a.y-b.y,a.z-b.z);
	public static Vector3 operator -(Vector3 a) => new(-a.x,-a.y,-a.z);
	public static Vector3 operator *(Vector3 a,float d) => new(a.x*d,a.y*d,a.z*d);
	public static Vector3 operator *(float d,Vector3 a) => a*d;
	public static Vector3 operator /(Vector3 a,float d) => new(a.x/d,a.y/d,a.z/d);
	public static bool operator ==(Vector3 a,Vector3 b) => (a-b).sqrMagnitude < 1e-10f;
	public static bool operator !=(Vector3 a,Vector3 b) => !(a == b);
	public override string ToString() => Invariant($"({x:F1}, {y:F1}, {z:F1})");
}
}
