/*
 * A stationary turret that strikes every enemy in range at once instead of a single target. Start
 * creates a range-circle mesh under the turret and draws it a moment later. TurretAttackProcess
 * gathers units from the child sphere query into listAttackEnemys and, if any are in range, spawns
 * the shot effect and starts EnergyTurretToEnemy. After 0.2 seconds that coroutine deals true
 * damage of curAP plus a share of each target's current HP, adds hit effects and empties the list.
 * Training levels raise range, AP and both defenses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ClEnergyTurret : ClTurret
{
	[System.NonSerialized]
	public SkillAreaMesh		skillAreaMesh;

	public string				energyEffectName				= "effect/turret effect/energy turret hit/energy turret effect";
	public string				energyHitEffectName				= "effect/turret effect/energy turret hit/energy turret hit";
	public float				energyEffectOutLineWidth		= 0.2f;			// 라인 두께
	public float				damageRatio						= 0.25f;		// 대상의 현재체력 비례 피해

	public Color				rangeOutLineColor               = new Color(0.0f, 0.0f, 0.0f, 0.25f);
	public Color				rangeInnerColor                 = new Color(0.047f, 1.0f, 0.0f, 0.043f);
	/// <summary>
	/// Filled by TurretAttackProcess and drained by the delayed coroutine, which clears it only
	/// after dealing its damage.
	/// </summary>
	List<ClUnit> listAttackEnemys = new List<ClUnit>();
	public ClEnergyTurret()
	{
		unitID = EUnitID.UIDT_EnergyTurret;
		HPMax = 2500.0f;
		SPType = ESubPointType.SPT_NONE;
		SPMax = 0.0f;
		AD = 164;
		attackSpeed = 1.083f;
		HPRegen = 0.0f;
		SPRegen = 0.0f;
		armor = 203.0f;
		magicResist = 253.0f;
		attackRange = 8.0f;
		moveSpeed = 0.0f;
		responseRange = 8.0f;
		giveGold = 50.0f;
		giveExp = 100;
		HP = HPMax;
		SP = SPMax;
		hpBarPrefabBaseName = "TurretHpBar_";
		useSelectionCircle = false;
	}

	public override void Start()
	{
		base.Start();

		GameObject skillArea = (GameObject)Instantiate(Resources.Load("effect/etc/EnergyTurretAreaCircle"), new Vector3(0, 0, 0), Quaternion.identity);

		skillAreaMesh = skillArea.GetComponent<SkillAreaMesh>();
		skillAreaMesh.transform.parent = myTransform;

		// Drawing is deferred by 0.01 seconds through Invoke, so the area is drawn once, after
		// Start, from the turret's position at that time.
		Invoke("InitTurretAreaPos", 0.01f);
	}

	void InitTurretAreaPos()
	{
		// The drawn radius is attackRange plus the turret's own radius, because range is measured
		// from the turret's edge.
		skillAreaMesh.UpdateSkillArea(myTransform.position, attackRange + unitRadius, energyEffectOutLineWidth, rangeOutLineColor, rangeInnerColor);
	}

	public override void TurretAttackProcess(ClUnit target)
	{
		bool attackEnemy = false;
		ClEnergyTurretSphere energySphere = GetComponentInChildren<ClEnergyTurretSphere>();
		// Queries a wider sphere than the real range, then checks each candidate's edge-to-edge
		// distance below.
		List<ClUnit> nearUnits = energySphere.GetUnitsInSphere(attackRange + unitRadius + 4);
		foreach (ClUnit unit in nearUnits)
		{
			if (unit == null)
				continue;

			// Gap between surfaces: centre distance minus both radii. For example, centres 10
			// apart with radii 1 and 0.5 give 8.5, which exceeds a range of 8, so the unit is
			// skipped.
			float dist = (unit.myTransform.position - myTransform.position).magnitude - unitRadius - unit.unitRadius;
			if (dist > attackRange)
				continue;

			listAttackEnemys.Add(unit);
			attackEnemy = true;
		}

		if (attackEnemy)
		{
			GameObject energyShot = (GameObject)Instantiate(Resources.Load(energyEffectName), myTransform.position, Quaternion.identity);
			Transform child = energyShot.transform.FindChild("Particle System");
			ParticleSystem energyShotEffect = child.GetComponent<ParticleSystem>();
			// Sizes the shot particle to one unit less than the attack range.
			energyShotEffect.startSize = attackRange - 1.0f;

			base.StartCoroutine(EnergyTurretToEnemy());
		}

		// canAttack is cleared whether or not anything was in range.
		canAttack = false;
	}

	IEnumerator EnergyTurretToEnemy()
	{
		// Damage lands 0.2 seconds after the shot effect. Targets destroyed during the wait are
		// skipped by the null checks.
		yield return new WaitForSeconds(0.2f);
		foreach (ClUnit enemy in listAttackEnemys)
		{
			if (enemy == null)
				continue;

			if (enemy.gameObject == null)
				continue;
			
			// 피해량 적용
			float dmg = curAP + enemy.HP * damageRatio;
			// Example: with curAP 100, target HP 400 and damageRatio 0.25, the target takes 100 +
			// 100 = 200 true damage.
			enemy.TakeTrueDamage(dmg, this);

			// Floating damage numbers appear only over champion targets.
			if (enemy.unitType == EUnitType.UT_CHAMP)
				ClGame.Instance().CreateInGameText(enemy.gameObject, UITEXTTYPE.DAMAGE, (int)dmg);

			// 피격 이펙트
			Vector3 effectPos = enemy.myTransform.position;
			effectPos.y += enemy.unitHeight * 0.5f;
			
			if (energyHitEffectName != string.Empty)
			{
				GameObject egHitEffect = (GameObject)Instantiate(Resources.Load(energyHitEffectName), effectPos, Quaternion.identity);
				// The hit effect is parented to the target so it moves with it.
				egHitEffect.transform.parent = enemy.myTransform;
			}
		}
		listAttackEnemys.Clear();
	}

	public override string GetAttackDescription(int level)
	{
		return AP.ToString();
	}
  public override void ApplyUpgradeValueForTurret(int trainingRangeLevel, int trainingAttackDamageLevel, int trainingDefenseLevel)
	{
		attackRange += AdditionalStatPerLevel(trainingRangeLevel, Stat.AttackRange);
		// AP grows by 10% of its current value per level; for example, AP 100 at level 3 adds 30.
		AP += AdditionalStatPerLevel(trainingAttackDamageLevel, Stat.AbilityPower);

		// The same amount is added to magic resist as to armor.
		float armorAdd = AdditionalStatPerLevel(trainingDefenseLevel, Stat.Armor);
		armor += armorAdd;
		magicResist += armorAdd;
	}

	/// <summary>
	/// Per level: range +0.3, AP +10% of current AP, armor and magic resist +10 each. Other stats
	/// add 0.
	/// </summary>
	public override float AdditionalStatPerLevel(int level, Stat stat)
	{
		float extra = 0;
		if (stat == Stat.AttackRange)
		{
			extra = level * 0.3f;
		}
		else if (stat == Stat.AbilityPower)
		{
			extra = (AP * (level * 0.1f));
		}
		else if (stat == Stat.Armor)
		{
			extra = 10 * level;
		}
		else if (stat == Stat.MagicResist)
		{
			extra = 10 * level;
		}
		return extra;
	}
}
