/*
 * Champion with two dash skills and a timed armor buff. Skill events start a dash by setting
 * moveStartPos, moveTarget and moveTick, and OnUpdate interpolates the position each frame. A
 * follow-up event (301 or 401) ends the dash and deals the hit. Endurance (200) adds armor through
 * OnUpdateStat for four seconds, and OnUpdate turns its effect off when time runs out.
 */
using UnityEngine;
using System;
using Spine.Unity;
using Boomlagoon.JSON;

public class ClBovineCaptain : ClChamp
{
	[NonSerialized]
	private float moveTick = 0.0f;
	[NonSerialized]
	private Vector3 moveStartPos = new Vector3();
	[NonSerialized]
	private bool bSK3Move = false;
	[NonSerialized]
	private float SK3EndTick = 0.4f;

	[NonSerialized]
	private bool bEndurance = false;
	[NonSerialized]
	private float enduranceTick = 0.0f;

	[NonSerialized]
	private bool bSK4Move = false;
	[NonSerialized]
	private float SK4EndTick = 0.8f;
	private ClBovineCaptain()
		: base()
	{
		unitID = EUnitID.UIDC_BovineCaptain;
	}

	//----------------------------------------------------------------------
	public override void OnUpdate(float deltaTime)
	{
		base.OnUpdate(deltaTime);

		// Linear dash: the unit sits moveTick / duration of the way from start to target, so 0.2 s
		// into the 0.4 s dash puts it halfway. The fraction is clamped to 1 and the dash ends
		// there. The skill-3 dash takes precedence when both flags are set.
		if(bSK3Move == true)
		{
			moveTick += deltaTime;
			float mulVal = moveTick / SK3EndTick;
			if(mulVal > 1.0f)
			{
				mulVal = 1.0f;
				bSK3Move = false;
			}
			myTransform.position = moveStartPos + (moveTarget - moveStartPos) * mulVal;
		}
		else if(bSK4Move == true)
		{
			moveTick += deltaTime;
			float mulVal = moveTick / SK4EndTick;
			if(mulVal > 1.0f)
			{
				mulVal = 1.0f;
				bSK4Move = false;
			}
			myTransform.position = moveStartPos + (moveTarget - moveStartPos) * mulVal;
		}

		if (bEndurance == true)
		{
			enduranceTick -= deltaTime;
			if(enduranceTick <= 0.0f)
			{
				bEndurance = false;
				ProcessSkillEffect(1, false, null);
			}
		}
	}

	//----------------------------------------------------------------------
	public override void OnUpdateStat(float deltaTime)
	{
		base.OnUpdateStat(deltaTime);

		if(bEndurance == true)
		{
			int[] arrayArmorUp = {20, 40, 60, 80};
			// Armor bonus of 20 to 80 by skill-2 level, added on each stat update while Endurance
			// is active.
			armorAdd += arrayArmorUp[arraySkillStatus[1].level - 1];
		}
	}

	//----------------------------------------------------------------------
	public override float ModifyIncomingDamage(float dmg, ClUnit attacker, EBaseAttackType damageType)
	{
		ProcessAttributeEffect(true);

		//Lev에 따른 데미지 감소
		float returnDmg = dmg - lev * 0.6f;
		// Flat reduction of 0.6 per level on every damage type, floored at zero: at lev 10, 100
		// becomes 94 and 5 becomes 0.
		if (returnDmg < 0)
			returnDmg = 0;

		return returnDmg;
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
				int[] arrayPhysicalDamage = { 120, 160, 200, 240 };
				unit.TakePhysicalDamage(arrayPhysicalDamage[arraySkillStatus[0].level - 1], this, false);
			}
		}
		else if(param == 200)
		{
			bEndurance = true;
			enduranceTick = 4.0f;
			ProcessSkillEffect(1, true, myTransform);
		}
		else if (param == 300)
		{
			game.dicUnits.TryGetValue(targetID, out unit);
			if (unit)
			{
				bSK3Move = true;
				moveTick = 0.0f;
				moveStartPos = myTransform.position;

				Vector3 dir = unit.myTransform.position - myTransform.position;
				// Stops at the target's edge: units 5 apart with radii of 0.5 each give a 4-unit
				// dash, and overlapping units get a minimum of 0.01.
				float targetDist = dir.magnitude - unit.unitRadius - unitRadius;
				if(targetDist <= 0.0f)
					targetDist = 0.01f;

				moveTarget = myTransform.position + dir.normalized * targetDist;
			}
		}
		else if(param == 301)
		{
			// Clears the dash flag before the hit, so the champion stays wherever the
			// interpolation had reached.
			bSK3Move = false;
			game.dicUnits.TryGetValue(targetID, out unit);
			if (unit)
			{
				int[] arrayPhysicalDamage = { 100, 140, 180, 220 };
				unit.TakePhysicalDamage(arrayPhysicalDamage[arraySkillStatus[2].level - 1] + curAD * 0.7f, this, false);
				unit.MakeDebuff(EUnitDebuffType.UDB_AIRBORNE, ID, 0, 0, 13, 0.0f, 0.0f, 0.0f);
			}
		}
		else if (param == 400)
		{
			bSK4Move = true;
			moveTick = 0.0f;
			moveStartPos = myTransform.position;
			// Lands 99% of the way to skillGroundPos over 0.8 seconds.
			moveTarget = myTransform.position + (skillGroundPos - myTransform.position) * 0.99f;
		}
		else if (param == 401)
		{
			bSK4Move = false;
			float[] arrayMagicalDamage = { 300.0f, 600.0f, 900.0f };
			float magicalDamage = arrayMagicalDamage[arraySkillStatus[3].level - 1] + curAD;

			// Area damage is centred on where the champion stands when 401 fires.
			GetAreaUnit(myTransform.position, 0.0f, skillValidAttackRange[3], EUnitType.UT_LIFE, OppositeTeamAndNeutral, 
				delegate(ClUnit unitInCircle, float dist)
				{
					unitInCircle.TakePhysicalDamage(magicalDamage, this, false);
				});
		}
	}
}
