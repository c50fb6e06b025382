using UnityEngine;

/// <summary>
/// Placed high above a lane, so only a jump reaches it; its prize comes at the end of the run.
/// </summary>
public class TreasureBox : Pickup
{
	protected override void take(LevelController level)
	{
		level.treasureBoxes++;
	}
}
