/*
 * Declares serializable swipe values; none is zero, so defaults mean no direction.
 */
using System;

[Serializable]
public enum SwipeDirection
{
	none,
	up,
	down,
	left,
	right,
}
