/// <summary>
/// Chases and attacks one target unit. On start it compares the distance with an effective range
/// and checks the straight line for walls or doors, then hands off to an approach behavior or an
/// attack state. Table handlers switch between approaching and attacking, or finish the behavior.
/// The owner's checkTargetRange flag is raised while this behavior is registered.
/// </summary>
public class ClAIBehaviorAttackTarget : ClAIBehavior {
    private ClUnit target;
    private float   range;
    private static System.Action<ClAIBehavior, EventArgs>[,] transitions;

    public ClAIBehaviorAttackTarget(ClUnit owner, ClUnit target, float range) : base(owner) {
        type       = EBehaviorType.BT_ATTACKTARGET;
        this.target = target;
        // The range is widened by both units' radii, so it is measured edge to edge. An attack
        // range of 5 with radii 0.5 and 1 gives 6.5, which OnBeginBehavior squares to 42.25 and
        // compares with the squared distance.
        this.range  = range + owner.unitRadius + target.unitRadius;
    }

    static ClAIBehaviorAttackTarget() {
        transitions = new System.Action<ClAIBehavior, EventArgs>[13, 25];
        transitions[0, 4] = TDone;
        transitions[0, 5] = TDone;
        transitions[0, 6] = TApproach;
        transitions[3, 1] = TDone;
        transitions[3, 2] = TApproach;
        transitions[3, 3] = TAttack;
        transitions[3, 4] = TDone;
        transitions[3, 5] = TDone;
    }
    
    protected override void OnBeginBehavior() {
        owner.unitCommandState = EUnitCommandState.UCS_ATTACK_TARGET;

        //approach if we're not close enough
        if((owner.myTransform.position - target.myTransform.position).sqrMagnitude > range * range
            || (owner as ClMobileUnit).IsStraightLineToTileBlockedByWallOrDoor(
                                                    owner.myTransform.position.x, owner.myTransform.position.z,
                                                    target.smallTileIndexX, target.smallTileIndexZ)) {
            // Approaching is chosen when the target is too far, or when a wall or door blocks the
            // straight line even at close range.
            Approach(EventArgs.none);
        } else {
            Attack(EventArgs.none);
        }
    }

    void Approach(EventArgs args) {
        // The already widened range is passed on, so the approach stops at the same edge-to-edge
        // distance.
        DoTransition(new ClAIBehaviorApproachTarget(owner, target, range));
    }

    void Attack(EventArgs args) {
        DoTransition(new ClAIStateAttack(owner, target));
    }

    protected override System.Action<ClAIBehavior, EventArgs>[,] Transitions {
        get { return transitions; }
    }

    public override string GetDescription() {
        return "AttackTarget";
    }

    static void TApproach(ClAIBehavior b, EventArgs args) {
        (b as ClAIBehaviorAttackTarget).Approach(args);
    }

    static void TAttack(ClAIBehavior b, EventArgs args) {
        (b as ClAIBehaviorAttackTarget).Attack(args);
    }

    protected override void RegisterEventListeners() {
        owner.checkTargetRange = true;
    }
    protected override void DeregisterEventListeners() {
        owner.checkTargetRange = false;
    }
}
