/*
 * Champion that takes 20% less magical damage and resolves its four skills from animation event
 * params 100 to 400. These are a single-target hit, a frontal slowing strike, a homing projectile
 * whose armor debuff is applied in OnProjectileCollision, and a five-projectile volley at nearby
 * visible enemies. Per-level values come from arrays indexed by skill level minus one, so each
 * skill's level must be at least 1 when its event fires.
 */
using UnityEngine;
using System;
using Spine.Unity;
using System.Collections.Generic;
using Boomlagoon.JSON;

public class ClAncientDoll : ClChamp
{
	private ClAncientDoll()
		: base()
	{
		unitID = EUnitID.UIDC_AncientDoll;
		directionSkillWidth = 2.5f;
	}

	//----------------------------------------------------------------------
	public override float ModifyIncomingDamage(float dmg, ClUnit attacker, EBaseAttackType damageType)
	{
		if (damageType == EBaseAttackType.BAT_MAGICAL)
		{
			ProcessAttributeEffect(true);
			// Example: 100 magical damage becomes 80; other damage types pass through unchanged
			// and trigger no attribute effect.
			return dmg * (1.0f - 0.2f);
		}

		return dmg;
	}

	public override void AnimEventSkill(int param)
	{
		base.AnimEventSkill(param);
		ClUnit target;
		if (param == 100)
		{
			float[] arrayPhysicalDamage = {60.0f, 100.0f, 140.0f, 180.0f };
			game.dicUnits.TryGetValue(targetID, out target);
			if (target)
				target.TakePhysicalDamage(arrayPhysicalDamage[arraySkillStatus[0].level - 1] + 0.7f * curAD, this, false);
		}
		else if (param == 200)
		{
			GetAreaUnit(myTransform.position, 0.0f, skillValidAttackRange[1], EUnitType.UT_LIFE, OppositeTeamAndNeutral,
				delegate(ClUnit unit, float dist)
				{
					Vector3 temp = unit.myTransform.position - myTransform.position;
					// Frontal rectangle: the unit must be in front of the champion and no more
					// than 2.5 units to either side, the same width as directionSkillWidth.
					if (Vector3.Dot(temp, myTransform.forward) > 0.0f && Math.Abs(Vector3.Dot(temp, myTransform.right)) <= 2.5f)
					{
						float[] PD = { 60.0f, 100.0f, 140.0f, 180.0f };
						float[] debuff = { 0.8f, 0.7f, 0.6f, 0.5f };
						unit.TakeMagicalDamage(PD[arraySkillStatus[1].level - 1] + 0.3f * curAP, this, false);
						unit.MakeDebuff(EUnitDebuffType.UDB_DECREASE_MOVE, ID, 0, 0, 2.0f, debuff[arraySkillStatus[1].level - 1], 0.0f, 0.0f);
					}
				});
		}
		else if(param == 300)
		{
			game.dicUnits.TryGetValue(targetID, out target);
			if (target)
			{
				Vector3 projectilePosition = myTransform.position;
				projectilePosition.y += unitHeight * 0.5f;
				int wantedLayer = (int)GetProjectileLayer();
				ClProjectile projectile = game.SpawnTargetProjectile("item/projectile/ancient doll projectile", this, projectilePosition, target, wantedLayer);
				float[] arrayPhysicalDamage = { 100.0f, 150.0f, 200.0f, 250.0f };
				projectile.PhysicalDamage = arrayPhysicalDamage[arraySkillStatus[2].level - 1] + 0.5f * curAD;
				projectile.MagicalDamage = 0.0f;
				// param is stored on the projectile so OnProjectileCollision can recognise this
				// projectile and apply the armor debuff when it hits.
				projectile.param = param;
			}
		}
		else if(param == 400)
		{
			List<ClUnit> listTarget = new List<ClUnit>();

			// Candidates come from the opposing team's sight list: the red list when this champion
			// is blue, otherwise the blue list.
			List<ClUnit> listUnit = teamType == ETeamType.TT_BLUE ? game.listSightTeamRed : game.listSightTeamBlue;
			
			foreach (ClUnit unit in listUnit)
			{
				if(unit.unitState == EUnitState.US_DEAD)
					continue;

				if ((unit.unitType & EUnitType.UT_LIFE) != 0)
				{
					// Subtracts only this champion's radius, not the target's.
					float distance = (unit.myTransform.position - myTransform.position).magnitude - unitRadius;
					
					if(distance < 4.5f)
					{
						listTarget.Add(unit);
					}
				}
			}

			if (listTarget.Count > 0)
			{
				float[] arrayMagicalDamage = { 75.0f, 150.0f, 225.0f };
				float magicalDamage = arrayMagicalDamage[arraySkillStatus[3].level - 1] + 0.8f * curAP;

				for (int i = 0;i < 5;i++)
				{
					Vector3 projectilePosition = myTransform.position;
					projectilePosition.y += unitHeight * 0.5f;
					int wantedLayer = (int)GetProjectileLayer();
					// Targets are cycled round-robin: with two targets the five projectiles go to
					// 0, 1, 0, 1, 0, so the first target gets three.
					ClProjectile projectile = game.SpawnTargetProjectile("item/projectile/homing laser projectile", this, projectilePosition, listTarget[i % listTarget.Count], wantedLayer);
					projectile.PhysicalDamage = 0.0f;
					projectile.MagicalDamage = magicalDamage;
					projectile.param = param;
				}
			}

			// The skill effect plays even when no target was found.
			ProcessSkillEffect(3, true, myTransform);
		}
	}

	public override void OnProjectileCollision(ClUnit unit, ClProjectile projectile, float damageDealt)
	{
		if (projectile.param == 300)
		{
			float[] value = {0.9f, 0.8f, 0.7f, 0.6f};
			unit.MakeDebuff(EUnitDebuffType.UDB_DECREASE_ARMOR, ID, 0, 0, 3.0f, value[arraySkillStatus[2].level - 1], 0.0f, 0.0f);
		}
	}
}
