/// <summary>
/// Slots of the main menu's rank carousel; each value is the slot index.
/// </summary>
public enum RanksType
{
	Training = 2,
	Normal1, Normal2, Normal3, Normal4,
	Hard1, Hard2, Hard3, Hard4,
	Extrem1, Extrem2, Extrem3, Extrem4
}
