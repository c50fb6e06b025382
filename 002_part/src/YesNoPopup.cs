/*
 * Asks a question with localized Yes and No labels: Start fills the three texts and hooks each
 * button to a handler here, each handler hands its own callback name and target to
 * PopupManager.close, and OnDestroy removes both buttons through InteractionUtils.
 */
using UnityEngine;

/// <summary>
/// A question with Yes and No; each sends its callback by name, then the popup is removed.
/// </summary>
public class YesNoPopup : MonoBehaviour
{
	public string message;
	public string yesCallback;
	public string noCallback;
	public GameObject callbackTarget;

	public CCText messageText;
	public CCText yesText;
	public CCText noText;
	public GameObject yesButton;
	public GameObject noButton;

	private void Start()
	{
		PopupManager.label(messageText, message, false);
		PopupManager.label(yesText, Localizer.getString("popup_yes"), true);
		PopupManager.label(noText, Localizer.getString("popup_no"), true);
		// The strings name the handlers below, so they must change along with those method names.
		PopupManager.button(yesButton, "onYesPressed", this);
		PopupManager.button(noButton, "onNoPressed", this);
	}

	public void onYesPressed()
	{
		PopupManager.close(this, yesCallback, callbackTarget);
	}

	public void onNoPressed()
	{
		PopupManager.close(this, noCallback, callbackTarget);
	}

	private void OnDestroy()
	{
		InteractionUtils.removeObject(yesButton);
		InteractionUtils.removeObject(noButton);
	}
}
