/// <summary>
/// Set by the ClGame.Spawn*Projectile that made the projectile; picks its collision handler.
/// </summary>
public enum EProjectileTargetType
{
	PTT_UNIT,
	PTT_GROUND,
	PTT_DIRECTION,
	PTT_FOLLOW_PARENT,
	PTT_MINE,
	PTT_PARABOLA,
}
