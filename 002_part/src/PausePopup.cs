/*
 * Pause popup. Start localizes both texts and registers the home and resume buttons for touches on
 * the HUD camera, and OnDestroy unregisters them. Resume calls closedCallback on callbackTarget
 * and removes the popup. Home asks for confirmation, and on yes it stores multi-run goal progress,
 * refreshes the current goals and reloads the game scene.
 */
using UnityEngine;

public class PausePopup : MonoBehaviour 
{
	//callback vars
	public string closedCallback;
	public GameObject callbackTarget;
	
	//pause buttons
	public GameObject homeButton;
	public GameObject resumeButton;
	
	public CCText pauseText;
	public CCText goalsText;
	
	/// <summary>
	/// Guards onResumePressed so that a second press, or Escape after a press, does not send the
	/// closed callback twice.
	/// </summary>
	private bool pressed;
	
	// Use this for initialization
	void Start () 
	{
		pauseText.Font = FontLocalizer.getFont();
		pauseText.renderer.materials = new Material[]{
			FontLocalizer.getShadow(),
			FontLocalizer.getOutline(FontOutlineColor.Black)
		};
		pauseText.Text = Localizer.getString("pausePopup_pause");
		
		goalsText.Font = FontLocalizer.getFont();
		goalsText.renderer.materials = new Material[]{
			FontLocalizer.getShadow(),
			FontLocalizer.getOutline(FontOutlineColor.Black)
		};
		goalsText.Text = Localizer.getString("goals_goals");
		
		//add object for touch on control buttons
		InteractionUtils.addObject(homeButton, "onHomePressed", gameObject,Utils.getCamera("HudCam"));
		InteractionUtils.addObject(resumeButton, "onResumePressed", gameObject,Utils.getCamera("HudCam"));
	}
	
	//home button was pressed
	public void onHomePressed()
	{
		SoundManager.playButton();
		

		PopupManager.instance.hudCam=Utils.getCamera("HudCam");
		// The yes and no handlers are passed as strings and called by name on this object, so
		// renaming onWantQuitYes or onWantQuitNo breaks the confirmation.
		PopupManager.instance.showYesNoPopup(Localizer.getString("popup_reallyQuit"),"onWantQuitYes","onWantQuitNo",gameObject,false);
	}
	
	//yes do quit
	public void onWantQuitYes(){
		
		var g = gameObject.GetComponent<PauseGoals>();
		g.saveGoals();
		GoalsData.setupCurrentGoals();
		PopupManager.instance.removePopup(gameObject);
		LevelController.instance.loadingScreen.SetActive(true);
		// A scene load does not reset Time.timeScale, so it is set to 1 here to run the next scene
		// at normal speed.
		Time.timeScale=1;
		Application.LoadLevel(Scenes.GAME);
		
	}
	
	//no use dont quit
	public void onWantQuitNo(){
		
	}
	
	//resume pressed
	public void onResumePressed()
	{
		if(!pressed)
		{
			pressed = true;
			SoundManager.playButton();
			callbackTarget.SendMessage(closedCallback);
			PopupManager.instance.removePopup(gameObject);
		}
	}
	
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			onResumePressed();
			PopupManager.instance.clearPopups();
		}
	}
	
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void OnDestroy()
	{
		InteractionUtils.removeObject(homeButton);
		InteractionUtils.removeObject(resumeButton);
	}
}
