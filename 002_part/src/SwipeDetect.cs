/*
 * Turns the first touch into at most one swipe per touch and broadcasts it through the static
 * swipeEvent. Began records where and when the touch started. Moved compares the current position
 * against those values, trying a vertical swipe first and a horizontal one only if none has fired.
 * Ended or Canceled clears swiped so the next touch can fire again.
 */
using UnityEngine;
using System;

public class SwipeDetect : MonoBehaviour {

	public enum SwipeDirection {
		None,
		Up,
		Down,
		Left,
		Right
	}
	public float minSwipeDistH 		= 14.0f;		
	public float minSwipeDistV 		= 14.0f;		
	
	public float maxSwipeTime 		= 0.5f;		
	/// <summary>
	/// The comfort zones are fractions of screen size: on a screen 1080 pixels wide, 0.15384 allows
	/// about 166 pixels of sideways drift for a vertical swipe.
	/// </summary>
	public float comfortZoneRatioH	= 0.15384f;
	public float comfortZoneRatioV	= 0.15384f;

	/// <summary>
	/// The event is static, so subscribers receive swipes from every SwipeDetect instance.
	/// </summary>
	public static event Action< SwipeDirection > swipeEvent;

	private static SwipeDirection lastSwipe = SwipeDirection.None;

	float startTime;
	Vector2 startPos;
	bool swiped = false;

	void Update () {
		if(Input.touchCount>0) {
			// Only touch index 0 is read; further fingers are ignored.
			Touch touch = Input.GetTouch(0);

			switch (touch.phase)
			{
			case TouchPhase.Began:
				lastSwipe = SwipeDirection.None;
				startPos = touch.position;
				startTime = Time.time;
				break;
			case TouchPhase.Stationary:
				if(swiped && lastSwipe != SwipeDirection.None){
					lastSwipe = SwipeDirection.None;
				}

				break;
			case TouchPhase.Moved:
				if(swiped && lastSwipe != SwipeDirection.None){
					lastSwipe = SwipeDirection.None;
				}


				// The vertical test runs only while sideways drift stays inside the comfort zone
				// and no swipe has yet fired for this touch.
				if(Mathf.Abs(touch.position.x - startPos.x) < Screen.width * comfortZoneRatioH && !swiped) {

					float time = Time.time - startTime;
					float distance = (new Vector3(0,touch.position.y,0)-new Vector3(0,startPos.y,0)).magnitude;
					// Time is measured from Began, so a slow drag that reaches the distance after
					// maxSwipeTime never fires for that touch.
					if(time < maxSwipeTime && distance > minSwipeDistV){
						float direction = Mathf.Sign (touch.position.y - startPos.y);
						if(direction > 0)
						{
							lastSwipe = SwipeDirection.Up;
							if (swipeEvent != null)
								swipeEvent(SwipeDirection.Up);
						}
						else if(direction < 0)
						{
							// A downward swipe is reported as Right or Left by the sign of the
							// sideways drift, never as Down. Mathf.Sign returns 1 for 0, so a
							// perfectly straight downward swipe reports Right.
							float direction2 = Mathf.Sign (touch.position.x - startPos.x);
							if(direction2 > 0)
							{
								lastSwipe = SwipeDirection.Right;
								if (swipeEvent != null)
									swipeEvent(SwipeDirection.Right);
							}
							else if(direction2 < 0)
							{
								lastSwipe = SwipeDirection.Left;
								if (swipeEvent != null)
									swipeEvent(SwipeDirection.Left);
							}
						}
						// Set after any vertical swipe, so the horizontal test below and all later
						// Moved frames are skipped until the touch ends.
						swiped = true;
					}
				}
				// Reached with !swiped true only when no vertical swipe has fired during this
				// touch.
				if(Mathf.Abs(touch.position.y - startPos.y) < Screen.height * comfortZoneRatioV && !swiped) {

					float time = Time.time - startTime;
					float distance = (new Vector3(touch.position.x,0,0)-new Vector3(startPos.x,0,0)).magnitude;
					if(time < maxSwipeTime && distance > minSwipeDistH){
						float direction = Mathf.Sign (touch.position.x - startPos.x);
						if(direction > 0)
						{
							lastSwipe = SwipeDirection.Right;
							if (swipeEvent != null)
								swipeEvent(SwipeDirection.Right);
						}
						else if(direction < 0)
						{
							lastSwipe = SwipeDirection.Left;
							if (swipeEvent != null)
								swipeEvent(SwipeDirection.Left);
						}
						swiped = true;
					}
				}
				break;
			case TouchPhase.Ended:
			case TouchPhase.Canceled:
				if(lastSwipe != SwipeDirection.None){
					lastSwipe = SwipeDirection.None;
				}
				// Clearing swiped here is the only thing that re-arms detection for the next
				// touch.
				swiped 			= false;
				break;
			} // end switch
		}
		else{
			if(lastSwipe != SwipeDirection.None){
				lastSwipe = SwipeDirection.None;
			}
		}

	}

}
