/// <summary>
/// Terminal child behavior: when begun it puts a living unit into the idle state, then calls OnDone
/// on the controller's top behavior so it can pick its next step; it ignores every event, including
/// death.
/// </summary>
public class ClAIBehaviorNone : ClAIBehavior
{
    private bool resetOwnerTarget;

    public ClAIBehaviorNone(ClUnit owner, bool resetOwnerTarget) : base(owner)
    {
        type = EBehaviorType.BT_NONE;
        this.resetOwnerTarget = resetOwnerTarget;
    }

    protected override void OnBeginBehavior()
    {
        if (owner.unitState != EUnitState.US_DEAD && owner.unitState != EUnitState.US_DONT)
            DoTransition(new ClAIStateIdle(owner, resetOwnerTarget));
        if (owner.controller.currentBehavior != null)
            owner.controller.currentBehavior.OnDone();
    }

    public override bool OnEvent(EEventType eventType, EventArgs args)
    {
        return false;
    }

    public override string GetDescription()
    {
        return "None";
    }
}
