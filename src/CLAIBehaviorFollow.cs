using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Follower that stays near a leader, defends it and calls allies in; the transition table maps
/// behavior-type and event pairs to handlers, and empty cells ignore the event.
/// </summary>
public class ClAIBehaviorFollow : ClAIBehavior {
    protected ClUnit unitToFollow;
    protected float followDistance;
    protected ClUnit target;
    protected List<ClUnit> allies;

    // For transition table
    private static System.Action<ClAIBehavior, EventArgs>[,] transitions;
    protected override System.Action<ClAIBehavior, EventArgs>[,] Transitions {
        get { return transitions; }
    }

    static ClAIBehaviorFollow() {
        // The table is shared by every follower instance and filled once by the static
        // constructor.
        transitions = new System.Action<ClAIBehavior, EventArgs>[(int)EBehaviorType.BT_COUNT, (int)EEventType.EVT_COUNT];
        transitions[(int)EBehaviorType.BT_NONE,   (int)EEventType.EVT_TOO_FAR            ] = TMove;
        transitions[(int)EBehaviorType.BT_NONE,   (int)EEventType.EVT_ATTACKED           ] = TAttacked;
        // Sighting an enemy and an ally's call for help both go through Attacked, so their event
        // args must be AttackEventArgs carrying the unit to fight.
        transitions[(int)EBehaviorType.BT_NONE,   (int)EEventType.EVT_SIGHT              ] = new System.Action<ClAIBehavior, EventArgs>(TAttacked); // Same as attacked
        transitions[(int)EBehaviorType.BT_NONE,   (int)EEventType.EVT_ALLY_NEEDS_HELP    ] = new System.Action<ClAIBehavior, EventArgs>(TAttacked); // Same as attacked
        transitions[(int)EBehaviorType.BT_IDLE,   (int)EEventType.EVT_DONE               ] = TDone;
        transitions[(int)EBehaviorType.BT_IDLE,   (int)EEventType.EVT_TOO_FAR            ] = TMove;
        transitions[(int)EBehaviorType.BT_IDLE,   (int)EEventType.EVT_ATTACKED           ] = new System.Action<ClAIBehavior, EventArgs>(TAttacked);
        transitions[(int)EBehaviorType.BT_IDLE,   (int)EEventType.EVT_SIGHT              ] = new System.Action<ClAIBehavior, EventArgs>(TAttacked); // Same as attacked
        transitions[(int)EBehaviorType.BT_IDLE,   (int)EEventType.EVT_ALLY_NEEDS_HELP    ] = new System.Action<ClAIBehavior, EventArgs>(TAttacked); // Same as attacked
        transitions[(int)EBehaviorType.BT_ATTACKTARGET, (int)EEventType.EVT_ARRIVE             ] = new System.Action<ClAIBehavior, EventArgs>(TMove);
        transitions[(int)EBehaviorType.BT_ATTACKTARGET, (int)EEventType.EVT_COMMAND_MOVE       ] = new System.Action<ClAIBehavior, EventArgs>(TMove);
        transitions[(int)EBehaviorType.BT_ATTACKTARGET, (int)EEventType.EVT_COMMAND_ATTACK     ] = new System.Action<ClAIBehavior, EventArgs>(TMove);
        transitions[(int)EBehaviorType.BT_ATTACKTARGET, (int)EEventType.EVT_ATTACKED           ] = new System.Action<ClAIBehavior, EventArgs>(TAttacked);
    }

    // Constructor
    public ClAIBehaviorFollow(ClUnit owner, ClUnit unitToFollow, float followDistance, List<ClUnit> allies) : base(owner) {
        this.type = EBehaviorType.BT_FOLLOW;
        this.unitToFollow = unitToFollow;
        this.followDistance = followDistance;
        this.target = null;
        this.allies = allies;
        // Set here so the owner defends the leader from construction, before the behavior begins.
        owner.defendUnit = unitToFollow.myTransform;
    }

    // Called at the beginning of the behavior
    protected override void OnBeginBehavior() {
        // The command state is cleared before moving so the first Move is not overridden by a
        // forced-follow command.
        owner.unitCommandState = EUnitCommandState.UCS_NONE; // Override the FORCED_FOLLOW state necessarily
        Move(EventArgs.none);
        // Repeats every second from one second on; the owner must have a CheckFollowDistance
        // method for Unity to call.
        owner.InvokeRepeating("CheckFollowDistance", 1, 1); // Make sure this champ is not too far away from a human player
    }

    // Moves the unit close to the unit it follows
    protected virtual void Move(EventArgs args) {
        SwitchTarget(null);
        // Stopping at 70% of the follow distance leaves slack, so a small step by the leader does
        // not trigger a new too-far event at once.
        DoTransition(new ClAIBehaviorMove(owner, unitToFollow.myTransform.position, followDistance * 0.7f));
        AddMoveSpeedBuff();
    }

    protected virtual void AttackTarget() {
        RemoveMoveSpeedBuff();
        DoTransition(new ClAIBehaviorAttackTarget(owner, target, owner.curAttackRange));
    }

    protected virtual void Attacked(EventArgs args) {
        RemoveMoveSpeedBuff();
        ClUnit attacker = ((AttackEventArgs)args).attacker;
        // Only an enemy attacker matters, and the target changes only when idle, when a champion
        // hits while a non-champion is targeted, or when a non-turret hits while a turret is
        // targeted.
        if (attacker != null && attacker.teamType != owner.teamType) { // Check if the attacker is an enemy and that the change in target is needed
            if (target == null || (attacker.unitType == EUnitType.UT_CHAMP && target.unitType != EUnitType.UT_CHAMP) ||
                                  (attacker.unitType != EUnitType.UT_TURRET && target.unitType ==  EUnitType.UT_TURRET)) {
                SwitchTarget(attacker); // Switch target and attack the attacker, then ask for help from allies
                AttackTarget();
                // Allies are told only when the target actually changes, which keeps repeated hits
                // from flooding them with events.
                foreach (ClUnit ally in allies)
                    ally.controller.SendEvent(EEventType.EVT_ALLY_NEEDS_HELP, new AttackEventArgs(attacker));
            }
        }
    }

    protected void SwitchTarget(ClUnit newTarget) {
        target = newTarget;
        // Unity object truthiness treats a destroyed target like null, giving ID 0.
        owner.targetID = target ? target.ID : 0;
        owner.SetTarget(newTarget);
    }

    private void AddMoveSpeedBuff() {
        ClBuff buff = owner.FindBuffByType(EUnitBuffType.UB_INCREASE_MOVE);
        if (buff == null)
            // Make infinite buff of at least 200% move speed
            owner.MakeBuff(EUnitBuffType.UB_INCREASE_MOVE, owner.ID, 0, 0, float.MaxValue, 2f, 0, 0);
    }

    private void RemoveMoveSpeedBuff() {
        ClBuff buff = owner.FindBuffByType(EUnitBuffType.UB_INCREASE_MOVE);
        // Only a buff this unit made is removed, so a speed buff from another source survives.
        if (buff != null && buff.makerID == owner.ID)
            owner.DestroyBuff(buff);
    }


	// === Inherited functions begin ================================================
    // Just a description
    public override string GetDescription() { return "Follow"; }

    // Called when Move needs to be called
    private static void TMove(ClAIBehavior b, EventArgs args) { ((ClAIBehaviorFollow)b).Move(args); }
    
    // Called when Attacked needs to be called
    private static void TAttacked(ClAIBehavior b, EventArgs args) { ((ClAIBehaviorFollow)b).Attacked(args); }


    // Register event listeners
    protected override void RegisterEventListeners() {
        owner.checkSight = true;
        owner.checkTargetRange = true;
    }

    // Unregister event listeners
    protected override void DeregisterEventListeners() {
        owner.checkSight = false;
        owner.checkTargetRange = false;
    }
	// ===== Inherited functions end ==============================================
}
