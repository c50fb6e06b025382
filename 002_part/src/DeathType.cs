/*
 * Enumerates four kinds of death: a collision, or falling forward, left or right.
 */
using UnityEngine;

public enum DeathType
{
	Collide, 
	FallForward,
	FallLeft,
	FallRight
}
