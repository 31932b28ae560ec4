/*
 * Declares a serializable two-value enum whose default, zero, is wait.
 */
using System;

[Serializable]
public enum ChangeGunnerPos
{
	wait,
	change,
}
