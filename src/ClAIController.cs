/// <summary>
/// Holds a unit's single low-level state and its top behavior: events go only to the behavior,
/// per-frame updates go only to the state, and each swap ends or exits the old one before starting
/// the new one. The first None behavior is created without being begun.
/// </summary>
public class ClAIController
{
    public ClAIState currentState;
    public ClAIBehavior currentBehavior;

    public ClAIController(ClUnit owner)
    {
        currentState = new ClAIState(owner);
        currentBehavior = new ClAIBehaviorNone(owner, true);
    }

    public void SendEvent(EEventType eventType)
    {
        currentBehavior.OnEvent(eventType, EventArgs.none);
    }

    public void SendEvent(EEventType eventType, EventArgs args)
    {
        currentBehavior.OnEvent(eventType, args);
    }

    public void Update(float deltaTime)
    {
        currentState.Update(deltaTime);
    }

    public void SetBehavior(ClAIBehavior newBehavior)
    {
        currentBehavior.EndBehavior();
        currentBehavior = newBehavior;
        currentBehavior.BeginBehavior();
    }

    public void DoTransition(ClAIState newState)
    {
        currentState.OnExitState();
        currentState = newState;
        currentState.OnEnterState();
    }
}
