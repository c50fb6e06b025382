/*
 * Enumerates grass and cave zones, with NONE for neither.
 */
using UnityEngine;

public enum ZONE_TYPE
{
	GRASS,
	CAVE,
	NONE
}
