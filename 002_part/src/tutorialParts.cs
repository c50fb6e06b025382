/*
 * Orders six tutorial stages, from WELCOME through moves, jump and melon to ENDING.
 */
using UnityEngine;

public enum TutorialParts
{
	WELCOME,
	GO_LEFT,
	GO_RIGHT,
	JUMP,
	MELON,
	ENDING
}
