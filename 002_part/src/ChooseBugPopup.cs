/*
 * A bug picker popup that starts on the stored bug and steps through a fixed ring of four ids,
 * keeping the name label and the picture set on the same index. Buttons are registered through
 * PopupManager in Start and dropped in OnDestroy. Select and Close hand PopupManager.close a flag
 * saying whether the stored choice changed.
 */
using System;
using UnityEngine;

/// <summary>
/// Pages through bug1..bug4; Select stores the shown bug and closes with callback(changed), Close
/// with callback(false). Play (when asked) starts a new run.
/// </summary>
public class ChooseBugPopup : MonoBehaviour
{
	public string closedCallback;
	public GameObject callbackTarget;
	[HideInInspector]
	public LevelController levelController;
	public bool showPlay;
	public string tryAgainCallback;
	public GameObject tryAgainTarget;

	public CCText titleText;
	public CCText bugText;
	public CCText selectText;
	public CCText playText;
	// One picture per bug, only the shown one active.
	public GameObject[] bugImages;
	public GameObject prevButton;
	public GameObject nextButton;
	public GameObject selectButton;
	public GameObject playButton;
	public GameObject closeButton;

	private static string[] BUG_IDS = { "bug1", "bug2", "bug3", "bug4" };
	private int index;

	private void Start()
	{
		// IndexOf gives -1 for a stored id outside the list, and Max turns that into the first
		// bug.
		index = Mathf.Max(0, Array.IndexOf(BUG_IDS, Configuration.currentCharacterId()));
		PopupManager.label(titleText, Localizer.getString("chooseBug_title"), true);
		PopupManager.label(selectText, Localizer.getString("chooseBug_select"), true);
		PopupManager.label(playText, Localizer.getString("popup_play"), true);
		playButton.SetActive(showPlay);
		showBug();
		PopupManager.button(prevButton, "onPrevPressed", this);
		PopupManager.button(nextButton, "onNextPressed", this);
		PopupManager.button(selectButton, "onSelectPressed", this);
		PopupManager.button(playButton, "onPlayPressed", this);
		PopupManager.button(closeButton, "onClosePressed", this);
	}

	private void showBug()
	{
		PopupManager.label(bugText, Localizer.getString("chooseBug_" + BUG_IDS[index]), false);
		// bugImages is indexed like BUG_IDS, so its order must follow the id order, and an image
		// past the fourth is never shown.
		for (int i = 0; i < bugImages.Length; i++)
			bugImages[i].SetActive(i == index);
	}

	public void onPrevPressed()
	{
		SoundManager.playButton();
		// Adding Length before subtracting keeps the value non-negative, so Prev from 0 gives (0 +
		// 4 - 1) % 4 = 3, the last bug.
		index = (index + BUG_IDS.Length - 1) % BUG_IDS.Length;
		showBug();
	}

	public void onNextPressed()
	{
		SoundManager.playButton();
		index = (index + 1) % BUG_IDS.Length;
		showBug();
	}

	public void onSelectPressed()
	{
		// This is compared before the write, so the callback learns whether the stored bug really
		// changed.
		bool changed = BUG_IDS[index] != Configuration.currentCharacterId();
		Configuration.currentCharacterId(BUG_IDS[index]);
		PopupManager.close(this, closedCallback, callbackTarget, changed);
	}

	public void onClosePressed()
	{
		PopupManager.close(this, closedCallback, callbackTarget, false);
	}

	public void onPlayPressed()
	{
		SoundManager.playButton();
		// Every popup is cleared before the retry message is sent, not just this one.
		PopupManager.instance.clearPopups();
		tryAgainTarget.SendMessage(tryAgainCallback);
	}

	private void OnDestroy()
	{
		InteractionUtils.removeObject(prevButton);
		InteractionUtils.removeObject(nextButton);
		InteractionUtils.removeObject(selectButton);
		InteractionUtils.removeObject(playButton);
		InteractionUtils.removeObject(closeButton);
	}
}
