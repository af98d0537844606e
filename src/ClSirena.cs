/*
 * Drives a ranged unit's skills from animation events and per-frame updates. Skill 0 and each
 * pulse of skill 2 fire homing note projectiles through FireNoteProjectile, and skill 2 picks
 * random nearby enemies via SelectRandomTarget. Skill 3 stuns an area at cast and stores damage
 * that lands when its timer runs out or the skill animation ends, whichever comes first; the
 * damage is dropped if the unit leaves the skill state. A shared inspiration counter doubles some
 * casts, and a sound flag lets any state change cut off the event-0 sound.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ClSirena : ClChampRanged
{
	//============================================================
	// data members

	[NonSerialized] int	inspirationCounter;
	[NonSerialized] float discordanceTick;					///< positive value means effect continuing
	/// <summary>
	/// Damage of each discordance note, fixed when the skill fires and already scaled by the
	/// inspiration multiplier.
	/// </summary>
	[NonSerialized] float discordanceDamage;
	[NonSerialized] float hypnoticMusicTick;					///< positive value means effect continuing
	/// <summary>
	/// Area damage stored at the ultimate cast and dealt once at detonation; already includes the
	/// inspiration multiplier.
	/// </summary>
	[NonSerialized] float hypnoticMusicDamage;
	/// <summary>
	/// Set only when the event-0 sound starts, so ChangeUnitState knows to stop the audio source.
	/// </summary>
	[NonSerialized] bool isPlayingIdle2Sound;
	

	//============================================================
	// functions

	private ClSirena()
	{
		unitID = EUnitID.UIDC_Sirena;
	}
	
	// called by monobehaviour
	public override void OnUpdate (float deltaTime)
	{
		base.OnUpdate(deltaTime);
		
		// casting skill2
		if (discordanceTick > 0)
		{
			// Comparing half-second buckets before and after the decrement fires one note per
			// boundary crossed. From 3.0 a note fires on the first frame and again below 2.5, 2.0,
			// 1.5, 1.0 and 0.5, six in all; dropping below 0 truncates back to 0, so there is no
			// seventh.
			int prev = (int)(discordanceTick * 2);
			discordanceTick -= deltaTime;
			int cur = (int)(discordanceTick * 2);
			if (prev != cur)
			{
				// Each note picks a fresh random target; with no enemy in range that half-second
				// is skipped and the timer keeps running.
				ClUnit unit = SelectRandomTarget();
				if (unit != null)
				{
					FireNoteProjectile(unit, discordanceDamage);
				}
			}
		}
		if (hypnoticMusicTick > 0)
		{
			hypnoticMusicTick -= deltaTime;
			// Natural end of the 3 s timer: the stored damage hits every living enemy or neutral
			// unit in the skill's radius around the cast ground point, then effect 3 is turned
			// off.
			if (hypnoticMusicTick <= 0)
			{
				GetAreaUnit(skillGroundPos, 0, skillValidAttackRange[3], EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate(ClUnit unit, float dist)
				{
					unit.TakeMagicalDamage(hypnoticMusicDamage, this);
					ProcessSkillEffect(2, true, unit.myTransform);
				});
				ProcessSkillEffect(3, false);
			}
			// Checked after detonation, so leaving the skill state early cancels the pending
			// damage instead of dealing it.
			if (unitState != EUnitState.US_SKILL)
			{
				hypnoticMusicTick = 0;
				ProcessSkillEffect(3, false);
			}
		}
	}
	
	// called by animator
	public override void AnimEventAnimEnd (int param)
	{
		// If the skill animation ends before the timer, the damage lands now and the timer is
		// cleared, so OnUpdate does not deal it again.
		if (unitState == EUnitState.US_SKILL && hypnoticMusicTick > 0)
		{
			GetAreaUnit(skillGroundPos, 0, skillValidAttackRange[3], EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate(ClUnit unit, float dist)
			{
				unit.TakeMagicalDamage(hypnoticMusicDamage, this);
				ProcessSkillEffect(2, true, unit.myTransform);
			});
			ProcessSkillEffect(3, false);
			hypnoticMusicTick = 0;
		}
		
		base.AnimEventAnimEnd (param);
	}

	public override void OnUpdateStat (float deltaTime)
	{
		base.OnUpdateStat (deltaTime);
		
		// magic resist reduction
		MRPenRatioAdd += arraySkillStatus[1].level * 0.05f;
	}

	public override void AnimEventSkill (int param)
	{
		base.AnimEventSkill (param);
		ProcessAttributeEffect(inspirationCounter == 2);
		float multiplier = inspirationCounter == 3 ? 2.0f : 1.0f;
		// Counter starts at 0, then cycles 1, 2, 3; a cast that reads 3 is doubled and resets it
		// to 1, so casts 4, 7, 10 double. The attribute effect flags the cast just before a
		// doubled one. The counter advances on every skill event, whatever the param.
		inspirationCounter = (inspirationCounter % 3) + 1;
		if (param == 100)
		{
			ClUnit unit;
			game.dicUnits.TryGetValue(targetID, out unit);
			if (unit)
			{
				// Example: level 2 with 100 AP gives 200 + 50 = 250, or 500 when doubled.
				float value = arraySkillStatus[0].level * 100 + 0.5f * curAP;
				FireNoteProjectile(unit, value * multiplier);
			}
		}
		else if (param == 300)
		{
			discordanceDamage =arraySkillStatus[2].level * 40 + 0.3f * curAP;
			discordanceDamage *= multiplier;
			discordanceTick = 3.0f;
		}
		else if (param == 400)
		{
			ProcessSkillEffect(3, true);
			// Example: level 1 with 100 AP stores (1 + 1) * 50 + 100 = 200.
			hypnoticMusicDamage = (arraySkillStatus[3].level + 1) * 50 + curAP;
			hypnoticMusicDamage *= multiplier;
			GetAreaUnit(skillGroundPos, 0, skillValidAttackRange[3], EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate(ClUnit unit, float dist)
			{
				unit.MakeDebuff(EUnitDebuffType.UDB_STUN, ID, 0, 0, 3.0f);
			});
			hypnoticMusicTick = 3.0f;
		}
	}
	
	public override void OnStartSkill ()
	{
		if (currentSkillID == 3)
		{
			// Pins the ultimate's effect to the chosen ground point before the base start logic
			// runs.
			skillEffectPos[3] = skillGroundPos;
			isAbleNextAction = true;
		}
		base.OnStartSkill ();
	}
	
	private ClUnit SelectRandomTarget()
	{
		List<ClUnit> listTarget = teamType == ETeamType.TT_BLUE ? game.listSightTeamRed : game.listSightTeamBlue;
		List<ClUnit> criticalTarget = new List<ClUnit>();
		
		// Radius uses the current skill 2 level, so the skill must be level 1 or above.
		float radius = skillRange[2][arraySkillStatus[2].level-1];
		
		foreach (ClUnit unit in listTarget)
		{
			// 조건 2. 라이프 유닛
			if (unit.unitState != EUnitState.US_DEAD && (unit.unitType & EUnitType.UT_LIFE) > 0)
			{
				// 조건 3. 사거리
				float rng = (unit.myTransform.position - myTransform.position).magnitude - unitRadius;
				// Distance is measured from the caster's edge by subtracting its own radius.
				if (rng < radius)
				{
					// 모든 조건에 맞는 타겟(critical target) 추가
					criticalTarget.Add(unit);
				}
			}
		}
		
		// 랜덤한 단일 타겟
		// Sirena는 지형을 뚫고 공격할 수 있으므로, 유닛선택 시 지형에 의한 시야체크는 하지 않는다.
		if (criticalTarget.Count == 0)
		{
			return null;
		}
		else
		{
			// The integer overload excludes its upper bound, so each index from 0 to Count - 1 can
			// be chosen.
			return criticalTarget[UnityEngine.Random.Range(0, criticalTarget.Count)];
		}
	}
	
	private void FireNoteProjectile(ClUnit target, float damage)
	{
		Transform trFireNode;
		// An empty fireNode name fires from the unit's own origin; otherwise the named child is
		// used, offset by firePos.
		if (fireNode.Length > 0)
		{
			trFireNode = ClGlobal.FindChild(myTransform, fireNode);
		}
		else
		{
			trFireNode = myTransform;
		}
		Vector3 startPos = trFireNode.position + firePos;

		ClProjectile projectile = game.SpawnTargetProjectile("effect/sirena/discordance/discordance projectile", this, startPos,
		                                                     target, (int)GetProjectileLayer());
		// Damage travels with the projectile and is applied on hit, not here.
		projectile.MagicalDamage = damage;
	}
	public override void AnimEventSound (int EventID)
	{
		// With hero effects off, no sound event plays, including those the base class would
		// handle.
		if(SettingsMan.Instance.bPlayHeroEffects)
		{
			if (EventID == 0)
			{
				UnitInfo unitInfo = ClGlobal.GetUnitInfo(unitID);
				SoundEventInfo seInfo = unitInfo.animEventSounds[EventID];
				audio.clip = seInfo.clip;
				audio.Play();
				
				isPlayingIdle2Sound = true;
			}
			else
			{
				base.AnimEventSound(EventID);
			}
		}
	}
	public override void ChangeUnitState(EUnitState eState, bool force)
	{
		// Any state change, forced or not, stops the event-0 sound before the base class switches
		// state.
		if (isPlayingIdle2Sound)
		{
			audio.Stop();
			isPlayingIdle2Sound = false;
		}
		base.ChangeUnitState(eState, force);
	}
}
