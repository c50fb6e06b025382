// The host's part (stand-in for the Unity player and the game's scenes, which are not written as
// files): registers the three levels in build order, builds each in code, runs frames and reads
// typed commands from standard input. It holds no game logic.
using System;
using System.Globalization;
using UnityEngine;
using Object = UnityEngine.Object;

static class Program
{
    static int Main(string[] args)
    {
        // Editor mode is on only when an argument is exactly --editor.
        Player.isEditor = Array.IndexOf(args, "--editor") >= 0;
        Levels.Register();
        Player.LoadFirstLevel();
        string line;
        // One command per line, until input ends or a command leads to a quit request.
        while (!Player.quitRequested && (line = Console.ReadLine()) != null)
            Commands.Run(line);
        // Input ended with no quit command, so a quit is asked for before the player shuts down.
        if (!Player.quitRequested) Application.Quit();
        Player.Quit();
        return 0;
    }
}

static class Levels
{
    public static void Register()
    {
        Player.AddLevel("TheZero", () => Make.Add<TheZero>("TheZero"));
        Player.AddLevel("TheFirst", DataParts.BuildTheFirst);
        Player.AddLevel("Game", () => BuildGame());
    }

    public static World BuildGame()
    {
        // Cameras and the HUD root are made first because the part builders read them from the
        // World.
        World w = new World();
        GameObject main = Make.Obj("Main Camera", null, new Vector3(0, 1, 2));
        main.tag = "MainCamera";
        w.mainCamera = main.AddComponent<Camera>();
        GameObject hud = Make.Obj("HudCam", null, new Vector3(0, 0, -10));
        w.hudCam = hud.AddComponent<Camera>();
        // Orthographic size 5 shows y from -5 to 5 around HudCam, the frame the HUD and popup
        // layouts are placed in.
        w.hudCam.orthographic = true;
        w.hudCam.orthographicSize = 5;
        w.hud = Make.Obj("Hud").transform;
        DataParts.Build(w);
        RunParts.Build(w);
        TitleParts.Build(w);
        ScreenParts.Build(w);
        return w;
    }
}

// The typed commands of the README, one a line.
static class Commands
{
    public static void Run(string line)
    {
        // At most two pieces: the command word and the rest, e.g. "tilt 0.5 -1" gives "tilt" and
        // "0.5 -1".
        string[] p = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0) return;
        string arg = p.Length > 1 ? p[1].Trim() : "";
        switch (p[0])
        {
            // Invariant culture makes a dot the decimal mark on any system; a malformed number
            // throws.
            case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
            case "tap": Tap(arg); break;
            case "swipe": Swipe(arg); break;
            // Any argument is ignored: key always queues Escape, then runs a few frames so it is
            // read.
            case "key": Player.QueueKey(KeyCode.Escape); Wait(0.05f); break;
            case "tilt":
                // Needs two numbers split by a single space; x and y feed both input axes and the
                // accelerometer, with z 0.
                string[] xy = arg.Split(' ');
                float x = float.Parse(xy[0], CultureInfo.InvariantCulture), y = float.Parse(xy[1], CultureInfo.InvariantCulture);
                Player.SetAxis("Horizontal", x);
                Player.SetAxis("Vertical", y);
                Player.SetAcceleration(new Vector3(x, y, 0));
                Wait(0.05f);
                break;
            case "notify": EtceteraAndroid.deliverNotification(arg); break;
            case "show": Console.Write(Show()); break;
            case "quit": Application.Quit(); break;
            default: Console.WriteLine("unknown command: " + p[0]); break;
        }
    }

    public static void Wait(float seconds)
    {
        // Steps 1/60 s per frame, so wait 1 runs about 60 frames; zero or less runs none, and a
        // quit request stops it early.
        for (float t = 0; t < seconds && !Player.quitRequested; t += 1f / 60) Player.Frame();
    }

    // The active object of that name nearest to HudCam, or null.
    public static GameObject Find(string name)
    {
        GameObject found = null;
        // HudCam sits at z -10 looking along +z, so the smallest world z is the closest; ties keep
        // the first one found.
        foreach (Transform t in Object.FindObjectsOfType(typeof(Transform)))
            if (t.name == name && (found == null || t.position.z < found.transform.position.z)) found = t.gameObject;
        return found;
    }

    public static bool Tap(string name)
    {
        GameObject go = Find(name);
        if (go == null) { Console.WriteLine("no active object " + name); return false; }
        // Projects through HudCam to screen pixels and queues a press and a release on that same
        // spot.
        Vector3 s = Utils.getCamera("HudCam").WorldToScreenPoint(go.transform.position);
        Player.QueueTouch(new Vector2(s.x, s.y), TouchPhase.Began);
        Player.QueueTouch(new Vector2(s.x, s.y), TouchPhase.Ended);
        Wait(0.1f);
        return true;
    }

    public static void Swipe(string dir)
    {
        Vector2 from = new Vector2(Screen.width / 2, Screen.height / 2);
        // Starts from the screen centre and moves 100 pixels; any word other than left, right or
        // up swipes down.
        Vector2 d = dir == "left" ? new Vector2(-100, 0) : dir == "right" ? new Vector2(100, 0) : dir == "up" ? new Vector2(0, 100) : new Vector2(0, -100);
        Player.QueueTouch(from, TouchPhase.Began);
        Player.QueueTouch(from + d, TouchPhase.Moved);
        Player.QueueTouch(from + d, TouchPhase.Ended);
        Wait(0.1f);
    }

    public static string Show()
    {
        var sb = new System.Text.StringBuilder();
        // Every non-empty CCText with its newlines flattened, then each Player-tagged object with
        // its position and the current lane.
        foreach (CCText t in Object.FindObjectsOfType(typeof(CCText)))
            if (!string.IsNullOrEmpty(t.Text)) sb.Append(t.name).Append(": ").Append(t.Text.Replace("\n", " ")).Append('\n');
        foreach (Transform t in Object.FindObjectsOfType(typeof(Transform)))
            if (t.tag == "Player") sb.Append("Player at ").Append(t.position).Append(" lane ").Append(LevelController.getCurrentPath()).Append('\n');
        return sb.ToString();
    }
}
