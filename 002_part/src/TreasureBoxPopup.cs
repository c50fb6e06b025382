using UnityEngine;

/// <summary>
/// Opens the run's treasure boxes: one scratch-card prize each, added at once and listed; OK sends
/// the callback.
/// </summary>
public class TreasureBoxPopup : MonoBehaviour
{
	public int boxes;
	public string closedCallback;
	public GameObject callbackTarget;

	public CCText titleText;
	public CCText prizesText;
	public CCText okText;
	public GameObject okButton;

	private void Start()
	{
		string prizes = "";
		for (int i = 0; i < boxes; i++)
		{
			SCRATCH_TYPE prize = CoinPopup.rollPrize();
			CoinPopup.applyPrize(prize);
			prizes += (i > 0 ? ", " : "") + CoinPopup.prizeString(prize);
		}
		PopupManager.label(titleText, Localizer.getString("treasureBox_title", new string[] { boxes.ToString() }), true);
		PopupManager.label(prizesText, prizes, false);
		PopupManager.label(okText, Localizer.getString("popup_ok"), true);
		PopupManager.button(okButton, "onOkPressed", this);
	}

	public void onOkPressed()
	{
		PopupManager.close(this, closedCallback, callbackTarget);
	}

	private void OnDestroy()
	{
		InteractionUtils.removeObject(okButton);
	}
}
