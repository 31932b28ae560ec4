/*
 * Declares five serializable states in order, from start (zero) to explode.
 */
using System;

[Serializable]
public enum HaunebuStatus
{
	start,
	search,
	move,
	attack,
	explode,
}
