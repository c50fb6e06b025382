/*
 * Startup object kept across scene loads. Start sets device and frame settings, mutes or unmutes
 * all audio from the sound preference, and counts the launch. It then loads goals, localization
 * and balance data, and begins loading the game scene through NextLevelLoader. On quit it adds
 * this session's running time to two stored totals and saves PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class TheFirst : MonoBehaviour {
    public NextLevelLoader nextLevelLoader;
    /**
     * Private methods
     * */
    IEnumerator Start() {
        DontDestroyOnLoad(gameObject);
        useGUILayout = false;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        Application.targetFrameRate = 60;
        AudioListener.volume = Configuration.soundIsOn() ? 1 : 0;

        // Increment app start
        Configuration.appLaunchCounter(Configuration.appLaunchCounter() + 1);

        // Load goals xml
        GoalsOperations goalsOps = GetComponent<GoalsOperations>();
        goalsOps.loadGoalsDataXML();

        Localizer localizer = GetComponent<Localizer>();
        // Waits for the localization coroutine to finish before the balance data and the scene
        // load begin.
        yield return StartCoroutine(localizer.loadLocalisationXML());

        BalanceLoaderOperations balance = GetComponent<BalanceLoaderOperations>();
        balance.loadBalanceDataXML();

        //start loading the next scene!
        nextLevelLoader.startLoading();
    }

    void OnApplicationQuit() {
        Configuration.skipTitleAnim(false);

        Configuration.timePurchase(Configuration.timePurchase() + Time.realtimeSinceStartup);
        Configuration.timeFromFirstStart(Configuration.timeFromFirstStart() + Time.realtimeSinceStartup);
        PlayerPrefs.Save();
    }
}
