// Host side (stand-in for scene objects): TheFirst's loaders, bar, tip and music; Game's font and zone holders.
using UnityEngine;

static class DataParts
{
    public static void BuildTheFirst()
    {
        GameObject first = Make.Obj("TheFirst");
        // TheFirst, the goals, the localizer and the balance loader all share this one object.
        TheFirst theFirst = first.AddComponent<TheFirst>();
        first.AddComponent<GoalsOperations>();
        first.AddComponent<Localizer>();
        first.AddComponent<BalanceLoaderOperations>();
        theFirst.nextLevelLoader = Make.Add<NextLevelLoader>("LoadingBar");
        // The bar is a child of the loader's own object, so it moves and hides with it.
        theFirst.nextLevelLoader.bar = Make.Obj("Bar", theFirst.nextLevelLoader.transform);
        CCText tip = Make.Text("TipText", null, Vector3.zero);
        // The TipText component points at the CCText on its own object.
        tip.gameObject.AddComponent<TipText>().tip = tip;
        GameObject music = Make.Obj("BackgroundMusic");
        music.AddComponent<AudioSource>().loop = true;
        BackgroundMusic bm = music.AddComponent<BackgroundMusic>();
        bm.menuMusic = Make.Clip("menuMusic");
        bm.playingMusic = Make.Clip("playingMusic");
    }

    public static void Build(World w)
    {
        // Adds the font localizer, given the shared placeholder font and four named materials, and
        // the zone controller with both scenery children.
        FontLocalizer fonts = Make.Add<FontLocalizer>("FontLocalizer");
        fonts.font = Make.font;
        fonts.smooth = Make.Mat("smooth");
        fonts.shadow = Make.Mat("shadow");
        fonts.outlineWhite = Make.Mat("outlineWhite");
        fonts.outlineBlack = Make.Mat("outlineBlack");
        ZoneController zones = Make.Add<ZoneController>("ZoneController");
        zones.grassScenery = Make.Obj("GrassScenery", zones.transform);
        zones.caveScenery = Make.Obj("CaveScenery", zones.transform);
        // Only the grass scenery shows at start, the same state ZoneController.resetAll sets
        // through setZone(GRASS).
        zones.caveScenery.SetActive(false);
    }
}
