// Host side (stand-in for the title objects of the Game scene): builds the title screen's objects
// and wires the first commit's title scripts. Placeholder art only.
using System.Collections.Generic;
using UnityEngine;

static class TitleParts
{
    public static void Build(World w)
    {
        Transform hud = w.hud;
        TitleMain title = Make.Add<TitleMain>("TitleMainScript");
        w.titleMain = title;
        title.mainCamera = w.mainCamera;
        title.character = w.character;
        w.characterControl.titleMain = title;
        title.logo = Make.Obj("Logo", hud, new Vector3(0, 10, 0));
        title.magnifier = Make.Obj("Magnifier", null, new Vector3(-3, 5, 0));

        // TapToPlay goes on the button object, whose transform parents its text; the tap script
        // and the title script then hold references to each other.
        TapToPlay tap = Make.Button("TapToPlay", hud, new Vector3(-20, -3, 0), 6, 1.5f).AddComponent<TapToPlay>();
        tap.tapToPlayText = Make.Text("TapToPlayText", tap.transform, Vector3.zero);
        tap.levelController = w.levelController;
        tap.titleMainScript = title;
        title.tapToPlayScript = tap;

        GameObject eyes = Make.Obj("Eyes", hud, new Vector3(0, 1, 0));
        // AnimateTiledTexture writes each frame's texture scale and offset into this Renderer's
        // material, and it draws nothing when no Renderer is present.
        eyes.AddComponent<Renderer>().material = Make.Mat("Eyes");
        title.eyes = eyes.AddComponent<AnimateTiledTexture>();

        // pathName matches the iTweenPath that Path creates below. GetPath looks paths up at call
        // time, so creating the path later works. The path starts and ends at the butterfly's
        // start, (1,1,0).
        ButterflyPath butterfly = Make.Add<ButterflyPath>("Butterfly", null, new Vector3(1, 1, 0));
        butterfly.pathName = "ButterflyPath";
        butterfly.time = 8;
        // The two wings differ only in inverted: 1 for the left, -1 for the right.
        Make.Add<ButterflyWing>("WingLeft", butterfly.transform).inverted = 1;
        Make.Add<ButterflyWing>("WingRight", butterfly.transform).inverted = -1;
        title.butterFly = butterfly;
        Path("ButterflyPath", new Vector3(1, 1, 0), new Vector3(2, 1.5f, 1), new Vector3(0, 2, 2), new Vector3(1, 1, 0));
        Path("TitleCameraIntro", new Vector3(3, 3, 6), new Vector3(2, 2, 2), new Vector3(.3f, .91f, -2.6f));

        CoinButton coin = Make.Button("CoinButton", hud, new Vector3(7, 4, 0)).AddComponent<CoinButton>();
        coin.coinObject = Make.Obj("Coin", coin.transform);
        coin.starsEffect = Make.Add<ParticleEmitter>("CoinStars", coin.transform);
        title.coinButton = coin.gameObject;

        GameObject choose = Make.Button("ChooseBugButton", hud, new Vector3(7, -4, 0));
        choose.AddComponent<ChooseBugButton>().titleScript = title;
        title.chooseBugButton = choose;
        GameObject settings = Make.Button("SettingsButton", hud, new Vector3(-7, -4, 0));
        settings.AddComponent<SettingsButton>();
        title.settingsButton = settings;
        // These three are deactivated only after wiring. Find and FindObjectsOfType skip inactive
        // objects, so title keeps direct references to all three.
        coin.gameObject.SetActive(false);
        choose.SetActive(false);
        settings.SetActive(false);

        CherriesUpdate counter = Make.Add<CherriesUpdate>("CherryCounter", hud, new Vector3(-8, 4, 0));
        counter.cherriesText = Make.Text("CherryCounterText", counter.transform, Vector3.zero);
        // CCText runs its modifier at the end of each Layout, so this colorer applies from the
        // next Text or Font assignment onward.
        counter.cherriesText.modifier = counter.cherriesText.gameObject.AddComponent<CCTextVerticalColorer>();
        counter.iconToReposition = Make.Obj("CherryIcon", counter.transform).transform;
    }

    /// <summary>
    /// Each call adds an object named after the path. GetPath returns the first case-insensitive
    /// name match, so two paths sharing a name are ambiguous.
    /// </summary>
    public static void Path(string name, params Vector3[] nodes)
    {
        iTweenPath p = Make.Add<iTweenPath>(name);
        p.pathName = name;
        p.nodes = new List<Vector3>(nodes);
    }
}
