/// <summary>
/// Base of a hierarchical AI behavior, where each behavior may own one child behavior in
/// currentBehavior. The controller sends events only to its top behavior. OnEvent looks up a
/// handler by the child's type and the event, and passes the event down to the child when there is
/// none. DoTransition swaps the child, always ending the old one before beginning the new one, or
/// hands a low-level state to the controller.
/// </summary>
public class ClAIBehavior
{
    protected EBehaviorType type;
    public ClUnit owner;
    /// <summary>
    /// Child behavior; its type is the row key into Transitions, and null counts as BT_NONE.
    /// </summary>
    protected ClAIBehavior currentBehavior;

    public ClAIBehavior(ClUnit owner)
    {
        type = EBehaviorType.BT_NONE;
        this.owner = owner;
        currentBehavior = null;
    }

    /// <summary>
    /// Table indexed [child behavior type, event type]; any subclass that can reach the lookup in
    /// OnEvent must return a table large enough for both enum values.
    /// </summary>
    protected virtual System.Action<ClAIBehavior, EventArgs>[,] Transitions
    {
        get
        {
            return null;
        }
    }

    public void BeginBehavior()
    {
        RegisterEventListeners();
        OnBeginBehavior();
    }

    public void EndBehavior()
    {
        DeregisterEventListeners();
        OnEndBehavior();
    }

    protected virtual void OnBeginBehavior()
    {
    }

    protected virtual void OnEndBehavior()
    {
    }

    protected virtual void RegisterEventListeners()
    {
    }

    protected virtual void DeregisterEventListeners()
    {
    }

    public virtual bool OnEvent(EEventType eventType, EventArgs args)
    {
        // Death is handled before the action check and replaces the controller's whole top
        // behavior with an idle None.
        if (eventType == EEventType.EVT_DIED)
        {
            owner.controller.SetBehavior(new ClAIBehaviorNone(owner, true));
            return true;
        }

        if (!owner.isAbleNextAction)
            return false;

        // Example: with a ClAIBehaviorMove child the row is BT_MOVE, so a parent can react to its
        // child's events before the child sees them.
        System.Action<ClAIBehavior, EventArgs> transitionFunc
            = Transitions[(int)(currentBehavior != null ? currentBehavior.type : EBehaviorType.BT_NONE), (int)eventType];

        if (transitionFunc != null)
        {
            transitionFunc(this, args);
            return true;
        }
        else
        {
            if (currentBehavior != null)
            {
                return currentBehavior.OnEvent(eventType, args);
            }
        }

        return false;
    }

    public void DoTransition(ClAIBehavior newBehavior)
    {
        if (currentBehavior != null)
            currentBehavior.EndBehavior();

        currentBehavior = newBehavior;
        currentBehavior.BeginBehavior();
    }

    public void DoTransition(ClAIState newState)
    {
        if (currentBehavior != null)
            currentBehavior.EndBehavior();
        // The placeholder child is not begun, so its OnBeginBehavior does not push an idle state
        // over newState.
        currentBehavior = new ClAIBehaviorNone(newState.owner, false);

        owner.controller.DoTransition(newState);
    }

    protected static void TDone(ClAIBehavior b, EventArgs args)
    {
        b.DoTransition(new ClAIBehaviorNone(b.owner, true));
    }

    public virtual void OnDone()
    {
    }

    public EBehaviorType CurrentBehaviorType()
    {
        return type;
    }

    // Incapsulated state debug string.
    public virtual void Render(int line)
    {
        UnityEngine.Camera camera = ClCamera.Instance().camera;
        UnityEngine.Vector3 vViewSpace = camera.WorldToScreenPoint(owner.myTransform.position + new UnityEngine.Vector3(0, 3.3f, 0));

        float fWidth    = 200;
        float fHeight   = 20;

        float fX = vViewSpace.x - 50;
        float fY = UnityEngine.Screen.height - vViewSpace.y - fHeight - (line * fHeight) - 30;

        UnityEngine.Rect rect = new UnityEngine.Rect(fX, fY, fWidth, fHeight);

        string szLabel = GetDescription();
        if (currentBehavior != null)
        {
            szLabel += ": " + currentBehavior.GetDescription();
        }

        UnityEngine.Color oldColor = UnityEngine.GUI.color;
        UnityEngine.GUI.color = UnityEngine.Color.yellow;
        UnityEngine.GUI.Label(rect, szLabel);
        UnityEngine.GUI.color = oldColor;
    }

    public virtual string GetDescription()
    {
        return "Empty behavior";
    }
}
