/*
 * Lightning power-up timer driven through static calls on the one registered instance; the start
 * call works out its length from the stored upgrade level.
 */
using UnityEngine;

public class LightningController : PowerTimer
{
	public static LightningController instance;

	void Awake()
	{
		// A second copy only logs, and instance stays on the first one.
		if (instance)
		{
			print("Only one instance of the LightningController script in a scene is allowed");
			return;
		}
		instance = this;
	}

	public static void gotLightning(string complete, string almostComplete, GameObject target)
	{
		// With the default values this is 5 s plus 1 s per upgrade level, so level 3 lasts 8 s.
		instance.begin(PowerUp.LIGHTNING_DURATION + Configuration.upgrade(Upgrades.LIGHTNING_DURATION) * PowerUp.UPDATE_LIGHTNING_DURATION, complete, almostComplete, target);
	}

	public static void pauseLightning(bool status)
	{
		instance.pause(status);
	}

	public static void stopLightning()
	{
		instance.stop();
	}
}
