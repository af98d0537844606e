/*
 * Drives a unit's skills from animation events and per-frame updates, and routes hit logic through
 * OnProjectileCollision by encoding each projectile's role in its param. Skill 0 throws a homing
 * blade whose param, from 101 to 199, carries a slow value. Skill 2 throws a blade out and back;
 * its param, 300 and up, indexes damage, and listSK3ColID limits hits to one per unit per leg.
 * Skill 3 starts a two-second zone ticked in OnUpdate, and OnUpdateStat adds passive critical
 * chance and a 1.4 attack multiplier.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ClVagabond : ClChamp
{
	//============================================================
	// data members

	[NonSerialized] float dangerZoneTick;					///< dangerzone ticking time
	[NonSerialized] List<int> listSK3ColID = new List<int>();
	
	//============================================================
	// function
	private ClVagabond()
	{
		unitID = EUnitID.UIDC_Vagabond;
		directionSkillWidth = 3.0f;
	}
	
	// called by monobehaviour
	public override void OnUpdate (float deltaTime)
	{
		base.OnUpdate (deltaTime);
		
		// start skill3 check
		if(dangerZoneTick > 0)
		{
			// damage every 1sec
			int prev = (int)(dangerZoneTick);
			// The whole-second bucket changes twice in the 2 s window: on the first frame from 2.0
			// and again below 1.0. Dropping below 0 truncates to 0, so there are exactly two
			// pulses.
			dangerZoneTick -= deltaTime;
			int cur = (int)(dangerZoneTick);
			
			if (prev != cur)
			{
				float[] damage = {80, 120, 160};
				// Example: level 2 with 100 AP deals 120 + 30 = 150 per pulse. The area is centred
				// on the caster's current position, so it moves with the unit.
				float dam =  damage[arraySkillStatus[3].level-1] + 0.3f*curAP;
				GetAreaUnit(myTransform.position, 0, skillValidAttackRange[3], EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate(ClUnit unit, float dist) {
					unit.TakeMagicalDamage( dam, this);
					unit.MakeBuff(EUnitBuffType.UB_INCREASE_ATTACK_SPEED, ID, 0, 0, 2.0f, 0.5f);
					ProcessSkillEffect(3, true, unit.myTransform);
				});
			}
		}
	}

	public override void OnUpdateStat (float deltaTime)
	{
		base.OnUpdateStat (deltaTime);
		
		if (arraySkillStatus[1].level > 0)
		{
			float[] criticalRatio = {0.03f, 0.05f, 0.07f, 0.09f};
			// Levels 1 to 4 add 3, 5, 7 or 9% critical chance.
			criticalRatioAdd += criticalRatio[arraySkillStatus[1].level-1];
		}
		
		// Applied on every stat update, regardless of skill levels.
		ADMultiply *= 1.4f;
	}

	public override void AnimEventSkill (int param)
	{
		base.AnimEventSkill (param);
		
		if (param == 100) // skill1
		{
			ClUnit unit;
			game.dicUnits.TryGetValue(targetID, out unit);
			if (unit)
			{
				float[] damage = { 30.0f, 60.0f, 90.0f, 120.0f };
				int[] debuffvalue = { 80, 75, 70, 65 }; // reduction
				
				Vector3 startPos = myTransform.position;
				startPos.y += unitHeight * 0.5f;
				ClProjectile projectile = game.SpawnTargetProjectile("item/projectile/vagabond short sword", this, startPos,
					unit, (int)GetProjectileLayer());
				if (projectile != null)
				{
					// Crit is rolled once at launch, and a crit doubles the magical damage.
					projectile.isCrit = curCriticalRatio > UnityEngine.Random.value;
					projectile.PhysicalDamage = 0;
					projectile.MagicalDamage = (damage[arraySkillStatus[0].level-1] + 0.3f*curAP)*(projectile.isCrit ? 2 : 1);
					// Encodes the slow for OnProjectileCollision: level 1 gives param 180, read
					// back there as 0.8.
					projectile.param = 100 + debuffvalue[arraySkillStatus[0].level-1];
				}
			}
		}
		else if (param == 300)
		{
			SpawnMoonThrowProjectile(false);
		}
		else if (param == 400)
		{
			dangerZoneTick = 2.0f;
		}
	}
	
	public override void OnProjectileCollision (ClUnit unit, ClProjectile projectile, float damageDealt)
	{
		// Moon throw projectiles carry 300 + level - 1, e.g. 302 at level 3, which selects 80 from
		// skillDamage.
		if (projectile.param >= 300)
		{
			// hit detect
			int[] skillDamage = {40, 60, 80, 100};
			bool bIsFindCollisionUnit = false;
			// A unit already listed this leg takes no more damage. The list is cleared whenever a
			// leg spawns, so a unit can be hit once going out and once coming back.
			foreach(int i in listSK3ColID)
			{
				if (unit.ID ==  i)
				{
					bIsFindCollisionUnit = true;
					break;	
				}
			}
			
			if (bIsFindCollisionUnit == false)
			{
				listSK3ColID.Add(unit.ID);
				unit.TakePhysicalDamage(skillDamage[(projectile.param)-300] + 0.2f*curAD, this);			
			}
		}
		else if(projectile.param > 100)
		{
			// Slow lasts 3 s with value (param - 100) / 100.
			unit.MakeDebuff(EUnitDebuffType.UDB_DECREASE_MOVE, ID, 0, 0, 3.0f, (projectile.param - 100) / 100.0f);			
		}
	}
	
	//============================================================
	// internal

	private void SpawnMoonThrowProjectile(bool returning)
	{
		listSK3ColID.Clear();
		
		Vector3 startPos = myTransform.position;
			startPos.y += unitHeight * 0.5f;
		Vector3 dir = skillDirection;
		// The return leg starts one full range along the current skillDirection from the caster's
		// present position and flies back toward it.
		if (returning)
		{
			startPos += dir*skillRange[2][arraySkillStatus[2].level-1];
			dir = -dir;
		}
		
		int layer = (int)GetProjectileLayer();
		
		ClProjectile projectile = game.SpawnDirectionProjectile("item/projectile/vagabond moon throw projectile", this, startPos, dir, layer);
		projectile.ownerID = ID;
		projectile.flyingMaxDistance = skillRange[2][arraySkillStatus[2].level-1];
		projectile.param = 300 + arraySkillStatus[2].level - 1;
		// Only the outbound leg registers the callback, so the throw ends after one round trip.
		if (!returning)
		{
			// set callback
			projectile.DirectionProjectileReachedDestination += delegate(ClProjectile p) {
				SpawnMoonThrowProjectile(true);
			};
		}
	}
}
