/*
 * Runs the title screen and defines BonusState, which records whether a melon bonus is waiting. On
 * start, a retry flag skips straight to play; otherwise menu music starts, an Android notification
 * listener is attached, and any pending melon bonus is granted through a popup before the intro
 * continues. The intro is a chain of iTween completion callbacks: camera path, then logo drop,
 * then the tap-to-play animation, delayed buttons and a repeating eye blink. Once the full intro
 * has run, Configuration.skipTitleAnim is set, and later runs place the camera and logo at their
 * end poses directly. Update turns Escape into opening or dismissing an exit confirmation.
 */
using System;
using System.Collections;
using UnityEngine;

public enum BonusState
{
	NO_MELONS_YET,
	GET_MELONS,
	RESET
}

public class TitleMain : MonoBehaviour
{
	public Camera mainCamera;
	
	public GameObject logo;
	
	public TapToPlay tapToPlayScript;
	
	public AnimateTiledTexture eyes;
	
	public GameObject magnifier;
	
	public ButterflyPath butterFly;
	
	public GameObject coinButton;
	public GameObject chooseBugButton; 
	public GameObject settingsButton;
	
	public Character character;
	
	/// <summary>
	/// Number of eye plays in one burst before pausing for BLINKS_INTERVAL seconds.
	/// </summary>
	private static int BLINKS = 2;
	private static int BLINKS_INTERVAL = 3; //in seconds
	/// <summary>
	/// Plays counted in the current blink burst, reset to 0 when the burst ends.
	/// </summary>
	private int currentBlinks;
	
	/// <summary>
	/// True while the Escape-triggered exit popup is shown; noCallback or a second Escape clears
	/// it.
	/// </summary>
	private bool isExitPopupActive;
	
	void Start ()
	{
		Configuration.lastScreen(FlurryEvents.SCREEN_MAIN);
		if(Configuration.tryAgain())
		{
			Configuration.tryAgain(false);
			
			// This is the same end pose that continueTitleAnim uses when the intro is skipped.
			mainCamera.transform.position = new Vector3(.3f, .91f, -2.6f);
			mainCamera.transform.rotation = Quaternion.Euler(350.9f,337.75f,0);
			
			tapToPlayScript.onTapToPlay ();
		}
		else
		{
			BackgroundMusic.instance.startMenuMusic();
			
			//notification
			EtceteraAndroidManager.notificationReceivedEvent += notificationReceivedEvent;
			// The handler is removed after the first notification, when the camera intro
			// completes, or on destroy.
			EtceteraAndroid.checkForNotifications();
			
			print(BonusSystem.bonusState);
			
			// With no bonus pending, the title continues at once; otherwise it waits until the
			// bonus popup calls onBonusClosed.
			if(BonusSystem.bonusState == BonusState.NO_MELONS_YET)
			{
				continueTitleAnim();	
			}
			else
			{
				showBonus();
			}
		}
	}
	
	private void showBonus()
	{
		int now = (int)Utils.getTimeStamp(DateTime.Now);
		
		if(BonusSystem.bonusState == BonusState.GET_MELONS)
		{
			print("get dem melons");
			// The bonus grows by 2 per collection and is capped at 14: last 6 gives 8, and last 14
			// gives min(16, 14) = 14.
			int numMelons = Mathf.Min(Configuration.lastBonus() + 2, 14);
			
			Configuration.lastBonus(numMelons);
			
			Configuration.bonusTimestamp(now);
			Configuration.melons(Configuration.melons() + numMelons);
			BonusSystem.bonusState = BonusState.NO_MELONS_YET;
			
			// The popup closes by calling onBonusClosed by name on this object, which resumes the
			// title animation.
			PopupManager.instance.hudCam = Utils.getCamera("HudCam");
			PopupManager.instance.showBonusPopup(numMelons, "onBonusClosed", gameObject);
		}
		else
		{
			// RESET, the only other state reaching here, restarts the streak at 2 melons.
			print("reset dem melons");
			int numMelons = 2;
			
			Configuration.lastBonus(numMelons);
			
			Configuration.bonusTimestamp(now);
			Configuration.melons(Configuration.melons() + numMelons);
			BonusSystem.bonusState = BonusState.NO_MELONS_YET;
			
			PopupManager.instance.hudCam = Utils.getCamera("HudCam");
			PopupManager.instance.showBonusPopup(numMelons, "onBonusClosed", gameObject);
		}
		
	}
	
	public void onBonusClosed()
	{
		continueTitleAnim();
	}
	
	private void continueTitleAnim()
	{
		enableCharAnimations();
		
		// First run plays the camera path and sets the flag so later calls take the instant
		// branch.
		if(!Configuration.skipTitleAnim())
		{
			startMainCamIntroAnim();
			Configuration.skipTitleAnim(true);
		}
		else
		{
			mainCamera.transform.position = new Vector3(.3f, .91f, -2.6f);
			mainCamera.transform.rotation = Quaternion.Euler(350.9f,337.75f,0);
			// Drops the logo 7 units, the same distance startLogoFallAnimation animates.
			logo.transform.position = new Vector3(logo.transform.position.x, logo.transform.position.y - 7, logo.transform.position.z);
			tapToPlayScript.startTapToPlayAnim(true);
			startEyesBlink();
			
			showAllButtons();
		}
	}
	
	public void disableHud()
	{
		disableCharAnimations();
		
		logo.SetActive(false);
		tapToPlayScript.gameObject.SetActive(false);
		// Cancels pending Invoke calls on this component, such as showAllButtons and
		// startEyesBlink.
		CancelInvoke();
		eyes.gameObject.SetActive(false);
		hideAllButtons();
		
		butterFly.destroy();
	}
	
	public void enableCharAnimations()
	{
		character.enableIdleAnim(true);	
	}
	
	public void disableCharAnimations()
	{
		character.enableIdleAnim(false);	
	}
	
	public void playMagnifierAnimation()
	{
		// iTween resolves the oncomplete name on oncompletetarget, so callbacks must exist on this
		// object.
		iTween.MoveTo(magnifier, 
			new Hashtable(){{"y", 1.5f}, 
							{"time", 1f}, 
							{"easetype", "easeOutQuint"}, 
							{"oncomplete", "onMagnifierCameDown"}, 
							{"oncompletetarget", gameObject}});
	}
	
	private void onMagnifierCameDown()
	{
		// After landing, the magnifier waits 2.1 s, moves 8 right and 2 down locally over 3.2 s,
		// then is hidden.
		iTween.MoveBy(magnifier,
			new Hashtable(){{"x", 8f}, 
							{"y", -2f},
							{"islocal", true},
							{"time", 3.2}, 
							{"delay", 2.1f}, 
							{"easetype", "linear"}, 
							{"oncomplete", "onMagnifierMove"}, 
							{"oncompletetarget", gameObject}});
	}
	
	private void onMagnifierMove()
	{
		magnifier.SetActive(false);	
	}
	
	private void startMainCamIntroAnim()
	{
		// Sets the starting orientation before the path starts; orienttopath then turns the camera
		// along the path.
		mainCamera.transform.rotation = Quaternion.Euler(16.7f,298.6f,0);
		
		iTween.MoveTo(mainCamera.gameObject, 
			new Hashtable(){{"path", iTweenPath.GetPath("TitleCameraIntro")}, 
							{"movetopath", false}, 
							{"orienttopath", true},
							{"time", 5}, 
							{"delay", .2f}, 
							{"easetype", "easeInOutSine"}, 
							{"looktime", .7}, 
							{"lookahead", .4}, 
							{"oncomplete", "onMainCamIntroComplete"}, 
							{"oncompletetarget", gameObject}});
	}
	
	private void onMainCamIntroComplete()
	{
		startLogoFallAnimation();
		// The notification handler is removed once the intro ends, so notifications are handled
		// only until then.
		EtceteraAndroidManager.notificationReceivedEvent -= notificationReceivedEvent;
	}
	
	private void startLogoFallAnimation()
	{
		iTween.MoveTo(logo, 
			new Hashtable(){{"y", logo.transform.position.y - 7f}, 
							{"time", 1}, 
							{"easetype", "easeOutBounce"}, 
							{"onComplete", "onLogoDropDownComplete"}, 
							{"onCompleteTarget", gameObject}});
	}
	
	private void onLogoDropDownComplete()
	{
		onChooseControllerClosed();
		startEyesBlink();
	}
	
	public void onChooseControllerClosed()
	{
		tapToPlayScript.startTapToPlayAnim(false);
		// Buttons appear 1 second after the tap-to-play animation starts.
		Invoke("showAllButtons", 1f);
	}
	
	private void showAllButtons()
	{
		coinButton.SetActive(true);
		chooseBugButton.SetActive(true);
		settingsButton.SetActive(true);
	}
	
	private void hideAllButtons()
	{
		coinButton.SetActive(false);
		chooseBugButton.SetActive(false);
		settingsButton.SetActive(false);
	}
	
	private void startEyesBlink()
	{
		// eyesBlink is called after each completed play of the eye animation.
		eyes.RegisterCallback(eyesBlink);
        eyes.Play();
	}
	
	private void eyesBlink()
	{
		currentBlinks++;
		
		// With BLINKS = 2, the first callback replays, and the second unregisters, resets and
		// restarts the burst after 3 seconds.
		if(currentBlinks >= BLINKS)
		{
			eyes.UnRegisterCallback(eyesBlink);
			currentBlinks = 0;
			Invoke("startEyesBlink", BLINKS_INTERVAL);
		}
		else
			eyes.Play();
	}
	
	void Update ()
	{
		// The first Escape opens the exit popup, but only on the main screen with no other popup;
		// the next Escape while it shows clears popups.
		if(Input.GetKeyDown(KeyCode.Escape) && !isExitPopupActive && !PopupManager.isPopupActive() && Configuration.lastScreen() == FlurryEvents.SCREEN_MAIN)
		{
			isExitPopupActive = true;
			PopupManager.instance.showYesNoPopup(Localizer.getString("ExitMessage"), "yesCallback", "noCallback", gameObject, false);
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && isExitPopupActive && PopupManager.isPopupActive() && Configuration.lastScreen() == FlurryEvents.SCREEN_MAIN)
		{
            PopupManager.instance.clearPopups();
			isExitPopupActive = false;	
		}
	}
	
	public void yesCallback()
	{
		StartCoroutine(quitProcedure());
	}
	
	private IEnumerator quitProcedure()
	{
		PopupManager.instance.clearPopups();
		// Clears popups, then waits one second before quitting.
		yield return new WaitForSeconds(1f);
		Application.Quit();
	}
	
	public void noCallback()
	{
		isExitPopupActive = false;	
	}
	
	private void notificationReceivedEvent( string extraData )
	{
		// Removes itself so only the first notification is handled; the "scratchCard" payload
		// opens the coin popup.
		EtceteraAndroidManager.notificationReceivedEvent -= notificationReceivedEvent;
		if(extraData == "scratchCard")
		{
			PopupManager.instance.showCoinPopup("onCoinClosed", gameObject, false);	
		}
	}
	
	private void onCoinClosed()
	{
		// Marks the main screen as last again, so the Escape check in Update applies.
		Configuration.lastScreen(FlurryEvents.SCREEN_MAIN);	
	}
	
	private void OnDestroy()
	{
		// Detaches from the static event so it no longer calls into this destroyed object.
		EtceteraAndroidManager.notificationReceivedEvent -= notificationReceivedEvent;
	}
}
