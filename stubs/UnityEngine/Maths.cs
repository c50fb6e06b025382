// Stand-in for the Unity 4 engine (not Unity's code): colours, Mathf, Random.
using System;
namespace UnityEngine {
public struct Color {
	public float r,g,b,a;
	public Color(float r,float g,float b,float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static readonly Color white = new(1,1,1),black = new(0,0,0),red = new(1,0,0),
		green = new(0,1,0),blue = new(0,0,1),yellow = new(1,.92f,.016f),clear = new(0,0,0,0);
	public static Color Lerp(Color x,Color y,float t) {
		t = Mathf.Clamp01(t);
		return new(x.r+(y.r-x.r)*t,x.g+(y.g-x.g)*t,x.b+(y.b-x.b)*t,x.a+(y.a-x.a)*t);
	}
}
public static class Mathf {
	public const float PI = (float)Math.PI;
	public static float Min(float a,float b) => a < b ? a : b;
	public static int Min(int a,int b) => a < b ? a : b;
	public static float Max(float a,float b) => a > b ? a : b;
	public static int Max(int a,int b) => a > b ? a : b;
	public static float Abs(float f) => Math.Abs(f);
	public static int Abs(int i) => Math.Abs(i);
	public static float Sign(float f) => f >= 0 ? 1 : -1;
	public static float Pow(float f,float p) => MathF.Pow(f,p);
	public static float Sqrt(float f) => MathF.Sqrt(f);
	public static float Sin(float f) => MathF.Sin(f);
	public static float Cos(float f) => MathF.Cos(f);
	public static float Clamp(float v,float lo,float hi) => v < lo ? lo : v > hi ? hi : v;
	public static int Clamp(int v,int lo,int hi) => v < lo ? lo : v > hi ? hi : v;
	public static float Clamp01(float v) => Clamp(v,0,1);
	public static float Lerp(float a,float b,float t) => a+(b-a)*Clamp01(t);
	public static float Floor(float f) => MathF.Floor(f);
	public static int FloorToInt(float f) => (int)Math.Floor(f);
	public static int CeilToInt(float f) => (int)Math.Ceiling(f);
	public static int RoundToInt(float f) => (int)Math.Round(f);
}
public static class Random {
	static int s = Environment.TickCount;
	static System.Random r = new(s);
	public static int seed { get => s; set { s = value; r = new(value); } }
	public static float value => r.Next(16777217)/16777216f;
	public static float Range(float min,float max) => min+(max-min)*value;
	public static int Range(int min,int max) => max <= min ? min : r.Next(min,max);
}
}
