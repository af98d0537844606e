/*
 * A ranged champion driven by animation events: a lobbed throw, a net followed by a pull that
 * drags the target toward this unit, a leap followed by an area hit, and a piercing harpoon.
 * OnUpdate advances two 0.35 s linear moves, one for this unit and one for the netted target, and
 * counts down StandardTick. AnimEventBaseAttack uses StandardTick with Prevtarget and sumAddAD to
 * stack bonus damage on repeated hits against one unit.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ClHarpooner : ClChampRanged
{
	/// <summary>
	/// Set from base.transform at the start of each OnUpdate, so it is null until the first update
	/// runs.
	/// </summary>
	[NonSerialized]
	private Transform myTransform;

	[NonSerialized]
	private float _deltaTime;

	[NonSerialized]
	private ClUnit Prevtarget;

	/// <summary>
	/// Seconds left in the stacking window; it is refreshed to 3 on hits and counted down in
	/// OnUpdate.
	/// </summary>
	[NonSerialized]
	private float StandardTick;

	/// <summary>
	/// Total bonus stacked into ADAdd, kept so it can be removed in one subtraction.
	/// </summary>
	[NonSerialized]
	private float sumAddAD;

	[NonSerialized]
	private ClUnit target_net;

	[NonSerialized]
	private bool tJumpMove;

	[NonSerialized]
	private float tmoveTick;

	[NonSerialized]
	private Vector3 tmoveTarget;

	[NonSerialized]
	private Vector3 tmoveStartPos;

	[NonSerialized]
	private float tmoveEndTick = 0.35f;

	[NonSerialized]
	private bool bJumpMove;

	[NonSerialized]
	private float moveTick;

	[NonSerialized]
	private Vector3 moveStartPos;

	[NonSerialized]
	private float moveEndTick = 0.35f;

	[NonSerialized]
	private List<int> listSK4ColID = new List<int>();

	private ClHarpooner()
	{
		base.unitID = EUnitID.UIDC_Harpooner;
	}

	public override void OnUpdate(float deltaTime)
	{
		myTransform = base.transform;
		base.OnUpdate(deltaTime);
		_deltaTime = deltaTime;
		if (bJumpMove)
		{
			moveTick += deltaTime;
			// For example, 0.2 s into the move gives about 0.57; the frame that passes 1 clamps to
			// the end point and stops the move.
			float num = moveTick / moveEndTick;
			if (num > 1f)
			{
				num = 1f;
				bJumpMove = false;
			}
			myTransform.position = moveStartPos + (moveTarget - moveStartPos) * num;
		}
		if (tJumpMove)
		{
			tmoveTick += deltaTime;
			float num2 = tmoveTick / tmoveEndTick;
			if (num2 > 1f)
			{
				num2 = 1f;
				tJumpMove = false;
			}
			target_net.transform.position = tmoveStartPos + (tmoveTarget - tmoveStartPos) * num2;
		}
		if (StandardTick > 0f)
		{
			StandardTick -= deltaTime;
		}
	}

	public override void OnProjectileCollision(ClUnit unit, ClProjectile projectile, float damageDealt)
	{
		int param = projectile.param;
		// The harpoon carries 400 plus level minus one, so 401 means level 2: 350 + 0.2 × curAD,
		// which is 370 with curAD 100.
		if (param >= 400 && param <= 402)
		{
			int[] array = new int[3] { 200, 350, 500 };
			bool flag = false;
			// Units already in the list are skipped, so each unit takes this damage once per cast.
			foreach (int item in listSK4ColID)
			{
				if (unit.ID == item)
				{
					flag = true;
					break;
				}
			}
			if (!flag)
			{
				listSK4ColID.Add(unit.ID);
				unit.TakePhysicalDamage((float)array[param - 400] + curAD * 0.2f, this);
			}
		}
	}

	public override void AnimEventBaseAttack(int param)
	{
		base.AnimEventBaseAttack(param);
		ClUnit value = null;
		game.dicUnits.TryGetValue(targetID, out value);
		if (value != null)
		{
			if (Prevtarget == null)
			{
				Prevtarget = value;
				StandardTick = 3f;
			}
			else if (Prevtarget == value)
			{
				if (StandardTick > 0f)
				{
					// Once the bonus exceeds AD it stops growing, and hits only refresh the
					// window; for example, with curAD 100 one stack adds 200, already over an AD
					// of 100.
					if (sumAddAD > AD)
					{
						StandardTick = 3f;
					}
					else
					{
						// ADAdd gets the same increment as sumAddAD each hit, so subtracting
						// sumAddAD later removes exactly what was added.
						sumAddAD += curAD * 2f;
						ADAdd += curAD * 2f;
						StandardTick = 3f;
					}
				}
				else
				{
					// The window lapsed on the same target, so the bonus is removed and a new
					// window starts with no stack.
					ADAdd -= sumAddAD;
					sumAddAD = 0f;
					StandardTick = 3f;
				}
			}
			else
			{
				ADAdd -= sumAddAD;
				sumAddAD = 0f;
				Prevtarget = value;
				StandardTick = 3f;
			}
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
				int[] array = new int[4] { 100, 140, 180, 220 };
				// For example, level 3 with curAD 50 gives 180 + 15 = 195.
				float num = array[arraySkillStatus[0].level - 1] + curAD * 0.3f;
				FireThrowProjectile(value, num);
			}
		}
		else if (param == 200)
		{
			game.dicUnits.TryGetValue(targetID, out ClUnit value2);
			if ((bool)value2)
			{
				int[] array2 = new int[4] { 60, 100, 140, 180 };
				float damage = (float)array2[arraySkillStatus[1].level - 1] + 0.2f * curAD;
				FireNetProjectile(value2, damage);
			}
		}
		else if (param == 201)
		{
			game.dicUnits.TryGetValue(targetID, out ClUnit value3);
			if ((bool)value3)
			{
				tJumpMove = true;
				tmoveTick = 0f;
				target_net = value3;
				tmoveStartPos = target_net.transform.position;
				Vector3 vector = myTransform.position - target_net.transform.position;
				// The target ends target.unitRadius away from this unit; for example, 10 apart
				// with radius 1 it moves 9, and inside that radius it moves only 0.01 toward this
				// unit.
				float num2 = vector.magnitude - target_net.unitRadius;
				if (num2 <= 0f)
				{
					num2 = 0.01f;
				}
				tmoveTarget = target_net.transform.position + vector.normalized * num2;
			}
		}
		else if (param == 300)
		{
			bJumpMove = true;
			moveTick = 0f;
			moveStartPos = myTransform.position;
			Vector3 vector2 = skillGroundPos - myTransform.position;
			// The leap stops unitRadius short of skillGroundPos; for example, 6 away with radius
			// 0.5 it travels 5.5.
			float num3 = vector2.magnitude - unitRadius;
			if (num3 <= 0f)
			{
				num3 = 0.01f;
			}
			moveTarget = myTransform.position + vector2.normalized * num3;
		}
		else if (param == 301)
		{
			int[] array3 = new int[4] { 60, 120, 180, 240 };
			float num4 = array3[arraySkillStatus[2].level - 1] + curAD * 0.4f;
			float splashDamage = num4;
			GetAreaUnit(skillGroundPos, 0f, 2.5f, EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate(ClUnit unit, float dist)
			{
				unit.TakeMagicalDamage(splashDamage, this);
			});
		}
		else if (param == 400)
		{
			listSK4ColID.Clear();
			Vector3 position = myTransform.position;
			position.y += unitHeight * 0.5f;
			ClProjectile clProjectile = game.SpawnDirectionProjectile("effect/harpooner/giant harpoon/giant harpoon projectile", this, position, skillDirection, (int)GetProjectileLayer());
			clProjectile.ownerID = ID;
			clProjectile.flyingMaxDistance = skillRange[3][arraySkillStatus[3].level - 1];
			// No damage is set on the projectile here; OnProjectileCollision derives it from this
			// param.
			clProjectile.param = 400 + arraySkillStatus[3].level - 1;
		}
	}

	private void FireThrowProjectile(ClUnit target, float damage)
	{
		// Launches from the fireNode child when one is named, otherwise from the root, offset by
		// firePos; the max distance is the current distance to the target.
		Transform transform;
		if (fireNode.Length > 0)
		{
			transform = ClGlobal.FindChild(myTransform, fireNode);
		}
		else
		{
			transform = myTransform;
		}
		Vector3 position = transform.position + firePos;
		ClProjectile clProjectile = game.SpawnTargetProjectile("effect/harpooner/far throw/far throw projectile", this, position, target, (int)GetProjectileLayer());
		clProjectile.PhysicalDamage = damage;
		clProjectile.flyingSpeed = 25f;
		clProjectile.flyingMaxDistance = (target.myTransform.position - transform.position).magnitude;
		clProjectile.lobHeight = 1f;
	}

	private void FireNetProjectile(ClUnit target, float damage)
	{
		Transform transform;
		if (fireNode.Length > 0)
		{
			transform = ClGlobal.FindChild(myTransform, fireNode);
		}
		else
		{
			transform = myTransform;
		}
		Vector3 position = transform.position + firePos;
		// Unlike the throw, the net starts half the unit height higher, and flyingSpeed is not set
		// here.
		position.y += unitHeight * 0.5f;
		ClProjectile clProjectile = game.SpawnTargetProjectile("effect/harpooner/fishing net/fishing net", this, position, target, (int)GetProjectileLayer());
		clProjectile.PhysicalDamage = damage;
		clProjectile.flyingMaxDistance = (target.myTransform.position - transform.position).magnitude;
		clProjectile.lobHeight = 1f;
	}
}
