/*
 * A scene singleton holding the text fonts and shared text materials. The static getters read from
 * the first instance whose Awake ran, so that Awake must come before any call.
 */
using UnityEngine;

// The text font and materials for the current language.
public class FontLocalizer : MonoBehaviour
{
	public static FontLocalizer instance;
	public CCFont font;
	public CCFont cyrillicFont;
	public Material smooth;
	public Material shadow;
	public Material outlineWhite;
	public Material outlineBlack;

	void Awake()
	{
		if (instance) { print("Only one FontLocalizer is allowed"); return; }
		instance = this;
	}

	public static CCFont getFont()
	{
		// The Cyrillic font is used only for Russian, and only when one is assigned; otherwise the
		// default font is used.
		if (Localizer.GetApplicationSystemLanguage() == SystemLanguage.Russian && instance.cyrillicFont) return instance.cyrillicFont;
		return instance.font;
	}

	public static Material getSmooth() { return instance.smooth; }
	public static Material getShadow() { return instance.shadow; }
	public static Material getOutline(FontOutlineColor color) { return color == FontOutlineColor.White ? instance.outlineWhite : instance.outlineBlack; }
}
