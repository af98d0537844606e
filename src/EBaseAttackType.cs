public enum EBaseAttackType
{
	BAT_PHYSICAL = 0,
	BAT_MAGICAL = 1,

	BAT_PHYSIC = BAT_PHYSICAL,
	/// <summary>
	/// A normal hit is physical damage.
	/// </summary>
	UAT_NORMAL_HIT = BAT_PHYSICAL,
}
