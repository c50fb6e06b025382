/*
 * Holds the run's HUD state and reacts every frame. Start styles the texts and registers the two
 * buttons with InteractionUtils on the HudCam camera. resetHud sets everything back, including
 * lastScreen, which the pause handler checks before opening the pause popup. Update refills the
 * turbo fraction, watches for a new high score and routes Back to pause.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The run's HUD: distance, cherries, power-up icons, turbo bar, countdown and tutorial hint; the
/// pause button (and Back) and the lightning button; the high score banner once a run.
/// </summary>
public class GameHud : MonoBehaviour
{
	public GameObject panel;
	public CCText distanceText;
	public CCText cherriesText;
	public CCText countDownText;
	public CCText tutorialText;
	public GameObject magnetIcon;
	public GameObject lightningIcon;
	public GameObject turboBar;
	public GameObject pauseButton;
	public GameObject lightningButton;
	public NewHighScoreAnimation newHighScore;

	/// <summary>
	/// The fill fraction runs from 0 to 1 and is shown as the bar's x scale.
	/// </summary>
	float turbo;
	bool turboFilling;
	/// <summary>
	/// This is set once the banner has played, so the banner appears at most once until resetHud.
	/// </summary>
	bool highScoreShown;

	void Start()
	{
		foreach (CCText text in new CCText[] { distanceText, cherriesText, countDownText, tutorialText })
		{
			text.Font = FontLocalizer.getFont();
			text.renderer.materials = new Material[] { FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.Black) };
		}
		InteractionUtils.addObject(pauseButton, "onPausePressed", gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(lightningButton, "onLightningPressed", gameObject, Utils.getCamera("HudCam"));
	}

	public void gameStarted()
	{
		panel.SetActive(true);
		resetHud();
	}

	public void resetHud()
	{
		Configuration.lastScreen(FlurryEvents.SCREEN_IN_GAME);
		updateDistance(0);
		updateCherries(0);
		enableMagnet(false);
		enableLightning(false);
		showTutorialHint("");
		countDownText.Text = "";
		resetTurbo(true);
		highScoreShown = false;
	}

	public void updateDistance(float distance)
	{
		distanceText.Text = ((int)distance).ToString();
	}

	public void updateCherries(int cherries)
	{
		cherriesText.Text = cherries.ToString();
	}

	// An empty hint hides it.
	public void showTutorialHint(string hint)
	{
		tutorialText.Text = hint;
	}

	public void enableMagnet(bool status)
	{
		// Cancelling the blink first keeps a running blink from flipping the icon back after it is
		// set.
		CancelInvoke("blinkMagnet");
		magnetIcon.SetActive(status);
	}

	public void enableLightning(bool status)
	{
		CancelInvoke("blinkLightning");
		lightningIcon.SetActive(status);
	}

	public void magnetStartBlink()
	{
		// This toggles the icon every 0.2 s, starting now, until enableMagnet cancels it.
		InvokeRepeating("blinkMagnet", 0, .2f);
	}

	public void lightningStartBlink()
	{
		InvokeRepeating("blinkLightning", 0, .2f);
	}

	void blinkMagnet()
	{
		magnetIcon.SetActive(!magnetIcon.activeSelf);
	}

	void blinkLightning()
	{
		lightningIcon.SetActive(!lightningIcon.activeSelf);
	}

	// Empties the bar; it refills over the recharge time when fill is set.
	public void resetTurbo(bool fill)
	{
		turbo = 0;
		turboFilling = fill;
		showTurbo();
	}

	public void fillTurbo()
	{
		resetTurbo(true);
	}

	void showTurbo()
	{
		Vector3 scale = turboBar.transform.localScale;
		scale.x = turbo;
		turboBar.transform.localScale = scale;
	}

	public void startCountDown()
	{
		// StopAllCoroutines ends any countdown already running, so a restart does not interleave
		// two.
		StopAllCoroutines();
		StartCoroutine(countDown());
	}

	IEnumerator countDown()
	{
		// It shows 3, 2 and 1 for 0.5 s each, then the go text for 0.5 s: 2 s in all, in scaled
		// time.
		for (int i = 3; i > 0; i--)
		{
			countDownText.Text = i.ToString();
			SoundManager.playcountDownSecond();
			yield return new WaitForSeconds(.5f);
		}
		countDownText.Text = Localizer.getString("countDown_go");
		SoundManager.playcountDownGo();
		yield return new WaitForSeconds(.5f);
		countDownText.Text = "";
	}

	void Update()
	{
		if (turboFilling && turbo < 1)
		{
			// The bar fills at 1/recharge per second. With a recharge time of 10 s less one 2 s
			// upgrade, it takes 8 s.
			turbo = Mathf.Min(1, turbo + Time.deltaTime / (PowerUp.TURBO_RECHARGE_TIME - Configuration.upgrade(Upgrades.TURBO_RECHARGE_DECREASE) * PowerUp.UPDATE_TURBO_RECHARGE_DECREASE));
			showTurbo();
		}
		LevelController level = LevelController.instance;
		// The banner fires only once a record exists (above 0), while the run is going, and when
		// the live score passes the record.
		if (!highScoreShown && !level.paused && Configuration.highestScore() > 0 && LevelUtils.score((int)level.distancePassed, level.cherries) > Configuration.highestScore())
		{
			highScoreShown = true;
			newHighScore.AnimateHighscore(Localizer.getString("newHighScore"));
		}
		if (Input.GetKeyDown(KeyCode.Escape)) onPausePressed();
	}

	void onPausePressed()
	{
		LevelController level = LevelController.instance;
		// This needs the in-game screen on top, a running level and no open popup, so Back inside
		// a popup or a repeated press does nothing.
		if (Configuration.lastScreen() == FlurryEvents.SCREEN_IN_GAME && !level.paused && !PopupManager.isPopupActive())
		{
			SoundManager.playButton();
			level.pause(true);
			PopupManager.instance.showPausePopup("onPauseClosed", gameObject);
		}
	}

	void onPauseClosed()
	{
		LevelController.instance.pause(false);
	}

	// A full bar and a lightning in stock start the turbo; the bar refills after it (fillTurbo).
	void onLightningPressed()
	{
		LevelController level = LevelController.instance;
		if (turbo < 1 || Configuration.lightnings() <= 0 || level.paused) return;
		level.gotLightning();
		// The bar is emptied only if gotLightning took effect, and it stays empty until fillTurbo.
		if (level.character.GetComponent<Character>().gotLightning) resetTurbo(false);
	}

	void OnDestroy()
	{
		// Drops the button registrations held by InteractionUtils.
		InteractionUtils.removeObject(pauseButton);
		InteractionUtils.removeObject(lightningButton);
	}
}
