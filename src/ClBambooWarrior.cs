/*
 * Champion with a passive that dodges skill damage. Physical and magical hits that are not base
 * attacks share one counter, and after the fourth such hit the next one is negated entirely. Base
 * attacks bypass the counter and always go to the base class. Skill events 100 to 400 deal
 * single-target, circular or frontal-cone damage with silence, armor and airborne debuffs.
 */
using UnityEngine;
using System;
using Spine.Unity;
using Boomlagoon.JSON;

public class ClBambooWarrior : ClChamp
{
	[NonSerialized]
	private bool bFlexibility;
	/// <summary>
	/// Counts hits that are not base attacks since the last dodge; TakePhysicalDamage and
	/// TakeMagicalDamage both use it.
	/// </summary>
	[NonSerialized]
	private float Flexible_Stack = 0;
	private ClBambooWarrior()
		: base()
	{
		unitID = EUnitID.UIDC_BambooWarrior;
	}

	//----------------------------------------------------------------------
	public override void OnUpdate(float deltaTime)
	{
		base.OnUpdate(deltaTime);
	}
	public override float TakePhysicalDamage(float AD, ClUnit attacker, bool isBaseAttack)
	{
		if (isBaseAttack == true)
		{
			return base.TakePhysicalDamage(AD, attacker, isBaseAttack);
		}
		else
		{
			// Sequence: hits 1 to 3 raise the counter to 3. Hit 4 raises it to 4, arms
			// bFlexibility and still deals damage. Hit 5 shows DODGE, returns 0 and resets the
			// counter without counting itself.
			if (bFlexibility == true)
			{
				game.CreateInGameText(this.gameObject, UITEXTTYPE.DODGE);
				bFlexibility = false;
				Flexible_Stack = 0;
				return 0.0f;
			}
			else if (++Flexible_Stack == 4)
			{
				bFlexibility = true;
			}

			return base.TakePhysicalDamage(AD, attacker, isBaseAttack);
		}
	}
	public override float TakeMagicalDamage(float AP, ClUnit attacker, bool isBaseAttack)
	{
		if (isBaseAttack == true)
		{
			return base.TakeMagicalDamage(AP, attacker, isBaseAttack);
		}
		else
		{
			// Uses the same counter and flag as the physical path, so mixed damage types count
			// together.
			if (bFlexibility == true)
			{
				game.CreateInGameText(this.gameObject, UITEXTTYPE.DODGE);
				bFlexibility = false;
				Flexible_Stack = 0;
				return 0.0f;
			}
			else if (++Flexible_Stack == 4)
			{
				bFlexibility = true;
			}
			return base.TakeMagicalDamage(AP, attacker, isBaseAttack);
		}
	}
	public override void AnimEventSkill(int param)
	{
		base.AnimEventSkill(param);

		if (param == 100)
		{
			ClUnit unit;
			game.dicUnits.TryGetValue(targetID, out unit);

			int[] arrayPhysicalDamage = { 100, 140, 180, 220 };
			float damage = arrayPhysicalDamage[arraySkillStatus[0].level - 1] + 0.5f * curAD;

			// Damage and a 1.5-second silence are applied only when the target was found and its
			// unitType is not exactly UT_LIFE.
			if (unit && unit.unitType != EUnitType.UT_LIFE)
			{
				unit.TakePhysicalDamage(damage, this, false);
				unit.MakeDebuff(EUnitDebuffType.UDB_SILENCE, 0, 0, 0, 1.5f, 0.0f, 0.0f, 0.0f);
			}
		}
		else if (param == 200)
		{
			int[] arrayPhysicalDamage = { 60, 100, 140, 180 };
			float damage = arrayPhysicalDamage[arraySkillStatus[1].level - 1] + 0.3f * curAD;

			// Uses a fixed 2.5-unit circle around the champion rather than the skill's configured
			// range.
			GetAreaUnit(myTransform.position, 0.0f, 2.5f, EUnitType.UT_LIFE, OppositeTeamAndNeutral, 
				delegate(ClUnit unit, float dist)
				{
					unit.TakePhysicalDamage(damage, this, false);
				});
		} 
		else if (param == 300)
		{
			int[] arrayPhysicalDamage = { 70, 95, 120, 145 };
			float damage = arrayPhysicalDamage[arraySkillStatus[2].level - 1] + 0.5f * curAD;

			float[] arrayAoeValue = { 0.2f, 0.3f, 0.4f, 0.5f };
			float debuff = arrayAoeValue[arraySkillStatus[2].level - 1];
			GetAreaUnit(myTransform.position, 0.0f, skillValidAttackRange[2], EUnitType.UT_LIFE, OppositeTeamAndNeutral, 
				delegate(ClUnit unit, float dist)
				{
					//정면 방향과의 내적이 0.5 보다 큰 유닛에게만 피해와 방어력 감소를 준다
					if (Vector3.Dot((unit.myTransform.position - myTransform.position).normalized, myTransform.forward) > 0.5)
					{
						// The cone check passes within 60 degrees of facing; the armor debuff
						// lasts 2 seconds, with a value from 0.2 to 0.5 by level.
						unit.TakePhysicalDamage(damage, this, false);
						unit.MakeDebuff(EUnitDebuffType.UDB_DECREASE_ARMOR, ID, 0, 0, 2.0f, debuff, 0, 0.0f);
					}
				});
		}
		else if (param == 400)
		{
			int[] arrayPhysicalDamage = { 200, 400, 600};
			float damage = arrayPhysicalDamage[arraySkillStatus[3].level - 1] + 1.0f * curAD;

			GetAreaUnit(myTransform.position, 0.0f, 2.5f, EUnitType.UT_LIFE, OppositeTeamAndNeutral, 
				delegate(ClUnit unit, float dist)
				{
					unit.TakePhysicalDamage(damage, this, false);
					unit.MakeDebuff(EUnitDebuffType.UDB_AIRBORNE, ID, 0, 0, 13, 0.0f, 0.0f, 0.0f);

				});
		}
	}
}
