/*
 * Offers two font outline colour choices, white and black, as an enum.
 */
using UnityEngine;

public enum FontOutlineColor
{
	White,
	Black,
}
