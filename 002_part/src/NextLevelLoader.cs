using UnityEngine;

public class NextLevelLoader : MonoBehaviour {
    private AsyncOperation async;
    public GameObject bar;
    float lastProgress;
    bool loading;

    /**
     * Public methods
     * */
    public void startLoading() {
        async = Application.LoadLevelAsync(Scenes.GAME);
        loading = true;
    }
    /**
     * Private methods
     * */
    //update the progress bar while the level is loading
    void Update() {
        // Checking loading first keeps async from being read before startLoading sets it. Because
        // progress must rise, the bar only ever grows.
        if (loading && !async.isDone && async.progress > lastProgress) {
            bar.transform.localScale = new Vector3(async.progress, 1, 1);
            lastProgress = async.progress;
        }
    }
	
}
