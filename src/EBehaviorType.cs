/// <summary>
/// Behaviour kinds. A child behaviour's kind is the row of its parent's transition table, so every
/// kind below BT_COUNT fits a [BT_COUNT, EVT_COUNT] table.
/// </summary>
public enum EBehaviorType
{
	BT_NONE = 0,
	BT_MOVE = 1,
	BT_ATTACKMOVE = 2,
	BT_APPROACHTARGET = 3,
	BT_ATTACKTARGET = 4,
	BT_SKILLTARGET = 5,
	BT_CONTROLLED = 6,
	BT_DEFEND = 7,
	BT_FOLLOW = 8,
	BT_HERO = 9,
	BT_TURRET = 10,
	BT_TREASUREMAP = 11,
	BT_DUNGEONBOSS = 12,
	BT_COUNT = 13,

	/// <summary>
	/// Kinds no behaviour takes; only ClUnit's red-team tile update tests them.
	/// </summary>
	BT_ATTACK_BUILDING,
	BT_ATTACK_TURRET,
	BT_ATTACK_NEXUS,

	BT_IDLE = BT_MOVE,
	BT_ATTACK = BT_SKILLTARGET,
}
