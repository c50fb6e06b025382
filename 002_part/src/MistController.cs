/*
 * Static calls reach the one registered instance, whose PowerTimer show hook turns the mist object
 * on at begin and off on stop or timeout.
 */
using UnityEngine;

/// <summary>
/// Mist timer: the mist overlay shows while it lasts.
/// </summary>
public class MistController : PowerTimer
{
	public static MistController instance;
	public GameObject mist;

	void Awake()
	{
		if (instance)
		{
			print("Only one instance of the MistController script in a scene is allowed");
			return;
		}
		instance = this;
	}

	public static void gotMist(string complete, GameObject target)
	{
		// Upgrades shorten it: by default 6 s minus 0.5 s per level, so level 2 gives 5 s, and no
		// almost-complete callback is passed.
		instance.begin(PowerUp.MIST_DURATION - Configuration.upgrade(Upgrades.MIST_DURATION_DECREASE) * PowerUp.UPDATE_MIST_DURATION_DECREASE, complete, null, target);
	}

	public static void pauseMist(bool status)
	{
		instance.pause(status);
	}

	public static void stopMist()
	{
		instance.stop();
	}

	protected override void show(bool status)
	{
		mist.SetActive(status);
	}
}
