// Small working replacement of the AnimateTiledTexture sprite-sheet script, written from its callers (not its source).
using System.Collections.Generic;
using UnityEngine;

public class AnimateTiledTexture : MonoBehaviour
{
	public int columns = 2, rows = 1;
	public float framesPerSecond = 10;
	List<System.Action> callbacks = new List<System.Action>();
	bool playing;
	int frame;
	float t;

	public void RegisterCallback(System.Action a) { callbacks.Add(a); }
	public void UnRegisterCallback(System.Action a) { callbacks.Remove(a); }
	public void Play() { playing = true; frame = 0; t = 0; Show(); }

	void Update()
	{
		if (!playing) return;
		t += Time.deltaTime;
		float step = 1 / framesPerSecond;
		while (playing && t >= step)
		{
			t -= step;
			if (++frame < columns * rows) { Show(); continue; }
			playing = false;
			frame = 0;
			Show();
			foreach (System.Action a in new List<System.Action>(callbacks)) a();
		}
	}

	void Show()
	{
		Renderer r = renderer;
		Material m = r ? r.material : null;
		if (m == null) return;
		m.mainTextureScale = new Vector2(1f / columns, 1f / rows);
		m.mainTextureOffset = new Vector2(frame % columns / (float)columns, 1 - (frame / columns + 1) / (float)rows);
	}
}
