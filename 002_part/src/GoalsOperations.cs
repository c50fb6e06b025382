/*
 * Rebuilds GoalsData.GOALS_DATA from the goals XML asset, one Hashtable per goal element, then
 * selects the current level's goals from it.
 */
using System.Collections;
using System.Xml;
using UnityEngine;

public class GoalsOperations : MonoBehaviour
{
	// Reads Resources/goals.xml: <goals><goal id level run action type target description/>...</goals>
	public void loadGoalsDataXML()
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(((TextAsset)Resources.Load("goals")).text);
		GoalsData.GOALS_DATA.Clear();
		foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("goal"))
		{
			Hashtable g = new Hashtable();
			g["run"] = e.GetAttribute("run");
			g["action"] = e.GetAttribute("action");
			g["type"] = e.GetAttribute("type");
			g["target"] = int.Parse(e.GetAttribute("target"));
			g["level"] = int.Parse(e.GetAttribute("level"));
			g["description"] = e.GetAttribute("description");
			// The count before the insert gives file order 0, 1, 2 and so on. A repeated id
			// replaces its entry without growing the count, so indices can then repeat.
			g["index"] = GoalsData.GOALS_DATA.Count;
			GoalsData.GOALS_DATA[e.GetAttribute("id")] = g;
		}
		GoalsData.setupCurrentGoals();
	}
}
