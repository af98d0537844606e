/*
 * Base melee minion. It sets default stats, gives blue and red units their own layer and tag, and
 * picks at random between two attack animations. It also applies training and attack-speed
 * bonuses. Spawners call ApplyTrainingValueForMinion to raise stats by level, and
 * SetMinionAIAtNextFrame to give the unit an attack-move behavior toward a nexus after a short
 * delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ClMinion : ClMobileUnit
{
	public EMinionType			minionType;
	public float			attackSpeedWeightAdd;

	public float				giveGold;							// 처치시 참여한 유닛들에게 지급되는 골드
	public int				giveExp;

	public ClMinion()
	{
		HPMax = 300.0f;
		SPType = ESubPointType.SPT_NONE;
		SPMax = 0.0f;
		AD = 20.0f;
		HPRegen = 0;
		SPRegen = 0;
		armor = 0;
		magicResist = 0;
		attackRange = 1.8f;
		moveSpeed = 3.8f;
		responseRange = 10.0f;
		giveGold = 10.0f;
		giveExp = 30;

		// HP and SP start full, at the maxima set above.
		HP = HPMax;
		SP = SPMax;
		drawHpBarXOffset = 1.0f;
		drawHpBarYOffset = 1.0f;
		hpBarPrefabBaseName = "MinionHpBar_";
	}

	public override void Start()
	{
		base.Start();
		unitType = EUnitType.UT_MINION;
	}

	public override void InitData()
	{
		base.InitData();

		// Blue minions go on layer 14 and red minions on layer 15. Any other team type keeps its
		// current layer and tag.
		if (teamType == ETeamType.TT_BLUE)
		{
			gameObject.layer = 14;
			tag = "BlueMinion";
		}
		else if (teamType == ETeamType.TT_RED)
		{
			gameObject.layer = 15;
			tag = "RedMinion";
		}
	}

	public override void UpdateUnitStat()
	{
		// This multiplies rather than replaces: a weight of 0.2 scales the attack speed ratio by
		// 1.2.
		attackSpeedRatioMultiply *= 1.0f + attackSpeedWeightAdd;

	}

	public override void CrossFadeAttackAnim()
	{
		// About 80% of attacks use the normal animation. The rest play attack2 with the light-bulb
		// effect and call the attack2 hook.
		if (Random.value > 0.2f)
		{
			animation.Rewind("attack");
			CrossFadeAnim("attack");
		}
		else
		{
			animation.Rewind("attack2");
			CrossFadeAnim("attack2");
			ParticleHelper.StartParticleEffect(myTransform, game.lightBulbEffect, new Vector3(0.0f, unitHeight, 0.0f));

			OnAttack2AnimBegin();
		}
	}


	public override void ApplyTrainingValueForMinion(int trainingHpLevel, int trainingAttackDamageLevel, int trainingDefenseLevel)
	{
		HPMax += AdditionalStatPerLevel(trainingHpLevel, Stat.HP);
		// Refills HP to the raised maximum.
		HP = HPMax;
		AD += AdditionalStatPerLevel(trainingAttackDamageLevel, Stat.AttackDamage);
		AP += AdditionalStatPerLevel(trainingAttackDamageLevel, Stat.AttackDamage);

		float armorAdd = AdditionalStatPerLevel(trainingDefenseLevel, Stat.Armor);
		armor += armorAdd;
		magicResist += armorAdd;
	}

	/// <summary>
	/// Per level: AD and AP +6, armor and magic resist +2, HP +10. For example, HP level 3 adds 30.
	/// </summary>
	public override float AdditionalStatPerLevel(int level, Stat stat)
	{
		float extra = 0;
		if (stat == Stat.AttackDamage || stat == Stat.AbilityPower)
		{
			extra = level * 6;
		}
		else if (stat == Stat.Armor || stat == Stat.MagicResist)
		{
			extra = level * 2;
		}
		else if (stat == Stat.HP)
		{
			extra = level * 10;
		}
		return extra;
	}

	protected override void ApplyTrainingAct()
	{
		// Adds the training factor minus one as a bonus, so a factor of 1.1 adds 0.1 to the
		// weight.
		attackSpeedWeightAdd += ClStrategyHelper.TrainingAct_Value() - 1.0f;
	}

	public override void SetMinionAIAtNextFrame(ClNexus _targetNexus)
	{
		StartCoroutine(SetMinionAiAtNextFrameProcess(_targetNexus));
	}

	IEnumerator SetMinionAiAtNextFrameProcess(ClNexus _targetNexus)
	{
		
		// Waits for two end-of-frame points before setting the behavior, so the new unit finishes
		// its spawn frames first.
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		controller.SetBehavior(new ClAIBehaviorAttackMove(this, _targetNexus));
	}
}
