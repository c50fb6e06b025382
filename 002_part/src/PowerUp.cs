using UnityEngine;

/// <summary>
/// Balance values, read from balance.xml by BalanceLoaderOperations (the defaults below hold until
/// then), and the power-up pickup placed on module prefabs.
/// </summary>
public class PowerUp : Pickup
{
	public enum Kind { MAGNET, SHIELD, MIST, DRUNK }
	public Kind kind;

	// Durations in seconds.
	public static float MAGNET_DURATION = 10f;
	public static float LIGHTNING_DURATION = 5f;
	public static float SHIELD_DURATION = 10f;
	public static float MIST_DURATION = 6f;
	public static float DRUNK_DURATION = 6f;
	// Seconds before the end at which the almost-complete callback is sent.
	public static float ALMOST_COMPLETE_TIME = 2f;

	public static int GREEN_CHERRY_AMOUNT = 10;
	public static int YELLOW_CHERRY_AMOUNT = 5;
	// Distance from which yellow cherries show.
	public static float YELLOW_CHERRY_START = 500f;
	public static float TURBO_RECHARGE_TIME = 30f;
	// Least distance between two power-ups, and between two power-downs.
	public static float MIN_POWER_UP_DISTANCE = 100f;
	public static float MIN_POWER_DOWN_DISTANCE = 100f;
	public static float MAGNET_RADIUS = 3f;
	// Scratch card: price in melons when not free, and the cherry prize.
	public static int SCRATCH_CARD_PRICE = 1;
	public static int SCRATCH_CARD_CHERRIES = 500;

	// One step per upgrade id: an upgrade changes its value by level x step.
	public static float UPDATE_MAGNET_DURATION = 2f;
	public static int UPDATE_SAVE_ME_COST = 1;
	public static float UPDATE_LIGHTNING_DURATION = 1f;
	public static int UPDATE_GREEN_CHERRY_AMOUNT = 5;
	public static float UPDATE_YELLOW_CHERRY_START = 50f;
	public static int UPDATE_YELLOW_CHERRY_AMOUNT = 2;
	public static float UPDATE_DRUNK_DURATION_DECREASE = 0.5f;
	public static float UPDATE_MIST_DURATION_DECREASE = 0.5f;
	public static float UPDATE_TURBO_RECHARGE_DECREASE = 3f;

	// Magnet and shield are power-ups, mist and drunk power-downs.
	protected override void take(LevelController level)
	{
		switch (kind)
		{
			case Kind.MAGNET: level.gotMagnet(); level.gotPowerUp(); break;
			case Kind.SHIELD: level.gotShield(); level.gotPowerUp(); break;
			case Kind.MIST: level.gotMist(); level.gotPowerDown(); break;
			case Kind.DRUNK: level.gotDrunken(); level.gotPowerDown(); break;
		}
	}
}
