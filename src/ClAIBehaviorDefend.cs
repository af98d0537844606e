/*
 * Keeps a unit at an anchor point and has it fight only attackers that come within a radius of a
 * defended location. Once the fight child ends, the unit returns to the anchor. Each accepted
 * attack also sends EVT_ALLY_NEEDS_HELP to every unit in the ally list given at construction, so a
 * group can respond together. The defended location and the squared radius are stored on the
 * owner.
 */
using UnityEngine;

public class ClAIBehaviorDefend : ClAIBehavior {
    protected Vector3 anchor;
    protected ClUnit target;
    /// <summary>
    /// The list is held by reference, so changes the caller makes to it show up in later alerts.
    /// </summary>
    protected System.Collections.Generic.List<ClUnit> allies;
    private static System.Action<ClAIBehavior, EventArgs>[,] transitions;

    public ClAIBehaviorDefend(ClUnit owner, Vector3 anchor, Vector3 defendLocation, float maxDistance, System.Collections.Generic.List<ClUnit> allies) : base(owner) {
        type          = EBehaviorType.BT_DEFEND;
        this.anchor   = anchor;
        target        = null;
        this.allies   = allies;
        owner.defendLocation = defendLocation;
        // The radius is squared once here, so Attacked can compare squared distances without a
        // square root.
        owner.defendMaxRangeSquared = maxDistance * maxDistance;
    }

    /// <summary>
    /// Columns 7 and 19 of row 0 both lead to Attacked, so either event can start a defence from
    /// that row.
    /// </summary>
    static ClAIBehaviorDefend() {
        transitions = new System.Action<ClAIBehavior, EventArgs>[13, 25];
        transitions[0, 7] = TAttacked;
        transitions[0, 19] = TAttacked;
        transitions[1, 3] = TDone;
        transitions[4, 1] = TMove;
        transitions[4, 4] = TMove;
        transitions[4, 5] = TMove;
        transitions[4, 7] = TAttacked;
    }

    protected override void OnBeginBehavior() {
        owner.unitCommandState = EUnitCommandState.UCS_NONE;
        Move(EventArgs.none);
    }

    protected virtual void Move(EventArgs args) {

        SwitchTarget(null);
        DoTransition(new ClAIBehaviorMove(owner, anchor, 0));
    }

    protected virtual void AttackTarget() {
        DoTransition(new ClAIBehaviorAttackTarget(owner, target, owner.curAttackRange));
    }

    protected virtual void Attacked(EventArgs args) {
        // On top of the target-priority test, the attacker must stand strictly inside the radius.
        // With maxDistance 10 the bound is 100, so an attacker 8 units away (64) is engaged and
        // one exactly 10 away (100) is ignored.
        var attacker = (args as AttackEventArgs).attacker;
        //If target is in range, go for it.
        if(attacker != null && attacker.teamType != owner.teamType) {
            //Turrets should not change their target unless the new target is a hero
            if(target == null || ((attacker.unitType == EUnitType.UT_CHAMP && target.unitType != EUnitType.UT_CHAMP)
                    || (attacker.unitType != EUnitType.UT_TURRET && target.unitType == EUnitType.UT_TURRET))) {

                //Default are defending turrets
                if((attacker.myTransform.position - owner.defendLocation).sqrMagnitude < owner.defendMaxRangeSquared) {
                    //Regular units can switch targets to a higher priority target
                    SwitchTarget(attacker);
                    AttackTarget();
                    //alert allies that we're attacking
                    foreach(var ally in allies) {
                        // Allies are alerted only after this unit has switched targets, and each
                        // ally gets a new AttackEventArgs naming the same attacker.
                        ally.controller.SendEvent(EEventType.EVT_ALLY_NEEDS_HELP, new AttackEventArgs(attacker));
                    }
                }
            }
        }
    }

    protected void SwitchTarget(ClUnit newTarget) {
        target = newTarget;
        owner.targetID = target ? target.ID : 0;
        owner.SetTarget(newTarget);
    }

    protected override System.Action<ClAIBehavior, EventArgs>[,] Transitions {
        get { return transitions; }
    }

    public override string GetDescription() {
        return "Defend";
    }

    static void TAttacked(ClAIBehavior b, EventArgs args) {
        (b as ClAIBehaviorDefend).Attacked(args);
    }
    static void TMove(ClAIBehavior b, EventArgs args) {
        (b as ClAIBehaviorDefend).Move(args);
    }

    protected override void RegisterEventListeners() { }
    protected override void DeregisterEventListeners() { }
}
