using UnityEngine;

/// <summary>
/// One lane of a PathNode; a dummy lane does not exist there (a gap).
/// </summary>
public class Waypoint : MonoBehaviour
{
	public bool isDummy;

	public Vector3 position
	{
		get { return transform.position; }
	}
}
