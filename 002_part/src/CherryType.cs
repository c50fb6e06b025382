/*
 * Lists three cherry colours, red, yellow and green, as enum values.
 */
using UnityEngine;

public enum CherryType
{
	RED,
	YELLOW,
	GREEN
}
