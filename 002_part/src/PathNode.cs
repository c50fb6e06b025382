using UnityEngine;

/// <summary>
/// A node of a module's path: its three lanes (left, middle, right) are its first three children.
/// </summary>
public class PathNode : MonoBehaviour
{
	Waypoint[] lanes;

	public Waypoint[] getNode()
	{
		if (lanes == null)
		{
			lanes = new Waypoint[3];
			for (int i = 0; i < 3; i++) lanes[i] = transform.GetChild(i).GetComponent<Waypoint>();
		}
		return lanes;
	}
}
