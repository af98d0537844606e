/*
 * A melee champion. Starting skill 1 shows an elation effect for 5 s, counted down in OnUpdate,
 * and starting skill 2 heals by level and AP. Anim event 100 hits the target and gives it an
 * attack-speed buff. Anim event 400 damages units around this unit and applies an airborne debuff
 * to them, with a base of 100, 200 or 300 by level.
 */
using UnityEngine;

public class ClOgreGuard : ClChamp
{
	[System.NonSerialized]
	private bool bElation;

	[System.NonSerialized]
	private float elationTick;

	[System.NonSerialized]
	private GameObject elationEffectObj;

	private GameObject IronWillHealEffectObj;

	public GameObject ElationBuffEffect;

	public GameObject IronWillHealBuffEffect;

	public Vector3 ElationBuffEffectPos = new Vector3(0f, 0f, 0f);

	public Vector3 IronWillHealBuffEffectPos = new Vector3(0f, 0f, 0f);

	private ClOgreGuard()
	{
		unitID = EUnitID.UIDC_OgreGuard;
	}

	public override void OnUpdate(float deltaTime)
	{
		base.OnUpdate(deltaTime);
		if (bElation)
		{
			elationTick -= deltaTime;
			// Any value at or below zero ends elation and destroys its effect.
			if (!(elationTick > 0f))
			{
				bElation = false;
				ProcessElationEffect(toggle: false);
			}
		}
	}

	private void ProcessElationEffect(bool toggle)
	{
		if (toggle)
		{
			elationEffectObj = ParticleHelper.StartParticleEffect(myTransform, ElationBuffEffect, ElationBuffEffectPos);
		}
		else
		{
			Object.Destroy(elationEffectObj);
		}
	}

	private void ProcessIronWillHealEffect(bool toggle)
	{
		if (toggle)
		{
			ParticleHelper.StartParticleEffect(myTransform, IronWillHealBuffEffect, IronWillHealBuffEffectPos);
		}
		else
		{
			Object.Destroy(IronWillHealEffectObj);
		}
	}

	public override void AnimEventSkill(int param)
	{
		base.AnimEventSkill(param);
		if (param == 100)
		{
			game.dicUnits.TryGetValue(targetID, out ClUnit value);
			if ((bool)value)
			{
				int[] array = new int[4] { 30, 60, 90, 120 };
				// For example, level 2 with curAD 80 deals 60 + 80 = 140.
				value.TakePhysicalDamage((float)array[arraySkillStatus[0].level - 1] + 1f * curAD, this);
				value.MakeBuff(EUnitBuffType.UB_INCREASE_ATTACK_SPEED, ID, 0, 0, 2f, 0.7f);
			}
		}
		else if (param == 400)
		{
			float[] array2 = new float[3] { 100f, 200f, 300f };
			// For example, level 1 with curAD 100 gives 100 + 80 = 180, dealt to units within
			// skillValidAttackRange[3].
			float damage = array2[arraySkillStatus[3].level - 1] + 0.8f * curAD;
			GetAreaUnit(myTransform.position, 0f, skillValidAttackRange[3], EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate(ClUnit unit, float dist)
			{
				unit.TakePhysicalDamage(damage, this);
				unit.MakeDebuff(EUnitDebuffType.UDB_AIRBORNE, ID, 0, 0, 13f, 0f, 0f);
			});
		}
	}

	public override void OnStartSkill()
	{
		base.OnStartSkill();
		if (currentSkillID == 1)
		{
			bElation = true;
			elationTick = 5f;
			ProcessElationEffect(toggle: true);
		}
		else if (currentSkillID == 2)
		{
			int[] array = new int[4] { 150, 300, 450, 600 };
			// For example, level 1 with curAP 100 heals 150 + 30 = 180.
			RecoverHp((float)array[arraySkillStatus[2].level - 1] + 0.3f * curAP);
			ProcessIronWillHealEffect(toggle: true);
		}
	}
}
