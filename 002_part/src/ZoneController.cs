using UnityEngine;

// Zones of the run: the cave is unlocked once (stored); the scenery follows the zone of the module entered.
public class ZoneController : MonoBehaviour
{
	public static ZoneController instance;
	public const int LVL_UNLOCK_CAVE = 3;
	public GameObject grassScenery;
	public GameObject caveScenery;

	void Awake()
	{
		if (instance) { print("Only one ZoneController is allowed"); return; }
		instance = this;
	}

	public void unlockZone(ZONE_TYPE zone)
	{
		if (zone == ZONE_TYPE.CAVE) Configuration.caveUnlocked(true);
	}

	public bool isZoneUnlocked(ZONE_TYPE zone) { return zone != ZONE_TYPE.CAVE || Configuration.caveUnlocked(); }

	// NONE (neither grass nor cave) turns both sceneries off.
	public void setZone(ZONE_TYPE zone)
	{
		grassScenery.SetActive(zone == ZONE_TYPE.GRASS);
		caveScenery.SetActive(zone == ZONE_TYPE.CAVE);
	}

	public void resetAll() { setZone(ZONE_TYPE.GRASS); }
}
