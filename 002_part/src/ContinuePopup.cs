/*
 * Offers a paid continue: it shows the melon price and runs a timer bar, and when the bar finishes
 * it takes the same path as pressing No. Save Me only acts when the melon balance covers
 * priceMelons: it deducts the price, sends yesCallback and removes the popup. Otherwise nothing
 * happens and the timer keeps running. pauseTimer, resumeTimer and onStoreClosed let callers stop
 * and restart the bar.
 */
using UnityEngine;


public class ContinuePopup : MonoBehaviour	
{
	public string yesCallback;
	public string noCallback;
	public GameObject callbackTarget;
	public CCText requiredMelonsText;
	public int priceMelons;
	public GameObject saveMeButton;
	public CCText saveMeText;
	public GameObject timerBarFill;
	public int currentMelons;
	
	private float seconds = 5;
	
	private void Start()
	{
		requiredMelonsText.Text = "x" + Utils.intToString(priceMelons);
		
		saveMeText.Font = FontLocalizer.getFont();
		saveMeText.renderer.materials = new Material[]{FontLocalizer.getShadow()};
		saveMeText.Text = Localizer.getString("continue_saveMe");
		InteractionUtils.addObject(saveMeButton, "onSaveMePressed", gameObject, Utils.getCamera("HudCam"));
		
		audio.Play();
		// The bar starts at x scale 1 and returns linearly to its scene scale over seconds (5),
		// then calls onTimerFillCompleted on this object.
		iTween.ScaleFrom(timerBarFill, iTween.Hash("x", 1, "time", seconds, "easetype", "linear", "onComplete", "onTimerFillCompleted", "onCompleteTarget", gameObject));
	}
	
	private void onTimerFillCompleted()
	{
		audio.Pause();
		onNoPressed();
	}
	
	private void onSaveMePressed()
	{
		SoundManager.playButton();
		
		if(Configuration.melons() >= priceMelons)
		{
			Configuration.melons(Configuration.melons() - priceMelons);
			
			callbackTarget.SendMessage(yesCallback);
			
		    PopupManager.instance.removePopup(gameObject);
		}
	}
	
	public void onNoPressed()
	{
		SoundManager.playButton();
		
		callbackTarget.SendMessage(noCallback);
		
	    PopupManager.instance.removePopup(gameObject);
	}
	
	public void pauseTimer()
	{
		iTween.Pause(timerBarFill);
	}
	
	public void resumeTimer()
	{
		iTween.Resume(timerBarFill);
	}
	
	private void onStoreClosed()
	{
		audio.Play();
		iTween.Resume(timerBarFill);
		currentMelons = Configuration.melons();
	}
	
	private void OnDestroy()
	{
		InteractionUtils.removeObject(saveMeButton);
	}
}
