using UnityEngine;

/// <summary>
/// The combo label: shows the combo count at a random spot for a second; 0 hides it.
/// </summary>
public class ComboAnimation : MonoBehaviour
{
	public CCText comboText;

	void Start()
	{
		comboText.Font = FontLocalizer.getFont();
		comboText.renderer.materials = new Material[] { FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.Black) };
	}

	public void SpawnComboAtRandomPosition(int combo)
	{
		CancelInvoke();
		hideCombo();
		if (combo == 0) return;
		comboText.transform.localPosition = new Vector3(Random.Range(-4f, 4f), Random.Range(-2f, 2f), 0);
		comboText.Text = Localizer.getString("combo", new string[] { combo.ToString() });
		Invoke("hideCombo", 1f);
	}

	void hideCombo()
	{
		comboText.Text = "";
	}
}
