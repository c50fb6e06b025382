/*
 * Shows one page at a time for the upgrade ids, plus a last page for buying lightnings, and Prev
 * and Next cycle through them. Buying checks the maximum level, then the player level, then
 * cherries. It then spends cherries and either raises the stored upgrade level or adds one
 * lightning. Play clears every popup and sends the try-again callback.
 */
using UnityEngine;

/// <summary>
/// One page per upgrade (and one for buying lightnings): description, level, price and required
/// level. Buy pays cherries; Play starts a new run; Close sends the callback when one is given.
/// </summary>
public class UpgradesPopup : MonoBehaviour
{
	public string closedCallback;
	public GameObject callbackTarget;
	[HideInInspector]
	public LevelController levelController;
	public bool showPlay;
	public string tryAgainCallback;
	public GameObject tryAgainTarget;

	public CCText titleText;
	public CCText descriptionText;
	public CCText levelText;
	public CCText priceText;
	public CCText requiredText;
	public CCText cherriesText;
	public CCText messageText;
	public CCText buyText;
	public CCText playText;
	public GameObject prevButton;
	public GameObject nextButton;
	public GameObject buyButton;
	public GameObject playButton;
	public GameObject closeButton;

	/// <summary>
	/// Current page, starting at the first upgrade.
	/// </summary>
	private int page;

	private void Start()
	{
		PopupManager.label(titleText, Localizer.getString("upgrades_title"), true);
		PopupManager.label(buyText, Localizer.getString("upgrades_buy"), true);
		PopupManager.label(playText, Localizer.getString("popup_play"), true);
		PopupManager.label(messageText, "", false);
		// Play stays hidden unless the opener asked for it.
		playButton.SetActive(showPlay);
		showPage();
		PopupManager.button(prevButton, "onPrevPressed", this);
		PopupManager.button(nextButton, "onNextPressed", this);
		PopupManager.button(buyButton, "onBuyPressed", this);
		PopupManager.button(playButton, "onPlayPressed", this);
		PopupManager.button(closeButton, "onClosePressed", this);
	}

	// Pages 0..n-1 are Upgrades.UPGRADE_IDS, page n is LIGHTNING.
	private string id()
	{
		return page < Upgrades.UPGRADE_IDS.Length ? Upgrades.UPGRADE_IDS[page] : Upgrades.LIGHTNING;
	}

	private int level()
	{
		// Lightning has no level: 0 keeps its price at the base price and below the maximum, so it
		// can always be bought.
		return id() == Upgrades.LIGHTNING ? 0 : Configuration.upgrade(id());
	}

	private int price()
	{
		return Upgrades.calcPrice((int)Upgrades.PRICE_BASE[id()], level());
	}

	private int requiredLevel()
	{
		// Lightning needs level 1, and getRealLevel never returns less.
		return id() == Upgrades.LIGHTNING ? 1 : (int)Upgrades.REQUIRED_LEVEL[id()];
	}

	private void showPage()
	{
		bool lightning = id() == Upgrades.LIGHTNING;
		PopupManager.label(descriptionText, Localizer.getString((string)Upgrades.DESCRIPTION[id()]), false);
		PopupManager.label(levelText, lightning ? Localizer.getString("upgrades_owned", new string[] { Configuration.lightnings().ToString() })
			: Localizer.getString("upgrades_level", new string[] { level() + "/" + Upgrades.MAX_UPGRADES }), false);
		PopupManager.label(priceText, level() < Upgrades.MAX_UPGRADES ? Localizer.getString("upgrades_price", new string[] { Utils.intToString(price()) }) : Localizer.getString("upgrades_maxed"), false);
		PopupManager.label(requiredText, Localizer.getString("upgrades_required", new string[] { requiredLevel().ToString() }), false);
		PopupManager.label(cherriesText, Localizer.getString("upgrades_cherries", new string[] { Utils.intToString(Configuration.cherries()) }), false);
	}

	public void onPrevPressed()
	{
		// Adding Length steps back one page: with 5 ids there are 6 pages, so page 0 goes to 5
		// (lightning) and page 3 goes to 8 % 6 = 2.
		turn(Upgrades.UPGRADE_IDS.Length);
	}

	public void onNextPressed()
	{
		turn(1);
	}

	private void turn(int step)
	{
		SoundManager.playButton();
		page = (page + step) % (Upgrades.UPGRADE_IDS.Length + 1);
		// Clears a bought or refused message left from the previous page.
		messageText.Text = "";
		showPage();
	}

	public void onBuyPressed()
	{
		string refused = null;
		// Only the first failing check is reported.
		if (level() >= Upgrades.MAX_UPGRADES)
			refused = "upgrades_maxed";
		else if (LevelUtils.getRealLevel() < requiredLevel())
			refused = "upgrades_needLevel";
		else if (Configuration.cherries() < price())
			refused = "upgrades_noCherries";
		if (refused != null)
		{
			SoundManager.playButton();
			// Every refusal gets the required level as {0}; texts without that placeholder stay as
			// they are.
			messageText.Text = Localizer.getString(refused, new string[] { requiredLevel().ToString() });
			return;
		}
		// Paid before the level rises, so the player pays the price for the current level.
		Configuration.cherries(Configuration.cherries() - price());
		if (id() == Upgrades.LIGHTNING)
		{
			Configuration.lightnings(Configuration.lightnings() + 1);
			SoundManager.playBuy();
		}
		else
		{
			Configuration.upgrade(id(), level() + 1);
			SoundManager.playUpgrade();
		}
		// showPage then refreshes the level, price and cherries after the purchase.
		messageText.Text = Localizer.getString("upgrades_bought");
		showPage();
	}

	public void onPlayPressed()
	{
		SoundManager.playButton();
		// Closes every popup, this one included, before the new run starts; no closed callback is
		// sent.
		PopupManager.instance.clearPopups();
		tryAgainTarget.SendMessage(tryAgainCallback);
	}

	public void onClosePressed()
	{
		PopupManager.close(this, closedCallback, callbackTarget);
	}

	private void OnDestroy()
	{
		// Unregisters each button that Start registered.
		InteractionUtils.removeObject(prevButton);
		InteractionUtils.removeObject(nextButton);
		InteractionUtils.removeObject(buyButton);
		InteractionUtils.removeObject(playButton);
		InteractionUtils.removeObject(closeButton);
	}
}
