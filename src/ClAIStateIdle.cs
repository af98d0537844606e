/// <summary>
/// Idle state: entering optionally clears the target and sets US_IDLE, and each Update pushes an
/// attack-move, hero or treasure-map behavior out of idle once the unit has no pending path search.
/// </summary>
public class ClAIStateIdle : ClAIState
{
    private bool resetOwnerTarget;

    public ClAIStateIdle(ClUnit owner, bool resetOwnerTarget) : base(owner)
    {
        this.resetOwnerTarget = resetOwnerTarget;
    }

    public override void OnEnterState()
    {
        if (resetOwnerTarget)
        {
            owner.targetID = 0;
            owner.SetTarget(null);
        }

        owner.ChangeUnitState(EUnitState.US_IDLE, false);
    }

    public override void Update(float deltaTime)
    {
        ClChamp hero = owner as ClChamp;
        // An escaping champion stays idle.
        if (hero != null && hero.escapeProgress)
        {
            return;
        }

        if (owner.controller.currentBehavior != null)
        {
            // Both types are used through ClAIBehaviorAttackMove, so a behavior reporting either
            // must be that class or derive from it.
            if (owner.controller.currentBehavior.CurrentBehaviorType() == EBehaviorType.BT_ATTACKMOVE ||
                owner.controller.currentBehavior.CurrentBehaviorType() == EBehaviorType.BT_HERO)
            {
                // Units still in the game's search queue stay idle until the queue no longer lists
                // them.
                if (!owner.game.listSearchRequestUnits.Contains(owner as ClMobileUnit))
                {
                    (owner.controller.currentBehavior as ClAIBehaviorAttackMove).ForceOutOfIdle();
                    return;
                }
            }

            if (owner.controller.currentBehavior.CurrentBehaviorType() == EBehaviorType.BT_TREASUREMAP)
            {
                if (!owner.game.listSearchRequestUnits.Contains(owner as ClMobileUnit))
                {
                    (owner.controller.currentBehavior as ClAIBehaviorTreasureMap).ForceOutOfIdle();
                }
            }
        }
    }

    public override string GetDescription()
    {
        return "Idle";
    }
}
