using UnityEngine;

/// <summary>
/// Magnet timer; while on, cherries near the player fly to it (see Cherry).
/// </summary>
public class MagnetContoller : PowerTimer
{
	public static MagnetContoller instance;

	void Awake()
	{
		if (instance)
		{
			print("Only one instance of the MagnetContoller script in a scene is allowed");
			return;
		}
		instance = this;
	}

	public static void gotMagnet(string complete, string almostComplete, GameObject target)
	{
		instance.begin(PowerUp.MAGNET_DURATION + Configuration.upgrade(Upgrades.MAGNET_DURATION) * PowerUp.UPDATE_MAGNET_DURATION, complete, almostComplete, target);
	}

	public static void pauseMagnet(bool status)
	{
		instance.pause(status);
	}

	public static void stopMagnet()
	{
		instance.stop();
	}
}
