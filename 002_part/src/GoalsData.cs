using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Goals read from goals.xml: id -> Hashtable of "run" (single|multiple), "action", "type",
/// "target" and "level" (ints), "description" (text key) and "index" (order in the file).
/// </summary>
public static class GoalsData
{
	public static Hashtable GOALS_DATA = new Hashtable();
	public static string[] CURRENT_GOAL_IDS = new string[3];

	// The real level's goals in file order; null where the level has fewer.
	public static void setupCurrentGoals()
	{
		int level = LevelUtils.getRealLevel();
		List<string> ids = new List<string>();
		foreach (DictionaryEntry e in GOALS_DATA)
			if ((int)((Hashtable)e.Value)["level"] == level) ids.Add((string)e.Key);
		ids.Sort((a, b) => (int)((Hashtable)GOALS_DATA[a])["index"] - (int)((Hashtable)GOALS_DATA[b])["index"]);
		for (int i = 0; i < CURRENT_GOAL_IDS.Length; i++)
			CURRENT_GOAL_IDS[i] = i < ids.Count ? ids[i] : null;
	}
}
