/*
 * Declares a serializable enum naming the three axes, X as zero.
 */
using System;

[Serializable]
public enum ConstraintAxis
{
	X,
	Y,
	Z,
}
