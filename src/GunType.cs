using System;

/// <summary>
/// A fighter's gun: the damage of one hit and the Resources path of its fire sound.
/// </summary>
[Serializable]
public class GunType
{
	public float damage;
	public string sound;
}
