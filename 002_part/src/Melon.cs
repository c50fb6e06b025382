/*
 * Gives the level one melon when the player touches it.
 */
using UnityEngine;

public class Melon : Pickup
{
	protected override void take(LevelController level)
	{
		level.gotMelon(1);
	}
}
