/*
 * Shield power-up timer with a fixed length that upgrades do not change; the renderer handed in at
 * start blinks from the almost-complete point until the end.
 */
using UnityEngine;

/// <summary>
/// Shield timer: the shield's renderer blinks from the almost-complete time to the end.
/// </summary>
public class ShieldController : PowerTimer
{
	public static ShieldController instance;
	Renderer shieldRenderer;

	public bool hasShield
	{
		// True from gotShield until the timer runs out or is stopped.
		get { return on; }
	}

	void Awake()
	{
		if (instance)
		{
			print("Only one instance of the ShieldController script in a scene is allowed");
			return;
		}
		instance = this;
	}

	public static void gotShield(Renderer shield, string complete, string almostComplete, GameObject target)
	{
		instance.shieldRenderer = shield;
		instance.begin(PowerUp.SHIELD_DURATION, complete, almostComplete, target);
	}

	public static void stopShield()
	{
		instance.stop();
	}

	protected override void almostComplete()
	{
		// Toggles every 0.1 s starting now, which gives about five flashes per second.
		InvokeRepeating("blink", 0, .1f);
	}

	protected override void show(bool status)
	{
		// Both start and stop cancel any blink and leave the renderer visible, so a blink caught
		// in its off state cannot leave the shield hidden.
		CancelInvoke();
		if (shieldRenderer) shieldRenderer.enabled = true;
	}

	void blink()
	{
		shieldRenderer.enabled = !shieldRenderer.enabled;
	}
}
