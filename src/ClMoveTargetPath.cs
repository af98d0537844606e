/// <summary>
/// Follows a list of path nodes from the front, ending at a fixed point or at a tracked transform.
/// </summary>
public class ClMoveTargetPath : ClMoveTarget
{
    private System.Collections.Generic.List<ClPathNode> path;
    private UnityEngine.Transform targetTransform;
    private UnityEngine.Vector3 finalPosition;

    /// <summary>
    /// The list is stored, not copied, so GetNextPosition drains the caller's list, such as the one
    /// in PathEventArgs.
    /// </summary>
    public ClMoveTargetPath(System.Collections.Generic.List<ClPathNode> path, UnityEngine.Vector3 finalPosition)
    {
        this.path = path;
        this.finalPosition = finalPosition;
        targetTransform = null;
    }

    public ClMoveTargetPath(System.Collections.Generic.List<ClPathNode> path, UnityEngine.Transform targetTransform)
    {
        this.path = path;
        this.targetTransform = targetTransform;
    }

    public override UnityEngine.Vector3 GetPosition()
    {
        if (path.Count > 0)
        {
            return path[0].moveTarget;
        }
        return GetFinalPosition();
    }

    public override UnityEngine.Vector3 GetFinalPosition()
    {
        // A tracked transform gives its live position, so the end point follows a moving object.
        return (targetTransform != null ? targetTransform.position : finalPosition);
    }

    public override bool GetNextPosition(ref UnityEngine.Vector3 nextPosition)
    {
        // Example with three nodes: two calls step to nodes two and three, the third clears the
        // list and returns the end point, and a fourth returns false.
        if (path.Count > 1)
        {
            path.RemoveAt(0);

            nextPosition = path[0].moveTarget;

            return true;
        }
        else if (path.Count == 1)
        {
            path.Clear();

            nextPosition = GetFinalPosition();

            return true;
        }

        return false;
    }

    public override string GetDescription()
    {
        return "path";
    }

    public void DrawPath(ClGameUI gameUI)
    {
        // Only nodes not yet consumed are drawn.
        foreach (ClPathNode node in path)
        {
            gameUI.DrawGuideLine2(node.moveStart, node.moveTarget, UnityEngine.Color.white);
        }
    }
}
