// Stand-in for the Unity 4 engine (not Unity's code): rotations.
using System;
namespace UnityEngine {
/// <summary>
/// No == or != is defined here, unlike Unity, whose Quaternion operator == compares rotations by
/// their dot product with a small tolerance.
/// </summary>
public struct Quaternion {
	public float x,y,z,w;
	public Quaternion(float x,float y,float z,float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static readonly Quaternion identity = new(0,0,0,1);
	const float D = (float)(Math.PI/180);
	static float A(float y,float x) => MathF.Atan2(y,x)/D;
	static float N(float a) { a %= 360; return a < 0 ? (a+360)%360 : a+0; }
	public static float Dot(Quaternion a,Quaternion b) => a.x*b.x+a.y*b.y+a.z*b.z+a.w*b.w;
	public static Quaternion AngleAxis(float angle,Vector3 axis) {
		axis = axis.normalized; float h = angle*D/2, s = MathF.Sin(h);
		return new(axis.x*s,axis.y*s,axis.z*s,MathF.Cos(h));
	}
	public static Quaternion Euler(float x,float y,float z) => AngleAxis(y,Vector3.up)*AngleAxis(x,Vector3.right)*AngleAxis(z,Vector3.forward);
	public static Quaternion Euler(Vector3 e) => Euler(e.x,e.y,e.z);
	public Vector3 eulerAngles {
		get {
			float a = 2*(x*z+w*y), b = 1-2*(x*x+y*y), h = MathF.Sqrt(a*a+b*b), ex = N(A(2*(w*x-y*z),h));
			return h > 1e-3f ? new(ex,N(A(a,b)),N(A(2*(x*y+w*z),1-2*(x*x+z*z))))
				: new(ex,N(A(2*(w*y-x*z),1-2*(y*y+z*z))),0);
		}
		set => this = Euler(value);
	}
	public static Quaternion LookRotation(Vector3 f) => LookRotation(f,Vector3.up);
	public static Quaternion LookRotation(Vector3 f,Vector3 up) {
		f = f.normalized; if (f == Vector3.zero) return identity;
		var q = Euler(-A(f.y,MathF.Sqrt(f.x*f.x+f.z*f.z)),A(f.x,f.z),0);
		var u = Vector3.Cross(f,Vector3.Cross(up,f));
		return u == Vector3.zero ? q : q*Euler(0,0,A(-Vector3.Dot(u,q*Vector3.right),Vector3.Dot(u,q*Vector3.up)));
	}
	public static Quaternion Inverse(Quaternion q) { float n = Dot(q,q); return new(-q.x/n,-q.y/n,-q.z/n,q.w/n); }
	static Quaternion C(Quaternion a,float p,Quaternion b,float k) {
		Quaternion r = new(a.x*p+b.x*k,a.y*p+b.y*k,a.z*p+b.z*k,a.w*p+b.w*k);
		float n = MathF.Sqrt(Dot(r,r)); return n > 0 ? new(r.x/n,r.y/n,r.z/n,r.w/n) : identity;
	}
	public static Quaternion Lerp(Quaternion a,Quaternion b,float t) { t = Mathf.Clamp01(t); return C(a,1-t,b,Dot(a,b) < 0 ? -t : t); }
	public static Quaternion Slerp(Quaternion a,Quaternion b,float t) {
		t = Mathf.Clamp01(t); float d = Dot(a,b), g = d < 0 ? -1 : 1; d *= g;
		if (d > .9995f) return Lerp(a,b,t);
		double th = Math.Acos(d), s = Math.Sin(th);
		return C(a,(float)(Math.Sin((1-t)*th)/s),b,g*(float)(Math.Sin(t*th)/s));
	}
	public static Quaternion operator *(Quaternion a,Quaternion b) => new(
		a.w*b.x+a.x*b.w+a.y*b.z-a.z*b.y,a.w*b.y-a.x*b.z+a.y*b.w+a.z*b.x,
		a.w*b.z+a.x*b.y-a.y*b.x+a.z*b.w,a.w*b.w-a.x*b.x-a.y*b.y-a.z*b.z);
	public static Vector3 operator *(Quaternion q,Vector3 v) {
		Vector3 u = new(q.x,q.y,q.z); var t = 2*Vector3.Cross(u,v);
		return v+q.w*t+Vector3.Cross(u,t);
	}
}
}
