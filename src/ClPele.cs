/*
 * A ranged caster whose passive, growingFireTime, rises with frame time up to 20. Every full 5 s
 * is one level, at most 4, which adds 20 AP in OnUpdateStat and swaps a particle effect; every
 * skill animation event spends 5 s of it. Skill events cast a frontal blast, summon a fire
 * elemental whose death triggers OnSummonDeath, place a fire trap that hits once per second, and
 * open a volcano that lobs a projectile at a random nearby unit twice per second. OnUpdate drives
 * both timed effects.
 */
using UnityEngine;

public class ClPele : ClChampRanged
{
	[System.NonSerialized]
	private float growingFireTime;

	[System.NonSerialized]
	private float fireTrapTick;

	[System.NonSerialized]
	private Vector3 fireTrapPosition;

	[System.NonSerialized]
	private float fireTrapDamage;

	[System.NonSerialized]
	private float volcanoTick;

	[System.NonSerialized]
	private Vector3 volcanoPosition;

	[System.NonSerialized]
	private float volcanoDamage;

	public GameObject[] growingFireEffect;

	[System.NonSerialized]
	private GameObject currentGrowingFireEffect;

	[System.NonSerialized]
	private int growingFireLevel;

	[System.NonSerialized]
	private int currentGrowingFireEffectIndex = -1;

	private ClPele()
	{
		unitID = EUnitID.UIDC_Pele;
	}

	public override void OnUpdate(float deltaTime)
	{
		base.OnUpdate(deltaTime);
		if (growingFireTime > 20f)
		{
			growingFireTime = 20f;
		}
		else
		{
			growingFireTime += deltaTime;
		}
		if (fireTrapTick > 0f)
		{
			// Damage lands when the timer crosses a whole second, for example from 4.0 to 3.98;
			// starting from 4 s this gives 4 hits.
			int num = (int)fireTrapTick;
			fireTrapTick -= deltaTime;
			int num2 = (int)fireTrapTick;
			if (num != num2)
			{
				GetAreaUnit(fireTrapPosition, 0f, skillValidAttackRange[2], EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate(ClUnit unit, float dist)
				{
					unit.TakeMagicalDamage(fireTrapDamage, this);
				});
			}
		}
		if (volcanoTick <= 0f)
		{
			return;
		}
		// Doubling the timer counts half seconds, so 4 s gives 8 shots, each skipped when no
		// target is found.
		int num3 = (int)(volcanoTick * 2f);
		volcanoTick -= deltaTime;
		int num4 = (int)(volcanoTick * 2f);
		if (num3 != num4)
		{
			ClUnit clUnit = SelectRandomTarget();
			if (clUnit != null)
			{
				ClProjectile clProjectile = game.SpawnTargetProjectile("item/projectile/volcano projectile", this, volcanoPosition + skillEffectPos[3], clUnit, (int)GetProjectileLayer());
				if (clProjectile != null)
				{
					clProjectile.MagicalDamage = volcanoDamage;
					clProjectile.flyingMaxDistance = (clUnit.myTransform.position - volcanoPosition).magnitude;
					clProjectile.lobHeight = 3f;
				}
			}
		}
	}

	public override void OnUpdateStat(float deltaTime)
	{
		base.OnUpdateStat(deltaTime);
		// For example, 12 s of growing fire gives level 2 and 40 extra AP; growingFireEffect needs
		// an entry for each level from 0 to 4.
		growingFireLevel = System.Math.Min((int)(growingFireTime / 5f), 4);
		APAdd += growingFireLevel * 20;
		// The index starts at -1, so the first stat update always creates an effect.
		if (growingFireLevel != currentGrowingFireEffectIndex)
		{
			if (currentGrowingFireEffect != null)
			{
				Object.Destroy(currentGrowingFireEffect);
			}
			Transform transform;
			if (fireNode.Length > 0)
			{
				transform = ClGlobal.FindChild(myTransform, fireNode);
			}
			else
			{
				transform = myTransform;
			}
			currentGrowingFireEffectIndex = growingFireLevel;
			currentGrowingFireEffect = ParticleHelper.StartParticleEffect(transform, growingFireEffect[currentGrowingFireEffectIndex], attributeEffectPos);
		}
	}

	public override void AnimEventSkill(int param)
	{
		base.AnimEventSkill(param);
		if (param == 100)
		{
			float[] array = new float[4] { 80f, 110f, 140f, 170f };
			float damage = array[arraySkillStatus[0].level - 1] + 1f * curAP;
			GetAreaUnit(myTransform.position, 0f, skillValidAttackRange[0], EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate(ClUnit unit, float dist)
			{
				// A dot product above 0.5 keeps units within 60° either side of the facing
				// direction.
				if (Vector3.Dot((unit.myTransform.position - myTransform.position).normalized, myTransform.forward) > 0.5f)
				{
					unit.TakeMagicalDamage(damage, this);
				}
			});
		}
		else if (param == 200)
		{
			Vector3 position = myTransform.position + myTransform.forward;
			Quaternion rotation = myTransform.rotation;
			GameObject gameObject = game.SpawnUnit(EUnitID.UIDN_FireElemental, teamType, position, rotation);
			float[] array2 = new float[4] { 150f, 300f, 450f, 600f };
			float[] array3 = new float[4] { 40f, 50f, 60f, 70f };
			int num = arraySkillStatus[1].level - 1;
			ClSummon component = gameObject.GetComponent<ClSummon>();
			component.owner = this;
			component.HPMax = array2[num] + 1f * curAP;
			component.HP = component.HPMax;
			component.AP = array3[num] + 1f * curAP;
			// extraParam keeps the level index so OnSummonDeath can pick its damage.
			component.extraParam = num;
			ClAIBehavior behavior;
			ClNexus clNexus = ((teamType == ETeamType.TT_BLUE) ? game.redNexus : game.blueNexus);
			// With an enemy nexus present, the summon attack-moves toward it; otherwise it gets a
			// follow behavior toward this unit.
			behavior = ((!(clNexus != null)) ? new ClAIBehaviorFollow(component, this, 3f, new System.Collections.Generic.List<ClUnit>()) : new ClAIBehaviorAttackMove(component, clNexus));
			component.controller.SetBehavior(behavior);
		}
		else if (param == 300)
		{
			float[] array4 = new float[4] { 60f, 90f, 120f, 150f };
			fireTrapDamage = array4[arraySkillStatus[2].level - 1] + 0.3f * curAP;
			fireTrapPosition = skillGroundPos;
			fireTrapTick = 4f;
		}
		else if (param == 400)
		{
			float[] array5 = new float[3] { 50f, 90f, 130f };
			volcanoDamage = array5[arraySkillStatus[3].level - 1] + 0.8f * curAP;
			volcanoPosition = skillGroundPos;
			volcanoTick = 4f;
		}
		// Runs after every skill event, whatever the param, removing one level's worth of time, or
		// emptying the passive when 5 s or less remain.
		if (growingFireTime > 5f)
		{
			growingFireTime -= 5f;
		}
		else
		{
			growingFireTime = 0f;
		}
	}

	public override void OnSummonDeath(ClSummon summon)
	{
		float[] array = new float[4] { 80f, 120f, 160f, 200f };
		// For example, a level 3 elemental deals 160 magical damage within
		// skillValidAttackRange[1] of where it died.
		float damage = array[summon.extraParam];
		GetAreaUnit(summon.myTransform.position, 0f, skillValidAttackRange[1], EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate(ClUnit unit, float dist)
		{
			unit.TakeMagicalDamage(damage, this);
		});
	}

	private ClUnit SelectRandomTarget()
	{
		System.Collections.Generic.List<ClUnit> eligibleEnemies = new System.Collections.Generic.List<ClUnit>();
		GetAreaUnit(volcanoPosition, 0f, skillValidAttackRange[3], EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate(ClUnit unit, float dist)
		{
			// Dead and US_DONT units are never picked.
			if (unit.unitState != EUnitState.US_DEAD && unit.unitState != EUnitState.US_DONT)
			{
				eligibleEnemies.Add(unit);
			}
		});
		if (eligibleEnemies.Count == 0)
		{
			return null;
		}
		return eligibleEnemies[Random.Range(0, eligibleEnemies.Count)];
	}
}
