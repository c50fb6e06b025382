/*
 * Provides a per-frame tilt direction through the static tiltDirection. In the editor or web
 * player it reads the Horizontal and Vertical input axes; elsewhere it reads a low-pass filtered
 * accelerometer. Update recomputes dir every frame and callers read it through instance, so a
 * TiltUtils must have run Awake first.
 */
using UnityEngine;

public class TiltUtils : MonoBehaviour {

	//--------------
	// VARIABLES
	//--------------

	public static TiltUtils instance;		
	
	// how much smoothing should we do
	public float sensitivity = 0.1f;	
	
	// stores last results of frame
	private Vector3 lowPassValue = Vector3.zero;	

	private Vector3 dir;
	
	//--------------
	// LIFE CYCLE
	//--------------

	void Awake(){
		if (instance)
		{
			print("Only one instance of the TiltUtils script in a scene is allowed");
			return;
		}
			
		instance = this;
	}
	void Start(){
		// Seeds the filter with the current reading so it does not start from zero.
		lowPassValue = Input.acceleration;
	}
	void Update(){
		
		// reset
		dir = Vector3.zero;
		
		if(Application.isEditor || Application.isWebPlayer)
		{
			// use the horizontal value
			dir.x = Input.GetAxis("Horizontal");
			dir.y = Input.GetAxis("Vertical");
		}
		else
		{
			// use the accelerometer
			dir.x = LowPassFilterAccelerometer().x;
			// Each call advances lowPassValue, so x and y come from two successive filter steps
			// within the same frame.
			dir.y = LowPassFilterAccelerometer().y;
		}
	}
	public static Vector3 tiltDirection(){
		return tiltDirection(true);
	}
	public static Vector3 tiltDirection(bool normalized){
		// Only vectors longer than 1 are scaled down: (1, 1) becomes about (0.707, 0.707), while
		// (0.5, 0) is returned unchanged. z is always 0.
		if (normalized && instance.dir.sqrMagnitude > 1)
			return instance.dir.normalized;
		else	
			return instance.dir;
		
	}	
	private Vector3 LowPassFilterAccelerometer()	
	{
		// sensitivity is the Lerp fraction. With 0.1, a filter at 0 and a steady reading of 1
		// moves to 0.1, then to 0.19.
		lowPassValue = Vector3.Lerp(lowPassValue, Input.acceleration, sensitivity);
		return lowPassValue;
	}
}
