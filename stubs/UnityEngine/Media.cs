// Stand-in for the Unity 4 engine (not Unity's code): sound, looks, particles; state only.
using System.Collections.Generic;
namespace UnityEngine {
public class AudioListener : Behaviour { public static float volume = 1; }
public class AudioClip : Object { }
public class AudioSource : Behaviour {
	public static int oneShots;
	public AudioClip clip, lastOneShot;
	public bool loop;
	public float volume = 1;
	public bool isPlaying { get; private set; }
	/// <summary>
	/// Only sets a flag, so nothing is heard, and isPlaying stays true until Pause or Stop, whereas
	/// Unity clears it when a non-looping clip ends.
	/// </summary>
	public void Play() => isPlaying = true;
	public void Pause() => isPlaying = false;
	public void Stop() => isPlaying = false;
	/// <summary>
	/// Only counts the call and records the clip, and the volume is ignored.
	/// </summary>
	public void PlayOneShot(AudioClip c, float v = 1) { oneShots++; lastOneShot = c; }
}
public class Renderer : Component {
	public bool enabled = true;
	public Material[] materials = [];
	Material m;
	public Material sharedMaterial { get => materials.Length > 0 ? materials[0] : null; set { if (materials.Length == 0) materials = new Material[1]; materials[0] = value; } }
	public Material material {
		get { var s = sharedMaterial; if (s == null || s != m) sharedMaterial = m = s == null ? new Material() : new Material(s); return m; }
		set => sharedMaterial = m = value;
	}
}
public class Material : Object {
	const string T = "_MainTex";
	public Color color = Color.white;
	public int renderQueue = 2000;
	public Texture mainTexture;
	Dictionary<string, Vector2> o = new(), s = new();
	public Material() { }
	public Material(Material c) { name = c.name; color = c.color; renderQueue = c.renderQueue; mainTexture = c.mainTexture; o = new(c.o); s = new(c.s); }
	public Vector2 mainTextureOffset { get => GetTextureOffset(T); set => o[T] = value; }
	public Vector2 mainTextureScale { get => s.TryGetValue(T, out var v) ? v : new(1, 1); set => s[T] = value; }
	public void SetTextureOffset(string n, Vector2 v) => o[n] = v;
	public void SetTextureScale(string n, Vector2 v) => s[n] = v;
	public Vector2 GetTextureOffset(string n) => o.TryGetValue(n, out var v) ? v : Vector2.zero;
}
public class Texture : Object { public int width, height; }
public class Texture2D : Texture { public Texture2D(int w, int h) { width = w; height = h; } }
public class Mesh : Object {
	public Vector3[] vertices = [];
	public Color[] colors = [];
	public Vector2[] uv = [];
	public int[] triangles = [];
	public void Clear() { vertices = []; colors = []; uv = []; triangles = []; }
	public void RecalculateBounds() { }
}
public class ParticleSystem : Component {
	public bool isPlaying { get; private set; }
	public void Play() => isPlaying = true;
	public void Stop() => isPlaying = false;
	public void Clear() { }
	/// <summary>
	/// Emits nothing, whereas Unity spawns n particles.
	/// </summary>
	public void Emit(int n) { }
}
public class ParticleEmitter : Component { public bool emit = true; public void Emit() { } }
}
