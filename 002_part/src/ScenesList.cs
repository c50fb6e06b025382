/*
 * Names three scenes as enum values, numbered 0 to 2 in declared order.
 */
using UnityEngine;

public enum ScenesList
{
	THE_FIRST,
	GAME,
	CHOOSE_HERO
}
