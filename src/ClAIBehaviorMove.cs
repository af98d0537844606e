/// <summary>
/// Moves the unit to a position or toward a nexus by requesting a path and then handing a move-to
/// state to the controller. In position mode OnBeginBehavior acts on the request result at once or,
/// when the request is only registered, waits for EVT_PATH_FOUND. Since handing over a state leaves
/// a None child, every table entry is keyed on BT_NONE. Arrival or a missing path swaps in a None
/// child, which idles the unit and notifies the top behavior.
/// </summary>
public class ClAIBehaviorMove : ClAIBehavior
{
    private UnityEngine.Vector3 destination;
    private ClNexus             targetNexus;
    private float               range;
    /// <summary>
    /// Nexus mode alternates on this flag: a begin with it false heads straight for the nexus, a
    /// begin with it true requests a path to a nearby point instead.
    /// </summary>
    private bool                isDPath;

    private static System.Action<ClAIBehavior, EventArgs>[,] transitions;

    public ClAIBehaviorMove(ClUnit owner, UnityEngine.Vector3 destination, float range) : base(owner)
    {
        type = EBehaviorType.BT_MOVE;
        this.destination = destination;
        targetNexus = null;
        this.range = range;
    }

    public ClAIBehaviorMove(ClUnit owner, ClNexus nx) : base(owner)
    {
        type = EBehaviorType.BT_MOVE;
        destination = nx.myTransform.position;
        targetNexus = nx;
        range = 0;
        isDPath = false;
    }

    static ClAIBehaviorMove()
    {
        // 13 rows by 25 columns must cover every EBehaviorType and EEventType value used as an
        // index.
        transitions = new System.Action<ClAIBehavior, EventArgs>[13, 25];

        // Path for target unit has been found.
        transitions[(int)EBehaviorType.BT_NONE, (int)EEventType.EVT_PATH_FOUND]          = TPathReady;

        // Fail to find path for target unit.
        transitions[(int)EBehaviorType.BT_NONE, (int)EEventType.EVT_NO_PATH_AVAILABLE]   = TDone;
        // A failed search retries through Repath rather than ending the behavior.
        transitions[(int)EBehaviorType.BT_NONE, (int)EEventType.EVT_PATH_SEARCH_FAIL]    = TRepath;

        // We are at destination.
        transitions[(int)EBehaviorType.BT_NONE, (int)EEventType.EVT_REACHED_DESTINATION] = TDone;
    }

    protected override void OnBeginBehavior()
    {
        if (targetNexus != null)
        {
            if (!isDPath)
            {
                isDPath = true;
                DoTransition(new ClAIStateMoveTo(owner, new ClMoveTargetNexus(owner, targetNexus), range));
                owner.isPathBlocked = false;
            }
            else
            {
                isDPath = false;
                // Example: with currentActRange 3 the requested point lies 6 units from the unit,
                // in the direction of the nexus.
                UnityEngine.Vector3 vOffset = (destination - owner.myTransform.position).normalized * (owner.currentActRange * 2);
                ((ClMobileUnit)owner).RequestPathToPosition(owner.myTransform.position + vOffset);
            }
        }
        else
        {
            switch (((ClMobileUnit)owner).RequestPathToPosition(destination))
            {
                // See target but path is not discovered yet.
                case REQUEST_PATH_RESULT.RPR_REGISTERED:
                    // Nothing moves yet; the result arrives later as EVT_PATH_FOUND, handled by
                    // TPathReady.
                    owner.isPathBlocked = false;  // Path checked.
                    break;

                case REQUEST_PATH_RESULT.RPR_STRAIGHT_PATH_IS_CLEAR:
                    DoTransition(new ClAIStateMoveTo(owner, new ClMoveTargetPosition(destination), range));
                    owner.isPathBlocked = false;  // Path checked.
                    break;

                // We are at destination.
                case REQUEST_PATH_RESULT.RPR_AT_DESTINATION:
                    DoTransition(new ClAIBehaviorNone(owner, true));
                    owner.isPathBlocked = false;  // Path checked.

                    // Sent through the controller so the top behavior sees the arrival keyed on
                    // its BT_MOVE child; when this behavior is itself on top, its own BT_NONE row
                    // maps the event to TDone.
                    owner.controller.SendEvent(EEventType.EVT_REACHED_DESTINATION);
                    break;

                case REQUEST_PATH_RESULT.RPR_NO_PATH_AVAILABLE:
                default:
                    DoTransition(new ClAIBehaviorNone(owner, true));
                    owner.controller.SendEvent(EEventType.EVT_NO_PATH_AVAILABLE);
                    break;
            }
        }
    }

    void PathReady(EventArgs args)
    {
        PathEventArgs pathArgs = args as PathEventArgs;

        // With an empty path the unit moves straight to destination instead.
        if (pathArgs.path.Count > 0)
            DoTransition(new ClAIStateMoveTo(owner, new ClMoveTargetPath(pathArgs.path, pathArgs.finalPosition), range));
        else
            DoTransition(new ClAIStateMoveTo(owner, new ClMoveTargetPosition(destination), range));
    }

    void Repath(EventArgs args)
    {
        // A unit still listed in the game's search queue already has a request pending, so no
        // second one is made.
        if (!owner.game.listSearchRequestUnits.Contains(owner as ClMobileUnit))
            OnBeginBehavior();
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
        return "Move";
    }

    private static void TPathReady(ClAIBehavior b, EventArgs args)
    {
        (b as ClAIBehaviorMove).PathReady(args);
    }

    private static void TRepath(ClAIBehavior b, EventArgs args)
    {
        (b as ClAIBehaviorMove).Repath(args);
    }

    protected override void RegisterEventListeners()
    {
    }

    protected override void DeregisterEventListeners()
    {
    }
}
