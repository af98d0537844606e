/*
 * A melee champion whose bonus AP grows with kills, up to 200, and whose skills deal cone,
 * projectile and area damage. AnimEventSkill handles each skill event. Skills with events 200 and
 * 400 spawn homing projectiles tagged with that number. OnProjectileCollision reads the tag to
 * apply a silence or a damage-over-time debuff. OnKilledUnit raises the bonus, and OnUpdateStat
 * adds it into APAdd on each stat update.
 */
using UnityEngine;

public class ClGrim : ClChamp
{
	// variables //////////////////////////////////////////////////////////////
	float APbonus = 0;
	
	// constructor/destructor /////////////////////////////////////////////////
	ClGrim()
	{
		unitID = EUnitID.UIDC_Grim;
	}
	
	// public methods /////////////////////////////////////////////////////////
	public override void OnUpdateStat(float deltaTime)
	{
		base.OnUpdateStat(deltaTime);
		APAdd += APbonus;
	}
		
	public override void AnimEventSkill(int param)
	{
		base.AnimEventSkill (param);
		
		if (param == 100)
		{
			ClUnit unit;
			game.dicUnits.TryGetValue(targetID, out unit);
		
			if (unit)
			{
				float[] groundDamage = new float[] { 120f, 160f, 200f, 240f };
				// At level 1 with 100 AD: 120 + 30 = 150 physical damage to each unit in the cone.
				float damage = groundDamage[arraySkillStatus[0].level-1] + 0.3f*curAD;
				
				GetAreaUnit(myTransform.position, unitRadius, skillValidAttackRange[0], EUnitType.UT_LIFE, OppositeTeamAndNeutral, 
				delegate (ClUnit unit1, float dist)
				{
					// A dot product above 0.5 keeps only units within 60 degrees either side of
					// the facing direction, forming a frontal cone.
					if(Vector3.Dot((unit1.myTransform.position - myTransform.position).normalized, myTransform.forward) > 0.5)
					{
						unit1.TakePhysicalDamage(damage, this, false);
					}
				});
			}
		}
		else if (param == 200)
		{
			ClUnit unit;
			game.dicUnits.TryGetValue(targetID, out unit);
			if (unit)
			{
				Vector3 pos = myTransform.position;
				// Spawns at half the unit's height, not at a fire node.
				pos.y += unitHeight*0.5f;
		
				int layer = (int)GetProjectileLayer();
				ClProjectile projectile = game.SpawnTargetProjectile("item/projectile/death skull projectile", this, pos, unit, layer, false);
				projectile.param = 200;
				projectile.PhysicalDamage = 0f;
		
				float[] damage = new float[] { 100f, 140f, 180f, 220f };
				// The projectile carries 100 to 220 by level plus full AP. Its hit also triggers
				// the silence in OnProjectileCollision.
				projectile.MagicalDamage = damage[arraySkillStatus[1].level-1] + curAP;
			}
		}
		else if (param == 300)
		{	
			ClUnit unit;
			game.dicUnits.TryGetValue(targetID, out unit);
			if (unit)
			{
				// Reappears one unit behind the target, along the target's facing, and turns
				// toward it.
				myTransform.position = unit.myTransform.position - unit.myTransform.forward;
				myTransform.LookAt(unit.myTransform.position);
				CrossFadeAnim("under ground journey out");
			}
			else
			{
				// Without a target, the animation end handler runs immediately.
				AnimEventAnimEnd(param);
			}
		}
		else if (param == 301)
		{
			float[] groundDamage = new float[] { 100f, 150f, 200f, 250f };
			// At level 2 with 100 AP: 150 + 80 = 230 magic damage around the new position.
			float damage = groundDamage[arraySkillStatus[2].level-1] + 0.8f*curAP;
            
			GetAreaUnit(myTransform.position, 0f, skillValidAttackRange[2], EUnitType.UT_LIFE, OppositeTeamAndNeutral, 
			            delegate (ClUnit unit, float dist)
 			{
				unit.TakeMagicalDamage(damage, this, false);
			});
		}
		else if (param == 400)
		{
			
			ClUnit unit;
			game.dicUnits.TryGetValue(targetID, out unit);
			if (unit)
			{
				Vector3 pos = myTransform.position;
				pos.y += unitHeight * 0.5f;
		
				int layer = (int)GetProjectileLayer();
				ClProjectile projectile = game.SpawnTargetProjectile("effect/grim/reserved death/reserved death projectile", this, pos, unit, layer, false);
				projectile.param = 400;
				projectile.PhysicalDamage = 0f;
				// This projectile deals no direct damage. Its effect comes from the
				// damage-over-time debuff applied on collision.
				projectile.MagicalDamage = 0f;				
			}			
		}
	}
	
	public override void OnProjectileCollision( ClUnit unit, ClProjectile projectile, float damageDealt)
	{
		if (unit == null)
		{
			return;
		}
		
		if (projectile.param == 200)
		{
			unit.MakeDebuff(EUnitDebuffType.UDB_SILENCE, ID, 0, 0, 2f, 0f, 0f, 0f);
			ProcessSkillEffect (1, true, unit.myTransform);
		}
		else if (projectile.param == 400)
		{
			float[] projectileDamage = new float[] { 40, 80, 120};			
			
			// The debuff's damage value is 40 to 120 by level plus half AP. The particle is
			// attached only when the debuff was created.
			ClDebuff debuff = unit.MakeDebuff(EUnitDebuffType.UDB_DOT_GRIM, ID, 5, 1, 1f, 1f, projectileDamage[arraySkillStatus[3].level-1]+0.5f*curAP, 0f);
			if (debuff!=null)
			{
				debuff.effectObj = ParticleHelper.StartParticleEffect(unit.myTransform, skillEffect[3], skillEffectPos[3]);
			}
		}
	}
	public void OnKilledUnit(ClUnit deadUnit)
	{
		// The cap is checked before adding and clamped after. For example, 196 plus a champion
		// kill's 20 becomes 200. Minion and other kills add 2.
		if (APbonus < 200)
		{
			ProcessAttributeEffect(true);
			
			if (deadUnit.unitType == EUnitType.UT_CHAMP)
			{
				APbonus += 20;
			}
			else
			{
				APbonus += 2;
			}
			
			if (APbonus > 200)
			{
				APbonus = 200;
			}
		}
	}
}
