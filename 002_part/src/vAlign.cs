/*
 * Vertical alignment choices: top, bottom or center, numbered in that order.
 */
using UnityEngine;

public enum VAlign
{
	Top, 
	Bottom, 
	Center, 
}
