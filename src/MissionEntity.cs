/// <summary>
/// One mission (or survival wave) of a mission file.
/// </summary>
public class MissionEntity
{
	public int BasicScore;	// perfect shootdown score
	public int Weather;		// 0: the gunner may change stations, else locked
	public int Time;		// 0-4 skybox, 5 random
	public int GunnerPos;	// 0 random, 1-8 station
	public int PlayTime;	// seconds
	public int Formtype;	// bombers in our formation, 1-5
	public int PlayerID;	// 1-based slot of the player's bomber
	public EventEntity[] Events;
}
