/*
 * A melee champion whose animation events deal its skill hits. Each x00 param deals full curAD,
 * with a third argument of true, to the current target. Each x01 param deals half curAD plus a
 * skill-specific effect, 500 stuns an area, and 600 and 601 turn an ultimate dash on and off.
 * While skill 5 runs with ultDmgOn set, OnUpdate moves the unit along skillDirection.
 * OnProjectileCollision damages each unit once per skill through listUltColID, which OnStartSkill
 * clears.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClMax : ClChamp
{
	[System.NonSerialized]
	private float asuraCharge;

	[System.NonSerialized]
	private bool ultDmgOn;

	[System.NonSerialized]
	private ClProjectile ultProj;

	[System.NonSerialized]
	private List<int> listUltColID = new List<int>();

	private ClMax()
	{
		unitID = EUnitID.UIDC_Max;
	}

	public override void UpdateUnitStat()
	{
		ADAdd += asuraCharge;
	}

	public override void OnUpdate(float deltaTime)
	{
		base.OnUpdate(deltaTime);
		if (unitState == EUnitState.US_SKILL && currentSkillID == 5 && ultDmgOn)
		{
			// At 7.58 units per second, half a second moves the unit 3.79.
			myTransform.position += skillDirection * 7.58f * deltaTime;
		}
	}

	public override void OnProjectileCollision(ClUnit unit, ClProjectile projectile, float damageDealt)
	{
		// Only projectiles with param 0 deal this hit of 300 + curAD, once per unit per skill.
		if (projectile.param != 0)
		{
			return;
		}
		bool flag = false;
		foreach (int item in listUltColID)
		{
			if (unit.ID == item)
			{
				flag = true;
				break;
			}
		}
		if (!flag)
		{
			listUltColID.Add(unit.ID);
			unit.TakePhysicalDamage(300f + curAD, this);
		}
	}

	public override void AnimEventBaseAttack(int param)
	{
		// Param 1 halves the hit, and nothing is dealt unless isAttackTarget is set.
		float num = curAD;
		if (param == 1)
		{
			num = curAD * 0.5f;
		}
		if (!isAttackTarget)
		{
			return;
		}
		ClUnit value = null;
		game.dicUnits.TryGetValue(targetID, out value);
		if ((bool)value)
		{
			value.TakePhysicalDamage(num, this);
		}
	}

	public override void AnimEventSkill(int param)
	{
		base.AnimEventSkill(param);
		ClUnit value = null;
		if (param == 100)
		{
			game.dicUnits.TryGetValue(targetID, out value);
			if ((bool)value)
			{
				value.TakePhysicalDamage(curAD, this, true);
			}
			return;
		}
		if (param == 101)
		{
			game.dicUnits.TryGetValue(targetID, out value);
			if ((bool)value)
			{
				value.TakePhysicalDamage(curAD * 0.5f, this);
				// Opposing and neutral life units within 5.5 of the target take 20 + 0.5 × curAP
				// magical damage.
				GetAreaUnit(value.myTransform.position, 0f, 5.5f, EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate(ClUnit unit, float dist)
				{
					unit.TakeMagicalDamage(20f + 0.5f * curAP, this);
				});
			}
			return;
		}
		if (param == 200)
		{
			game.dicUnits.TryGetValue(targetID, out value);
			if ((bool)value)
			{
				value.TakePhysicalDamage(curAD, this, true);
			}
			return;
		}
		if (param == 201)
		{
			game.dicUnits.TryGetValue(targetID, out value);
			if ((bool)value)
			{
				value.TakePhysicalDamage(curAD * 0.5f, this);
				value.MakeDebuff(EUnitDebuffType.UDB_DOT_MAX, ID, 5, 0, 1f, 1f, 20f + 0.5f * curAP);
			}
			return;
		}
		if (param == 300)
		{
			game.dicUnits.TryGetValue(targetID, out value);
			if ((bool)value)
			{
				value.TakePhysicalDamage(curAD, this, true);
			}
			return;
		}
		if (param == 301)
		{
			game.dicUnits.TryGetValue(targetID, out value);
			if ((bool)value)
			{
				value.TakePhysicalDamage(curAD * 0.5f, this);
				Vector3 position = value.myTransform.position;
				position.y += 1f;
				// Spawns a ground effect 1 unit above the target that deals 5 + 0.5 × curAP, with
				// dmg_delay_reset 1 and a 5 s lifetime.
				GameObject gameObject = (GameObject)Object.Instantiate(Resources.Load("effect/slasher/hit/radiant"), position, Quaternion.identity);
				ClGroundEffect_RadiantBlade component = gameObject.GetComponent<ClGroundEffect_RadiantBlade>();
				component.dmg = 5f + 0.5f * curAP;
				component.dmg_delay_reset = 1f;
				component.lifeTime = 5f;
				component.ownerID = ID;
			}
			return;
		}
		if (param == 400)
		{
			game.dicUnits.TryGetValue(targetID, out value);
			if ((bool)value)
			{
				value.TakePhysicalDamage(curAD, this, true);
			}
			return;
		}
		if (param == 401)
		{
			game.dicUnits.TryGetValue(targetID, out value);
			if ((bool)value)
			{
				value.TakePhysicalDamage(curAD * 0.5f, this);
				value.TakeMagicalDamage(20f + curAP * 0.5f, this);
				value.MakeDebuff(EUnitDebuffType.UDB_DECREASE_MOVE, ID, 0, 0, 2f, 0.85f, 0f);
			}
			return;
		}
		if (param == 500)
		{
			// Units within 2 of the ground point take 100 + 0.5 × curAP magical damage and a stun
			// debuff.
			GetAreaUnit(skillGroundPos, 0f, 2f, EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate(ClUnit unit, float dist)
			{
				unit.TakeMagicalDamage(100f + 0.5f * curAP, this);
				unit.MakeDebuff(EUnitDebuffType.UDB_STUN, ID, 0, 0, 2f, 2f, 0f);
			});
			return;
		}
		if (param == 600)
		{
			ultDmgOn = true;
			int projectileLayer = (int)GetProjectileLayer();
			ultProj = game.SpawnFollowProjectile("item/projectile/slasher ult proj", this, projectileLayer);
		}
		else if (param == 601)
		{
			ultDmgOn = false;
			// The follow projectile is destroyed when the dash ends.
			if ((bool)ultProj)
			{
				Object.Destroy(ultProj.gameObject);
				ultProj = null;
			}
		}
	}

	public override void OnStartSkill()
	{
		base.OnStartSkill();
		// Each new skill starts with the dash off and an empty hit list.
		ultDmgOn = false;
		listUltColID.Clear();
	}
}
