/*
 * A melee champion with a mana-draining toggle that speeds attacks and slows targets, and a
 * passive that boosts AD below half health. A timed pledge blocks stun and fear, and an ultimate
 * jumps onto the target then deals area damage. OnStartSkill prepares each skill before the base
 * call. AnimEventSkill applies effects at animation events. OnUpdateStat drains toggle mana once
 * per second and recomputes stat multipliers. Running out of mana and OnDeath both switch the
 * toggle and its effect off.
 */
using UnityEngine;

public class ClGriffin : ClChamp
{
	// variables //////////////////////////////////////////////////////////////
	float holyLanceTick = 0f;
	bool bHolyLance = false;
	Transform holyLanceBone;

	bool bFortitude = false;

	float pledgeTick = 0f;

	// constructor/destructor /////////////////////////////////////////////////
	ClGriffin()
	{
		unitID = EUnitID.UIDC_Griffin;
	}
	

	// public methods /////////////////////////////////////////////////////////
	public override void Start()
	{
		base.Start ();

		// The right-hand bone is the attach point for the toggle's visual effect.
		holyLanceBone = ClGlobal.FindChild(myTransform, "Bip01 R Hand");
	}

	public override void OnUpdateStat(float deltaTime)
	{
		base.OnUpdateStat(deltaTime);
		
		if (bHolyLance)
		{			
			holyLanceTick += deltaTime;
			if (holyLanceTick >= 1f)
			{
				// Subtracting 1 instead of zeroing keeps the leftover time, so the drain stays on
				// one-second steps.
				holyLanceTick -= 1f;		
				
				SpDrawProcessForItemBox(GetValManaCost(0, arraySkillStatus[0].level-1));
				
				if (SP <= 0f)
				{
					SP = 0f;
					bHolyLance = false;
					ProcessSkillEffect(0, false, null);
				}
			}
			
			if (bHolyLance)
			{
				float[] aulAttackSpeedRatioAdd = new float[] { 1.1f, 1.2f, 1.3f, 1.4f };
				// Applied on every stat update while the toggle is on. At level 2, attack speed is
				// multiplied by 1.2.
				attackSpeedRatioMultiply *= aulAttackSpeedRatioAdd[arraySkillStatus[0].level-1];
			}
		}

		// 스킬 첫번째가 켜져있는데 마나가 다 떨어지면 
		if (arraySkillStatus[0].level > 0 && (bHolyLance || toggleSkillState[0]))
		{
			if (SP < GetValManaCost(0, arraySkillStatus[0].level-1)
			    || unitState == EUnitState.US_DEAD)
			{
				currentSkillID = -1;
				immuneToDebuff = false;
				bHolyLance = false;
				toggleSkillState[0] = false;
				holyLanceTick = 0f;
				ProcessSkillEffect(0, false, null);
			}
		}
		
		// 체력이 50%이하이면 능력치 추가
		if (HP/HPMax < 0.5f)
		{
			if (!bFortitude)
			{
				ProcessAttributeEffect(true);
				bFortitude = true;
			}
			ADMultiply *= 1.5f;
		}
		else
		{
			if (bFortitude)
			{
				ProcessAttributeEffect(false);
				bFortitude = false;
			}
		}

		if (pledgeTick > 0f)
		{
			pledgeTick -= deltaTime;
		}
	}

	public override void AnimEventBaseAttack(int param)
	{
		base.AnimEventBaseAttack(param);
		
		if (bHolyLance)
		{
			ClUnit enemy;
			game.dicUnits.TryGetValue(targetID, out enemy);
			if (enemy)
			{
				bool bMakeDebuff = false;
				
				// A slow this griffin already applied gets fParam1 set to 3, instead of a second
				// slow being stacked.
				foreach(ClDebuff debuff in enemy.listDebuff)
				{
					if (debuff.type == EUnitDebuffType.UDB_DECREASE_MOVE && debuff.makerID == ID)
					{
						debuff.fParam1 = 3f;
						bMakeDebuff = true;
						break;
					}
				}
				
				if (!bMakeDebuff)
				{
					enemy.MakeDebuff(EUnitDebuffType.UDB_DECREASE_MOVE, ID, 0, 0, 3f, 0.6f, 0f, 0f);
				}
			}
		}
	}

	protected override bool CanBeDebuffed(EUnitDebuffType type)
	{
		// During the 6-second pledge, stun and fear are refused. Every other debuff is allowed.
		if (pledgeTick > 0f)
		{
			if (type == EUnitDebuffType.UDB_STUN || type == EUnitDebuffType.UDB_FEAR)
				return false;
		}

		return true;
	}
	
	public override void AnimEventSkill( int param )
	{
		base.AnimEventSkill (param);

		if (param == 200)
		{
			ClUnit enemy;
			game.dicUnits.TryGetValue(targetID, out enemy);
			
			if (enemy)
			{
				GameObject effect = ParticleHelper.StartParticleEffect(null, skillEffect[1], skillEffectPos[1]);
				effect.transform.localPosition = enemy.myTransform.position;
				// The effect is placed on the enemy and faces along the line from the griffin to
				// it.
				effect.transform.localRotation = Quaternion.LookRotation((enemy.myTransform.position-myTransform.position).normalized);
			}
		}
		else if (param == 201)
		{		
			ClUnit enemy;
			game.dicUnits.TryGetValue(targetID, out enemy);
			if (enemy)
			{
				float[] aulDamage = new float[] { 100f, 150f, 200f, 250f };

				// At level 1 with 100 AD: 100 + 70 = 170 physical damage.
				enemy.TakePhysicalDamage(aulDamage[arraySkillStatus[1].level-1] + 0.7f*curAD, this, false);
			}
		}
		else if (param == 300)
		{
			pledgeTick = 6f;
			// At level 2, AD is multiplied by 1.4 and move speed by 1.3. Armor and magic resist
			// are doubled, all for 6 seconds.
			MakeBuff(EUnitBuffType.UB_INCREASE_AD, ID, 0, 0, 6f, 1f+arraySkillStatus[2].level*0.2f, 0f, 0f);
			MakeBuff(EUnitBuffType.UB_INCREASE_MOVE, ID, 0, 0, 6f, 1f+(arraySkillStatus[2].level+1)*0.1f, 0f, 0f);
			MakeBuff(EUnitBuffType.UB_INCREASE_ARMOR, ID, 0, 0, 6f, 2f, 0f, 0f);
			MakeBuff(EUnitBuffType.UB_INCREASE_MR, ID, 0, 0, 6f, 2f, 0f, 0f);
			// Ends the debuff immunity granted when skill index 2 started casting.
			immuneToDebuff = false;
		}
		else if (param == 400)
		{
			ClUnit enemy;
			game.dicUnits.TryGetValue(targetID, out enemy);
			if (enemy)
			{
				// Jumps onto the target, so the follow-up event 401 hits around it.
				myTransform.position = enemy.myTransform.position;
			}
		}
		else if (param == 401)
		{			
			float[] lastDamage = new float[] { 200f, 300f, 400f };
			// At level 1 with 100 AD and 50 AP: 200 + 75 = 275 magic damage to each enemy in
			// range.
			float damage = lastDamage[arraySkillStatus[3].level-1] + 0.5f*(curAD+curAP);

			GetAreaUnit(myTransform.position, 0f, skillValidAttackRange[3], EUnitType.UT_LIFE, OppositeTeamAndNeutral,
			            delegate(ClUnit unit, float dist)
			            {
							unit.TakeMagicalDamage(damage, this, false);
						});

		}
	}
	
	public override void OnStartSkill()
	{
		if (currentSkillID == 0)
		{
			bHolyLance = !bHolyLance;
			toggleSkillState[currentSkillID] = bHolyLance;
			holyLanceTick = 0f;
			ProcessSkillEffect(0, bHolyLance, holyLanceBone);
		}
		else if (currentSkillID == 1)
		{
			ClUnit enemy;
			game.dicUnits.TryGetValue(targetID, out enemy);
			
			if (enemy)
			{
				skillGroundPos = myTransform.position;
			}
		}
		else if (currentSkillID == 2)
		{
			MakeBuff (EUnitBuffType.UB_INCREASE_ARMOR, ID, 0, 0, 2f, 1.5f, 0.0f, 0f);
			MakeBuff (EUnitBuffType.UB_INCREASE_MR, ID, 0, 0, 2f, 1.5f, 0.0f, 0f);
			
			immuneToDebuff = true;
		}
		else if (currentSkillID == 3)
		{
			// Records the cast position for the skill's ground location.
			skillGroundPos = myTransform.position;
		}
		
		base.OnStartSkill();
	}
	public override void OnDeath(ClUnit attacker)
	{
		base.OnDeath(attacker);
		
		immuneToDebuff = false;
		
		bHolyLance = false;
		ProcessSkillEffect(0, false, null);
	}
}
