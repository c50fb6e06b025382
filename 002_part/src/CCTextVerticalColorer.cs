/*
 * Colors each glyph quad of a CCText by the height of its vertices within the text bounds,
 * blending from bottomColor up to topColor, then writes the colors to the mesh.
 */
using UnityEngine;

public sealed class CCTextVerticalColorer : CCTextModifier {
  public Color topColor = Color.white;
  public Color bottomColor = Color.red;

  public override void Modify(CCText text) {
    float min = text.minBounds.y;
    // This is the reciprocal of the height, so (y - min) * im runs from 0 to 1. For example,
    // bounds 2 to 6 give im 0.25, and a y of 5 maps to 0.75.
    float im = 1.0f / (text.maxBounds.y - min);

    Vector3[] vertices = text.vertices;
    Color[] vertexColors = text.colors;
    // i walks characters and j walks vertices, four per visible glyph, because skipped characters
    // own no vertices.
    for (int i = 0, j = 0, length = text.Length; i < length; ++i) {
      if (text[i] <= ' ') {  // Skip whitespace and control characters.
        continue;
      }

      // Set colors.
      var topLeftColor = Color.Lerp(bottomColor, topColor, (vertices[j].y - min) * im);
      var bottomRightColor = Color.Lerp(bottomColor, topColor, (vertices[j + 2].y - min) * im);
      vertexColors[j] = vertexColors[j + 1] = topLeftColor;
      vertexColors[j + 2] = vertexColors[j + 3] = bottomRightColor;
      j += 4;
    }

    text.mesh.colors = vertexColors;
  }
}
