/*
 * AI state that puts its owner into US_SKILL; when it is given a target, it first records that
 * unit as the attack target, and it clears isAttackTarget on exit.
 */
using UnityEngine;

public class ClAIStateSkill : ClAIState
{
	private ClUnit target;

	public ClAIStateSkill(ClUnit owner, ClUnit target) : base(owner)
	{
		this.target = target;
	}

	public override void OnEnterState()
	{
		if (target != null)
		{
			owner.isAttackTarget = true;
			owner.targetID = target.ID;
			owner.targetUnit = target;
		}

		owner.ChangeUnitState(EUnitState.US_SKILL);
	}

	public override void OnExitState()
	{
		owner.isAttackTarget = false;
	}

	public override string GetDescription()
	{
		return "Skill";
	}
}
