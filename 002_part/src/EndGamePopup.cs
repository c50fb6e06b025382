/*
 * End-of-run summary. Start localizes the labels, fills in score, distance, cherries and
 * multiplier from levelController, and registers the home, statistics and next buttons. If the
 * cave zone is still locked, it first opens the login popup and defers the level-up check and goal
 * setup to onLoginClosed; otherwise both run at once. lastScreen is set back to SCREEN_SUMMARY
 * whenever this popup regains focus, and Escape acts as Home only under that value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EndGamePopup : MonoBehaviour
{
    public string tryAgainCallback;
    public GameObject tryAgainCallbackTarget;
    
    /// <summary>
    /// Hidden from the Inspector, so it must be assigned by code before Start, which reads
    /// distancePassed and cherries from it.
    /// </summary>
    [HideInInspector]
    public LevelController levelController;
    
    public SummaryGoals summaryGoals;
    public GameObject homeButton;
    
    public CCText scoreText;
    public CCText distanceText;
    public CCText cherriesText;
    public CCText multiplierText;
    public CCText scoreLabel;
    public CCText distanceLabel;
    public CCText cherriesLabel;
    public CCText multiplierLabel;
    public CCText goalsLabel;
    public GameObject statisticsButton;
    public GameObject nextButton;
    public CoinButton coinButton;
	public LevelUpAnimation lvlUpAnimation;

    /// <summary>
    /// Latches the first Home press so that repeated presses or Escape do not remove the popup and
    /// load the scene twice.
    /// </summary>
    private bool homePressed;

    private void Start()
    {
        SoundManager.playEndGame();
		Configuration.lastScreen(FlurryEvents.SCREEN_SUMMARY);

        coinButton.gameObject.SetActive(true);

        scoreLabel.Font = FontLocalizer.getFont();
        scoreLabel.renderer.materials = new Material[]{FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.Black)};
        scoreLabel.Text = Localizer.getString("endGame_score");

        distanceLabel.Font = FontLocalizer.getFont();
        distanceLabel.renderer.materials = new Material[]{FontLocalizer.getSmooth()};
        distanceLabel.Text = Localizer.getString("endGame_distance");

        cherriesLabel.Font = FontLocalizer.getFont();
        cherriesLabel.renderer.materials = new Material[]{FontLocalizer.getSmooth()};
        cherriesLabel.Text = Localizer.getString("endGame_cherries");

        multiplierLabel.Font = FontLocalizer.getFont();
        multiplierLabel.renderer.materials = new Material[]{FontLocalizer.getSmooth()};
        multiplierLabel.Text = Localizer.getString("endGame_multiplier");
        
        goalsLabel.Font = FontLocalizer.getFont();
        goalsLabel.renderer.materials = new Material[]{FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.Black)};
        goalsLabel.Text = Localizer.getString("goals_goals");

        // Distance is truncated before scoring and display, e.g. a distancePassed of 123.9 is
        // counted as 123 meters.
        int score = LevelUtils.score((int)levelController.distancePassed, levelController.cherries);
        scoreText.Text = Utils.intToString(score);
        distanceText.Font = FontLocalizer.getFont();
        distanceText.renderer.materials = new Material[]{FontLocalizer.getSmooth()};
        distanceText.Text = Localizer.getString("endGame_meters", new string[]{Utils.intToString((int)levelController.distancePassed)});
        cherriesText.Text = Utils.intToString(levelController.cherries);
        multiplierText.Text = "x" + LevelUtils.multiplier();

        InteractionUtils.addObject(homeButton, "onHomePressed", gameObject, Utils.getCamera("HudCam"));
        InteractionUtils.addObject(statisticsButton, "onStatisticsPressed", gameObject, Utils.getCamera("HudCam"));
        InteractionUtils.addObject(nextButton, "onNextPressed", gameObject, Utils.getCamera("HudCam"));
        
        if(!ZoneController.instance.isZoneUnlocked(ZONE_TYPE.CAVE))
        {
            coinButton.enableAnimation(false);
            // The coin animation stays off until onLoginClosed turns it back on.
            PopupManager.instance.showEndGameLoginPopup("onLoginClosed", gameObject);
        }
		else
		{
			StartCoroutine(checkForLvlUp());
			summaryGoals.setupGoals();
		}
    }
	
	/// <summary>
	/// Compares the level computed now with the stored playerLevel. Only when it has risen does it
	/// wait one second, play the animation and then store the new level, so a later summary at the
	/// same level shows nothing.
	/// </summary>
	IEnumerator checkForLvlUp ()
	{
		int currentLevel = LevelUtils.getRealLevel();
		if(currentLevel > Configuration.playerLevel()) {
			
			yield return new WaitForSeconds(1);
			lvlUpAnimation.startAnim();
			Configuration.playerLevel(currentLevel);
		}
    }

    public void onHomePressed()
    {
        if(!homePressed)
        {
            homePressed = true;

            SoundManager.playButton();
            PopupManager.instance.removePopup(gameObject);
            // The loading screen is activated before LoadLevel, so it is visible while the game
            // scene loads.
            levelController.loadingScreen.SetActive(true);
            Application.LoadLevel(Scenes.GAME);
        }
    }

    /// <summary>
    /// Runs as the login popup's closedCallback and performs the steps that Start skipped while the
    /// cave was locked.
    /// </summary>
    public void onLoginClosed()
    {
		Configuration.lastScreen(FlurryEvents.SCREEN_SUMMARY);
        coinButton.enableAnimation(true);
		StartCoroutine(checkForLvlUp());

        summaryGoals.setupGoals();
    }

    public void onStatisticsPressed()
    {
        // The coin animation is paused while statistics are shown and resumed in
        // onStatisticsClosed.
        coinButton.enableAnimation(false);

        SoundManager.playButton();
		PopupManager.instance.hudCam = Utils.getCamera("HudCam");
        PopupManager.instance.showStatisticsPopup("onStatisticsClosed", gameObject);
    }
    
    public void onStatisticsClosed()
    {
        coinButton.enableAnimation(true);
		// Restoring SCREEN_SUMMARY lets Escape reach onHomePressed again.
		Configuration.lastScreen(FlurryEvents.SCREEN_SUMMARY);
    }

    public void onNextPressed()
    {
        print("on next pressed");
        SoundManager.playButton();
		PopupManager.instance.hudCam = Utils.getCamera("HudCam");
        // The try-again callback and target are passed through to the upgrades popup; this popup
        // is not removed here.
        PopupManager.instance.showUpgradesPopup(string.Empty, gameObject, true, levelController, true, tryAgainCallback, tryAgainCallbackTarget);
    }
	
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Escape acts only while the marker is SCREEN_SUMMARY, so it is ignored while the
			// login popup has set its own marker.
			if(Configuration.lastScreen() == FlurryEvents.SCREEN_SUMMARY)
			{
        		onHomePressed();
			}
		}
	}

    private void OnDestroy()
    {
        // Current goals are set up again whenever the summary is destroyed, whichever way it
        // closes.
        GoalsData.setupCurrentGoals();
        InteractionUtils.removeObject(nextButton);
        InteractionUtils.removeObject(homeButton);
        InteractionUtils.removeObject(statisticsButton);
    }
}
