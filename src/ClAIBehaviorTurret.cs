/// <summary>
/// Targeting for a stationary turret. Its child is always a None, so every table entry is keyed on
/// BT_NONE, and attacking means handing a ClAIStateAttack to the controller. Seeing an enemy picks
/// it only when the current target is gone, EVT_ATTACK switches to an attacker within response
/// range, and losing the target clears it and idles. Sight and target range checks stay on while
/// the behavior runs.
/// </summary>
public class ClAIBehaviorTurret : ClAIBehavior
{
    private ClUnit target;

    private static System.Action<ClAIBehavior, EventArgs>[,] transitions;

    public ClAIBehaviorTurret(ClUnit owner) : base(owner)
    {
        type = EBehaviorType.BT_TURRET;

        target = null;
    }

    static ClAIBehaviorTurret()
    {
        transitions = new System.Action<ClAIBehavior, EventArgs>[13, 25];

        transitions[(int)EBehaviorType.BT_NONE, (int)EEventType.EVT_TARGET_LOST] = TDropTarget;
        transitions[(int)EBehaviorType.BT_NONE, (int)EEventType.EVT_DEAD]       = TDropTarget;
        transitions[(int)EBehaviorType.BT_NONE, (int)EEventType.EVT_DESPAWNED]  = TDropTarget;

        transitions[(int)EBehaviorType.BT_NONE, (int)EEventType.EVT_HIT]        = TAttacked;
        transitions[(int)EBehaviorType.BT_NONE, (int)EEventType.EVT_SEE_UNIT]   = TSeeTarget;
        transitions[(int)EBehaviorType.BT_NONE, (int)EEventType.EVT_ATTACK]     = TAttackTarget;
    }

    protected override void OnBeginBehavior()
    {
        DoTransition(new ClAIBehaviorNone(owner, true));
    }

    void Attacked(EventArgs args)
    {
    }

    void SeeTarget(EventArgs args)
    {
        // EVT_SEE_UNIT must carry AttackEventArgs, since the cast is direct.
        ClUnit attacker = ((AttackEventArgs)args).attacker;

        if (attacker.teamType == owner.teamType)
            return;

        // A living target is kept; only a missing, dead or US_DONT target is replaced.
        if (target == null || target.unitState == EUnitState.US_DEAD || target.unitState == EUnitState.US_DONT)
        {
            SwitchTarget(attacker);
            DoTransition(new ClAIStateAttack(owner, target));
        }
    }

    void DropTarget(EventArgs args)
    {
        (owner as ClTurret).DropTarget();
        SwitchTarget(null);
        // false leaves the target alone here, since SwitchTarget has already cleared it.
        DoTransition(new ClAIBehaviorNone(owner, false));
    }

    void AttackTarget(EventArgs args)
    {
        ClUnit attacker = ((AttackEventArgs)args).attacker;
        if (!attacker)
            return;

        // Gap between edges: centers 12 apart with radii 1 and 1.5 give 9.5, under a responseRange
        // of 10, so the turret switches.
        float distance = (attacker.myTransform.position - owner.myTransform.position).magnitude
                       - owner.unitRadius - attacker.unitRadius;
        if (distance < owner.responseRange)
        {
            SwitchTarget(attacker);
            DoTransition(new ClAIStateAttack(owner, target));
        }
    }

    void SwitchTarget(ClUnit newTarget)
    {
        target = newTarget;
        // targetID is 0 when there is no target.
        owner.targetID = target ? target.ID : 0;
        owner.SetTarget(newTarget);
    }

    protected override System.Action<ClAIBehavior, EventArgs>[,] Transitions
    {
        get
        {
            return transitions;
        }
    }

    public override string GetDescription()
    {
        return "Turret";
    }

    private static void TDropTarget(ClAIBehavior b, EventArgs args)
    {
        (b as ClAIBehaviorTurret).DropTarget(args);
    }

    private static void TAttacked(ClAIBehavior b, EventArgs args)
    {
        (b as ClAIBehaviorTurret).Attacked(args);
    }

    private static void TSeeTarget(ClAIBehavior b, EventArgs args)
    {
        (b as ClAIBehaviorTurret).SeeTarget(args);
    }

    private static void TAttackTarget(ClAIBehavior b, EventArgs args)
    {
        (b as ClAIBehaviorTurret).AttackTarget(args);
    }

    protected override void RegisterEventListeners()
    {
        owner.checkSight = true;
        owner.checkTargetRange = true;
    }

    protected override void DeregisterEventListeners()
    {
        owner.checkSight = false;
        owner.checkTargetRange = false;
    }
}
