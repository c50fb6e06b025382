using UnityEngine;

/// <summary>
/// Drunk timer: LevelController slows to DRUNK_SPEED and swaps left and right; stars spin over the
/// bug's head while it lasts.
/// </summary>
public class DrunkController : PowerTimer
{
	public static DrunkController instance;
	public static float DRUNK_SPEED = 3f;
	public SpinningObjects stars;

	public bool hasDrunk
	{
		get { return on; }
	}

	void Awake()
	{
		if (instance)
		{
			print("Only one instance of the DrunkController script in a scene is allowed");
			return;
		}
		instance = this;
	}

	public static void gotDrunk(string complete, GameObject target)
	{
		instance.begin(PowerUp.DRUNK_DURATION - Configuration.upgrade(Upgrades.DRUNK_DURATION_DECREASE) * PowerUp.UPDATE_DRUNK_DURATION_DECREASE, complete, null, target);
	}

	public static void pauseDrunk(bool status)
	{
		instance.pause(status);
	}

	public static void stopDrunk()
	{
		instance.stop();
	}

	protected override void show(bool status)
	{
		if (status)
		{
			stars.transform.parent = LevelController.instance.character.transform;
			stars.transform.localPosition = new Vector3(0, .4f, 0);
		}
		stars.gameObject.SetActive(status);
	}
}
