using UnityEngine;

/// <summary>
/// A piece of track: its path nodes, pickups, portal (PathTaken child) and the names of the modules
/// that may follow it.
/// </summary>
public class Module : MonoBehaviour
{
	public string[] possibleNextModules;
	public string[] possibleNextModules2;
	public string[] possibleEasyNextModules;
	public string[] possibleEasyNextModules2;
	public string restartModule;
	public string transitionModule;
	public ZONE_TYPE zone;
	public GameObject nextModulePosition;
	public PathNode[] pathNodes;
	public GameObject[] powerUpSpots;
	public GameObject[] powerDownSpots;
	public GameObject[] yellowCherries;

	string callback;
	GameObject callbackTarget;
	bool powerUp;
	bool powerDown;

	public PathNode[] getPathNodes()
	{
		return pathNodes;
	}

	public bool hasPowerUp()
	{
		return powerUp;
	}

	public bool hasPowerDown()
	{
		return powerDown;
	}

	/// <summary>
	/// The transition module when its zone is unlocked, else the first next module of this zone.
	/// </summary>
	public string getTransitionModule()
	{
		int index = ModulePool.indexInPool(transitionModule);
		if (index != -1 && ZoneController.instance.isZoneUnlocked(ModulePool.instance.modules[index].GetComponent<Module>().zone))
			return transitionModule;
		foreach (string name in possibleNextModules)
		{
			if (ModulePool.indexInPool(name) != -1) return name;
		}
		return restartModule;
	}

	/// <summary>
	/// Pickups back on, portals back on.
	/// </summary>
	public void reset()
	{
		reset(transform);
	}

	void reset(Transform parent)
	{
		foreach (Transform child in parent)
		{
			Pickup pickup = child.GetComponent<Pickup>();
			if (pickup) pickup.reset();
			PathTaken portal = child.GetComponent<PathTaken>();
			if (portal) portal.reset();
			reset(child);
		}
	}

	/// <summary>
	/// One power-up spot only if the previous module had none and the last power-up is far enough
	/// behind; the same for power-downs. Yellow cherries from their distance on.
	/// </summary>
	public void init(LevelController level, float distance, bool prevHasPowerUp, bool prevHasPowerDown, float lastPowerUpDistance, float lastPowerDownDistance, float lastLetterTileDistance)
	{
		powerUp = pickSpot(powerUpSpots, !prevHasPowerUp && distance - lastPowerUpDistance >= PowerUp.MIN_POWER_UP_DISTANCE);
		powerDown = pickSpot(powerDownSpots, !prevHasPowerDown && distance - lastPowerDownDistance >= PowerUp.MIN_POWER_DOWN_DISTANCE);
		bool yellow = distance >= PowerUp.YELLOW_CHERRY_START - Configuration.upgrade(Upgrades.YELLOW_CHERRY_START) * PowerUp.UPDATE_YELLOW_CHERRY_START;
		foreach (GameObject cherry in yellowCherries) cherry.SetActive(yellow);
		ZoneController.instance.setZone(zone);
	}

	bool pickSpot(GameObject[] spots, bool allowed)
	{
		foreach (GameObject spot in spots) spot.SetActive(false);
		if (!allowed || spots.Length == 0) return false;
		spots[Random.Range(0, spots.Length)].SetActive(true);
		return true;
	}

	public void setCreateNextModuleCallback(string method, GameObject target)
	{
		callback = method;
		callbackTarget = target;
	}

	public void setNextModulePosition(GameObject position, PathTaken.Branch branch)
	{
		nextModulePosition = position;
		if (callbackTarget) callbackTarget.SendMessage(callback, branch);
	}

	public void OnDestroy()
	{
		callbackTarget = null;
	}
}
