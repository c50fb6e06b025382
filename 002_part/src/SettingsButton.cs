/*
 * Slides the settings button in from x -10 and opens the settings popup when it is tapped through
 * HudCam. The popup's close callback restores the Configuration.lastScreen value recorded in
 * Start.
 */
using UnityEngine;
using System.Collections;

public class SettingsButton : MonoBehaviour {
    private string currentScreen;

    void Start() {
        currentScreen = Configuration.lastScreen();

        Hashtable h = new Hashtable();
        h.Add("time", .5f);
        h.Add("x", -10f);
        h.Add("easeType", "easeOutBack");

        iTween.MoveFrom(gameObject, h);

        InteractionUtils.addObject(gameObject, "onSettingsMenu", gameObject, Utils.getCamera("HudCam"));
    }

    void onSettingsMenu() {
        SoundManager.playButton();

        PopupManager.instance.hudCam = Utils.getCamera("HudCam");
        PopupManager.instance.showSettingsPopup("onSettingsPopupClosed", gameObject);
    }
    public void onSettingsPopupClosed() {
        Configuration.lastScreen(currentScreen);
    }

    /// <summary>
    /// Undoes the addObject registration made in Start.
    /// </summary>
    public void OnDestroy() {
        InteractionUtils.removeObject(gameObject);
    }
}
