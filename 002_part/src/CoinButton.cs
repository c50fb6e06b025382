/*
 * Animates a coin button and opens the coin popup when it is tapped. Start records
 * Configuration.lastScreen, slides the button in from y 12 after 1.5 s, and starts the coin
 * spinning and bobbing. A tap hides the coin and stops its emitter and tweens. The popup's close
 * callback puts back the saved screen value and restarts the animation.
 */
using UnityEngine;
using System.Collections;

public class CoinButton : MonoBehaviour 
{
    public GameObject coinObject;
    public ParticleEmitter starsEffect;

    private string currentScene;

	// Use this for initialization
	void Start() 
    {
        // Saved here so that onCoinPopupClosed can put this value back once the popup closes.
        currentScene = Configuration.lastScreen();

        Hashtable h = new Hashtable();
        h.Add("time", .5f);
        h.Add("delay", 1.5f);
        h.Add("y", 12);
        h.Add("easeType", "easeOutBack");

        iTween.MoveFrom(gameObject, h);

        rotateCoin();

        InteractionUtils.addObject(gameObject, "onCoinButton", gameObject,Utils.getCamera("HudCam"));
	}

    public void enableAnimation(bool status)
    {
        if (status)
        {
            coinObject.SetActive(true);
            starsEffect.emit = true;
            rotateCoin();
        }
        else
        {
            coinObject.SetActive(false);
            starsEffect.emit = false;
            
            // Stops every iTween on the coin, which also ends the bob chain because its onComplete
            // callbacks never fire.
            iTween.Stop(coinObject);
        }
    }

    public void onCoinButton()
    {
        enableAnimation(false);

        SoundManager.playButton();

        PopupManager.instance.hudCam = Utils.getCamera("HudCam");
        PopupManager.instance.showCoinPopup("onCoinPopupClosed", gameObject, false);
    }
    public void onFreePopupClosed()
    {
        
    }
    public void onCoinPopupClosed()
    {
        print("Coin surprise closed!");
        Configuration.lastScreen(currentScene);
        enableAnimation(true);
    }

    /// <summary>
    /// RotateBy with y 1 gives one full turn about y every 3 seconds, repeated. Each call also
    /// starts a new bob chain.
    /// </summary>
    private void rotateCoin()
    {
        Hashtable h = new Hashtable();
        h.Add("time", 3.0f);
        h.Add("y", 1);
        h.Add("easeType", "linear");
        h.Add("loopType", "loop");

        iTween.RotateBy(coinObject, h);

        playCoinGoUp();
    }
    /// <summary>
    /// After a 3 s wait the coin rises 0.5 in 0.2 s, then onCoinGoneUp drops it 0.5 over 0.8 s with
    /// a bounce, and onCoinGoneDown starts the next cycle. Targets are read from the position at
    /// call time, so a local y of 0 goes to 0.5 and back to 0.
    /// </summary>
    void playCoinGoUp()
    {
        Hashtable h2 = new Hashtable();
        h2.Add("y", coinObject.transform.localPosition.y + .5f);
        h2.Add("time", 0.2f);
        h2.Add("delay", 3);
        h2.Add("islocal", true);
        h2.Add("easetype", "easeOutQuad");
        h2.Add("onComplete", "onCoinGoneUp");
        h2.Add("onCompleteTarget", gameObject);

        iTween.MoveTo(coinObject, h2);
    }

    void onCoinGoneUp()
    {
        playCoinGoDown();
    }

    void playCoinGoDown()
    {
        Hashtable h = new Hashtable();
        h.Add("y", coinObject.transform.localPosition.y - .5f);
        h.Add("time", 0.8f);
        h.Add("islocal", true);
        h.Add("easetype", "easeOutBounce");
        h.Add("onComplete", "onCoinGoneDown");
        h.Add("onCompleteTarget", gameObject);

        iTween.MoveTo(coinObject, h);
    }

    void onCoinGoneDown()
    {
        playCoinGoUp();
    }

    void OnDestroy()
    {
        InteractionUtils.removeObject(gameObject);
    }
}
