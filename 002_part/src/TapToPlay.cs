/*
 * Localized tap-to-play prompt. Start sets its font, materials and text and registers it for taps
 * under HudCam. The first tap switches to the playing music, hides the title HUD, runs the
 * magnifier animation and starts the level's opening camera animation. startTapToPlayAnim brings
 * the prompt to x 0, either by snapping or by a one-second tween, and then starts an endless
 * pulse.
 */
using UnityEngine;
using System.Collections;

public class TapToPlay : MonoBehaviour {
    public CCText tapToPlayText;
    public LevelController levelController;
    public TitleMain titleMainScript;
    /// <summary>
    /// Set on the first tap and never cleared, so later taps do nothing.
    /// </summary>
    private bool playPressed = false;

	// Use this for initialization
	void Start() 
    {
        tapToPlayText.Font = FontLocalizer.getFont();

        tapToPlayText.renderer.materials = new Material[] {
            FontLocalizer.getShadow(),
            FontLocalizer.getOutline(FontOutlineColor.Black)
        };

        tapToPlayText.Text = Localizer.getString("tapToPlay");

        InteractionUtils.addObject(gameObject, "onTapToPlay", gameObject,Utils.getCamera("HudCam"));
	}

    public void onTapToPlay()
    {
        if(!playPressed)
        {
            playPressed = true;

            BackgroundMusic.instance.startPlayMusic();

            titleMainScript.disableHud();
            titleMainScript.playMagnifierAnimation();

            levelController.playBeginLevelCameraAnim();
        }
    }

    /// <summary>
    /// With showNow true, x snaps to 0 and the pulse starts at once. With false, x tweens to 0 over
    /// one second and the pulse starts from onTapToPlayComplete.
    /// </summary>
    public void startTapToPlayAnim(bool showNow)
    {
        if(showNow)
        {
            transform.position = new Vector3(0, gameObject.transform.position.y, transform.position.z);
            startScaleUp();
        }
        else
        {
            Hashtable h = new Hashtable();
            h.Add("x", 0);
            h.Add("time", 1);
            h.Add("easetype", "easeOutQuint");
            h.Add("onComplete", "onTapToPlayComplete");
            h.Add("onCompleteTarget", gameObject);

            iTween.MoveTo(gameObject, h);
        }
    }

    void onTapToPlayComplete()
    {
        startScaleUp();
    }
    void startScaleUp()
    {
        Hashtable h = new Hashtable();
        // Shrinks every axis by 0.2 over 1 s. onScaledUp then grows it back by 0.2 with an elastic
        // ease, and onScaledDown repeats the cycle. Each step reads the scale when it starts, so
        // from scale 1 the object runs 0.8, 1.0, 0.8 and so on.
        h.Add("x", gameObject.transform.localScale.x - .2f);
        h.Add("y", gameObject.transform.localScale.y - .2f);
        h.Add("z", gameObject.transform.localScale.z - .2f);
        h.Add("time", 1);
        h.Add("easetype", "easeInBack");
        h.Add("onComplete", "onScaledUp");
        h.Add("onCompleteTarget", gameObject);

        iTween.ScaleTo(gameObject, h);
    }
    void onScaledUp()
    {
        startScaleDown();
    }
    void startScaleDown()
    {
        Hashtable h = new Hashtable();
        h.Add("x", gameObject.transform.localScale.x + .2f);
        h.Add("y", gameObject.transform.localScale.y + .2f);
        h.Add("z", gameObject.transform.localScale.z + .2f);
        h.Add("time", 1);
        h.Add("easetype", "easeOutElastic");
        h.Add("onComplete", "onScaledDown");
        h.Add("onCompleteTarget", gameObject);

        iTween.ScaleTo(gameObject, h);
    }
    void onScaledDown()
    {
        startScaleUp();
    }

    public void OnDestroy()
    {
        InteractionUtils.removeObject(gameObject);
    }
}
