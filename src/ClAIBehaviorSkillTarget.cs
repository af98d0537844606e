/// <summary>
/// Carries out a skill command: a constructor picks the skill kind, and OnBeginBehavior sets the
/// command state and skill cursor, then casts at once or first closes the distance. Unit targets
/// are approached through a ClAIBehaviorApproachTarget child, ground points through a
/// ClAIBehaviorMove child. The table casts when either child reports EVT_REACHED_DESTINATION and
/// ends the behavior when the target is lost. Casting hands a ClAIStateSkill to the controller, and
/// the target range check stays on while the behavior runs.
/// </summary>
public class ClAIBehaviorSkillTarget : ClAIBehavior
{
    private SkillType           skillType;
    private ClUnit              target;
    private UnityEngine.Vector3 position;
    private UnityEngine.Vector3 direction;
    private float               range;

    private static System.Action<ClAIBehavior, EventArgs>[,] transitions;

    public ClAIBehaviorSkillTarget(ClUnit owner) : base(owner)
    {
        type = EBehaviorType.BT_SKILLTARGET;
        skillType = SkillType.ST_SELF_BUFF;
        target = null;
        range = 0;
    }

    public ClAIBehaviorSkillTarget(ClUnit owner, ClUnit target, float range) : base(owner)
    {
        type = EBehaviorType.BT_SKILLTARGET;
        skillType = SkillType.ST_TARGET;
        this.target = target;

        // The range is compared center to center, so both radii are added: range 5 with radii 0.5
        // and 1 becomes 6.5.
        if (target == null)
            this.range = range;
        else
            this.range = range + owner.unitRadius + target.unitRadius;
    }

    public ClAIBehaviorSkillTarget(ClUnit owner, UnityEngine.Vector3 position, float range) : base(owner)
    {
        type = EBehaviorType.BT_SKILLTARGET;
        skillType = SkillType.ST_GROUND;
        target = null;
        this.range = range;
        this.position = position;
    }

    public ClAIBehaviorSkillTarget(ClUnit owner, UnityEngine.Vector3 direction) : base(owner)
    {
        type = EBehaviorType.BT_SKILLTARGET;
        skillType = SkillType.ST_DIRECTION;
        target = null;
        range = 0;
        this.direction = direction;
    }

    static ClAIBehaviorSkillTarget()
    {
        // Rows are the child behavior type and columns the event; pairs left empty fall through to
        // the child.
        transitions = new System.Action<ClAIBehavior, EventArgs>[13, 25];

        transitions[(int)EBehaviorType.BT_NONE, (int)EEventType.EVT_TARGET_LOST]                    = TDone;
        transitions[(int)EBehaviorType.BT_NONE, (int)EEventType.EVT_DEAD]                           = TDone;
        transitions[(int)EBehaviorType.BT_NONE, (int)EEventType.EVT_DESPAWNED]                      = TApproach;

        // Perform skill.
        transitions[(int)EBehaviorType.BT_MOVE, (int)EEventType.EVT_REACHED_DESTINATION]            = TDoSkill;

        // Approach or perform skill again.
        transitions[(int)EBehaviorType.BT_APPROACHTARGET, (int)EEventType.EVT_NO_PATH_AVAILABLE]    = TApproach;
        // Approach failures retry the approach instead of ending the behavior.
        transitions[(int)EBehaviorType.BT_APPROACHTARGET, (int)EEventType.EVT_PATH_SEARCH_FAIL]     = TApproach;
        transitions[(int)EBehaviorType.BT_APPROACHTARGET, (int)EEventType.EVT_REACHED_DESTINATION]  = TDoSkill;

        transitions[(int)EBehaviorType.BT_APPROACHTARGET, (int)EEventType.EVT_TARGET_LOST]          = TDone;
        transitions[(int)EBehaviorType.BT_APPROACHTARGET, (int)EEventType.EVT_DEAD]                 = TDone;
    }

    protected override void OnBeginBehavior()
    {
        switch (skillType)
        {
            // This case reads target's position, so the target must be non-null by the time the
            // behavior begins.
            case SkillType.ST_TARGET:
                owner.targetUnit = target;
                owner.unitCommandState = EUnitCommandState.UCS_SKILL_TARGET;

                UnityEngine.Vector3 vDiff = owner.myTransform.position - target.myTransform.position;

                owner.game.UpdateSkillCursorPosition(owner, target.myTransform.position);

                // Example: with range 6.5 and the units 7 apart the unit approaches first; at 6
                // apart it casts at once.
                if (vDiff.magnitude > range)
                    Approach(EventArgs.none);
                else
                    DoSkill(EventArgs.none);
                break;

            case SkillType.ST_SELF_BUFF:
            case SkillType.ST_SELF_OFFENSIVE:
                owner.unitCommandState = EUnitCommandState.UCS_SKILL_NONTARGET;
                // The skill area display is hidden only for the unit the player is controlling.
                if (owner == owner.game.currentControlUnit)
                    owner.game.HideSkillAreaProcess();
                DoSkill(EventArgs.none);
                break;

            case SkillType.ST_DIRECTION:
            case SkillType.ST_DIRECTION_SECTOR:
                owner.targetUnit = target;
                owner.unitCommandState = EUnitCommandState.UCS_SKILL_DIR;
                owner.skillDirection = direction;

                owner.game.UpdateSkillCursorPosition(owner, UnityEngine.Vector3.zero);
                
                DoSkill(EventArgs.none);
                break;

            case SkillType.ST_GROUND:
            case SkillType.ST_GROUND_BOX:
            case SkillType.ST_GROUND_SECTOR:
                owner.targetUnit = target;
                owner.unitCommandState = EUnitCommandState.UCS_SKILL_GROUND;

                owner.game.UpdateSkillCursorPosition(owner, position);

                // Every ground case ends with skillGroundPos set to position; for UIDC_Driller the
                // assignment sits inside each branch, after the range check.
                if (owner.unitID != EUnitID.UIDC_Driller)
                    owner.skillGroundPos = position;

                UnityEngine.Vector3 vOffset = owner.myTransform.position - position;
                if (vOffset.magnitude > range)
                {
                    if (owner.unitID == EUnitID.UIDC_Driller)
                        owner.skillGroundPos = position;

                    // The move child's arrival maps to TDoSkill, so the skill fires once the unit
                    // is within range.
                    DoTransition(new ClAIBehaviorMove(owner, position, range));
                }
                else
                {
                    if(!owner.select_ground)
                        owner.select_ground = true;

                    if (owner.unitID == EUnitID.UIDC_Driller)
                        owner.skillGroundPos = position;

                    DoSkill(EventArgs.none);
                }
                break;
        }
    }

    void Approach(EventArgs args)
    {
        // With no target unit nothing happens and the current child stays in place.
        if (target != null)
            DoTransition(new ClAIBehaviorApproachTarget(owner, target, range));
    }

    void DoSkill(EventArgs args)
    {
        // target is null for self, direction and ground skills, which the skill state receives as
        // is.
        DoTransition(new ClAIStateSkill(owner, target));
        owner.game.SKillCursorScaleAnimation();
        // Unity's Invoke calls HideSkillAreaProcess on the game object after the owner's delay in
        // seconds.
        owner.game.Invoke("HideSkillAreaProcess", owner.HideSkillAreaProcess_DelaySec);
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
        return "SkillTarget";
    }

    private static void TApproach(ClAIBehavior b, EventArgs args)
    {
        (b as ClAIBehaviorSkillTarget).Approach(args);
    }

    private static void TDoSkill(ClAIBehavior b, EventArgs args)
    {
        (b as ClAIBehaviorSkillTarget).DoSkill(args);
    }

    protected override void RegisterEventListeners()
    {
        // On for the whole behavior; EndBehavior switches it off again through
        // DeregisterEventListeners.
        owner.checkTargetRange = true;
    }

    protected override void DeregisterEventListeners()
    {
        owner.checkTargetRange = false;
    }
}
