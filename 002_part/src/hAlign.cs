/*
 * Horizontal alignment choices: left, right or center, numbered in that order.
 */
using UnityEngine;

public enum HAlign
{
	Left, 
	Right, 
	Center, 
}
