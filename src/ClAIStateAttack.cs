/// <summary>
/// Attack state: entering marks the unit as attacking and switches it to the base attack unit
/// state; exiting clears only that flag.
/// </summary>
public class ClAIStateAttack : ClAIState
{
    private ClUnit target;

    public ClAIStateAttack(ClUnit owner, ClUnit target)
        : base(owner)
    {
        this.target = target;
    }

    public override void OnEnterState()
    {
        owner.isAttackTarget = true;
        // target must be non-null when the state is entered.
        owner.targetID = target.ID;
        owner.ChangeUnitState(EUnitState.US_BASE_ATTACK, false);
    }

    public override void OnExitState()
    {
        owner.isAttackTarget = false;
    }

    public override string GetDescription()
    {
        return "Attack";
    }
}
