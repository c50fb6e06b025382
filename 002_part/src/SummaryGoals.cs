using UnityEngine;

/// <summary>
/// The summary's goal widgets, filled with the current goals and the run's values.
/// </summary>
public class SummaryGoals : MonoBehaviour
{
	public Goal[] goals;

	public void setupGoals()
	{
		LevelController lc = LevelController.instance;
		for (int i = 0; i < goals.Length; i++)
		{
			if (GoalsData.CURRENT_GOAL_IDS[i] != null)
			{
				goals[i].id = GoalsData.CURRENT_GOAL_IDS[i];
				goals[i].updateData(true, (int)lc.distancePassed, lc.cherries, lc.redCherries, lc.greenCherries, lc.magnets, lc.usedMelons, lc.usedFlashes, (int)lc.maxDistanceNoCherries, lc.maxCombos);
			}
			else
			{
				goals[i].enable(false);
			}
		}
	}
}
