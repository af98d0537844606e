/// <summary>
/// Crowd-control flags of ClUnit.CCState, one bit per hex digit in the order of the debuffs that set
/// them; blind is bit 12.
/// </summary>
public enum ECCStatus
{
	CC_NONE = 0,
	CC_STUN = 0x00000001,
	CC_AIRBONE = 0x00000010,
	CC_FEAR = 0x00000100,
	CC_BLIND = 0x00001000,
	CC_SILENCE = 0x00010000,
	CC_DONT_USE_INVENTORY = 0x00100000,
	CC_INCREASE_MANA_COST = 0x01000000,
	CC_INCREASE_COOLDOWN = 0x10000000,
}
