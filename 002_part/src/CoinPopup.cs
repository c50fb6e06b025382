using System;
using UnityEngine;

/// <summary>
/// Scratch card: free once a day, else paid in melons. Each scratch rolls a prize and adds it.
/// Back (while it is the current screen) or Close closes it.
/// </summary>
public class CoinPopup : MonoBehaviour
{
	public string closedCallback;
	public GameObject callbackTarget;

	public CCText titleText;
	public CCText messageText;
	public CCText prizeText;
	public CCText scratchText;
	public GameObject scratchButton;
	public GameObject closeButton;

	private CARD_TYPE cardType;

	private void Start()
	{
		Configuration.lastScreen(FlurryEvents.SCREEN_SCRATCH_CARD);
		PopupManager.label(titleText, Localizer.getString("coin_title"), true);
		PopupManager.label(scratchText, Localizer.getString("coin_scratch"), true);
		PopupManager.label(prizeText, "", false);
		showCard();
		PopupManager.button(scratchButton, "onScratchPressed", this);
		PopupManager.button(closeButton, "onClosePressed", this);
	}

	private static int today()
	{
		return (int)(Utils.getTimeStamp(DateTime.Now) / 86400);
	}

	private void showCard()
	{
		cardType = Configuration.lastFreeCardDay() != today() ? CARD_TYPE.FREE : CARD_TYPE.PAID;
		PopupManager.label(messageText, cardType == CARD_TYPE.FREE ? Localizer.getString("coin_free") : Localizer.getString("coin_paid", new string[] { PowerUp.SCRATCH_CARD_PRICE.ToString() }), false);
	}

	public void onScratchPressed()
	{
		SoundManager.playButton();
		if (cardType == CARD_TYPE.FREE)
		{
			Configuration.lastFreeCardDay(today());
		}
		else if (Configuration.melons() >= PowerUp.SCRATCH_CARD_PRICE)
		{
			Configuration.melons(Configuration.melons() - PowerUp.SCRATCH_CARD_PRICE);
		}
		else
		{
			prizeText.Text = Localizer.getString("coin_noMelons");
			return;
		}
		SCRATCH_TYPE prize = rollPrize();
		applyPrize(prize);
		if (prize != SCRATCH_TYPE.USELESS)
			SoundManager.playBuy();
		prizeText.Text = prizeString(prize);
		showCard();
	}

	// The prize rule, shared with the treasure boxes: each outcome equally likely.
	public static SCRATCH_TYPE rollPrize()
	{
		return (SCRATCH_TYPE)UnityEngine.Random.Range(0, 4);
	}

	public static void applyPrize(SCRATCH_TYPE prize)
	{
		if (prize == SCRATCH_TYPE.CHERRY)
			Configuration.cherries(Configuration.cherries() + PowerUp.SCRATCH_CARD_CHERRIES);
		else if (prize == SCRATCH_TYPE.MELON)
			Configuration.melons(Configuration.melons() + 1);
		else if (prize == SCRATCH_TYPE.LIGHTNING)
			Configuration.lightnings(Configuration.lightnings() + 1);
	}

	// prize_cherry, prize_melon, prize_lightning, prize_useless.
	public static string prizeString(SCRATCH_TYPE prize)
	{
		return Localizer.getString("prize_" + prize.ToString().ToLower(), new string[] { PowerUp.SCRATCH_CARD_CHERRIES.ToString() });
	}

	public void onClosePressed()
	{
		PopupManager.close(this, closedCallback, callbackTarget);
	}

	// After every Update, so the screen underneath never sees this Back with its own screen set.
	private void LateUpdate()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && Configuration.lastScreen() == FlurryEvents.SCREEN_SCRATCH_CARD)
			onClosePressed();
	}

	private void OnDestroy()
	{
		InteractionUtils.removeObject(scratchButton);
		InteractionUtils.removeObject(closeButton);
	}
}
