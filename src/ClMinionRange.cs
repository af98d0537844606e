/*
 * A ranged minion that fires projectiles from animation events. AnimEventBaseAttack looks up the
 * current target by ID. Below param 100 it fires the base shot; at 100 or above it runs the
 * attack2 hooks around a second projectile. FireProjectile works out the spawn point, creates
 * either a homing projectile or a straight penetrating one, and sets its crit, damage and miss
 * flags. OnProjectileCollision applies damage for straight shots and passes marked shots on to
 * OnAttack2Post.
 */
using UnityEngine;

public class ClMinionRange : ClMinion
{
	public string projectileName = string.Empty;
	public string fireNode = string.Empty;
	public Vector3 firePos = new Vector3(0.0f, 0.0f, 0.0f);
	public string projectileName2 = string.Empty;
	public string fireNode2 = string.Empty;
	public Vector3 firePos2 = new Vector3(0.0f, 0.0f, 0.0f);

	public ClMinionRange()
	{
		HPMax = 300.0f;
		SPType = ESubPointType.SPT_NONE;
		SPMax = 0.0f;
		AD = 20.0f;
		HPRegen = 0;
		SPRegen = 0;
		armor = 0;
		magicResist = 0;
		attackRange = 5.0f;
		moveSpeed = 3.8f;
		responseRange = 10.0f;

		HP = HPMax;
		SP = SPMax;
	}

	public override void Start()
	{
		base.Start();

		unitType = EUnitType.UT_MINION_RANGE;

		// When a ClProjectilePos child exists, its fire position replaces firePos. The local name
		// hides the firePos2 field, and that field stays unchanged.
		ClProjectilePos firePos2 = GetComponentInChildren<ClProjectilePos>();
		if (firePos2 != null)
		{
			Vector3 pos = firePos2.GetFirePos();
			firePos = pos;
		}
	}

	// 투사체 발사
	ClProjectile FireProjectile(ref string fireProjectileName, ref string fireNodeName, ref Vector3 firePosition, ref ClUnit target, EGameObjectLayer projectileLayer, bool isBaseAttack)
	{
		Transform parentTrans = null;

		// An empty node name fires from the unit root; otherwise the named child transform is the
		// origin.
		if (fireNodeName.Length > 0)
		{
			parentTrans = ClGlobal.FindChild(myTransform, fireNodeName);
		}
		else
		{
			parentTrans = myTransform;
		}

		// firePosition is added in world axes and is not rotated by the node.
		Vector3 firePos = parentTrans.position + firePosition;

		ClProjectile projectile;
		if (penetratingProjectiles)
		{
			// Penetrating shots fly along the direction to the target, with their distance capped
			// at range plus both radii. Other shots home in on the target.
			projectile = game.SpawnDirectionProjectile(fireProjectileName, this, firePos, (target.myTransform.position - myTransform.position).normalized, (int)projectileLayer, isBaseAttack);
			projectile.flyingMaxDistance = curAttackRange + unitRadius + target.unitRadius;
		}
		else
		{
			projectile = game.SpawnTargetProjectile(fireProjectileName, this, firePos, target, (int)projectileLayer, isBaseAttack);
		}

		if (projectile == null)
		{
			return null;
		}

		// A shot is a crit when a random value from 0 to 1 is below curCriticalRatio. A crit
		// doubles the damage set below.
		projectile.isCrit = (curCriticalRatio > Random.value) ? true : false;

		// Only one damage kind is filled in. For any other attack type, the projectile's damage
		// values are not set here.
		if (baseAttackType == EBaseAttackType.BAT_PHYSIC)
		{
			projectile.PhysicalDamage = curAD * (projectile.isCrit ? 2 : 1);
			projectile.MagicalDamage = 0.0f;
		}
		else if (baseAttackType == EBaseAttackType.BAT_MAGICAL)
		{
			projectile.PhysicalDamage = 0.0f;
			projectile.MagicalDamage = curAP * (projectile.isCrit ? 2 : 1);
		}

		// A blinded unit's shot misses while it is still spawned.
		if ((CCState & ECCStatus.CC_BLIND) > 0)
		{
			projectile.isMiss = true;
		}

		return projectile;
	}


	public override void AnimEventBaseAttack(int param)
	{
		// Does nothing unless the unit is attacking a target that is still listed in
		// game.dicUnits.
		if (isAttackTarget == false)
			return;

		ClUnit target = null;
		game.dicUnits.TryGetValue(targetID, out target);
		if (target == null)
			return;

		EGameObjectLayer projectileLayer = GetProjectileLayer();

		if (param < 100)
		{
			// Penetrating units use the second projectile set even for base attacks.
			if (penetratingProjectiles == false)
			{
				FireProjectile(ref projectileName, ref fireNode, ref firePos, ref target, projectileLayer, true);
			}
			else
			{
				FireProjectile(ref projectileName2, ref fireNode2, ref firePos2, ref target, projectileLayer, true);
			}
		}
		else if (param >= 100)
		{
			bool bFire = OnAttack2Pre(target);

			if (bFire)
			{
				ClProjectile projectile = FireProjectile(ref projectileName2, ref fireNode2, ref firePos2, ref target, projectileLayer, false);
				if (projectile != null)
				{
					// param 1 marks this shot so that OnProjectileCollision calls OnAttack2Post
					// when it hits.
					projectile.param = 1;
					OnAttack2Projectile(projectile);
				}
			}
		}
	}

	public override void OnProjectileCollision(ClUnit unit, ClProjectile projectile, float damageDealt)
	{
		// This method applies damage only for direction projectiles.
		if (projectile.targetType == EProjectileTargetType.PTT_DIRECTION)
		{
			// A missed shot shows miss text and deals no damage, but it still reaches the attack2
			// check below.
			if (projectile.isMiss)
			{
				game.CreateInGameText(unit.gameObject, UITEXTTYPE.MISS);
			}
			else
			{
				if (projectile.PhysicalDamage > 0.0f)
				{
					unit.TakePhysicalDamage(projectile.PhysicalDamage, this);
				}

				if (projectile.MagicalDamage > 0.0f)
				{
					unit.TakeMagicalDamage(projectile.MagicalDamage, this);
				}

				if (projectile.isCrit)
				{
					game.CreateInGameText(unit.gameObject, UITEXTTYPE.CRITICAL);
				}
			}
		}

		if (projectile.param > 0)
		{
			OnAttack2Post(unit, projectile, damageDealt);
		}
	}
}
