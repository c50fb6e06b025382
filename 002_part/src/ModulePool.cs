/*
 * Reuses module copies: a request takes an inactive copy of the prefab, matched by name, or
 * instantiates a new one, and returning a copy only deactivates it so it can be taken again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Module prefabs (inactive) and their copies: an inactive copy is free.
/// </summary>
public class ModulePool : MonoBehaviour
{
	public static ModulePool instance;
	public GameObject[] modules;
	List<GameObject> copies = new List<GameObject>();

	void Awake()
	{
		if (instance)
		{
			print("Only one instance of the ModulePool script in a scene is allowed");
			return;
		}
		instance = this;
	}

	/// <summary>
	/// Linear search by prefab name; -1 when no prefab matches.
	/// </summary>
	public static int indexInPool(string name)
	{
		for (int i = 0; i < instance.modules.Length; i++)
		{
			if (instance.modules[i].name == name) return i;
		}
		return -1;
	}

	public static GameObject getFromPool(int index)
	{
		string name = instance.modules[index].name + "(Clone)";
		// Destroyed copies fail the first test and are skipped; the name test keeps out copies of
		// other prefabs.
		GameObject module = instance.copies.Find(c => c && !c.activeSelf && c.name == name);
		if (!module)
		{
			module = (GameObject)Instantiate(instance.modules[index]);
			// Named explicitly so it matches the lookup above on later requests.
			module.name = name;
			instance.copies.Add(module);
		}
		module.SetActive(true);
		return module;
	}

	public static void doReturnToPool(GameObject module)
	{
		module.SetActive(false);
	}

	public static IEnumerator returnToPool(GameObject module)
	{
		// Must be run as a coroutine; the copy stays active for one more second before it becomes
		// free.
		yield return new WaitForSeconds(1f);
		doReturnToPool(module);
	}
}
