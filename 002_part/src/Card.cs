/*
 * Declares two enums: card cost, FREE or PAID, and four scratch outcomes.
 */
using UnityEngine;

public enum CARD_TYPE
{
	FREE,
	PAID
}

public enum SCRATCH_TYPE
{
	CHERRY,
	MELON,
	LIGHTNING,
	USELESS
}
