/// <summary>
/// Event payloads passed through SendEvent to ClAIBehavior.OnEvent; handlers cast the base type to
/// the subclass they expect.
/// </summary>
public class EventArgs
{
    /// <summary>
    /// Shared payload for events that carry no data.
    /// </summary>
    public static EventArgs none;
}

public class AttackEventArgs : EventArgs
{
    /// <summary>
    /// Read by the turret for both EVT_SEE_UNIT and EVT_ATTACK.
    /// </summary>
    public ClUnit attacker;

    public AttackEventArgs(ClUnit attacker)
    {
        this.attacker = attacker;
    }
}

public class DeathEventArgs : EventArgs
{
    public ClUnit deadUnit;
    public ClUnit attacker;

    public DeathEventArgs(ClUnit deadUnit, ClUnit attacker)
    {
        this.deadUnit = deadUnit;
        this.attacker = attacker;
    }
}

public class PathEventArgs : EventArgs
{
    /// <summary>
    /// Read by ClAIBehaviorMove when a path is found; an empty list makes it move straight to its
    /// own destination instead.
    /// </summary>
    public System.Collections.Generic.List<ClPathNode> path;
    public UnityEngine.Vector3 finalPosition;

    public PathEventArgs(System.Collections.Generic.List<ClPathNode> path, UnityEngine.Vector3 finalPosition)
    {
        this.path = path;
        this.finalPosition = finalPosition;
    }
}

public class PositionEventArgs : EventArgs
{
    public UnityEngine.Vector3 position;

    public PositionEventArgs(UnityEngine.Vector3 position)
    {
        this.position = position;
    }
}

public class SkillEventArgs : EventArgs
{
    public int skillIndex;
    public SkillType skillType;

    public SkillEventArgs(int skillIndex, SkillType skillType)
    {
        this.skillIndex = skillIndex;
        this.skillType = skillType;
    }
}
