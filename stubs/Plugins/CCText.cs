// Small working replacement of the CCText bitmap-text package (CCText, CCFont, CCTextModifier), written from its callers (not its source).
using System.Collections.Generic;
using UnityEngine;

// new CCFont() is a placeholder monospace font.
public class CCFont : Object
{
	public class Char { public float width, xOffset; }
	Char glyph = new Char { width = .5f, xOffset = .05f };
	public float spaceAdvance = .5f, lineHeight = 1;
	public Char this[char c] { get { return glyph; } }
}

public abstract class CCTextModifier : MonoBehaviour
{
	public abstract void Modify(CCText text);
}

// Four vertices per visible character (top-left, top-right, bottom-right, bottom-left).
// text and font are public fields so Instantiate copies them; copies lay out on first use.
public class CCText : MonoBehaviour
{
	public string text = "";
	public CCFont font;
	public CCTextModifier modifier;
	Vector3[] verts;
	Color[] cols;
	Mesh m;
	Vector3 lo, hi;
	bool done;

	public string Text { get { return text; } set { text = value; Layout(); } }
	public CCFont Font { get { return font; } set { font = value; Layout(); } }
	public int Length { get { return text == null ? 0 : text.Length; } }
	public char this[int i] { get { return text[i]; } }
	public Vector3[] vertices { get { Ready(); return verts; } }
	public Color[] colors { get { Ready(); return cols; } }
	public Vector3 minBounds { get { Ready(); return lo; } }
	public Vector3 maxBounds { get { Ready(); return hi; } }
	public Mesh mesh { get { Ready(); return m; } }

	void Awake() { Ready(); }
	void Ready() { if (!done) Layout(); }

	void Layout()
	{
		done = true;
		List<Vector3> v = new List<Vector3>();
		float x = 0, y = 0;
		if (font != null && text != null)
			foreach (char c in text)
			{
				if (c == '\n') { x = 0; y -= font.lineHeight; }
				else if (c <= ' ') x += font.spaceAdvance;
				else
				{
					CCFont.Char g = font[c];
					float l = x + g.xOffset, r = l + g.width, b = y - font.lineHeight;
					v.Add(new Vector3(l, y, 0)); v.Add(new Vector3(r, y, 0));
					v.Add(new Vector3(r, b, 0)); v.Add(new Vector3(l, b, 0));
					x = r;
				}
			}
		verts = v.ToArray();
		cols = new Color[verts.Length];
		lo = hi = verts.Length > 0 ? verts[0] : Vector3.zero;
		for (int i = 0; i < verts.Length; i++)
		{
			Vector3 p = verts[i];
			lo = new Vector3(Mathf.Min(lo.x, p.x), Mathf.Min(lo.y, p.y), Mathf.Min(lo.z, p.z));
			hi = new Vector3(Mathf.Max(hi.x, p.x), Mathf.Max(hi.y, p.y), Mathf.Max(hi.z, p.z));
			cols[i] = Color.white;
		}
		if (m == null) m = new Mesh();
		m.Clear();
		m.vertices = verts;
		m.colors = cols;
		if (modifier) modifier.Modify(this);
	}
}
