/*
 * Champion whose ultimate (param 400) starts a six-second spin that OnUpdate pulses once per whole
 * second and that blocks all debuffs while it lasts. Once the second skill is learned,
 * OnUpdateStat adds armor and magic resist in proportion to missing HP. ModifyIncomingDamage
 * reduces turret damage by level. OnStartSkill aims skill 0 at its target before the base start
 * runs.
 */
using UnityEngine;
using System;
using Spine.Unity;
using Boomlagoon.JSON;

public class ClAtlas : ClChamp
{
	[NonSerialized]
	private float spinningShardsTick = 0.0f;

	public GameObject spinningShardsHitEffect;

	private ClAtlas()
		: base()
	{
		unitID = EUnitID.UIDC_Atlas;
	}

	//----------------------------------------------------------------------
	public override void OnUpdate(float deltaTime)
	{
		base.OnUpdate(deltaTime);

		if (spinningShardsTick > 0.0f)
		{
			// Starting at 6.0, the truncated tick changes six times (into 5.x down to 0.x), giving
			// six pulses. Damage is recomputed on each pulse from the current skill level and AP.
			int prev = (int)spinningShardsTick;
			spinningShardsTick -= deltaTime;
			int cur = (int)spinningShardsTick;
			if (prev != cur)
			{
				float[] arrayAoeDamage = { 40.0f, 80.0f, 120.0f };
				float damage = arrayAoeDamage[arraySkillStatus[3].level - 1] + 0.4f * curAP;

				GetAreaUnit(myTransform.position, 0.0f, skillValidAttackRange[3], EUnitType.UT_LIFE, OppositeTeamAndNeutral, 
					delegate(ClUnit unit, float dist)
					{
						unit.TakePhysicalDamage(damage, this, false);
						ParticleHelper.StartParticleEffect(unit.myTransform, spinningShardsHitEffect, new Vector3(0.0f, 0.0f, unit.unitHeight));
					});
			}
		}
	}

	//----------------------------------------------------------------------
	public override void OnUpdateStat(float deltaTime)
	{
		base.OnUpdateStat(deltaTime);
		if (arraySkillStatus[1].level > 0 && HP > 0)
		{
			// '장갑 강화' (일반스킬 2) 의 효과: 생명력이 감소할 때마다 방어력과 마법저항력 증가
			float[] arrayStatUpReinforceArmorPerPercent = { 0.4f, 0.8f, 1.2f, 1.6f };
			// Example: HP 600 of 1000 gives 40; at skill level 2 (0.8 per percent), both armorAdd
			// and magicResistAdd grow by 32.
			float zeroToHundredPercentHP = (1.0f - HP / HPMax) * 100.0f;
			float effectPower = zeroToHundredPercentHP * arrayStatUpReinforceArmorPerPercent[arraySkillStatus[1].level - 1];
			armorAdd += effectPower;
			magicResistAdd += effectPower;
		}
	}

	//----------------------------------------------------------------------
	public override float ModifyIncomingDamage(float dmg, ClUnit attacker, EBaseAttackType damageType)
	{
		//터렛의 피해를 레벨에 따라 줄임
		if (attacker != null && attacker.unitType == EUnitType.UT_TURRET)
		{
			ProcessAttributeEffect(true);
			// Example: at lev 10 the factor is 0.65, so 100 turret damage becomes 65; only
			// attackers whose unitType equals UT_TURRET are affected.
			return dmg * (0.75f - 0.01f * lev);	//1레벨 마다 1% 감쇄 시킴.
		}
		return dmg;
	}

	//----------------------------------------------------------------------
	protected override bool CanBeDebuffed(EUnitDebuffType type)
	{
		if (spinningShardsTick > 0.0f)
			return false;
		return true;
	}

	//----------------------------------------------------------------------
	public override void AnimEventSkill(int param)
	{
		base.AnimEventSkill(param);
		ClUnit unit;
		if (param == 100)
		{
			game.dicUnits.TryGetValue(targetID, out unit);
			if (unit)
			{
				int[] arrayPhysicalDamage = { 100, 140, 180, 220 };
				float damage = arrayPhysicalDamage[arraySkillStatus[0].level - 1] + curAD;
				unit.TakePhysicalDamage(damage, this, false);
				//주 타격 대상 광역 스플래쉬 추가
				float splashDamage = damage / 3f;

				// Splash of one third of the main hit lands on every enemy life unit within range
				// of the target's position.
				GetAreaUnit(unit.myTransform.position, 0.0f, skillValidAttackRange[0],  EUnitType.UT_LIFE, OppositeTeamAndNeutral, 
					delegate(ClUnit unitInCircle, float dist)
					{
						unitInCircle.TakePhysicalDamage(splashDamage, this, false);
					});
			}
		}
		else if (param == 300)
		{
			game.dicUnits.TryGetValue(targetID, out unit);
			if (unit)
			{
				int[] arrayMagicalDamage = { 80, 130, 180, 230 };
				unit.TakeMagicalDamage(arrayMagicalDamage[arraySkillStatus[2].level - 1] + 0.3f * curAD, this, false);
				// The knockback point is 3 units beyond the target along the line from Atlas, so a
				// target 2 units ahead is pushed to 5.
				Vector3 knockbackPosition = (unit.myTransform.position - myTransform.position).normalized * 3.0f + unit.myTransform.position;
				unit.MakeDebuff(EUnitDebuffType.UDB_KNOCKBACK, ID, 0, 0, 1.0f, knockbackPosition.x, knockbackPosition.z, 0.0f);
			}
		}
		else if(param == 400)
		{
			spinningShardsTick = 6.0f;
		}
	}

	//----------------------------------------------------------------------
	public override void OnStartSkill()
	{
		// Skill 0 aims at the target's current position; this is set before base.OnStartSkill so
		// the base call sees it.
		if (currentSkillID == 0)
		{
			ClUnit unit;
			game.dicUnits.TryGetValue(targetID, out unit);
			if (unit)
				skillGroundPos = unit.myTransform.position;
		}

		base.OnStartSkill();
	}
}
