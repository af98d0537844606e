/// <summary>
/// Two minion kinds, melee and ranged, with fixed values 0 and 1.
/// </summary>
public enum EMinionType
{
	MT_MELEE = 0,
	MT_RANGE = 1,
}
