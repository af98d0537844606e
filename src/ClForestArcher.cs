/*
 * A ranged champion that adds a piercing-arrow toggle, a critical-chance passive, a targeted arrow
 * and a timed arrow shower on top of the base ranged behaviour. Skill event 400 starts a
 * three-second shower. OnUpdate feeds it by dropping projectiles tagged param 400, and
 * OnProjectileCollision uses that tag to apply their magic damage. OnStartSkill flips the piercing
 * toggle. While the toggle is on, AnimEventBaseAttack pays mana for a straight piercing arrow
 * instead of a homing one, and OnUpdate switches the toggle off when mana runs short or the unit
 * dies.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClForestArcher : ClChampRanged
{
	// variables //////////////////////////////////////////////////////////////
	bool bPiercingArrow = false;

	/// <summary>
	/// Seconds left in the arrow shower. Skill event 400 sets it to 3 and OnUpdate counts it down.
	/// </summary>
	float arrowShowerTick = 0f;
	Vector3 arrowShowerCenter;
	/// <summary>
	/// Arrows dropped so far in the current shower, checked against the time-based schedule in
	/// OnUpdate.
	/// </summary>
	int arrowShowerNumArrows = 0;

	/// <summary>
	/// IDs of units already damaged since the last piercing arrow was fired. It is cleared only
	/// when a new piercing arrow spawns, so each unit takes that arrow's damage once.
	/// </summary>
	List<int> listSK2ColID = new List<int>();

	// constructor/destructor /////////////////////////////////////////////////
	ClForestArcher()
	{
		unitID = EUnitID.UIDC_ForestArcher;
	}

	// public methods /////////////////////////////////////////////////////////
	public override void OnUpdate( float deltaTime )
	{
		base.OnUpdate (deltaTime);

		if (arrowShowerTick > 0f)
		{
			// Allows at most one arrow per frame, spread over the shower. At tick 3 the limit is
			// (int)0.5 = 0, at tick 2.9 it is 1, and just before 0 it is 15, so a shower drops up
			// to 15 arrows.
			if (arrowShowerNumArrows < (int)(15.5f - arrowShowerTick*5f))
			{
				float[] arrowDamage = new float[] {40f, 60f, 80f};

				// Each arrow starts at a random point in a disc of the skill's attack range, 10
				// units above the center. It falls straight down for at most 10 units.
				Vector2 randPos = Random.insideUnitCircle * skillValidAttackRange[3];
				Vector3 randPos2 = new Vector3(randPos.x, 10f, randPos.y);
				Vector3 arrowPos = arrowShowerCenter + randPos2;
				Vector3 direction = new Vector3(0f, -1f, 0f);
				ClProjectile projectile = game.SpawnDirectionProjectile("item/projectile/forest archer arrow shower arrow", this, arrowPos, direction, (int)GetProjectileLayer(), false);
				// Tag 400 routes the hit to the shower branch of OnProjectileCollision.
				projectile.param = 400;
				projectile.flyingMaxDistance = 10f;
				projectile.isCrit = (curCriticalRatio>Random.value);
				projectile.PhysicalDamage = 0f;
				// The skill level (1 to 3) indexes the table. At level 2 with 100 AP: 60 + 30 =
				// 90, or 180 on a crit.
				projectile.MagicalDamage = (arrowDamage[arraySkillStatus[3].level-1] + 0.3f*curAP)*(projectile.isCrit?2:1);

				arrowShowerNumArrows++;
			}

			arrowShowerTick -= deltaTime;
		}

		if (arraySkillStatus[1].level > 0)
		{
			// Cancels the piercing toggle and the current skill once SP can't cover one more
			// arrow, or on death.
			if (SP < skillManaCost[1].val[arraySkillStatus[1].level-1] || unitState == EUnitState.US_DEAD)
			{
				currentSkillID = -1;
				bPiercingArrow = false;
				toggleSkillState[1] = false;
			}
		}
	}

	public override void OnUpdateStat( float deltaTime )
	{
		base.OnUpdateStat (deltaTime);

		if (arraySkillStatus[2].level > 0)
		{
			float[] attackSpeedAdd = new float[] {0.05f, 0.1f, 0.15f, 0.2f};
			// This table feeds critical chance: level 3 adds 0.15 on each stat update.
			criticalRatioAdd += attackSpeedAdd[arraySkillStatus[2].level-1];
		}

		// Adds 2 armor penetration per champion level, for example 20 at level 10.
		armorPenAdd += 2 * lev;
	}

	public override void AnimEventBaseAttack( int param )
	{
		// 공격 하기로 한 타겟이 이미 존재하지 않으면 공격을 취소한다
		if (!isAttackTarget)
		{
			return;
		}

		ClUnit unit = null;
		game.dicUnits.TryGetValue(targetID, out unit);
		
		if (unit == null)
		{
			return;
		}

		EGameObjectLayer layer = GetProjectileLayer();
		
		Transform firePointTrans;
		if (fireNode.Length>0)
		{
			firePointTrans = ClGlobal.FindChild(myTransform, fireNode);
		}
		else
		{
			firePointTrans = myTransform;
		}
		Vector3 firePointPos = firePointTrans.position + firePos;
		
		ClProjectile projectile = null;
		if (bPiercingArrow)
		{
			float manaCost = GetValManaCost(1, arraySkillStatus[1].level-1);

			// With too little SP the toggle turns itself off, and the shot falls back to the
			// normal homing projectile below.
			if (SP >= manaCost)
			{
				SpDrawProcessForItemBox(manaCost);	
				listSK2ColID.Clear();

				// The aim uses the direction from the archer's own position to the target. Travel
				// distance comes from the skill's range table for the current level.
				projectile = game.SpawnDirectionProjectile("item/projectile/forest archer piercing arrow", this, firePointPos, (unit.myTransform.position-myTransform.position).normalized, (int)layer, false);
				projectile.flyingMaxDistance = skillRange[1][arraySkillStatus[1].level-1];
			}
			else
			{
				bPiercingArrow = false;
			}
		}

		if (projectile==null)
		{
			projectile = game.SpawnTargetProjectile(projectileName, this, firePointPos, unit, (int)layer, true);
		}
		
		if (projectile != null)
		{			
			projectile.param = param;
			projectile.isCrit = (curCriticalRatio>Random.value);
			if (baseAttackType == EBaseAttackType.BAT_PHYSICAL)
			{
				// Against turrets and nexuses, half of AP is added to physical damage. With 80 AD
				// and 40 AP that gives 100, or 200 on a crit.
				float bonusAD = (unit.unitType==EUnitType.UT_TURRET || unit.unitType==EUnitType.UT_NEXUS) ? 0.5f*curAP : 0f;
				projectile.PhysicalDamage = (curAD+bonusAD)*(projectile.isCrit?2:1);
				projectile.MagicalDamage = 0f;
			}
			else if (baseAttackType == EBaseAttackType.BAT_MAGICAL)
			{
				projectile.PhysicalDamage = 0f;
				projectile.MagicalDamage = curAP*(projectile.isCrit?2:1);
			}
		}

		if ((CCState & ECCStatus.CC_BLIND) > 0)
		{
			// While blinded, the spawned arrow is marked as a miss.
			projectile.isMiss = true;
		}
	}

	public override void OnProjectileCollision( ClUnit unit, ClProjectile projectile, float damageDealt)
	{
		if (unit.teamType == teamType)
		{
			return;
		}

		// A shower arrow deals its stored magic damage and is destroyed on the first enemy it
		// hits.
		if (projectile.param == 400)
		{
			unit.TakeMagicalDamage(projectile.MagicalDamage, this, false);
			
			Destroy(projectile.gameObject);
		}
		else
		{
			// If the blind check on this archer fails, a miss text appears over the target and no
			// damage is dealt.
			if (!CanAddDebuffBySuperpositionCnt(EUnitDebuffType.UDB_BLIND, 1))
			{
				game.CreateInGameText(unit.gameObject, UITEXTTYPE.MISS);
				return;
			}

			bool bExistColID = false;
			foreach(int num in listSK2ColID)
			{
				if (unit.ID == num)
				{
					bExistColID = true;
					break;
				}
			}
			// A unit already in the list is skipped, so a piercing arrow passing through it can't
			// hit it twice.
			if (!bExistColID)
			{
				listSK2ColID.Add(unit.ID);
				unit.TakePhysicalDamage(projectile.PhysicalDamage, this, true);
			}
		}
	}

	public override void AnimEventSkill( int param )
	{
		base.AnimEventSkill (param);
		
		// Events 100 to 102 each fire a homing arrow for 20 to 50 by level, plus 0.3 AD, as
		// physical damage with no crit roll.
		if (param == 100 || param == 101 || param == 102)
		{
			int[] arrowDamage = new int[] {20, 30, 40, 50};

			ClUnit enemy;
			game.dicUnits.TryGetValue(targetID, out enemy);
			if (enemy)
			{
				EGameObjectLayer layer = GetProjectileLayer();
				
				Transform firePointTrans;
				if (fireNode.Length>0)
				{
					firePointTrans = ClGlobal.FindChild(myTransform, fireNode);
				}
				else
				{
					firePointTrans = myTransform;
				}
				Vector3 firePointPos = firePointTrans.position + firePos;
				
				ClProjectile projectile = game.SpawnTargetProjectile(projectileName, this, firePointPos, enemy, (int)layer, false);
				
				if (projectile != null)
				{
					projectile.PhysicalDamage = (arrowDamage[arraySkillStatus[0].level-1] + 0.3f*curAD);
					projectile.MagicalDamage = 0f;
				}
			}
		}
		else if (param == 400)
		{
			// Recasting resets the center, the timer and the count, so any shower still running
			// restarts at the new spot.
			arrowShowerCenter = skillGroundPos;
			arrowShowerTick = 3f;
			arrowShowerNumArrows = 0;
		}
	}

	public override void OnStartSkill()
	{
		base.OnStartSkill();

		if (currentSkillID == 1)
		{
			bPiercingArrow = !bPiercingArrow;
			if (!bPiercingArrow)
			{
				// Turning the toggle off takes one use back off skillUseCnt.
				skillUseCnt--;
			}
			toggleSkillState[currentSkillID] = bPiercingArrow;
		}
	}
}
