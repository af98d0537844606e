/*
 * Champion whose skills run through animation events. Params 100 and 200 start timed area effects
 * that OnUpdate pulses once per whole second, while 300 and 400 apply their damage and debuffs at
 * once. OnUnitDeath raises AP when a unit dies nearby.
 */
using UnityEngine;
using System;
using Spine.Unity;
using Boomlagoon.JSON;

public class ClAeshma : ClChampRanged
{
	[NonSerialized]
	private float darkPentagramTick = 0.0f;
	[NonSerialized]
	private Vector3 darkPentagramPosition;
	[NonSerialized]
	private float spearOfFuryTick = 0.0f;

	private ClAeshma()
		: base()
	{
		unitID = EUnitID.UIDC_Aeshma;
	}

	//----------------------------------------------------------------------
	public override void OnUpdate(float deltaTime)
	{
		base.OnUpdate(deltaTime);

		// Pulses when the truncated tick drops to a new whole number. Starting at 4.0, it fires on
		// entering 3.x, 2.x, 1.x and 0.x, four pulses in all. It does not fire when the tick goes
		// below zero, because the int cast truncates toward zero.
		if (darkPentagramTick > 0.0f)
		{
			int prev = (int)darkPentagramTick;
			darkPentagramTick -= deltaTime;
			int cur = (int)darkPentagramTick;
			if (prev != cur)
			{
				GetAreaUnit(darkPentagramPosition, 0.0f, 2.5f, EUnitType.UT_LIFE, OppositeTeamAndNeutral,
					delegate(ClUnit unit, float dist)
					{
						float dmg = unit.TakeMagicalDamage(250.0f + curAP, this, false);
						// Heals for 20% of the damage each hit actually dealt, counted per unit
						// hit.
						RecoverHp(dmg * 0.2f, false);
					});
			}
		}

		if (spearOfFuryTick > 0.0f)
		{
			int prev = (int)spearOfFuryTick;
			spearOfFuryTick -= deltaTime;
			int cur = (int)spearOfFuryTick;
			if (prev != cur)
			{
				float damage = 200.0f + 0.7f * curAD;
				GetAreaUnit(myTransform.position, 0.0f, skillValidAttackRange[1],  EUnitType.UT_LIFE, OppositeTeamAndNeutral, 
					delegate(ClUnit unit, float dist)
					{
						Vector3 temp = unit.myTransform.position - myTransform.position;
						// Hits only units in front (a positive forward dot) that are within 1.5
						// units sideways of the facing line.
						if (Vector3.Dot(temp, myTransform.forward) > 0.0f && Math.Abs(Vector3.Dot(temp, myTransform.right)) <= 1.5f)
						{
							unit.TakePhysicalDamage(damage, this, false);
						}
					});
			}

			// When the three-second channel runs out, the animation end for param 200 is triggered
			// from here.
			if (spearOfFuryTick <= 0.0f)
			{
				AnimEventAnimEnd(200);
			}
		}
	}

	public override void AnimEventSkill(int param)
	{
		base.AnimEventSkill(param);
		if (param == 100)
		{
			darkPentagramPosition = skillGroundPos;
			darkPentagramTick = 4.0f;
		}
		else if (param == 200)
		{
			spearOfFuryTick = 3.0f;
		}
		else if (param == 300)
		{
			float magicalDamage = 300.0f + 0.7f * curAP;
			GetAreaUnit(myTransform.position, 0.0f, skillValidAttackRange[2],  EUnitType.UT_LIFE, OppositeTeamAndNeutral, 
				delegate(ClUnit unit, float dist)
				{
					unit.TakeMagicalDamage(magicalDamage, this, false);
					unit.MakeDebuff(EUnitDebuffType.UDB_DECREASE_AD, ID, 0, 0, 3.0f, 0.7f, 0.0f, 0.0f);
				});
		}
		else if (param == 400)
		{
			ClUnit unit;
			game.dicUnits.TryGetValue(targetID, out unit);
			if (unit)
			{
				unit.TakeMagicalDamage(400.0f + curAP, this, false);
				unit.MakeDebuff(EUnitDebuffType.UDB_DECREASE_MOVE, ID, 0, 0, 3.0f, 0.6f, 0.0f, 0.0f);
			}
		}
	}

	public void OnUnitDeath(ClUnit deadUnit)
	{
		// Edge-to-edge distance, the centre distance minus both radii; a death within 4 units
		// grants 5 AP.
		float distance = (myTransform.position - deadUnit.myTransform.position).magnitude - unitRadius - deadUnit.unitRadius;
		
		if (distance < 4.0f)
		{
			AP += 5.0f;
		}
	}
}
