using System.Collections;

public static class LevelUtils
{
	// 1 + the number of goal levels, from level 1 on, whose goals are all passed.
	public static int getRealLevel()
	{
		for (int level = 1; ; level++)
		{
			bool any = false;
			foreach (DictionaryEntry e in GoalsData.GOALS_DATA)
			{
				if ((int)((Hashtable)e.Value)["level"] != level) continue;
				if (!Configuration.passedGoal((string)e.Key)) return level;
				any = true;
			}
			if (!any) return level;
		}
	}

	public static int multiplier() { return getRealLevel(); }
	public static int score(int distance, int cherries) { return (distance + cherries) * multiplier(); }
}
