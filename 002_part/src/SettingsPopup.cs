using UnityEngine;

/// <summary>
/// Sound on or off (stored, sets the listener volume). Back (while it is the current screen) or
/// Close closes it.
/// </summary>
public class SettingsPopup : MonoBehaviour
{
	public string closedCallback;
	public GameObject callbackTarget;

	public CCText titleText;
	public CCText soundText;
	public GameObject soundButton;
	public GameObject closeButton;

	private void Start()
	{
		Configuration.lastScreen(FlurryEvents.SCREEN_SETTINGS);
		PopupManager.label(titleText, Localizer.getString("settings_title"), true);
		showSound();
		PopupManager.button(soundButton, "onSoundPressed", this);
		PopupManager.button(closeButton, "onClosePressed", this);
	}

	private void showSound()
	{
		PopupManager.label(soundText, Localizer.getString(Configuration.soundIsOn() ? "settings_soundOn" : "settings_soundOff"), false);
	}

	public void onSoundPressed()
	{
		Configuration.soundIsOn(!Configuration.soundIsOn());
		AudioListener.volume = Configuration.soundIsOn() ? 1 : 0;
		SoundManager.playButton();
		showSound();
	}

	public void onClosePressed()
	{
		PopupManager.close(this, closedCallback, callbackTarget);
	}

	// After every Update, so the screen underneath never sees this Back with its own screen set.
	private void LateUpdate()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && Configuration.lastScreen() == FlurryEvents.SCREEN_SETTINGS)
			onClosePressed();
	}

	private void OnDestroy()
	{
		InteractionUtils.removeObject(soundButton);
		InteractionUtils.removeObject(closeButton);
	}
}
