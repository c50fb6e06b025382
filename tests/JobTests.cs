using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test per job of shared/JOBS.md, the user's way.
public class JobTests
{
	[Fact]
	public void J01_Boot()
	{
		// Both values are sampled in the per-frame callback that Boot runs until the Game level
		// loads, because what shows before then is only visible there; bar keeps the largest x
		// scale it sees.
		float bar = 0; string tip = "";
		Game.Boot(set: () => Configuration.soundIsOn(false), frame: () =>
		{
			if (Game.Active("Bar")) bar = Math.Max(bar, Commands.Find("Bar").transform.localScale.x);
			// Game.Text gives null while TipText is inactive, so ?? keeps tip empty and later
			// frames try again until some text appears.
			if (tip == "") tip = Game.Text("TipText") ?? "";
		});
		Assert.True(bar >= .6f);
		Assert.NotEqual("", tip);
		Assert.Equal(0, AudioListener.volume);
		// Boot deletes all stored prefs first, so this launch has to count as the first one.
		Assert.Equal(1, Configuration.appLaunchCounter());
		Assert.Equal("g1", GoalsData.CURRENT_GOAL_IDS[0]);
		Assert.Equal("Tap to play", Game.Text("TapToPlayText"));
		// Application.Quit here only sets a flag; Player.Quit is what sends OnApplicationQuit, and
		// the checks that follow look at what that call saved.
		Application.Quit();
		Player.Quit();
		// Boot stored skipTitleAnim as true, so reading false here means quitting cleared it.
		Assert.False(Configuration.skipTitleAnim());
		Assert.True(Configuration.timeFromFirstStart() > .5f);
		Assert.Contains("timePurchase", File.ReadAllText("PlayerPrefs.txt"));
		File.Delete("PlayerPrefs.txt");
	}

	[Fact]
	public void J02_Title()
	{
		// Setting skipIntro to false lets the title animation play, and the 1234 cherries exercise
		// the thousands separator checked below.
		Game.Boot(skipIntro: false, set: () => Configuration.cherries(1234));
		Assert.Equal("menuMusic", BackgroundMusic.instance.audio.clip.name);
		// The logo starts at y 10 with the coin button hidden; within 12 s the settings button
		// must appear, with the logo at y 3.
		Assert.Equal(10f, Commands.Find("Logo").transform.position.y);
		Assert.False(Game.Active("CoinButton"));
		Assert.True(Game.Until(() => Game.Active("SettingsButton"), 12));
		Assert.True(Game.Active("CoinButton") && Game.Active("ChooseBugButton"));
		Assert.Equal(3, Commands.Find("Logo").transform.position.y, 3);
		Assert.Equal(0, Commands.Find("TapToPlay").transform.position.x, 3);
		Assert.Equal(-2.6f, Camera.main.transform.position.z, 2);
		// Boot sets the invariant culture, whose group separator is a comma, so 1234 must read
		// "1,234".
		Assert.Equal("1,234", Game.Text("CherryCounterText"));
		Assert.Equal(-4.5f, Commands.Find("CherryIcon").transform.position.x, 3);
		// After reloading the level and waiting only 0.1 s, the logo must already be at y 3, not
		// back at 10.
		Application.LoadLevel("Game");
		Commands.Wait(.1f);
		Assert.Equal(3, Commands.Find("Logo").transform.position.y, 3);
	}

	[Fact]
	public void J03_DailyBonus()
	{
		// With the bonus phase at GET_MELONS and the last bonus stored as 4, the popup must grant
		// 6 melons, tick up to Tick3 and hide the settings button until OK is tapped.
		Game.Boot(bonus: BonusState.GET_MELONS, set: () => Configuration.lastBonus(4));
		Assert.Equal("You get 6 melons! Come back tomorrow for more.", Game.Text("BonusMessage"));
		Assert.True(Game.Active("Tick3") && !Game.Active("Tick4") && !Game.Active("SettingsButton"));
		Assert.Equal(6, Configuration.melons());
		Commands.Tap("OkButton");
		Assert.False(PopupManager.isPopupActive());
		Assert.True(Game.Active("SettingsButton"));
		// A plain reboot deletes the prefs and returns the bonus phase to NO_MELONS_YET, so no
		// popup may show.
		Game.Boot();
		Assert.False(PopupManager.isPopupActive());
	}

	[Fact]
	public void J04_Exit()
	{
		Game.Boot();
		Game.Back();
		Assert.Equal("Do you really want to leave the game?", Game.Text("YesNoMessage"));
		Game.Back();
		Assert.False(PopupManager.isPopupActive());
		Game.Back();
		Commands.Tap("NoButton");
		Assert.False(PopupManager.isPopupActive());
		Game.Back();
		// Yes does not quit at once: quitRequested stays false until about a second later.
		Commands.Tap("YesButton");
		Assert.False(Player.quitRequested);
		Commands.Wait(1.1f);
		Assert.True(Player.quitRequested);
	}

	[Fact]
	public void J05_Settings()
	{
		Game.Boot();
		Commands.Tap("SettingsButton");
		Assert.Equal("Sound: on", Game.Text("SoundText"));
		Commands.Tap("SoundButton");
		Assert.Equal("Sound: off", Game.Text("SoundText"));
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Configuration.soundIsOn());
		Commands.Tap("CloseButton");
		Assert.False(PopupManager.isPopupActive());
		// After settings is closed, Escape must reach the title again and open the leave
		// confirmation.
		Game.Back();
		Assert.True(Game.Active("YesNoPopup(Clone)"));
	}

	[Fact]
	public void J06_ChooseBug()
	{
		Game.Boot();
		// The position is saved first so the test can show that switching to bug2 keeps the
		// character where it stood.
		Vector3 at = Game.Level.character.transform.position;
		Commands.Tap("ChooseBugButton");
		Assert.Equal("Bug 1", Game.Text("BugName"));
		Commands.Tap("NextPageButton");
		Assert.Equal("Bug 2", Game.Text("BugName"));
		Commands.Tap("SelectButton");
		Assert.False(PopupManager.isPopupActive());
		Assert.Equal("bug2", Configuration.currentCharacterId());
		Assert.True(Game.Active("bug2") && !Game.Active("bug1"));
		Assert.Equal("bug2", Game.Level.character.name);
		Assert.Equal(at, Game.Level.character.transform.position);
	}

	[Fact]
	public void J07_ScratchCard()
	{
		Game.Boot();
		Commands.Tap("CoinButton");
		Assert.Equal("Your free card of the day!", Game.Text("CoinMessage"));
		Assert.False(Game.Active("Coin"));
		Commands.Tap("ScratchButton");
		Assert.Equal(Game.Today, Configuration.lastFreeCardDay());
		string prize = Game.Text("CoinPrize");
		var prizes = new[] { "500 cherries!", "A melon!", "A lightning!", "Nothing this time" };
		Assert.Contains(prize, prizes);
		// Pairs the first three prizes with whether their reward arrived. For "A melon!" only
		// melons() == 1 may hold, which gives false, true, false; for "Nothing this time" all
		// three must be false.
		Assert.Equal(prizes.Take(3).Select(p => p == prize), new[] { Configuration.cherries() == 500, Configuration.melons() == 1, Configuration.lightnings() == 1 });
		Assert.Equal("Scratch for 1 melons", Game.Text("CoinMessage"));
		Commands.Tap("CloseButton");
		Assert.False(PopupManager.isPopupActive());
		Assert.True(Game.Active("Coin"));
		// The notification is delivered in the set callback, before the level loads, so the coin
		// popup must open with its scratch-card title right at boot.
		Game.Boot(set: () => EtceteraAndroid.deliverNotification("scratchCard"));
		Assert.Equal("Scratch card", Game.Text("CoinTitle"));
		// A second notification and two reloads must still leave exactly one CoinPopup.
		Application.LoadLevel("Game");
		Commands.Wait(.1f);
		EtceteraAndroid.deliverNotification("scratchCard");
		Application.LoadLevel("Game");
		Commands.Wait(.1f);
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(CoinPopup)));
	}

	[Fact]
	public void J08_TapToPlay()
	{
		Game.Boot();
		Commands.Tap("TapToPlay");
		Assert.Equal("playingMusic", BackgroundMusic.instance.audio.clip.name);
		Assert.False(Game.Active("TapToPlay") || Game.Active("Logo") || Game.Active("SettingsButton") || Game.Active("HudPanel"));
		Commands.Wait(1.1f);
		// About a second after the tap, the Magnifier must be at y 1.5; the run then unpauses
		// within 3 s, with the camera within 1.5 units of the character.
		Assert.Equal(1.5f, Commands.Find("Magnifier").transform.position.y, 2);
		Assert.True(Game.Until(() => !Game.Level.paused, 3));
		Assert.True(Game.Active("HudPanel"));
		Assert.True(Vector3.Distance(Camera.main.transform.position, Game.Level.character.transform.position) < 1.5f);
		Commands.Wait(1);
		Assert.InRange(int.Parse(Game.Text("DistanceText")), 4, 5);
	}

	[Fact]
	public void J09_Run()
	{
		Game.Boot();
		Game.StartRun();
		// Lanes are numbered 0 to 2: one left swipe from the start must reach 0, and two right
		// swipes from there must reach 2, which sits at x -0.5.
		Commands.Swipe("left");
		Assert.Equal(0, LevelController.getCurrentPath());
		Commands.Swipe("right");
		Commands.Swipe("right");
		Assert.Equal(2, LevelController.getCurrentPath());
		Commands.Wait(1);
		Assert.Equal(-.5f, Game.Level.character.transform.position.x, 3);
		Commands.Swipe("up");
		Commands.Wait(.2f);
		Assert.True(Game.Bug.model.transform.localPosition.y > .6f);
		Assert.True(Game.Until(() => Game.Level.distancePassed > 60, 12));
		Assert.Equal("60", Game.Text("DistanceText"));
		// At 60 m a GrassEasy module must exist and the character's z must be below -50, so the
		// run advances toward negative z.
		Assert.True(Game.Count("GrassEasy(Clone)") > 0 && Game.Level.character.transform.position.z < -50);
		// In editor mode the Horizontal axis steers as well: holding -1 for 0.1 s must take the
		// character from lane 2 to lane 0.
		Player.isEditor = true;
		Player.SetAxis("Horizontal", -1);
		Commands.Wait(.1f);
		Assert.Equal(0, LevelController.getCurrentPath());
		Player.SetAxis("Horizontal", 0);
		Commands.Wait(.1f);
		Commands.Swipe("right");
		Assert.Equal(1, LevelController.getCurrentPath());
	}

	[Fact]
	public void J10_Pickups()
	{
		Game.Boot();
		Game.StartRun();
		// Waits until the character is 1.2 units short of the TreasureBox along z, then jumps; a
		// melon must arrive within 5 s.
		float box = Game.Level.startingModule.transform.Find("TreasureBox").position.z;
		Game.Until(() => Game.Level.character.transform.position.z < box + 1.2f);
		Commands.Swipe("up");
		Assert.True(Game.Until(() => Configuration.melons() == 1, 5));
		Assert.Equal("8", Game.Text("CherriesText"));
		Assert.StartsWith("cherry", CherrySoundManager.instance.audio.lastOneShot.name);
		Game.Die();
		Commands.Tap("NoButton");
		Assert.Contains(Game.Text("TreasurePrizes"), new[] { "500 cherries!", "A melon!", "A lightning!", "Nothing this time" });
		Commands.Tap("OkButton");
		Assert.True(Game.Active("EndGamePopup(Clone)"));
		// The second boot stores one lightning. The condition % 1 > .1 holds only once the field
		// of view has a fraction above 0.1, for example 62.5, so a whole-degree value keeps Until
		// waiting.
		Game.Boot(set: () => Configuration.lightnings(1));
		Game.StartRun();
		Game.Level.gotLightning();
		Assert.True(Game.Until(() => Camera.main.fieldOfView % 1 > .1f, 5));
	}

	[Fact]
	public void J11_Tutorial()
	{
		Game.Boot(tutorial: false);
		Game.StartRun();
		Assert.True(Game.Until(() => Game.Text("TutorialText") == "Swipe left to change lane", 4));
		Assert.Equal("0", Game.Text("DistanceText"));
		// The method itself is the condition, so Until polls the stored tutorial flag every frame
		// for up to 8 s.
		Assert.True(Game.Until(Configuration.tutorialPassed, 8));
		Assert.Equal("", Game.Text("TutorialText"));
		Game.Boot(tutorial: false);
		Game.StartRun();
		// Dying during the tutorial must not end the run: no popup appears, the bug stays alive
		// and a countdown starts from 3.
		Game.Die();
		Assert.False(PopupManager.isPopupActive() || Game.Bug.dead);
		Assert.Equal("3", Game.Text("CountdownText"));
	}

	[Fact]
	public void J12_Pause()
	{
		Game.Boot(set: () => Game.PassGoals("g1", "g2", "g3"));
		Game.StartRun();
		Commands.Wait(1);
		Commands.Tap("PauseButton");
		Assert.True(Game.Level.paused);
		// Pausing freezes time with timeScale 0, and the first goal line shows the whole metres
		// run so far over 1000.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal((int)Game.Level.distancePassed + "/1000", Game.Text("Goal1Progress"));
		Commands.Tap("ResumeButton");
		Assert.False(Game.Level.paused || PopupManager.isPopupActive());
		Game.Back();
		Assert.True(Game.Level.paused);
		Game.Back();
		Assert.False(Game.Level.paused || PopupManager.isPopupActive());
		Commands.Wait(1);
		Game.Back();
		Assert.True(Game.Active("PausePopup(Clone)"));
		int d = (int)Game.Level.distancePassed;
		// Going home with Yes must add this run's distance to distanceMultipleRuns, return to the
		// title while paused and restore timeScale to 1.
		Commands.Tap("HomeButton");
		Commands.Tap("YesButton");
		Commands.Wait(.1f);
		Assert.Equal(d, Configuration.distanceMultipleRuns());
		Assert.True(Game.Active("TapToPlay") && Game.Level.paused);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void J13_DeathAndContinue()
	{
		Game.Boot(set: () => Configuration.melons(3));
		Game.StartRun();
		Game.Die();
		// The death squashes the model below half its height, and continuing costs x1 melon,
		// leaving 2 of the 3.
		Assert.True(Game.Bug.model.transform.localScale.y < .5f);
		Assert.Equal("x1", Game.Text("RequiredMelons"));
		Commands.Tap("SaveMeButton");
		Assert.Equal(2, Configuration.melons());
		Assert.False(Game.Bug.dead || PopupManager.isPopupActive());
		Assert.Equal("3", Game.Text("CountdownText"));
		Assert.True(Game.Active("GrassRestart(Clone)"));
		Commands.Wait(2);
		Game.Die();
		// The second death is left unanswered for 5.2 s; the end popup must then show and no melon
		// may be spent.
		Commands.Wait(5.2f);
		Assert.True(Game.Active("EndGamePopup(Clone)"));
		Assert.Equal(2, Configuration.melons());
	}

	[Fact]
	public void J14_EndOfRun()
	{
		Game.Boot(set: () => Game.PassGoals("g1", "g2", "g3"));
		Game.StartRun();
		Commands.Wait(2);
		Game.Die();
		int d = (int)Game.Level.distancePassed;
		Assert.Equal(new[] { 8, d, 1 }, new[] { Configuration.cherries(), Configuration.longestRun(), Configuration.totalGames() });
		// With the multiplier at x2 the score is 2 * (d + 8); for d = 30 the label must read 76.
		Assert.Equal(new[] { 2 * (d + 8) + "", d + " m", "8", "x2" }, new[] { Game.Text("Score"), Game.Text("Distance"), Game.Text("Cherries"), Game.Text("Multiplier") });
		Assert.Equal("Reach level 3 to unlock the cave!", Game.Text("LoginTitle"));
		Commands.Tap("CloseButton");
		Game.Back();
		Commands.Wait(.6f);
		Assert.False(Game.Active("EndGameLoginPopup(Clone)"));
		Assert.Equal(d + "/1000", Game.Text("Goal1Progress"));
		Commands.Tap("StatisticsButton");
		Assert.Equal("Total games: 1", Game.Text("TotalGames"));
		Commands.Tap("CloseButton");
		Commands.Tap("HomeButton");
		Commands.Wait(.1f);
		Assert.True(Game.Active("TapToPlay"));
	}

	[Fact]
	public void J15_Upgrades()
	{
		Game.Boot(set: () => { Configuration.caveUnlocked(true); Configuration.cherries(5000); });
		Game.StartRun();
		Commands.Wait(2);
		Game.Die();
		Commands.Tap("NextButton");
		// The first page must show level 0 of 5, a price of 1,000 and a level 4 requirement, so
		// the test makes its purchase on the next page.
		Assert.Equal(new[] { "Level 0/5", "Price: 1,000 cherries", "Needs level 4" }, new[] { Game.Text("UpgradeLevel"), Game.Text("UpgradePrice"), Game.Text("UpgradeRequired") });
		Commands.Tap("NextPageButton");
		Commands.Tap("BuyButton");
		// Starting from 5000 cherries plus whatever the short run picked up, buying the save-me
		// upgrade must leave 3008 and reach level 1.
		Assert.Equal(3008, Configuration.cherries());
		Assert.Equal(1, Configuration.upgrade(Upgrades.SAVE_ME_COST));
		Assert.Equal("Level 1/5", Game.Text("UpgradeLevel"));
		Commands.Tap("PrevPageButton");
		Commands.Tap("PrevPageButton");
		// Two pages back, buying the lightning costs 3008 - 1508 = 1,500 cherries and adds one
		// lightning.
		Commands.Tap("BuyButton");
		Assert.Equal(1, Configuration.lightnings());
		Assert.Equal(1508, Configuration.cherries());
		// Play must start a fresh, unpaused run with distance and cherries back at 0.
		Commands.Tap("PlayButton");
		Assert.False(PopupManager.isPopupActive() || Game.Level.paused);
		Assert.Equal(new[] { "0", "0" }, new[] { Game.Text("DistanceText"), Game.Text("CherriesText") });
	}

	[Fact]
	public void J16_GoalsAndLevels()
	{
		// With g2 and g3 already passed, reaching 100 m within 25 s must complete g1, the goal
		// still left open.
		Game.Boot(set: () => { Configuration.caveUnlocked(true); Game.PassGoals("g2", "g3"); });
		Game.StartRun();
		Assert.True(Game.Until(() => Game.Level.distancePassed >= 100, 25));
		Game.Die();
		Commands.Tap("NoButton");
		Assert.True(Configuration.passedGoal("g1"));
		Assert.Equal("x2", Game.Text("Multiplier"));
		Assert.Equal("100/100", Game.Text("Goal1Progress"));
		Assert.True(Game.Active("Goal1Tick"));
		Commands.Wait(1);
		// A second later level 2 must be shown and stored, and going home must load the next
		// goals, g4 to g6.
		Assert.Equal("Level 2!", Game.Text("LevelUpText"));
		Assert.Equal(2, Configuration.playerLevel());
		Commands.Tap("HomeButton");
		Assert.Equal(new[] { "g4", "g5", "g6" }, GoalsData.CURRENT_GOAL_IDS);
	}

	[Fact]
	public void J17_HighScoreBanner()
	{
		// With a stored best of 20, the banner must be hidden at the start and appear within 3 s,
		// once distance plus cherries exceeds 20.
		Game.Boot(set: () => Configuration.highestScore(20));
		Game.StartRun();
		Assert.False(Game.Active("NewHighScore"));
		Assert.True(Game.Until(() => Game.Active("NewHighScore"), 3));
		Assert.True(Game.Level.distancePassed + Game.Level.cherries > 20);
		Assert.Equal("NEW HIGH SCORE", Game.Text("HighScoreWord0") + " " + Game.Text("HighScoreWord1") + " " + Game.Text("HighScoreWord2"));
	}

	[Fact]
	public void J18_Helpers()
	{
		Game.Boot();
		Assert.Same(Commands.Find("HudCam").camera, Utils.getCamera("HudCam"));
		var src = new Dictionary<string, object> { { "a", new object() } };
		// copyDictionary must be shallow: it returns a new dictionary that holds the same value
		// objects.
		var copy = Utils.copyDictionary(src);
		Assert.NotSame(src, copy);
		Assert.Same(src["a"], copy["a"]);
		var arr = Enumerable.Range(0, 6).Select(i => new UnityEngine.Object { name = "" + i }).ToArray();
		// With seed 7, shuffling six objects named 0 to 5 must leave none of them at its old
		// index.
		Utils.randomizeBuiltinArray(arr, 7);
		Assert.All(Enumerable.Range(0, 6), i => Assert.NotEqual("" + i, arr[i].name));
		Player.SetAndroidStatic("android.os.Build$VERSION", "SDK_INT", 19);
		Assert.Equal(19, Utils.getAndroidVersion());
		// In the editor the helper must give 0, even though the faked SDK_INT of 19 is still set.
		Player.isEditor = true;
		Assert.Equal(0, Utils.getAndroidVersion());
		// Axes 3 and 4 form a 3-4-5 triangle, so the normalized tilt has y = 4/5 = 0.8, and the
		// raw tilt is (3, 4, 0).
		Player.SetAxis("Horizontal", 3);
		Player.SetAxis("Vertical", 4);
		Commands.Wait(.05f);
		Assert.Equal(.8f, TiltUtils.tiltDirection().y, 4);
		Assert.Equal(new Vector3(3, 4, 0), TiltUtils.tiltDirection(false));
		Color[] c = Commands.Find("CherryCounterText").GetComponent<CCText>().mesh.colors;
		Assert.Equal((Color.white, Color.red), (c[0], c[3]));
		// A button tap must leave buttonSound as the last one-shot clip played.
		Commands.Tap("SettingsButton");
		Assert.Equal("buttonSound", SoundManager.instance.audio.lastOneShot.name);
	}
}
