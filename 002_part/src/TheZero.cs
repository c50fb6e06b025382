using UnityEngine;

/// <summary>
/// Bootstrap scene that does nothing but start loading THE_FIRST.
/// </summary>
public class TheZero : MonoBehaviour {
    /**
     * Private methods
     * */
    void Start() {
        //start loading the next scene!
        Application.LoadLevelAsync(Scenes.THE_FIRST);
    }
}
