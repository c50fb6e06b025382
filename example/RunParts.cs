// Host side (stand-in for the run's objects of the Game scene): game script, bugs, HUD, module pool,
// starting module, managers and power-up controllers. Modules run along local +x, nodes 0.5 apart,
// lanes at local z +0.5 / 0 / -0.5 (left, middle, right); every middle lane is safe.
using UnityEngine;

static class RunParts
{
    /// <summary>
    /// Comma lists that Mod splits into next-module choices; every name is one of the pool prefabs
    /// built below.
    /// </summary>
    const string GRASS = "GrassStraight,GrassEasy", EASY = "GrassEasy,GrassEasy", CAVE = "CaveStraight,CaveStraight";

    public static void Build(World w)
    {
        Managers(w.hud);
        GameObject[] bugs = new GameObject[4];
        // Four bugs, only bug1 active; CharacterControl holds all four and LevelController starts
        // with bug1.
        for (int i = 0; i < 4; i++) bugs[i] = Bug("bug" + (i + 1), i == 0);

        GameObject main = Make.Obj("GameMainScript");
        LevelController lc = main.AddComponent<LevelController>();
        lc.loadingScreen = Make.Obj("LoadingScreen", w.hud);
        lc.loadingScreen.SetActive(false);
        // The camera follower is added onto the main camera's own object.
        lc.cameraScript = w.mainCamera.gameObject.AddComponent<CameraFlollow>();
        lc.character = bugs[0];
        lc.gameHud = Hud(w.hud, lc);
        lc.startingModule = StartModule();
        CharacterControl cc = main.AddComponent<CharacterControl>();
        cc.bugs = bugs;
        cc.levelController = lc;

        ModulePool pool = Make.Add<ModulePool>("ModulePool");
        // Only GrassStraight and CaveStraight get obstacles. Every grass-zone module transitions
        // to GrassToCave and every cave-zone one to CaveToGrass, whose own zone is grass again;
        // GrassRestart is shorter, 70 nodes with its portal at node 14.
        pool.modules = new GameObject[] {
            Prefab(Mod("GrassStraight", 80, 20, ZONE_TYPE.GRASS, GRASS, EASY, "GrassToCave"), true),
            Prefab(Mod("GrassEasy", 80, 20, ZONE_TYPE.GRASS, GRASS, EASY, "GrassToCave"), false),
            Prefab(Mod("GrassRestart", 70, 14, ZONE_TYPE.GRASS, GRASS, EASY, "GrassToCave"), false),
            Prefab(Mod("GrassToCave", 80, 20, ZONE_TYPE.CAVE, CAVE, CAVE, "CaveToGrass"), false),
            Prefab(Mod("CaveStraight", 80, 20, ZONE_TYPE.CAVE, CAVE, CAVE, "CaveToGrass"), true),
            Prefab(Mod("CaveToGrass", 80, 20, ZONE_TYPE.GRASS, GRASS, EASY, "GrassToCave"), false),
        };

        // From the title camera's pose to behind the bug, where CameraFlollow takes over.
        TitleParts.Path("IntroToGameCameraPath", new Vector3(.3f, .91f, -2.6f), new Vector3(1.2f, .8f, -.5f), new Vector3(0, .5f, 1));

        w.levelController = lc;
        w.characterControl = cc;
        w.character = bugs[0].GetComponent<Character>();
        w.gameHud = lc.gameHud;
    }

    static void Managers(Transform hud)
    {
        SoundManager sound = Audio("SoundManager").AddComponent<SoundManager>();
        // Fills SoundManager's public fields by type: an AudioClip field gets a clip named after
        // the field, an AudioClip[] field two clips named field0 and field1; other fields are left
        // as they are.
        foreach (var f in typeof(SoundManager).GetFields())
        {
            if (f.FieldType == typeof(AudioClip)) f.SetValue(sound, Make.Clip(f.Name));
            else if (f.FieldType == typeof(AudioClip[])) f.SetValue(sound, Make.Clips(f.Name, 2));
        }
        Audio("CherrySoundManager").AddComponent<CherrySoundManager>().cherrySounds = Make.Clips("cherry", 4);
        Make.Add<TiltUtils>("TiltUtils");
        Make.Add<SwipeDetect>("SwipeDetect");
        Make.Add<MagnetContoller>("MagnetController");
        Make.Add<LightningController>("LightningController");
        Make.Add<ShieldController>("ShieldController");
        MistController mist = Make.Add<MistController>("MistController");
        // Mist hangs under the HUD at z 1, in front of HudCam, and starts hidden.
        mist.mist = Make.Obj("Mist", hud, new Vector3(0, 0, 1));
        mist.mist.SetActive(false);
        DrunkController drunk = Make.Add<DrunkController>("DrunkController");
        drunk.stars = Make.Add<SpinningObjects>("Stars");
        drunk.stars.objectPrefab = Make.Obj("Star", drunk.stars.transform);
        drunk.stars.radius = .15f;
        drunk.stars.gameObject.SetActive(false);
    }

    static GameObject Audio(string name)
    {
        GameObject go = Make.Obj(name);
        go.AddComponent<AudioSource>();
        return go;
    }

    // A bug at the starting module's first node, facing along it (world -z).
    static GameObject Bug(string name, bool active)
    {
        GameObject bug = Make.Obj(name);
        bug.transform.rotation = Quaternion.Euler(0, 180, 0);
        Character c = bug.AddComponent<Character>();
        c.bugId = name;
        // The model, raised 0.15, carries the Player tag that Show looks for, a 0.3 trigger cube
        // and a Rigidbody.
        c.model = Make.Obj("model", bug.transform, new Vector3(0, .15f, 0));
        c.model.tag = "Player";
        Make.Box(c.model, Vector3.zero, new Vector3(.3f, .3f, .3f));
        c.model.AddComponent<Rigidbody>();
        c.legs = Make.Obj("legs", c.model.transform);
        c.shield = Make.Obj("shield", bug.transform, new Vector3(0, .15f, 0));
        c.shield.AddComponent<Renderer>().material = Make.Mat("shield");
        c.shield.SetActive(false);
        c.engine = Make.Obj("engine", bug.transform, new Vector3(0, .15f, .2f));
        c.engine.SetActive(false);
        // Deactivated only after every part is built; bug1 alone stays active.
        bug.SetActive(active);
        return bug;
    }

    static GameHud Hud(Transform hud, LevelController lc)
    {
        // The HUD layout uses HudCam units: y runs from -5 to 5, so y 4.3 is near the top edge.
        GameHud h = Make.Add<GameHud>("GameHud", hud);
        h.panel = Make.Obj("HudPanel", h.transform);
        Transform p = h.panel.transform;
        h.distanceText = Make.Text("DistanceText", p, new Vector3(-6, 4.3f, 0));
        h.cherriesText = Make.Text("CherriesText", p, new Vector3(-6, 3.5f, 0));
        h.countDownText = Make.Text("CountdownText", p, Vector3.zero);
        h.tutorialText = Make.Text("TutorialText", p, new Vector3(0, 2.5f, 0));
        h.magnetIcon = Make.Obj("MagnetIcon", p, new Vector3(-2, 4.3f, 0));
        h.lightningIcon = Make.Obj("LightningIcon", p, new Vector3(-1, 4.3f, 0));
        h.turboBar = Make.Obj("TurboBar", p, new Vector3(5, -4.5f, 0));
        h.pauseButton = Make.Button("PauseButton", p, new Vector3(8.2f, 4.3f, 0));
        h.lightningButton = Make.Button("LightningButton", p, new Vector3(8.2f, -4.3f, 0));
        lc.comboScript = Make.Add<ComboAnimation>("ComboAnimation", p);
        lc.comboScript.comboText = Make.Text("ComboText", lc.comboScript.transform, Vector3.zero);

        // One text per word of "newHighScore".
        NewHighScoreAnimation hs = Make.Add<NewHighScoreAnimation>("NewHighScore", hud, new Vector3(0, 9, 0));
        hs.lettersParent = Make.Obj("Letters", hs.transform);
        hs.highScoreLetters = new CCText[3];
        // Word texts at x -3, 0 and 3; the particle emitters sit at x -6 and 6.
        for (int i = 0; i < 3; i++) hs.highScoreLetters[i] = Make.Text("HighScoreWord" + i, hs.lettersParent.transform, new Vector3(3 * i - 3, 0, 0));
        hs.hsParticlesLeft = Particles("ParticlesLeft", hs.transform, -6);
        hs.hsParticlesRight = Particles("ParticlesRight", hs.transform, 6);
        hs.lettersParent.SetActive(false);
        hs.gameObject.SetActive(false);
        h.newHighScore = hs;
        // The panel, the letters and the whole high-score animation all start hidden.
        h.panel.SetActive(false);
        return h;
    }

    static ParticleSystem Particles(string name, Transform parent, float x)
    {
        GameObject go = Make.Obj(name, parent, new Vector3(x, 0, 0));
        go.AddComponent<Renderer>().material = Make.Mat(name);
        return go.AddComponent<ParticleSystem>();
    }

    // n nodes, the portal at node portal, the next module's place after the last node.
    static Module Mod(string name, int n, int portal, ZONE_TYPE zone, string next, string easy, string transition)
    {
        Module m = Make.Add<Module>(name);
        m.zone = zone;
        // Each list is split twice, so the first and second variants get separate arrays holding
        // the same names.
        m.possibleNextModules = next.Split(',');
        m.possibleNextModules2 = next.Split(',');
        m.possibleEasyNextModules = easy.Split(',');
        m.possibleEasyNextModules2 = easy.Split(',');
        m.restartModule = "GrassRestart";
        m.transitionModule = transition;
        m.pathNodes = new PathNode[n];
        for (int i = 0; i < n; i++)
        {
            // Node i sits at x 0.5·i with lanes Lane0 to Lane2 at z 0.5, 0 and -0.5; for n 80 the
            // nodes run from x 0 to 39.5 and the next module goes at x 40.
            m.pathNodes[i] = Make.Add<PathNode>("Node" + i, m.transform, new Vector3(i * .5f, 0, 0));
            for (int l = 0; l < 3; l++) Make.Add<Waypoint>("Lane" + l, m.pathNodes[i].transform, new Vector3(0, 0, .5f - .5f * l));
        }
        m.nextModulePosition = Make.Obj("NextModulePosition", m.transform, new Vector3(n * .5f, 0, 0));
        // The portal gate for portal 20 stands at x 10 and holds the module's own next-module
        // position.
        PathTaken p = Make.Add<PathTaken>("Portal", m.transform, new Vector3(portal * .5f, 0, 0));
        Gate(p.gameObject);
        p.nextModulePosition = m.nextModulePosition;
        // All three arrays share one empty array; Prefab gives each its own later, and the start
        // module keeps them empty.
        m.powerUpSpots = m.powerDownSpots = m.yellowCherries = new GameObject[0];
        return m;
    }

    // Across all lanes, tall enough that a jump still crosses it.
    static void Gate(GameObject go)
    {
        // Centred 1 up and 4 high, it spans y -1 to 3; 2 wide in z, it covers lanes z -0.5 to 0.5;
        // it is 0.2 thick along the run.
        Make.Box(go, new Vector3(0, 1, 0), new Vector3(.2f, 4, 2));
    }

    // Cherries, power spots and a treasure box; with obstacles: a collision on the right lane and a
    // gap (dummy left lane) on the left one, else a melon.
    static GameObject Prefab(Module m, bool obstacles)
    {
        // Cherries on the middle lane at nodes 4 to 15 and on the left lane at nodes 30 to 37.
        for (int i = 4; i < 16; i++) Put<Cherry>(m, i, 1);
        for (int i = 30; i < 38; i++) Put<Cherry>(m, i, 0);
        // Power-ups at nodes 26 and 28, power-downs at 56 and 58, all on the middle lane.
        m.powerUpSpots = new[] { Power(m, 26, PowerUp.Kind.MAGNET), Power(m, 28, PowerUp.Kind.SHIELD) };
        m.powerDownSpots = new[] { Power(m, 56, PowerUp.Kind.MIST), Power(m, 58, PowerUp.Kind.DRUNK) };
        Put<Cherry>(m, 44, 1).type = CherryType.GREEN;
        m.yellowCherries = new GameObject[5];
        // Five yellow cherries at nodes 62 to 66, kept in yellowCherries in that order.
        for (int i = 0; i < 5; i++)
        {
            Cherry c = Put<Cherry>(m, 62 + i, 1);
            c.type = CherryType.YELLOW;
            m.yellowCherries[i] = c.gameObject;
        }
        // The box floats at y 1 over node 34; its 0.2 cube is then widened to 1 by 0.4 by 0.3.
        Put<TreasureBox>(m, 34, 1, 1).collider.size = new Vector3(1, .4f, .3f);
        if (obstacles)
        {
            Put<Obstacle>(m, 40, 2);
            // A right-lane obstacle at node 40; the one at node 50 is on the left lane at ground
            // level with the FallForward death.
            Put<Obstacle>(m, 50, 0, 0).deathType = DeathType.FallForward;
            // GetChild(0) is Lane0 because Mod adds lanes in order, so nodes 48 to 55 give a
            // left-lane gap from x 24 to 27.5.
            for (int i = 48; i < 56; i++) m.pathNodes[i].transform.GetChild(0).GetComponent<Waypoint>().isDummy = true;
        }
        else Put<Melon>(m, 50, 1);
        return Make.Prefab(m.gameObject);
    }

    static GameObject Power(Module m, int node, PowerUp.Kind kind)
    {
        PowerUp p = Put<PowerUp>(m, node, 1);
        p.kind = kind;
        return p.gameObject;
    }

    static T Put<T>(Module m, int node, int lane, float y = .15f) where T : Component
    {
        // Node and lane map as in Mod, default height 0.15, with a 0.2 trigger cube; e.g. node 40
        // lane 2 gives (20, 0.15, -0.5).
        T c = Make.Add<T>(typeof(T).Name, m.transform, new Vector3(node * .5f, y, .5f - .5f * lane));
        Make.Box(c.gameObject, Vector3.zero, new Vector3(.2f, .2f, .2f));
        return c;
    }

    // The safe starting module: tutorial steps every 6 units and what they teach.
    static GameObject StartModule()
    {
        // 100 nodes, portal at node 20, first followed by GrassEasy or GrassStraight.
        Module m = Mod("StartModule", 100, 20, ZONE_TYPE.GRASS, "GrassEasy,GrassStraight", EASY, "GrassToCave");
        for (int i = 0; i < 6; i++)
        {
            // Step i at x 1 + 6i, so 1, 7, 13, 19, 25 and 31, each a full-width gate named after
            // its TutorialParts value.
            TutorialStep s = Make.Add<TutorialStep>("Tutorial" + (TutorialParts)i, m.transform, new Vector3(1 + 6 * i, 0, 0));
            s.part = (TutorialParts)i;
            Gate(s.gameObject);
        }
        // Cherries on the middle lane at nodes 4 to 11, left 16 to 23, right 28 to 35; then a box
        // at 44 and a melon at 56.
        for (int i = 4; i < 12; i++) Put<Cherry>(m, i, 1);
        for (int i = 16; i < 24; i++) Put<Cherry>(m, i, 0);
        for (int i = 28; i < 36; i++) Put<Cherry>(m, i, 2);
        Put<TreasureBox>(m, 44, 1, 1).collider.size = new Vector3(1, .4f, .3f);
        Put<Melon>(m, 56, 1);
        // A 90° turn about y maps local +x to world -z, so the run heads the way the bugs face
        // from the origin.
        m.transform.rotation = Quaternion.Euler(0, 90, 0);
        return m.gameObject;
    }
}
