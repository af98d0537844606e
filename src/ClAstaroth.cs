/*
 * Champion that turns magical damage it takes into AP; on animation events it casts a frontal area
 * spell (100) or fires a fireball projectile at its target (200).
 */
using UnityEngine;
using Spine.Unity;
using Boomlagoon.JSON;

public class ClAstaroth : ClChamp
{
	public string fireNode = string.Empty;
	public Vector3 firePos = new Vector3(0.0f, 0.0f, 0.0f);

	private ClAstaroth()
		: base()
	{
		unitID = EUnitID.UIDC_Astaroth;
	}

	public override float TakeMagicalDamage(float MD, ClUnit attacker, bool isBaseAttack)
	{
		// Uses the damage returned by the base call, so 500 damage actually dealt adds 5 AP.
		float damageDeal = base.TakeMagicalDamage(MD, attacker, isBaseAttack);

		//받은 MD의 1%를 AP로 저장
		AP += (damageDeal * 0.01f);

		return damageDeal;
	}

	public override void AnimEventSkill(int param)
	{
		base.AnimEventSkill(param);
		if (param == 100)
		{
			//주변 광역 마법 스킬
			GetAreaUnit(myTransform.position, 0.0f, skillValidAttackRange[0],  EUnitType.UT_LIFE, OppositeTeamAndNeutral, 
				delegate(ClUnit unit, float dist)
				{
					//정면 방향과의 내적이 0.5 보다 큰 유닛에게만 피해를 준다
					if (Vector3.Dot((unit.myTransform.position - myTransform.position).normalized, myTransform.forward) > 0.5)
					{
						// A dot product above 0.5 with the unit-length facing means the unit lies
						// within 60 degrees either side of forward.
						unit.TakeMagicalDamage(350.0f + curAP, this, false);
					}
				});
		}
		else if (param == 200)
		{
			ClUnit unit;
			game.dicUnits.TryGetValue(targetID, out unit);
			if (unit)
			{
					Vector3 projectilePosition;
					// The spawn point is the named child node when fireNode is set, otherwise the
					// champion's own position; firePos is added in both cases.
					if (fireNode.Length > 0)
						projectilePosition = ClGlobal.FindChild(myTransform, fireNode).position + firePos;
					else
						projectilePosition = myTransform.position + firePos;
					ClProjectile projectile = game.SpawnTargetProjectile("item/projectile/fire ball projectile", this, projectilePosition, unit, (int)GetProjectileLayer());
					projectile.MagicalDamage = 250.0f + 0.7f * curAP;
			}
		}
	}
}
