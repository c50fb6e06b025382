/*
 * Shows a daily bonus popup. Start localizes and styles every label, shows one tick per two
 * melons, and registers the OK button for input through the HUD camera. Pressing OK sends
 * closedCallback to callbackTarget and has PopupManager remove the popup. OnDestroy unregisters
 * the button.
 */
using UnityEngine;

public class BonusPopup : MonoBehaviour {
	public CCText[] dayTexts;
	public GameObject[] ticks;
	public int melonsToGive;
	public string closedCallback;
	public GameObject callbackTarget;

	public CCText bonusText;
	public CCText messageText;
	public CCText okText;

	public GameObject okButton;

	private void Start() {
		for (int i = 0; i < dayTexts.Length; i++) {
			CCText text = dayTexts[i];
			text.Font = FontLocalizer.getFont();
			text.renderer.materials = new Material[] { FontLocalizer.getSmooth() };
			text.Text = Localizer.getString("bonusPopup_day", new string[] { (i + 1).ToString() });
		}

		// Integer division: 6 or 7 melons both tick three days, so ticks needs at least
		// melonsToGive / 2 entries.
		for (int j = 0; j < melonsToGive / 2; j++) {
			GameObject tick = ticks[j];
			tick.SetActive(true);
		}

		bonusText.Font = FontLocalizer.getFont();
		bonusText.renderer.materials = new Material[] { FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.Black) };
		bonusText.Text = Localizer.getString("bonusPopup_bonus");

		messageText.Font = FontLocalizer.getFont();
		messageText.renderer.materials = new Material[] { FontLocalizer.getSmooth() };
		messageText.Text = Localizer.getString("bonusPopup_message", new string[] { melonsToGive.ToString() });

		okText.Font = FontLocalizer.getFont();
		okText.renderer.materials = new Material[] { FontLocalizer.getOutline(FontOutlineColor.Black) };
		okText.Text = Localizer.getString("popup_ok");

		InteractionUtils.addObject(okButton, "onOkPressed", gameObject, Utils.getCamera("HudCam"));
	}

	public void onOkPressed() {
		SoundManager.playButton();

		callbackTarget.SendMessage(closedCallback);

		PopupManager.instance.removePopup(gameObject);
	}

	/// <summary>
	/// Undoes the registration made at the end of Start.
	/// </summary>
	private void OnDestroy() {
		InteractionUtils.removeObject(okButton);
	}
}
