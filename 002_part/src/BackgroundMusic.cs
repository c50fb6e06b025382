using UnityEngine;

public class BackgroundMusic : MonoBehaviour {
    public static BackgroundMusic instance;
    public AudioClip menuMusic;
    public AudioClip playingMusic;
    /**
     * Private methods
     * */
    void Awake() {
        // This runs before the duplicate check; a second copy is destroyed there, so only the first
        // survives scene loads and becomes instance.
        DontDestroyOnLoad(gameObject);

        if (instance) {
            print("Only one instance of the BackgroundMusic script in a scene is allowed");
            Destroy(gameObject);
            return;
        }

        instance = this;
    }

    public void startMenuMusic() {
        audio.clip = menuMusic;
        audio.Play();
    }
    public void startPlayMusic() {
        audio.clip = playingMusic;
        audio.Play();
    }
    public void stopMusic() {
        audio.Stop();
    }
    /// <summary>
    /// true pauses; false resumes through Play.
    /// </summary>
    public void pauseMusic(bool status) {
        if (status) audio.Pause();
        else audio.Play();
    }
}
