// Host side (stand-in for the Unity editor's scenes): small helpers the level builders use to
// make objects in code. Placeholder art only: blank clips, materials and one font.
using UnityEngine;

static class Make
{
    public static CCFont font = new CCFont();

    // An object at a local position under parent (or at world position when parent is null).
    public static GameObject Obj(string name, Transform parent = null, Vector3 pos = default(Vector3))
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent;
        go.transform.localPosition = pos;
        return go;
    }

    public static T Add<T>(string name, Transform parent = null, Vector3 pos = default(Vector3)) where T : Component
    {
        return Obj(name, parent, pos).AddComponent<T>();
    }

    // A text object: CCText with a Renderer, the placeholder font and a starting text.
    public static CCText Text(string name, Transform parent, Vector3 pos, string text = "")
    {
        GameObject go = Obj(name, parent, pos);
        go.AddComponent<Renderer>().material = Mat(name);
        CCText t = go.AddComponent<CCText>();
        t.Font = font;
        t.Text = text;
        return t;
    }

    // A tappable object: a box collider of the given size (a trigger, so it never blocks the run).
    public static GameObject Button(string name, Transform parent, Vector3 pos, float w = 1, float h = 1)
    {
        GameObject go = Obj(name, parent, pos);
        Box(go, Vector3.zero, new Vector3(w, h, 1));
        return go;
    }

    public static Collider Box(GameObject go, Vector3 center, Vector3 size)
    {
        Collider c = go.AddComponent<Collider>();
        c.isTrigger = true;
        c.center = center;
        c.size = size;
        return c;
    }

    public static AudioClip Clip(string name)
    {
        AudioClip c = new AudioClip();
        c.name = name;
        return c;
    }

    public static AudioClip[] Clips(string name, int count)
    {
        AudioClip[] a = new AudioClip[count];
        for (int i = 0; i < count; i++) a[i] = Clip(name + i);
        return a;
    }

    public static Material Mat(string name)
    {
        Material m = new Material();
        m.name = name;
        return m;
    }

    // A prefab: built like any object, then kept inactive so only its copies run.
    public static GameObject Prefab(GameObject go)
    {
        go.SetActive(false);
        return go;
    }
}

// References that the builders of the Game level hand to each other.
class World
{
    public Camera mainCamera;       // tagged "MainCamera", with CameraFlollow
    public Camera hudCam;           // orthographic "HudCam" at (0, 0, -10) looking along +z
    public Transform hud;           // parent of the HUD and title widgets, in front of hudCam
    public LevelController levelController;
    public CharacterControl characterControl;
    public Character character;     // the bug shown at start (bug1)
    public TitleMain titleMain;
    public GameHud gameHud;
}
