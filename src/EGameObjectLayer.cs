/// <summary>
/// Unity layer numbers of projectiles (PROJECTILE_NORMAL 8, PROJECTILE_BLUETEAM 9,
/// PROJECTILE_REDTEAM 10), set on the projectile object by ClGame.CreateProjectileObject.
/// </summary>
public enum EGameObjectLayer
{
	GOL_Default = 8,
	GOL_BlueProjectile = 9,
	GOL_RedProjectile = 10,
}
