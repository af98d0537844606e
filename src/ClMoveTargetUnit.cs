/// <summary>
/// Chases a unit: the current position is the unit's live position, the final position is that
/// unit's own moveTarget, and both fall back to the position cached at construction when the
/// reference is null.
/// </summary>
public class ClMoveTargetUnit : ClMoveTarget
{
    private ClUnit target;
    private UnityEngine.Vector3 targetLastPosition;

    public ClMoveTargetUnit(ClUnit target)
    {
        this.target = target;
        // Needs a non-null target at construction.
        this.targetLastPosition = target.myTransform.position;
    }

    public override UnityEngine.Vector3 GetPosition()
    {
        return (target != null ? target.myTransform.position : targetLastPosition);
    }

    public override UnityEngine.Vector3 GetFinalPosition()
    {
        return (target != null ? target.moveTarget : targetLastPosition);
    }

    public override bool GetNextPosition(ref UnityEngine.Vector3 nextPosition)
    {
        return false;
    }

    public override string GetDescription()
    {
        return "unit";
    }
}
