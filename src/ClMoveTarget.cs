/// <summary>
/// Where a move state heads: the current waypoint, the end point, a step to the next waypoint that
/// returns false when none is left, and a debug label.
/// </summary>
public abstract class ClMoveTarget
{
    public abstract UnityEngine.Vector3 GetPosition();
    public abstract UnityEngine.Vector3 GetFinalPosition();
    public abstract bool GetNextPosition(ref UnityEngine.Vector3 nextPosition);
    public abstract string GetDescription();
}
