/*
 * Moves nextButtonEffect around a square in local space without end: each tween's completion
 * callback starts the next leg, and the last leg chains back to moveToRight.
 */
using UnityEngine;
using System.Collections;

public class NextButtonEffect : MonoBehaviour {

	public GameObject nextButtonEffect;
	
	
	// Use this for initialization
	void Start () {
		moveToRight();
	}
	
	/// <summary>
	/// Each leg offsets from the local position read when it starts. The path is a 1.8-unit square
	/// traced right, down, left, then up, at 0.3 s per side, which makes 1.2 s per lap.
	/// </summary>
	void moveToRight(){
		iTween.MoveTo(nextButtonEffect, 
			new Hashtable(){
			{"x",nextButtonEffect.transform.localPosition.x+1.8},
			{"islocal",true},
			{"time",0.3f},
			{"easetype","linear"},
			{"onComplete","onMovedToRight"},
			{"onCompleteTarget",gameObject}
			});
	}
	
	void onMovedToRight(){
		iTween.MoveTo(nextButtonEffect, 
			new Hashtable(){
			{"y",nextButtonEffect.transform.localPosition.y-1.8},
			{"time",0.3f},
			{"islocal",true},
			{"easetype","linear"},
			{"onComplete","onMovedToBottom"},
			{"onCompleteTarget",gameObject}
			});
	}
	
	void onMovedToBottom(){
		iTween.MoveTo(nextButtonEffect, 
			new Hashtable(){
			{"x",nextButtonEffect.transform.localPosition.x-1.8},
			{"time",0.3f},
			{"islocal",true},
			{"easetype","linear"},
			{"onComplete","onMovedToLeft"},
			{"onCompleteTarget",gameObject}
			});
	}
	
	void onMovedToLeft(){
		iTween.MoveTo(nextButtonEffect, 
			new Hashtable(){
			{"y",nextButtonEffect.transform.localPosition.y+1.8},
			{"time",0.3f},
			{"islocal",true},
			{"easetype","linear"},
			{"onComplete","moveToRight"},
			{"onCompleteTarget",gameObject}
			});
	}
}
