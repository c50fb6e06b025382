/*
 * Flaps a wing without end: two 0.1-second local z-rotation tweens start each other through their
 * onComplete callbacks. Both targets are offsets from the rotation read in Awake, so with a
 * starting z of 10 and inverted 1 the wing swings between 40 and -20 degrees, and inverted -1
 * swaps the two targets.
 */
using UnityEngine;
using System.Collections;

public class ButterflyWing : MonoBehaviour {
    public int inverted = 1;
    Vector3 defRot;

    void Awake() {
        defRot = transform.rotation.eulerAngles;
        goDown();
    }

    private void goDown() {
        Hashtable h = new Hashtable();
        h.Add("z", defRot.z + inverted * 30f);
        h.Add("time", .1f);
        h.Add("easetype", "linear");
        h.Add("islocal", true);
        h.Add("onComplete", "onGoDownDone");
        h.Add("onCompleteTarget", gameObject);

        iTween.RotateTo(gameObject, h);
    }
    void onGoDownDone() {
        goUp();
    }
    private void goUp() {
        Hashtable h = new Hashtable();
        h.Add("z", defRot.z - inverted * 30f);
        h.Add("time", .1f);
        h.Add("easetype", "linear");
        h.Add("islocal", true);
        h.Add("onComplete", "onGoUpDone");
        h.Add("onCompleteTarget", gameObject);

        iTween.RotateTo(gameObject, h);
    }
    void onGoUpDone() {
        goDown();
    }
}
