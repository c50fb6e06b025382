using System.Collections;
using UnityEngine;

/// <summary>
/// One goal line: its description, the progress towards its target and a tick once passed.
/// </summary>
public class Goal : MonoBehaviour
{
	public string id;
	public CCText descriptionText;
	public CCText progressText;
	public GameObject tick;

	public void updateData(bool animate, int distance, int cherries, int redCherries, int greenCherries, int magnets, int usedMelons, int usedFlashes, int maxDistanceNoCherries, int maxCombos)
	{
		enable(true);
		Hashtable goal = GoalsData.GOALS_DATA[id] as Hashtable;
		string action = (string)goal["action"];
		string type = (string)goal["type"];
		int target = (int)goal["target"];
		int score = LevelUtils.score(distance, cherries);
		int value = 0;
		int stored = 0;
		if (action == "run")
		{
			value = type == "meters_no_cherries" ? maxDistanceNoCherries : distance;
			stored = Configuration.distanceMultipleRuns();
		}
		else if (action == "collect")
		{
			value = type == "cherries" ? cherries : type == "green_cherries" ? greenCherries : type == "magnets" ? magnets : redCherries;
			stored = type == "cherries" ? Configuration.cherriesMultipleRuns() : type == "green_cherries" ? Configuration.greenCherriesMultipleRuns() : Configuration.magnetsMultipleRuns();
		}
		else if (action == "use")
		{
			value = type == "melons" ? usedMelons : usedFlashes;
			stored = Configuration.flashesMultipleRuns();
		}
		else if (action == "score" || action == "beat")
		{
			value = score;
			stored = Configuration.scoreMultipleRuns();
		}
		else if (action == "combo")
			value = maxCombos;
		if (action == "beat")
			target = Configuration.highestScore();
		// Multi-run goals count the stored total of earlier runs. The summary (animate) comes after
		// the run has already been added to that total, so only the total counts there.
		if ((string)goal["run"] == "multiple")
			value = animate ? stored : stored + value;

		bool passed = Configuration.passedGoal(id);
		PopupManager.label(descriptionText, Localizer.getString((string)goal["description"], new string[] { goal["target"].ToString() }), false);
		PopupManager.label(progressText, (passed ? target : Mathf.Min(value, target)) + "/" + target, false);
		tick.SetActive(passed);
		if (passed && animate)
		{
			SoundManager.playCompletedGoal();
			iTween.ScaleFrom(tick, iTween.Hash("x", 0, "y", 0, "time", .5f, "easetype", "easeOutBack"));
		}
	}

	public void enable(bool status)
	{
		gameObject.SetActive(status);
	}
}
