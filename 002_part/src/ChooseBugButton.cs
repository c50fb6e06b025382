/*
 * Slides the button in from y -10 and, when it is tapped through HudCam, pauses the title
 * character animations and opens the choose-bug popup. The popup reports back by calling
 * onChooseBugPopupClosed on this object by name. That method resumes the animations and, when
 * shouldLoad is true, has the CharacterControl on the GameMainScript object apply the new
 * character.
 */
using UnityEngine;
using System.Collections;

public class ChooseBugButton : MonoBehaviour {
    public TitleMain titleScript;

    void Start() {
        Hashtable h = new Hashtable();
        h.Add("time", .5f);
        h.Add("y", -10);
        h.Add("easeType", "easeOutBack");

        iTween.MoveFrom(gameObject, h);

        InteractionUtils.addObject(gameObject, "onChooseBugButton", gameObject, Utils.getCamera("HudCam"));
    }

    void onChooseBugButton() {
        SoundManager.playButton();

        titleScript.disableCharAnimations();

        PopupManager.instance.hudCam = Utils.getCamera("HudCam");
        PopupManager.instance.showChooseBugPopup("onChooseBugPopupClosed", gameObject, false, null, false, string.Empty, null);
    }

    public void onChooseBugPopupClosed(bool shouldLoad) {
        titleScript.enableCharAnimations();

        if (shouldLoad) {
            GameObject gameMainObject = GameObject.Find("GameMainScript");
            CharacterControl control = gameMainObject.GetComponent<CharacterControl>();
            control.setNewCharacter();
            titleScript.enableCharAnimations();
        }
    }

    void OnDestroy() {
        InteractionUtils.removeObject(gameObject);
    }
}
