/*
 * Creates popups as children of this object, placing each new one half a unit nearer the HUD
 * camera than the last, and tracks them in a list whose end is the top. Each show method
 * instantiates a prefab, fills the popup's fields, then activates it. Popups leave through
 * close(), which sends the owner's callback and destroys them. isPopupActive and closedFrame let
 * screens below ignore input in the frame a popup closes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens popups from their prefabs in front of hudCam, each nearer than the ones already open, and
/// keeps the open ones in order (the last is the top).
/// </summary>
public class PopupManager : MonoBehaviour
{
	public static PopupManager instance;

	public Camera hudCam;

	public GameObject bonusPopup;
	public GameObject yesNoPopup;
	public GameObject continuePopup;
	public GameObject treasureBoxPopup;
	public GameObject endGamePopup;
	public GameObject endGameLoginPopup;
	public GameObject statisticsPopup;
	public GameObject upgradesPopup;
	public GameObject chooseBugPopup;
	public GameObject settingsPopup;
	public GameObject coinPopup;
	public GameObject pausePopup;

	private List<GameObject> popups = new List<GameObject>();
	// The frame a popup last closed: a Back key that closed one is not seen as Back on the screen
	// under it in the same frame.
	private int closedFrame = -1;

	void Awake()
	{
		// A second copy only logs, and instance stays on the first one.
		if (instance)
		{
			print("Only one instance of the PopupManager script in a scene is allowed");
			return;
		}
		instance = this;
	}

	public static bool isPopupActive()
	{
		// True while any popup is open or in the frame one was removed; false when there is no
		// manager.
		return instance && (instance.popups.Count > 0 || instance.closedFrame == Time.frameCount);
	}

	public static GameObject topPopup()
	{
		// Null when no popup is open.
		return instance && instance.popups.Count > 0 ? instance.popups[instance.popups.Count - 1] : null;
	}

	// An inactive copy of the prefab in front of hudCam; its component is filled, then show().
	private T open<T>(GameObject prefab) where T : Component
	{
		// Looked up by name on first use when it is not set in the inspector.
		if (!hudCam)
			hudCam = Utils.getCamera("HudCam");
		GameObject p = (GameObject)Instantiate(prefab);
		p.transform.parent = transform;
		// Depth shrinks by half a unit per open popup: the first sits 5 units ahead and the third
		// 4, so newer ones draw in front.
		p.transform.position = hudCam.transform.position + hudCam.transform.forward * (5 - .5f * popups.Count);
		p.transform.rotation = hudCam.transform.rotation;
		// Listing it here is what lets close() and removePopup() accept it later.
		popups.Add(p);
		return p.GetComponent<T>();
	}

	private void show(Component popup)
	{
		// Activation comes after the caller has filled the fields, so the popup's Start already
		// sees them set.
		popup.gameObject.SetActive(true);
	}

	public void removePopup(GameObject popup)
	{
		// Remove fails for a popup that is not listed, so an unknown or already removed one is
		// neither destroyed nor marks closedFrame.
		if (popups.Remove(popup))
		{
			closedFrame = Time.frameCount;
			Destroy(popup);
		}
	}

	public void clearPopups()
	{
		// Works from the top down; each removal sets closedFrame, so isPopupActive stays true for
		// this frame.
		while (popups.Count > 0)
			removePopup(popups[popups.Count - 1]);
	}

	public void showBonusPopup(int melons, string callback, GameObject target)
	{
		BonusPopup p = open<BonusPopup>(bonusPopup);
		p.melonsToGive = melons;
		p.closedCallback = callback;
		p.callbackTarget = target;
		show(p);
	}

	public void showYesNoPopup(string message, string yes, string no, GameObject target, bool modal)
	{
		YesNoPopup p = open<YesNoPopup>(yesNoPopup);
		p.message = message;
		p.yesCallback = yes;
		p.noCallback = no;
		p.callbackTarget = target;
		show(p);
	}

	public void showContinuePopup(int price, string yes, string no, GameObject target, bool modal)
	{
		ContinuePopup p = open<ContinuePopup>(continuePopup);
		p.priceMelons = price;
		p.yesCallback = yes;
		p.noCallback = no;
		p.callbackTarget = target;
		// A snapshot of the stored melons at the moment the popup opens.
		p.currentMelons = Configuration.melons();
		// ContinuePopup has no field for a No button: one named "NoButton" is wired here.
		Transform noButton = p.transform.Find("NoButton");
		if (noButton)
			InteractionUtils.addObject(noButton.gameObject, "onNoPressed", p.gameObject, hudCam);
		show(p);
	}

	public void showTreasureBoxPopup(int boxes, string callback, GameObject target)
	{
		TreasureBoxPopup p = open<TreasureBoxPopup>(treasureBoxPopup);
		p.boxes = boxes;
		p.closedCallback = callback;
		p.callbackTarget = target;
		show(p);
	}

	public void showEndGamePopup(LevelController lc, string tryAgainCallback, GameObject target)
	{
		EndGamePopup p = open<EndGamePopup>(endGamePopup);
		p.levelController = lc;
		p.tryAgainCallback = tryAgainCallback;
		p.tryAgainCallbackTarget = target;
		show(p);
	}

	public void showEndGameLoginPopup(string callback, GameObject target)
	{
		EndGameLoginPopup p = open<EndGameLoginPopup>(endGameLoginPopup);
		p.closedCallback = callback;
		p.callbackTarget = target;
		show(p);
	}

	public void showStatisticsPopup(string callback, GameObject target)
	{
		StatisticsPopup p = open<StatisticsPopup>(statisticsPopup);
		p.closedCallback = callback;
		p.callbackTarget = target;
		show(p);
	}

	public void showUpgradesPopup(string callback, GameObject target, bool modal, LevelController lc, bool showPlay, string tryAgainCallback, GameObject tryAgainTarget)
	{
		UpgradesPopup p = open<UpgradesPopup>(upgradesPopup);
		p.closedCallback = callback;
		p.callbackTarget = target;
		p.levelController = lc;
		p.showPlay = showPlay;
		p.tryAgainCallback = tryAgainCallback;
		p.tryAgainTarget = tryAgainTarget;
		show(p);
	}

	public void showChooseBugPopup(string callback, GameObject target, bool modal, LevelController lc, bool showPlay, string tryAgainCallback, GameObject tryAgainTarget)
	{
		ChooseBugPopup p = open<ChooseBugPopup>(chooseBugPopup);
		p.closedCallback = callback;
		p.callbackTarget = target;
		p.levelController = lc;
		p.showPlay = showPlay;
		p.tryAgainCallback = tryAgainCallback;
		p.tryAgainTarget = tryAgainTarget;
		show(p);
	}

	public void showSettingsPopup(string callback, GameObject target)
	{
		SettingsPopup p = open<SettingsPopup>(settingsPopup);
		p.closedCallback = callback;
		p.callbackTarget = target;
		show(p);
	}

	public void showCoinPopup(string callback, GameObject target, bool modal)
	{
		CoinPopup p = open<CoinPopup>(coinPopup);
		p.closedCallback = callback;
		p.callbackTarget = target;
		show(p);
	}

	public void showPausePopup(string callback, GameObject target)
	{
		PausePopup p = open<PausePopup>(pausePopup);
		p.closedCallback = callback;
		p.callbackTarget = target;
		// The pause popup's PauseGoals gets the running level's totals as they are at opening; the
		// float distances are truncated to whole numbers.
		PauseGoals g = p.GetComponent<PauseGoals>();
		LevelController lc = LevelController.instance;
		g.distancePassed = (int)lc.distancePassed;
		g.cherries = lc.cherries;
		g.redCherries = lc.redCherries;
		g.greenCherries = lc.greenCherries;
		g.magnets = lc.magnets;
		g.usedMelons = lc.usedMelons;
		g.usedFlashes = lc.usedFlashes;
		g.maxDistanceNoCherries = (int)lc.maxDistanceNoCherries;
		g.maxCombos = lc.maxCombos;
		show(p);
	}

	// Shared by the popups: a text in the popup fonts (titles shadowed and outlined).
	public static void label(CCText text, string value, bool title)
	{
		text.Font = FontLocalizer.getFont();
		// Titles get two materials, shadow and then black outline; other text gets one smooth
		// material.
		text.renderer.materials = title ? new Material[] { FontLocalizer.getShadow(), FontLocalizer.getOutline(FontOutlineColor.Black) } : new Material[] { FontLocalizer.getSmooth() };
		text.Text = value;
	}

	public static void button(GameObject button, string method, Component popup)
	{
		// Looks up HudCam by name on each call instead of using the hudCam field.
		InteractionUtils.addObject(button, method, popup.gameObject, Utils.getCamera("HudCam"));
	}

	// Sends the callback (when one is given, with value when set) and removes the popup; a popup
	// already closed is left alone.
	public static void close(Component popup, string callback, GameObject target, object value = null)
	{
		// A second close of the same popup, such as a double press, does nothing: no sound and no
		// callback.
		if (!instance.popups.Contains(popup.gameObject))
			return;
		SoundManager.playButton();
		// The callback runs before removal, so the target handles it while this popup is still
		// listed.
		if (target && !string.IsNullOrEmpty(callback))
			target.SendMessage(callback, value);
		instance.removePopup(popup.gameObject);
	}
}
