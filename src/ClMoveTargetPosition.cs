/// <summary>
/// A single fixed point: it is both the current and the final position, and GetNextPosition always
/// returns false, so there is never a further waypoint.
/// </summary>
public class ClMoveTargetPosition : ClMoveTarget
{
    private UnityEngine.Vector3 position;

    public ClMoveTargetPosition(UnityEngine.Vector3 position)
    {
        this.position = position;
    }

    public override UnityEngine.Vector3 GetPosition()
    {
        return position;
    }

    public override UnityEngine.Vector3 GetFinalPosition()
    {
        return position;
    }

    public override bool GetNextPosition(ref UnityEngine.Vector3 nextPosition)
    {
        return false;
    }

    public override string GetDescription()
    {
        return "position";
    }
}
