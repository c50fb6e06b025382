/*
 * Checks the game's rules end to end: each test boots the game through Game.Boot, seeds saved
 * values in Configuration through its set callback, drives play with Commands and Player, and then
 * asserts on saved values, popup state and on-screen text. Tests share static game state, so each
 * one boots afresh before relying on it. Culture changes are undone at the end of the last test.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Dir = SwipeDetect.SwipeDirection;

// The game's rules, each group through the example's level.
public class RuleTests
{
	[Fact]
	public void DailyBonus()
	{
		// The bonus adds lastBonus to the melons and leaves lastBonus as it was: 1 + 14 gives 15
		// melons, with lastBonus still 14.
		Game.Boot(bonus: BonusState.GET_MELONS, set: () => { Configuration.lastBonus(14); Configuration.melons(1); });
		Assert.Equal(new[] { 15, 14 }, new[] { Configuration.melons(), Configuration.lastBonus() });
		Assert.True(Game.Active("Tick7"));
		Application.LoadLevel("Game");
		Commands.Wait(.2f);
		Assert.False(PopupManager.isPopupActive());
		Assert.Equal(15, Configuration.melons());
		// A reset sets both melons and lastBonus to 2, so the seeded lastBonus of 10 is discarded.
		Game.Boot(bonus: BonusState.RESET, set: () => Configuration.lastBonus(10));
		Assert.Equal(new[] { 2, 2 }, new[] { Configuration.melons(), Configuration.lastBonus() });
		// The private static state field is read by reflection so that the loop can clear it,
		// which makes bonusState work the state out again from the timestamp on each pass.
		FieldInfo state = typeof(BonusSystem).GetField("state", BindingFlags.NonPublic | BindingFlags.Static);
		int now = (int)Utils.getTimeStamp(DateTime.Now), h = 3600;
		// Pairs are seconds ago and expected state: under 24 h there are no melons yet, 25 h gives
		// melons, and 49 h resets. A stamp of 0 (ago equal to now) gives melons.
		foreach (var (ago, want) in new[] { (h, BonusState.NO_MELONS_YET), (23 * h, BonusState.NO_MELONS_YET), (25 * h, BonusState.GET_MELONS), (49 * h, BonusState.RESET), (now, BonusState.GET_MELONS) })
		{
			Configuration.bonusTimestamp(now - ago);
			state.SetValue(null, null);
			Assert.Equal(want, BonusSystem.bonusState);
		}
	}

	[Fact]
	public void ContinuePrice()
	{
		// Tapping SaveMeButton spends melons, so 1000 is enough to pay for all ten continues
		// below.
		Game.Boot(set: () => { Configuration.melons(1000); Configuration.upgrade(Upgrades.SAVE_ME_COST, 2); });
		Game.StartRun();
		var asked = new List<string>();
		for (int i = 0; i < 10; i++)
		{
			Game.Die();
			asked.Add(Game.Text("RequiredMelons"));
			Commands.Tap("SaveMeButton");
		}
		// After two asks of 1, each ask doubles and adds two (2, 6, 14 … 254) and then stays at
		// 254. The ten asks total 750, which matches usedMelons and the remaining 1000 - 750 =
		// 250.
		Assert.Equal("x1 x1 x2 x6 x14 x30 x62 x126 x254 x254", string.Join(" ", asked));
		Assert.Equal(250, Configuration.melons());
		Assert.Equal(750, Game.Level.usedMelons);
		// 253 is one short of the 254 asked, so the run ends on the end-game popup instead of
		// offering a continue.
		Configuration.melons(253);
		Game.Die();
		Assert.False(Game.Active("ContinuePopup(Clone)"));
		Assert.True(Game.Active("EndGamePopup(Clone)"));
		Game.Boot(set: () => Configuration.upgrade(Upgrades.SAVE_ME_COST, 1));
		Game.StartRun();
		Game.Die();
		Assert.False(Game.Active("ContinuePopup(Clone)"), "no melons for the x1 asked");
	}

	[Fact]
	public void Combos()
	{
		Game.Boot();
		CCText combo = Game.Level.comboScript.comboText;
		// A combo on every 10th cherry caught within 0.3 s of the one before (the chain's 11th, 21st...).
		void Chain(int n) { for (int i = 0; i < n; i++) { Game.Level.gotCherry(1, CherryType.RED); Player.Frame(); } }
		Chain(10);
		Assert.Equal("", combo.Text);
		// The eleventh quick cherry is the first combo.
		Chain(1);
		Assert.Equal("Combo x1!", combo.Text);
		Chain(10);
		Assert.Equal("Combo x2!", combo.Text);
		// A 0.35 s gap breaks the chain, yet the next combo still counts up to x3. The 10.5 s gap
		// further down resets the shown count to x1.
		Player.Run(.35f);
		Chain(10);
		Assert.Equal(2, Game.Level.maxCombos);
		Chain(1);
		Assert.Equal("Combo x3!", combo.Text);
		Player.Run(10.5f);
		Chain(11);
		Assert.Equal("Combo x1!", combo.Text);
		// 43 is every cherry caught here: 10 + 1 + 10 + 10 + 1 + 11.
		Assert.Equal(new[] { 3, 43 }, new[] { Game.Level.maxCombos, Game.Level.cherries });
	}

	[Fact]
	public void Goals()
	{
		Game.Boot(set: () => Game.PassGoals("g1", "g2", "g3"));
		Assert.Equal(new[] { "g4", "g5", "g6" }, GoalsData.CURRENT_GOAL_IDS);
		// processGoals is sent by name to run the end-of-run goal check on the values set just
		// before it.
		void End(float d, int green = 0) { Game.Level.distancePassed = d; Game.Level.greenCherries = green; Game.Level.SendMessage("processGoals"); }
		End(600);
		Assert.Equal(600, Configuration.distanceMultipleRuns());
		// 600 + 400 reaches 1000 over several runs, which passes g4 and clears the running
		// distance.
		End(400);
		Assert.Equal(0, Configuration.distanceMultipleRuns());
		Assert.True(Configuration.passedGoal("g4"));
		End(700, 2);
		Assert.Equal(0, Configuration.distanceMultipleRuns());
		Assert.Equal(new[] { false, true }, new[] { Configuration.passedGoal("g5"), Configuration.passedGoal("g6") });
		Assert.Equal(2, LevelUtils.multiplier());
		End(750);
		Assert.True(Configuration.passedGoal("g5"));
		Assert.Equal(3, LevelUtils.getRealLevel());
		Assert.Equal(45, LevelUtils.score(10, 5));
		Game.Boot(set: () => { Game.PassGoals("g1", "g2", "g3"); Configuration.distanceMultipleRuns(900); });
		Game.StartRun();
		Game.Level.distancePassed = 150;
		Commands.Tap("PauseButton");
		// 900 saved plus 150 in this run is shown capped as 1000/1000. Pausing alone marks g4 as
		// passed.
		Assert.Equal("1000/1000", Game.Text("Goal1Progress"));
		Assert.True(Game.Active("Goal1Tick") && Configuration.passedGoal("g4"));
		Commands.Tap("HomeButton");
		Commands.Tap("YesButton");
		Assert.Equal(0, Configuration.distanceMultipleRuns());
	}

	/// <summary>
	/// The order here matches the expected arrays in EndGameStats.
	/// </summary>
	static int[] Stats() => new[] { Configuration.cherries(), Configuration.highestScore(), Configuration.longestRun(), Configuration.mostCherries(),
		Configuration.totalGames(), Configuration.totalDistance(), Configuration.totalCherries() };

	[Fact]
	public void EndGameStats()
	{
		Game.Boot(set: () => { Configuration.cherries(10); Configuration.highestScore(900); Configuration.longestRun(50); Configuration.mostCherries(100);
			Configuration.totalGames(4); Configuration.totalDistance(1000); Configuration.totalCherries(500); });
		void Save(float d, int c) { Game.Level.distancePassed = d; Game.Level.cherries = c; Game.Level.SendMessage("saveEndGameStats"); }
		// 80.9 is stored as a longest run of 80. The score of 80 stays below 900, so highestScore
		// keeps 900.
		Save(80.9f, 20);
		Assert.Equal(new[] { 30, 900, 80, 100, 5, 1080, 520 }, Stats());
		Save(1000, 150);
		// The score is distance plus cherries: 1000 + 150 gives 1150 and then 1200 + 0 gives 1200.
		// Totals add up to 2080 and 670.
		Assert.Equal(new[] { 180, 1150, 1000, 150, 6, 2080, 670 }, Stats());
		Assert.False(Game.Level.gotHighScore);
		Save(1200, 0);
		Assert.Equal(new[] { 180, 1200, 1200, 150, 7, 3280, 670 }, Stats());
		Assert.True(Game.Level.gotHighScore);
	}

	[Fact]
	public void ModuleChoice()
	{
		Game.Boot();
		Game.StartRun();
		void Next(float d, int n = 1) { for (int i = 0; i < n; i++) { Game.Level.distancePassed = d; Game.Level.createNextModule(PathTaken.Branch.ONE); } }
		// Counts the GrassStraight modules added over eight module creations at distance d.
		int Hard(float d) { int s = Game.Count("GrassStraight(Clone)"); Next(d, 8); return Game.Count("GrassStraight(Clone)") - s; }
		// Sets distance to zero and runs one second, so the distance covered is the speed per
		// second.
		float Speed() { Game.Level.distancePassed = 0; Player.Run(1); return Game.Level.distancePassed; }
		// Hard modules start at distance 200, or at any distance once longestRun reaches 200.
		Assert.Equal(0, Hard(199));
		Assert.NotEqual(0, Hard(200));
		Configuration.longestRun(200);
		Assert.NotEqual(0, Hard(0));
		int grass = Game.Count("GrassEasy(Clone)");
		Next(300);
		// With the cave still locked, a module at 300 is GrassEasy and never GrassToCave.
		Assert.Equal(new[] { 0, grass + 1 }, new[] { Game.Count("GrassToCave(Clone)"), Game.Count("GrassEasy(Clone)") });
		Assert.Equal(5.2f, Speed(), 2);
		Configuration.caveUnlocked(true);
		Next(600);
		Assert.Equal(1, Game.Count("GrassToCave(Clone)"));
		// Thirty modules far along the track bring the speed up to 10.
		Next(1e5f, 30);
		Assert.Equal(10f, Speed(), 2);
	}

	[Fact]
	public void LaneChanges()
	{
		Game.Boot(set: () => Configuration.longestRun(200));
		Game.StartRun();
		Transform bug = Game.Level.character.transform;
		float z = bug.position.z;
		Commands.Swipe("left");
		Assert.True(Game.Until(() => bug.position.x > .499f, 1));
		// A lane change also moves the character back along z by more than 1.2.
		Assert.True(z - bug.position.z > 1.2f);
		Commands.Swipe("right");
		// While drunk, stars show and swipes are reversed: left goes to path 2 and right goes back
		// to path 1.
		Game.Level.gotDrunken();
		Assert.True(Game.Active("Stars"));
		Commands.Swipe("left");
		Assert.Equal(2, LevelController.getCurrentPath());
		Commands.Swipe("right");
		Assert.Equal(1, LevelController.getCurrentPath());
		Assert.True(Game.Until(() => !DrunkController.instance.hasDrunk, 7));
		// Waits up to 30 s until the character is within 0.2 of node 46, second point, on a
		// GrassStraight module.
		Assert.True(Game.Until(() => UnityEngine.Object.FindObjectsOfType(typeof(Module)).Any(m => m.name == "GrassStraight(Clone)"
			&& Vector3.Distance(((Module)m).pathNodes[46].getNode()[1].position, bug.position) < .2f), 30));
		// At that point on the module, a left swipe keeps path 1 and only a right swipe moves to
		// path 2.
		Commands.Swipe("left");
		Assert.Equal(1, LevelController.getCurrentPath());
		Commands.Swipe("right");
		Assert.Equal(2, LevelController.getCurrentPath());
	}

	[Fact]
	public void SwipeDirections()
	{
		Game.Boot();
		var got = new List<Dir>();
		SwipeDetect.swipeEvent += got.Add;
		// Simulates a touch at screen centre that moves by (x, y) and then by twice that before
		// ending, after an optional hold. It returns the single swipe reported, or null when there
		// is none.
		Dir? Drag(float x, float y, float hold = 0)
		{
			got.Clear();
			var c = new Vector2(640, 360);
			Player.QueueTouch(c, TouchPhase.Began);
			Player.Frame();
			Player.Run(hold);
			Player.QueueTouch(c + new Vector2(x, y), TouchPhase.Moved);
			Player.QueueTouch(c + new Vector2(2 * x, 2 * y), TouchPhase.Moved);
			Player.QueueTouch(c, TouchPhase.Ended);
			Player.Run(.1f);
			Assert.True(got.Count < 2);
			return got.Count == 0 ? null : got[0];
		}
		// Downward drags with a small sideways part report that side. A 6 px drag, a drag held for
		// 0.6 s and the 300-by-200 diagonal report nothing.
		Assert.Equal(new Dir?[] { Dir.Right, Dir.Left, Dir.Up, Dir.Right, Dir.Left, null, null, null },
			new[] { Drag(100, 0), Drag(-100, 0), Drag(0, 100), Drag(30, -100), Drag(-30, -100), Drag(6, 0), Drag(100, 0, .6f), Drag(300, 200) });
	}

	[Fact]
	public void UpgradeRules()
	{
		// The gaps between prices grow by 4000 at each step: 3000, 7000, 11000.
		Assert.Equal(new[] { 1000, 4000, 11000, 22000 }, Enumerable.Range(0, 4).Select(n => Upgrades.calcPrice(1000, n)));
		Game.Boot(set: () => { Configuration.cherries(100000); Configuration.upgrade(Upgrades.SAVE_ME_COST, Upgrades.MAX_UPGRADES); });
		PopupManager.instance.showUpgradesPopup("", null, true, Game.Level, false, "", null);
		Commands.Tap("BuyButton");
		// The first page's upgrade is locked by level, so buying is refused whatever the cherries.
		Assert.Equal("Reach level 4 first", Game.Text("UpgradeMessage"));
		Commands.Tap("NextPageButton");
		Assert.Equal("Fully upgraded", Game.Text("UpgradePrice"));
		Commands.Tap("BuyButton");
		Assert.Equal("Fully upgraded", Game.Text("UpgradeMessage"));
		// A failed buy leaves cherries and the upgrade level unchanged. The level of 5 here is
		// MAX_UPGRADES.
		Assert.Equal(new[] { 100000, 5 }, new[] { Configuration.cherries(), Configuration.upgrade(Upgrades.SAVE_ME_COST) });
		Commands.Tap("NextPageButton");
		Configuration.cherries(2999);
		Commands.Tap("BuyButton");
		Assert.Equal("Not enough cherries", Game.Text("UpgradeMessage"));
		Assert.Equal(new[] { 2999, 0 }, new[] { Configuration.cherries(), Configuration.upgrade(Upgrades.LIGHTNING_DURATION) });
	}

	[Fact]
	public void ScratchCardOncePerDay()
	{
		// Marking today's free card as used makes the next scratch cost 1 melon.
		Game.Boot(set: () => Configuration.lastFreeCardDay(Game.Today));
		Commands.Tap("CoinButton");
		Assert.Equal("Scratch for 1 melons", Game.Text("CoinMessage"));
		Commands.Tap("ScratchButton");
		Assert.Equal("Not enough melons", Game.Text("CoinPrize"));
		Configuration.melons(1);
		Commands.Tap("ScratchButton");
		// The spent melon comes back only when the prize is a melon.
		Assert.Equal(Game.Text("CoinPrize") == "A melon!" ? 1 : 0, Configuration.melons());
	}

	[Fact]
	public void CavePopup()
	{
		Game.Boot(set: () => Game.PassGoals("g1", "g2", "g3", "g4", "g5", "g6"));
		// Declining a continue with all six goals passed shows the cave popup once. The second
		// time there is only the plain end-game popup.
		Game.Level.onContinueNo();
		Commands.Wait(.1f);
		Assert.Equal("The cave is unlocked!", Game.Text("LoginTitle"));
		Assert.True(Configuration.caveUnlocked());
		Commands.Tap("CloseButton");
		Commands.Wait(.5f);
		Commands.Tap("HomeButton");
		Game.Level.onContinueNo();
		Commands.Wait(.1f);
		Assert.True(Game.Active("EndGamePopup(Clone)") && !Game.Active("EndGameLoginPopup(Clone)"));
	}

	[Fact]
	public void UtilsStampsAndNumbers()
	{
		// getTimeStamp counts seconds from 08:00 UTC on 1 January 1970, an offset of 28800 s from
		// the Unix epoch, and it keeps fractional seconds.
		var epoch = new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc);
		Assert.Equal(0, Utils.getTimeStamp(epoch));
		Assert.Equal(86401.5, Utils.getTimeStamp(epoch.AddDays(1).AddSeconds(1.5)));
		// A Local DateTime gives the same count as a UTC one at the same clock time.
		Assert.Equal(86400, Utils.getTimeStamp(new DateTime(1970, 1, 2, 8, 0, 0, DateTimeKind.Local)));
		Assert.InRange(Utils.getTimeStamp() - (DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 28800), -1, 2);
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// In the invariant culture, integers get group separators, floats get three decimals and
		// doubles are rounded to five decimals.
		Assert.Equal(new[] { "1,234,567", "-1,234.500", "0.12346" }, new[] { Utils.intToString(1234567), Utils.floatToString(-1234.5f), Utils.doubleToString(.123456) });
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		Assert.Equal("1.234.567", Utils.intToString(1234567));
		// Restores the culture so later tests format numbers as expected.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
	}
}
