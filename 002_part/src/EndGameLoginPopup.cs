/*
 * Popup shown over the summary screen. It scales in on Awake, localizes its texts, and then picks
 * its message by player level: below PLAY_POPUP_LEVEL it asks the player to reach that level,
 * otherwise it unlocks the cave zone and says so. Both buttons and Escape lead to onClosePressed,
 * which scales the content out; onContentScaled then marks the screen as SCREEN_SUMMARY again,
 * sends closedCallback and removes the popup. While it is open, lastScreen holds
 * SCREEN_SUMMARY_LOGIN, which gates Escape both here and in the summary.
 */
using UnityEngine;

public class EndGameLoginPopup : MonoBehaviour 
{
	const int PLAY_POPUP_LEVEL = 3;
    public GameObject content;
    public CCText titleText;
    public CCText description;
    public GameObject closeButton;
    public GameObject uselessButton;
    public CCText uselessButtonText;
    public Texture2D newTexture;
    public Renderer pictureRenderer;
    
    public string closedCallback;
    public GameObject callbackTarget;

    private bool closing;

    void Awake()
    {
        iTween.ScaleFrom(content, iTween.Hash("x", 0, "y", 0, "time", .5f, "easetype", "easeOutBack"));
    }
    
    void Start()
    {
		
		// Setting this screen marker is what keeps the summary's own Escape handler idle while
		// this popup is up.
		Configuration.lastScreen(FlurryEvents.SCREEN_SUMMARY_LOGIN);
        titleText.Font = FontLocalizer.getFont();
        titleText.renderer.materials = new Material[]{FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.Black)};
        titleText.Text = Localizer.getString("loginPopup_title");

        description.Font = FontLocalizer.getFont();
        description.renderer.materials = new Material[]{FontLocalizer.getSmooth()};
        description.Text = Localizer.getString("unlockModule_description", new string[]{ZoneController.LVL_UNLOCK_CAVE.ToString()});

        uselessButtonText.Font = FontLocalizer.getFont();
        uselessButtonText.renderer.materials = new Material[]{FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.Black)};
        uselessButtonText.Text = Localizer.getString("unlockModule_textGoButton");

        pictureRenderer.material.mainTexture = newTexture;

		// Example: a real level of 2 shows the play title with 3 filled in, while a level of 3 or
		// more takes the unlock branch.
		int level = LevelUtils.getRealLevel();
		if(level < PLAY_POPUP_LEVEL)
		{ 
			 titleText.Text = Localizer.getString("unlockModule_titlePlay", new string[]{PLAY_POPUP_LEVEL.ToString()});
			 description.Text = string.Empty;
			 uselessButton.SetActive(true);
		}
		else
		{
			// The cave is unlocked as soon as the popup is shown, before any button is pressed.
			ZoneController.instance.unlockZone(ZONE_TYPE.CAVE);
			
			titleText.Text = Localizer.getString("unlockModule_titleUnlocked");
			description.Text = string.Empty;
        	uselessButton.SetActive(true);
		}

        InteractionUtils.addObject(closeButton, "onClosePressed", gameObject, Utils.getCamera("HudCam"));
        // Both buttons route to the same handler, so either one closes the popup.
        InteractionUtils.addObject(uselessButton, "onClosePressed", gameObject, Utils.getCamera("HudCam"));
    }

    public void onClosePressed()
    {
		// A second press while the popup shrinks does not restart the close tween. The screen stays
		// SCREEN_SUMMARY_LOGIN until onContentScaled, so the summary's Escape handler waits too.
		if(closing) return;
		closing = true;
        SoundManager.playButton();

        iTween.ScaleTo(content, iTween.Hash("x", 0, "y", 0, "time", .5f, "easetype", "easeInBack", "onComplete", "onContentScaled", "onCompleteTarget", gameObject));
    }

    private void onContentScaled()
    {
		// The marker is restored only after the scale-out finishes, so Escape on the summary stays
		// inactive during the close animation.
		Configuration.lastScreen(FlurryEvents.SCREEN_SUMMARY);
        callbackTarget.SendMessage(closedCallback);
        PopupManager.instance.removePopup(gameObject);
    }
	
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if(Configuration.lastScreen() == FlurryEvents.SCREEN_SUMMARY_LOGIN)
			{
        		onClosePressed();
			}
		}
	}

    /// <summary>
    /// Unregisters the two buttons that Start registered.
    /// </summary>
    private void OnDestroy()
    {
        InteractionUtils.removeObject(closeButton);
        InteractionUtils.removeObject(uselessButton);
    }
}
