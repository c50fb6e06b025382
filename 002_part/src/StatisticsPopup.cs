using UnityEngine;

/// <summary>
/// The stored records and totals. Back (while it is the current screen) or Close closes it.
/// </summary>
public class StatisticsPopup : MonoBehaviour
{
	public string closedCallback;
	public GameObject callbackTarget;

	public CCText titleText;
	// Best score, longest run, most cherries, total games, total distance, total cherries.
	public CCText[] statTexts;
	public GameObject closeButton;

	private static string[] KEYS = { "statistics_bestScore", "statistics_longestRun", "statistics_mostCherries", "statistics_totalGames", "statistics_totalDistance", "statistics_totalCherries" };

	private void Start()
	{
		Configuration.lastScreen(FlurryEvents.SCREEN_STATISTICS);
		int[] values = { Configuration.highestScore(), Configuration.longestRun(), Configuration.mostCherries(), Configuration.totalGames(), Configuration.totalDistance(), Configuration.totalCherries() };
		PopupManager.label(titleText, Localizer.getString("statistics_title"), true);
		for (int i = 0; i < statTexts.Length; i++)
			PopupManager.label(statTexts[i], Localizer.getString(KEYS[i], new string[] { Utils.intToString(values[i]) }), false);
		PopupManager.button(closeButton, "onClosePressed", this);
	}

	public void onClosePressed()
	{
		PopupManager.close(this, closedCallback, callbackTarget);
	}

	// After every Update, so the screen underneath never sees this Back with its own screen set.
	private void LateUpdate()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && Configuration.lastScreen() == FlurryEvents.SCREEN_STATISTICS)
			onClosePressed();
	}

	private void OnDestroy()
	{
		InteractionUtils.removeObject(closeButton);
	}
}
