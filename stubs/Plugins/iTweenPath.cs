// Small working replacement of the iTweenPath named-path component, written from its callers (not its source).
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName;
	public List<Vector3> nodes = new List<Vector3>();

	// Searches the active paths at call time; null when none has that name (any case).
	public static Vector3[] GetPath(string name)
	{
		foreach (iTweenPath p in FindObjectsOfType(typeof(iTweenPath)))
			if (string.Equals(p.pathName, name, System.StringComparison.OrdinalIgnoreCase)) return p.nodes.ToArray();
		return null;
	}
}
