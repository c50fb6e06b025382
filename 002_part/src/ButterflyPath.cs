/*
 * Moves the object along the iTween path named by pathName, facing its direction of travel, in an
 * endless linear loop of time seconds per lap. destroy halts the object's tweens and removes it
 * two seconds later.
 */
using UnityEngine;
using System.Collections;

public class ButterflyPath : MonoBehaviour {
    public string pathName;
    public int time;

    void Start() {
        startPathAnim();
    }
    private void startPathAnim() {
        Hashtable h = new Hashtable();
        h.Add("path", iTweenPath.GetPath(pathName));
        h.Add("movetopath", false);
        h.Add("orienttopath", true);
        h.Add("time", time);
        h.Add("easetype", "linear");
        h.Add("islocal", true);
        h.Add("looktime", .4);
        h.Add("lookahead", .1);
        h.Add("looptype", "loop");

        iTween.MoveTo(gameObject, h);
    }
    public void destroy() {
        iTween.Stop(gameObject, true);
        Destroy(gameObject, 2.0f);
    }
}
