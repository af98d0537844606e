/// <summary>
/// Moves the owning unit toward a target unit until it is within a given range, by asking the
/// mobile owner for a path and picking a child state from the answer. A clear straight line, or a
/// non-empty path, leads to a move state bounded by range. A registered request leaves the unit
/// idle until a path event runs PathReady. Being already there, or having no path, is reported to
/// the owner's controller as an event. Handlers in a shared static table, exposed through
/// Transitions, route events to PathReady, Repath or the base TDone.
/// </summary>
public class ClAIBehaviorApproachTarget : ClAIBehavior {
    private ClUnit target;
    private float   range;
    /// <summary>
    /// One table per class, filled once in the static constructor; cells left unset stay null, and
    /// each wrapper casts the behavior back to this type before calling the instance handler.
    /// </summary>
    private static System.Action<ClAIBehavior, EventArgs>[,] transitions;

    public ClAIBehaviorApproachTarget(ClUnit owner, ClUnit target, float range) : base(owner) {
        type       = EBehaviorType.BT_APPROACHTARGET;
        this.target = target; this.range = range;
    }

    static ClAIBehaviorApproachTarget() {
        transitions = new System.Action<ClAIBehavior, EventArgs>[13, 25];
        transitions[0, 0] = TPathReady;
        transitions[0, 1] = TDone;
        transitions[0, 2] = TRepath;
        transitions[0, 3] = TDone;
        transitions[0, 4] = TDone;
        transitions[0, 5] = TDone;
    }

    protected override void OnBeginBehavior() {
        if(target == null) {
            owner.controller.SendEvent(EEventType.EVT_TARGET_LOST, EventArgs.none);
            return;
        }
        // The owner is cast to ClMobileUnit, so this behavior expects a mobile owner; every case
        // except the default clears isPathBlocked.
        switch((owner as ClMobileUnit).RequestPathToPosition(target.myTransform.position)) {
            case REQUEST_PATH_RESULT.RPR_REGISTERED:
                DoTransition(new ClAIBehaviorNone(owner, false));
                owner.isPathBlocked = false;
                break;
            case REQUEST_PATH_RESULT.RPR_STRAIGHT_PATH_IS_CLEAR:
                DoTransition(new ClAIStateMoveTo(owner, new ClMoveTargetUnit(target), range));
                owner.isPathBlocked = false;
                break;
            case REQUEST_PATH_RESULT.RPR_AT_DESTINATION:
                DoTransition(new ClAIBehaviorNone(owner, true));
                owner.controller.SendEvent(EEventType.EVT_REACHED_DESTINATION);
                owner.isPathBlocked = false;
                break;
            default:
                DoTransition(new ClAIBehaviorNone(owner, true));
                owner.controller.SendEvent(EEventType.EVT_NO_PATH_AVAILABLE);
                break;
        }
    }

    /// <summary>
    /// The target is checked again because it may have died or been removed while the search ran. A
    /// non-empty path is followed toward the target's transform, and an empty one falls back to
    /// steering straight at the target unit.
    /// </summary>
    void PathReady(EventArgs args) {
        //make sure target is still valid.
        if(target == null || target.unitState == EUnitState.US_DEAD || target.unitState == EUnitState.US_DONT)
            return;

        var arg = args as PathEventArgs;
        if(arg.path.Count > 0) {
            DoTransition(new ClAIStateMoveTo(owner, new ClMoveTargetPath(arg.path, target.myTransform), range));

            // For a target whose unitType includes the UT_LIFE flag, a new path request is issued
            // straight after the move starts; its return value is ignored here.
            if((target.unitType & EUnitType.UT_LIFE) != 0) {
                (owner as ClMobileUnit).RequestPathToPosition(target.myTransform.position);
                owner.isPathBlocked = false;
            }
        } else {
            DoTransition(new ClAIStateMoveTo(owner, new ClMoveTargetUnit(target), range));
        }
    }
    
    void Repath(EventArgs args) {
        //repath only if this owner is not in the middle of searching.
        if(!owner.game.listSearchRequestUnits.Contains(owner as ClMobileUnit)) {
            OnBeginBehavior();
        }
    }

    protected override System.Action<ClAIBehavior, EventArgs>[,] Transitions {
        get { return transitions; }
    }

    public override string GetDescription() {
        return "ApproachTarget";
    }

    static void TPathReady(ClAIBehavior b, EventArgs args) {
        (b as ClAIBehaviorApproachTarget).PathReady(args);
    }

    static void TRepath(ClAIBehavior b, EventArgs args) {
        (b as ClAIBehaviorApproachTarget).Repath(args);
    }

    protected override void RegisterEventListeners() { }
    protected override void DeregisterEventListeners() { }
}
