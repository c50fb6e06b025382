using UnityEngine;

/// <summary>
/// Shows the new level on its text (a child kept inactive) for two seconds.
/// </summary>
public class LevelUpAnimation : MonoBehaviour
{
	public CCText levelText;

	public void startAnim()
	{
		levelText.gameObject.SetActive(true);
		PopupManager.label(levelText, Localizer.getString("levelUp", new string[] { LevelUtils.getRealLevel().ToString() }), true);
		iTween.ScaleFrom(levelText.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "easetype", "easeOutBack"));
		Invoke("hide", 2f);
	}

	private void hide()
	{
		levelText.gameObject.SetActive(false);
	}
}
