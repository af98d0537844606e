/*
 * Drives a unit toward a point or an enemy nexus and breaks off to fight. Being hit, spotting
 * enemies or answering an allied turret can swap the current target, and when the attack child
 * ends the unit goes back to moving. Every target change goes through SwitchTarget, which mirrors
 * the target onto the owner and records whether the dropped target was a turret. That
 * ignoredTurret flag then stops turret-help events from pulling the unit back. The owner's
 * checkSight flag is raised on registration and cleared on deregistration.
 */
using UnityEngine;

/// <summary>
/// Handlers are virtual, so a subclass can change how moving, attacking and turret reactions are
/// carried out.
/// </summary>
public class ClAIBehaviorAttackMove : ClAIBehavior {
    protected Vector3 destination;
    protected ClUnit target;
    public ClNexus targetNexus;
    protected bool ignoredTurret;
    private static System.Action<ClAIBehavior, EventArgs>[,] transitions;

    public ClAIBehaviorAttackMove(ClUnit owner, Vector3 destination) : base(owner) {
        type          = EBehaviorType.BT_ATTACKMOVE;
        this.destination = destination;
        target        = null;
        targetNexus   = null;
        ignoredTurret = false;
    }

    public ClAIBehaviorAttackMove(ClUnit owner, ClNexus nx) : base(owner) {
        type          = EBehaviorType.BT_ATTACKMOVE;
        destination   = nx.myTransform.position;
        target        = null;
        targetNexus   = nx;
        ignoredTurret = false;
    }

    static ClAIBehaviorAttackMove() {
        transitions = new System.Action<ClAIBehavior, EventArgs>[13, 25];
        transitions[1, 7] = TAttack;
        transitions[1, 8] = TAttack;
        transitions[1, 9] = TSeeTurret;
        transitions[4, 1] = TMove;
        transitions[4, 4] = TMove;
        transitions[4, 5] = TMove;
        transitions[4, 7] = TAttacked;
        transitions[4, 9] = TSeeTurret;
    }

    protected override void OnBeginBehavior() {
        owner.unitCommandState = EUnitCommandState.UCS_ATTACK_GROUND;
        Move(EventArgs.none);
    }

    protected virtual void Move(EventArgs args) {

        SwitchTarget(null);
        if (targetNexus != null) {
            DoTransition(new ClAIBehaviorMove(owner, targetNexus));
        } else {
            DoTransition(new ClAIBehaviorMove(owner, destination, 0));
        }
    }

    protected virtual void AttackTarget() {
        DoTransition(new ClAIBehaviorAttackTarget(owner, target, owner.curAttackRange));
    }
    
    /// <summary>
    /// Attack takes on any non-allied attacker outright, while Attacked keeps the current target
    /// unless the newcomer ranks higher.
    /// </summary>
    protected virtual void Attack(EventArgs args) {
        var attacker = (args as AttackEventArgs).attacker;
        //If target is not on same team, go for it blind.
        if(attacker != null && attacker.teamType != owner.teamType) {
            SwitchTarget(attacker);
            AttackTarget();
        }
    }

    /// <summary>
    /// Switching happens when there is no target, when a champion attacks while the target is not a
    /// champion, or when a non-turret attacks while a turret is targeted. For example, a minion
    /// hitting a unit busy with a turret takes over, but a second minion hitting a unit busy with a
    /// minion does not.
    /// </summary>
    protected virtual void Attacked(EventArgs args) {
        var attacker = (args as AttackEventArgs).attacker;
        //If target is not on same team, go for it blind.
        if(attacker != null && attacker.teamType != owner.teamType) {
            //Turrets should not change their target unless the new target is a hero
            if(target == null || ((attacker.unitType == EUnitType.UT_CHAMP && target.unitType != EUnitType.UT_CHAMP)
                    || (attacker.unitType != EUnitType.UT_TURRET && target.unitType == EUnitType.UT_TURRET))) {
                //Regular units can switch targets to a higher priority target
                SwitchTarget(attacker);
                AttackTarget();
            }
        }
    }

    protected virtual void SeeTurret(EventArgs args) {
        if(args is PositionEventArgs) {
            // The goal lies on the line from the turret through the owner, past the owner by the
            // current distance plus one. With the owner at (3,0,0) and the turret at the origin,
            // dirToTurret is (3,0,0) and the goal is (7,0,0). If both share a position, normalized
            // gives a zero vector and the goal is the owner's own spot.
            var dirToTurret = owner.myTransform.position - (args as PositionEventArgs).position;
            DoTransition(new ClAIBehaviorMove(owner, owner.myTransform.position + dirToTurret.normalized * (dirToTurret.magnitude + 1), 0));
        } else if(args is AttackEventArgs) {
            // Once the unit has dropped a turret target, turret-help events are ignored until a
            // later switch away from a non-turret target clears the flag.
            if(ignoredTurret) {
                return;
            }
            // Help is given only when there is no current target or the current target is a
            // champion.
            var attacker = (args as AttackEventArgs).attacker;
            //If target is not on same team, assist the nearby allied turret.
            if(attacker != target && attacker.teamType != owner.teamType) {
                //Turrets should not change their target
                if(target == null || target.unitType == EUnitType.UT_CHAMP) {
                    SwitchTarget(attacker);
                    AttackTarget();
                }
            }
        }
    }

    protected void SwitchTarget(ClUnit newTarget) {
        if(target != null) {
            // The flag describes only the outgoing target and is left alone when there was none,
            // so clearing an already empty target keeps the earlier value.
            ignoredTurret = target.unitType == EUnitType.UT_TURRET;
        }
        target = newTarget;
        owner.targetID = target ? target.ID : 0;
        owner.SetTarget(newTarget);
    }

    public virtual void ForceOutOfIdle() {
        Move(EventArgs.none);
    }

    protected override System.Action<ClAIBehavior, EventArgs>[,] Transitions {
        get { return transitions; }
    }

    public override string GetDescription() {
        return "AttackMove";
    }

    static void TAttack(ClAIBehavior b, EventArgs args) {
        (b as ClAIBehaviorAttackMove).Attack(args);
    }

    static void TSeeTurret(ClAIBehavior b, EventArgs args) {
        (b as ClAIBehaviorAttackMove).SeeTurret(args);
    }

    static void TMove(ClAIBehavior b, EventArgs args) {
        (b as ClAIBehaviorAttackMove).Move(args);
    }

    static void TAttacked(ClAIBehavior b, EventArgs args) {
        (b as ClAIBehaviorAttackMove).Attacked(args);
    }

    protected override void RegisterEventListeners() {
        owner.checkSight = true;
    }
    protected override void DeregisterEventListeners() {
        owner.checkSight = false;
    }
}
