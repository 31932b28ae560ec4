/// <summary>
/// One event of a mission: 1 fighter form, 2 destroy trigger, 3 Haunebu.
/// </summary>
public class EventEntity
{
	public int Type;
	public int FormID;
	public int Time;
	public int Hour;		// clock position, negative: random
	public int Angle;		// vertical angle, negative: random
	public float Trigger;	// proximity (types 1 and 3) or passes before the kill (type 2)
	public int Target;		// 1-based bomber the destroy trigger shoots down
	public int Fighter;		// 1/2 BF109, 3/4 FW190D, 5/6 TA152, 7/8 ME262E, 9/10 BF110G (odd normal, even boss)
	public int Count;		// fighters in the form
	public int GunType;		// 1 or 2
	public int AttackType;	// 1-4
	public bool Loop;		// the fighters come back until shot down, and count for the goals
	public bool Item;		// the first fighter carries an item
	public bool Final;		// the first fighter is the mission's final target
}
