// Host side (stand-in for the Game scene): the PopupManager and its popup prefabs, placeholder art.
// Each prefab root is made inactive first, so nothing on it runs until PopupManager shows a copy.
using UnityEngine;

static class ScreenParts
{
    /// <summary>
    /// Set by Build before any popup is made, so Root can parent every popup to the PopupManager
    /// object.
    /// </summary>
    static Transform pm;

    public static void Build(World w)
    {
        // PopupManager lives under the HUD root and gets HudCam; each builder below returns a
        // popup root stored in its matching field.
        PopupManager m = Make.Add<PopupManager>("PopupManager", w.hud);
        m.hudCam = w.hudCam;
        pm = m.transform;
        m.bonusPopup = Bonus();
        m.yesNoPopup = YesNo();
        m.continuePopup = Continue();
        m.treasureBoxPopup = Treasure();
        m.endGamePopup = EndGame();
        m.endGameLoginPopup = Login();
        m.statisticsPopup = Statistics();
        m.upgradesPopup = UpgradesP();
        m.chooseBugPopup = ChooseBug();
        m.settingsPopup = Settings();
        m.coinPopup = Coin();
        m.pausePopup = Pause();
    }

    /// <summary>
    /// Deactivated right after creation, so every component and child added later is already under
    /// an inactive root.
    /// </summary>
    static GameObject Root(string name) { return Make.Prefab(Make.Obj(name, pm)); }

    static CCText T(GameObject p, string name, float x, float y)
    {
        // Position is local to p, at depth 0.
        return Make.Text(name, p.transform, new Vector3(x, y, 0));
    }

    static GameObject B(GameObject p, string name, float x, float y, float width = 2)
    {
        // A trigger box of width by 1, 2 wide unless a width is given.
        return Make.Button(name, p.transform, new Vector3(x, y, 0), width, 1);
    }

    // A button with its label as a child.
    static GameObject LB(GameObject p, string name, float x, float y, out CCText label)
    {
        // Names get suffixes, e.g. "Ok" makes OkButton, 3 wide, with OkText centred on it and
        // handed back through label.
        GameObject b = B(p, name + "Button", x, y, 3);
        label = T(b, name + "Text", 0, 0);
        return b;
    }

    /// <summary>
    /// Hides go and hands it back, so it can wrap the call that made it.
    /// </summary>
    static GameObject Hidden(GameObject go) { go.SetActive(false); return go; }

    static Goal G(GameObject p, string name, float y)
    {
        // A goal row at x -6: description at its origin, progress 9 to the right, a hidden tick at
        // 11.
        Goal g = Make.Add<Goal>(name, p.transform, new Vector3(-6, y, 0));
        g.descriptionText = T(g.gameObject, name + "Text", 0, 0);
        g.progressText = T(g.gameObject, name + "Progress", 9, 0);
        g.tick = Hidden(Make.Obj(name + "Tick", g.transform, new Vector3(11, 0, 0)));
        return g;
    }

    static Goal[] Goals(GameObject p, float y)
    {
        // Rows one unit apart going down, e.g. y 1.2 gives 1.2, 0.2 and -0.8.
        return new Goal[] { G(p, "Goal1", y), G(p, "Goal2", y - 1), G(p, "Goal3", y - 2) };
    }

    static GameObject Bonus()
    {
        GameObject p = Root("BonusPopup");
        BonusPopup c = p.AddComponent<BonusPopup>();
        c.dayTexts = new CCText[7];
        c.ticks = new GameObject[7];
        // Seven day columns 2 apart, x -6 to 6, each text at y 1 over a hidden tick at y 0.
        for (int i = 0; i < 7; i++)
        {
            c.dayTexts[i] = T(p, "Day" + (i + 1), -6 + 2 * i, 1);
            c.ticks[i] = Hidden(Make.Obj("Tick" + (i + 1), p.transform, new Vector3(-6 + 2 * i, 0, 0)));
        }
        c.bonusText = T(p, "BonusTitle", 0, 3.5f);
        c.messageText = T(p, "BonusMessage", 0, -1.5f);
        c.okButton = LB(p, "Ok", 0, -3.2f, out c.okText);
        return p;
    }

    static GameObject YesNo()
    {
        GameObject p = Root("YesNoPopup");
        YesNoPopup c = p.AddComponent<YesNoPopup>();
        c.messageText = T(p, "YesNoMessage", 0, 1.5f);
        // Makes YesButton with YesText and NoButton with NoText, the objects YesNoPopup labels and
        // wires in Start.
        c.yesButton = LB(p, "Yes", -2.5f, -2, out c.yesText);
        c.noButton = LB(p, "No", 2.5f, -2, out c.noText);
        return p;
    }

    static GameObject Continue()
    {
        GameObject p = Root("ContinuePopup");
        // The timer's clip lives on an AudioSource on the popup root.
        p.AddComponent<AudioSource>().clip = Make.Clip("continueTimer");
        ContinuePopup c = p.AddComponent<ContinuePopup>();
        c.requiredMelonsText = T(p, "RequiredMelons", 0, 1);
        c.saveMeButton = LB(p, "SaveMe", -2.5f, -1, out c.saveMeText);
        B(p, "NoButton", 2.5f, -1);   // wired by PopupManager.showContinuePopup
        c.timerBarFill = Make.Obj("TimerBarFill", p.transform, new Vector3(0, -3, 0));
        // The fill starts scaled to one hundredth along x.
        c.timerBarFill.transform.localScale = new Vector3(.01f, 1, 1);
        return p;
    }

    static GameObject Treasure()
    {
        GameObject p = Root("TreasureBoxPopup");
        TreasureBoxPopup c = p.AddComponent<TreasureBoxPopup>();
        c.titleText = T(p, "TreasureTitle", 0, 2.5f);
        c.prizesText = T(p, "TreasurePrizes", 0, .5f);
        c.okButton = LB(p, "Ok", 0, -2.5f, out c.okText);
        return p;
    }

    static GameObject EndGame()
    {
        GameObject p = Root("EndGamePopup");
        EndGamePopup c = p.AddComponent<EndGamePopup>();
        c.scoreLabel = T(p, "ScoreLabel", -6, 4);
        // Labels at x -6 and values at x -1, one row a unit apart from y 4 down to 1, with the
        // goals label at 0.
        c.scoreText = T(p, "Score", -1, 4);
        c.distanceLabel = T(p, "DistanceLabel", -6, 3);
        c.distanceText = T(p, "Distance", -1, 3);
        c.cherriesLabel = T(p, "CherriesLabel", -6, 2);
        c.cherriesText = T(p, "Cherries", -1, 2);
        c.multiplierLabel = T(p, "MultiplierLabel", -6, 1);
        c.multiplierText = T(p, "Multiplier", -1, 1);
        c.goalsLabel = T(p, "GoalsLabel", -6, 0);
        c.summaryGoals = Make.Add<SummaryGoals>("SummaryGoals", p.transform, new Vector3(0, -1, 0));
        // Rows at 0, -1 and -2 under SummaryGoals, which sits at y -1, so -1, -2 and -3 in the
        // popup.
        c.summaryGoals.goals = Goals(c.summaryGoals.gameObject, 0);
        c.homeButton = B(p, "HomeButton", -6, -3.8f);
        c.statisticsButton = B(p, "StatisticsButton", 6, 3.5f);
        c.nextButton = B(p, "NextButton", 6.5f, -3.8f);
        // The next effect is a child offset up and left of NextButton.
        c.nextButton.AddComponent<NextButtonEffect>().nextButtonEffect = Make.Obj("NextEffect", c.nextButton.transform, new Vector3(-.9f, .9f, 0));
        GameObject coin = B(p, "SummaryCoinButton", 6, 1.5f);
        // The coin button carries the coin object and a star particle emitter as its children.
        c.coinButton = coin.AddComponent<CoinButton>();
        c.coinButton.coinObject = Make.Obj("SummaryCoin", coin.transform);
        c.coinButton.starsEffect = Make.Add<ParticleEmitter>("SummaryCoinStars", coin.transform);
        c.lvlUpAnimation = Make.Add<LevelUpAnimation>("LevelUp", p.transform);
        c.lvlUpAnimation.levelText = T(c.lvlUpAnimation.gameObject, "LevelUpText", 0, 0);
        // Only the level-up text is hidden; its animation object stays active.
        Hidden(c.lvlUpAnimation.levelText.gameObject);
        return p;
    }

    static GameObject Login()
    {
        GameObject p = Root("EndGameLoginPopup");
        EndGameLoginPopup c = p.AddComponent<EndGameLoginPopup>();
        // Every login widget goes under content, not the popup root.
        GameObject content = c.content = Make.Obj("LoginContent", p.transform);
        c.titleText = T(content, "LoginTitle", 0, 3);
        c.description = T(content, "LoginDescription", 0, 1.5f);
        c.pictureRenderer = Make.Add<Renderer>("LoginPicture", content.transform, new Vector3(0, -.5f, 0));
        c.pictureRenderer.material = Make.Mat("LoginPicture");
        c.newTexture = new Texture2D(1, 1);
        c.closeButton = B(content, "CloseButton", 7, 3.8f, 1);
        // The Go button, with its label, is made hidden.
        c.uselessButton = Hidden(LB(content, "Go", 0, -3, out c.uselessButtonText));
        return p;
    }

    static GameObject Statistics()
    {
        GameObject p = Root("StatisticsPopup");
        StatisticsPopup c = p.AddComponent<StatisticsPopup>();
        c.titleText = T(p, "StatisticsTitle", 0, 3.8f);
        string[] names = { "BestScore", "LongestRun", "MostCherries", "TotalGames", "TotalDistance", "TotalCherries" };
        c.statTexts = new CCText[names.Length];
        // Six stat texts at x -5 from y 2.5 down to -2.5; statTexts follows the order of names.
        for (int i = 0; i < names.Length; i++) c.statTexts[i] = T(p, names[i], -5, 2.5f - i);
        // Close buttons share the name CloseButton and the spot (7, 3.8), 1 wide, across the
        // popups.
        c.closeButton = B(p, "CloseButton", 7, 3.8f, 1);
        return p;
    }

    static GameObject UpgradesP()
    {
        GameObject p = Root("UpgradesPopup");
        UpgradesPopup c = p.AddComponent<UpgradesPopup>();
        c.titleText = T(p, "UpgradesTitle", 0, 3.8f);
        // Upgrade texts stack at x -5 from 2.5 down to -2.5, one unit apart.
        c.descriptionText = T(p, "UpgradeDescription", -5, 2.5f);
        c.levelText = T(p, "UpgradeLevel", -5, 1.5f);
        c.priceText = T(p, "UpgradePrice", -5, .5f);
        c.requiredText = T(p, "UpgradeRequired", -5, -.5f);
        c.cherriesText = T(p, "UpgradeCherries", -5, -1.5f);
        c.messageText = T(p, "UpgradeMessage", -5, -2.5f);
        // Page arrows at x -7 and 7, each 1 wide.
        c.prevButton = B(p, "PrevPageButton", -7, 1, 1);
        c.nextButton = B(p, "NextPageButton", 7, 1, 1);
        c.buyButton = LB(p, "Buy", -4, -3.7f, out c.buyText);
        c.playButton = LB(p, "Play", 0, -3.7f, out c.playText);
        c.closeButton = B(p, "CloseButton", 7, 3.8f, 1);
        return p;
    }

    static GameObject ChooseBug()
    {
        GameObject p = Root("ChooseBugPopup");
        ChooseBugPopup c = p.AddComponent<ChooseBugPopup>();
        c.titleText = T(p, "ChooseBugTitle", 0, 3.8f);
        c.bugImages = new GameObject[4];
        // Four bug pictures stacked at (0, 1), all hidden.
        for (int i = 0; i < 4; i++) c.bugImages[i] = Hidden(Make.Obj("Bug" + (i + 1) + "Picture", p.transform, new Vector3(0, 1, 0)));
        c.bugText = T(p, "BugName", 0, -.5f);
        c.prevButton = B(p, "PrevPageButton", -6, 1, 1);
        c.nextButton = B(p, "NextPageButton", 6, 1, 1);
        c.selectButton = LB(p, "Select", -2.5f, -3, out c.selectText);
        c.playButton = LB(p, "Play", 2.5f, -3, out c.playText);
        c.closeButton = B(p, "CloseButton", 7, 3.8f, 1);
        return p;
    }

    static GameObject Settings()
    {
        GameObject p = Root("SettingsPopup");
        SettingsPopup c = p.AddComponent<SettingsPopup>();
        c.titleText = T(p, "SettingsTitle", 0, 3);
        // One labelled button in the centre for sound.
        c.soundButton = LB(p, "Sound", 0, 0, out c.soundText);
        c.closeButton = B(p, "CloseButton", 7, 3.8f, 1);
        return p;
    }

    static GameObject Coin()
    {
        GameObject p = Root("CoinPopup");
        CoinPopup c = p.AddComponent<CoinPopup>();
        c.titleText = T(p, "CoinTitle", 0, 3.5f);
        c.messageText = T(p, "CoinMessage", 0, 2);
        c.prizeText = T(p, "CoinPrize", 0, 0);
        c.scratchButton = LB(p, "Scratch", 0, -2.5f, out c.scratchText);
        c.closeButton = B(p, "CloseButton", 7, 3.8f, 1);
        return p;
    }

    static GameObject Pause()
    {
        GameObject p = Root("PausePopup");
        PausePopup c = p.AddComponent<PausePopup>();
        c.pauseText = T(p, "PauseTitle", 0, 3.8f);
        c.goalsText = T(p, "GoalsTitle", 0, 2.5f);
        // PauseGoals sits on the popup root with goal rows at y 1.2, 0.2 and -0.8.
        p.AddComponent<PauseGoals>().currentGoalsScr = Goals(p, 1.2f);
        c.homeButton = B(p, "HomeButton", -3, -3.5f);
        // Home at x -3 and resume at x 3, both at y -3.5.
        c.resumeButton = B(p, "ResumeButton", 3, -3.5f);
        return p;
    }
}
