using UnityEngine;

/// <summary>
/// A cherry: red counts 1, yellow and green their amounts from PowerUp and the upgrades. While the
/// magnet is on, a cherry within its radius flies to the player.
/// </summary>
public class Cherry : Pickup
{
	public CherryType type;
	const float FLY_SPEED = 15f;
	Vector3 home;
	bool pulled;

	protected override void take(LevelController level)
	{
		int amount = 1;
		if (type == CherryType.YELLOW) amount = PowerUp.YELLOW_CHERRY_AMOUNT + Configuration.upgrade(Upgrades.YELLOW_CHERRY_AMOUNT) * PowerUp.UPDATE_YELLOW_CHERRY_AMOUNT;
		if (type == CherryType.GREEN) amount = PowerUp.GREEN_CHERRY_AMOUNT + Configuration.upgrade(Upgrades.GREEN_CHERRY_AMOUNT) * PowerUp.UPDATE_GREEN_CHERRY_AMOUNT;
		level.gotCherry(amount, type);
	}

	void Update()
	{
		LevelController level = LevelController.instance;
		if (level.paused || !pulled && !MagnetContoller.instance.on) return;
		Vector3 toPlayer = level.character.transform.position + new Vector3(0, .15f, 0) - transform.position;
		if (!pulled)
		{
			if (toPlayer.magnitude > PowerUp.MAGNET_RADIUS) return;
			home = transform.localPosition;
			pulled = true;
		}
		float step = FLY_SPEED * Time.deltaTime;
		transform.position += toPlayer.magnitude <= step ? toPlayer : toPlayer.normalized * step;
	}

	public override void reset()
	{
		if (pulled) transform.localPosition = home;
		pulled = false;
		base.reset();
	}
}
