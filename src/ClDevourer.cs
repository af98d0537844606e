/*
 * A minion variant that, when it attacks, may leap onto the closest weakened living unit of the
 * opposing team or neutrals and kill it when it lands. CrossFadeAttackAnim picks the target and
 * stores the jump's start point, end point and timer. OnUpdate then moves the unit along a
 * straight line each frame until the timer passes moveEndTick, and at that point deals true damage
 * equal to the target's remaining HP.
 */
using UnityEngine;

public class ClDevourer : ClMinion
{
	[System.NonSerialized]
	bool bJumpMove = false;

	[System.NonSerialized]
	Vector3 moveStartPos;
	[System.NonSerialized]
	private float moveEndTick = 0.86f;
	[System.NonSerialized]
	float moveTick;

	[System.NonSerialized]
	ClUnit feastTarget;

	public ClDevourer()
	{
	}

	public override void CrossFadeAttackAnim()
	{
		bool bSpecialAttack = false;

		feastTarget = null;
		float closestDist = float.MaxValue;
		// Of the units found within 2.0 of this unit, keeps the nearest one with HP under 80. If
		// none qualify, feastTarget stays null and the normal attack plays.
		GetAreaUnit(myTransform.position, unitRadius, 2.0f, EUnitType.UT_LIFE, OppositeTeamAndNeutral,
			(ClUnit unit, float dist) =>
			{
				if (unit.HP < 80.0f && dist < closestDist)
				{
					feastTarget = unit;
					closestDist = dist;
				}
			}
		);

		if (feastTarget != null)
		{
			bSpecialAttack = true;
			bJumpMove = true;
			moveTick = 0.0f;
			moveStartPos = myTransform.position;
			moveTarget = feastTarget.myTransform.position;
		}

		if (bSpecialAttack)
		{
			animation.Rewind("attack2");
			CrossFadeAnim("attack2");
			ParticleHelper.StartParticleEffect(myTransform, game.lightBulbEffect, new Vector3(0.0f, unitHeight, 0.0f));
		}
		else
		{
			animation.Rewind("attack");
			CrossFadeAnim("attack");
		}
	}

	public override void OnUpdate(float deltaTime)
	{
		base.OnUpdate(deltaTime);

		if (bJumpMove)
		{
			moveTick += deltaTime;
			float moveRatio = moveTick/moveEndTick;
			if (moveRatio > 1.0f)
			{
				moveRatio = 1.0f;
				bJumpMove = false;

				// The kill applies only if the target still exists and is not dead; feastTarget is
				// cleared either way.
				if (feastTarget && feastTarget.unitState != EUnitState.US_DEAD)
				{
					// 0.86초 후 강제 사망
					feastTarget.TakeTrueDamage(feastTarget.HP, this);
				}

				feastTarget = null;
			}

			// Linear interpolation. With moveTick 0.43 and moveEndTick 0.86, the ratio is 0.5 and
			// the unit sits halfway between its start and the target.
			myTransform.position = moveStartPos + (moveTarget - moveStartPos) * moveRatio;
		}
	}
}
