/*
 * Turns player input into commands for a controlled unit. Ground clicks move the unit or aim a
 * skill, unit clicks attack or cast, and selecting a skill either casts at once or arms a pending
 * skill. The armed state lives on the game object as selectedSkillStatus and selectedSkillIndex:
 * SelectedSkill writes it, then the next ClickedUnit or ClickedGround reads it, casts, and resets
 * it to ST_NONE and -1, so a skill must be selected before the click that aims it. The game's
 * dontmove flag blocks moving, unit clicks, skill selection and automatic attacks. When hit, the
 * unit calls its team's turrets for help instead of striking back.
 */
using UnityEngine;

public class ClAIBehaviorControlled : ClAIBehavior {
    /// <summary>
    /// Off unless set from outside, since bool fields start false; AutoAttack does nothing while it
    /// is false.
    /// </summary>
    public bool enableAutoAttack;
    /// <summary>
    /// The last unit chosen by a click, an attack or a search. SelectedSkill may reuse it for
    /// auto-cast, and AttackPreviousTarget may resume attacking it.
    /// </summary>
    private ClUnit target;
    /// <summary>
    /// Written by Move from the click position, and by SwitchTarget from the target's position at
    /// the moment it is chosen.
    /// </summary>
    private Vector3 destination;
    private static System.Action<ClAIBehavior, EventArgs>[,] transitions;

    public ClAIBehaviorControlled(ClUnit owner) : base(owner) {
        type = EBehaviorType.BT_CONTROLLED;
    }

    static ClAIBehaviorControlled() {
        transitions = new System.Action<ClAIBehavior, EventArgs>[13, 25];
        transitions[0, 4] = TDone;
        transitions[0, 5] = TDone;
        transitions[0, 7] = TAttacked;
        transitions[0, 8] = TAutoAttack;
        transitions[0, 9] = TAutoAttack;
        transitions[0, 11] = TClickedGround;
        transitions[0, 12] = TClickedUnit;
        transitions[0, 13] = TSelectedSkill;
        transitions[1, 3] = TDone;
        transitions[1, 7] = TAttacked;
        transitions[1, 11] = TClickedGround;
        transitions[1, 12] = TClickedUnit;
        transitions[1, 13] = TSelectedSkill;
        transitions[4, 4] = TAttackNearbyTargetOrIdle;
        transitions[4, 5] = TAttackNearbyTargetOrIdle;
        transitions[4, 7] = TAttacked;
        transitions[4, 11] = TClickedGround;
        transitions[4, 12] = TClickedUnit;
        transitions[4, 13] = TSelectedSkill;
        transitions[5, 4] = TDone;
        transitions[5, 5] = TDone;
        transitions[5, 7] = TAttacked;
        transitions[5, 11] = TClickedGround;
        transitions[5, 12] = TClickedUnit;
        transitions[5, 13] = TSelectedSkill;
        transitions[5, 14] = TAttackPreviousTarget;
    }

    protected override void OnBeginBehavior() {
        //commence idle
        DoTransition(new ClAIBehaviorNone(owner, true));
    }

    void Move(EventArgs args) {
        // Force-move with no target: the click position becomes the goal of a plain move child,
        // and clearing the target also sets the owner's targetID to 0.
        owner.unitCommandState = EUnitCommandState.UCS_MOVE_FORCE;
        SwitchTarget(null);
        destination = (args as PositionEventArgs).position;
        DoTransition(new ClAIBehaviorMove(owner, destination, 0));
    }
    /// <summary>
    /// There is no team check here. ClickedUnit calls it only for units of another team, while
    /// AutoAttack passes its event straight through.
    /// </summary>
    void Attack(EventArgs args) {
        var attacker = (args as AttackEventArgs).attacker;
        if(attacker != null) {
            SwitchTarget(attacker);
            DoTransition(new ClAIBehaviorAttackTarget(owner, target, owner.curAttackRange));
        }
    }

    /// <summary>
    /// The clicked unit arrives in the attacker field of AttackEventArgs; clicks on dead or US_DONT
    /// units are ignored.
    /// </summary>
    void ClickedUnit(EventArgs args) {
        if(!owner.game.dontmove) {
            var targetToBeHit = (args as AttackEventArgs).attacker;
            if(targetToBeHit && targetToBeHit.unitState != EUnitState.US_DEAD && targetToBeHit.unitState != EUnitState.US_DONT) {
                if(owner.game.selectedSkillStatus == ESkillUIStatus.ST_TARGET_READY || owner.game.selectedSkillStatus == ESkillUIStatus.ST_TARGET_SECTOR_READY) {
                    ClChamp champ = owner as ClChamp;
                    bool validTarget = false;
                    SkillTargetFilter stf = champ.skillTargetFilter[owner.game.selectedSkillIndex];
                    // The team flags are ORed into validTarget, and heroes-only then narrows the
                    // result. With STF_OPPOSITE_TEAM and STF_HEROES_ONLY, an enemy champion
                    // passes; an enemy minion is true after the first test but false after the &=;
                    // an ally fails. A filter with no team flag never passes.
                    if((stf & SkillTargetFilter.STF_OPPOSITE_TEAM) != 0) {
                        validTarget |= (targetToBeHit.teamType != owner.teamType);
                    }
                    if((stf & SkillTargetFilter.STF_ALLIES) != 0) {
                        validTarget |= (targetToBeHit.teamType == owner.teamType);
                    }
                    if((stf & SkillTargetFilter.STF_NEUTRAL) != 0) {
                        validTarget |= (targetToBeHit.teamType == ETeamType.TT_NEUTRAL);
                    }
                    if((stf & SkillTargetFilter.STF_HEROES_ONLY) != 0) {
                        validTarget &= (targetToBeHit.unitType == EUnitType.UT_CHAMP);
                    }
                    if(validTarget) {
                        //save target
                        target = targetToBeHit;

                        // The target was saved directly rather than through SwitchTarget, so the
                        // owner's targetID and SetTarget are not updated for a skill target.
                        champ.SelectSkill(owner.game.selectedSkillIndex);

                        DoTransition(new ClAIBehaviorSkillTarget(owner, targetToBeHit, (owner as ClChamp).currentSkillRange));

                        //clear UI status
                        owner.game.selectedSkillStatus = ESkillUIStatus.ST_NONE;
                        // The armed state is cleared only after a valid target is found, so an
                        // invalid click leaves the skill armed for another try.
                        owner.game.selectedSkillIndex = -1;
                    }
                } else if(targetToBeHit.teamType != owner.teamType) {
                    //Auto attack that unit
                    Attack(args);
                }
            }
        }
    }

    void ClickedGround(EventArgs args) {
        Vector3 clickedPosition = (args as PositionEventArgs).position;
        //did the player select a skill?
        if(owner.game.selectedSkillStatus != ESkillUIStatus.ST_NONE) {
            //raw select, we don't need to run UI show since this should've been done on skill selection already.
            int skillIndex = owner.game.selectedSkillIndex;
            // Indices of 4 and above are not selected again here; lower ones go through
            // SelectSkill again before the cast.
            if(skillIndex < 4) {
                (owner as ClChamp).SelectSkill(skillIndex);
            }
            // Ground-shaped skills aim at the clicked point, within the champion's current skill
            // range.
            if(owner.game.selectedSkillStatus == ESkillUIStatus.ST_GROUND_READY
                    || owner.game.selectedSkillStatus == ESkillUIStatus.ST_GROUND_BOX_READY
                    || owner.game.selectedSkillStatus == ESkillUIStatus.ST_GROUND_SECTOR_READY) {
                DoTransition(new ClAIBehaviorSkillTarget(owner, clickedPosition, (owner as ClChamp).currentSkillRange));
            } else if(owner.game.selectedSkillStatus == ESkillUIStatus.ST_DIRECTION_READY
                    || owner.game.selectedSkillStatus == ESkillUIStatus.ST_DIRECTION_SECTOR_READY) {
                // Direction skills get a unit vector from the owner to the click. With the owner
                // at the origin and a click at (3,0,4), the vector is (0.6,0,0.8). Any height
                // difference is kept, so it tilts the vector.
                DoTransition(new ClAIBehaviorSkillTarget(owner, (clickedPosition - owner.myTransform.position).normalized));
            }
            //clear UI status
            owner.game.selectedSkillStatus = ESkillUIStatus.ST_NONE;
            // Any other armed status, such as a pending unit-target skill, is dropped here without
            // a cast, so a ground click cancels it.
            owner.game.selectedSkillIndex = -1;
        } else if(!owner.game.dontmove) {
            Move(args);
            // Only the unit the game currently controls hides the skill area display.
            if(owner == owner.game.currentControlUnit) {
                owner.game.HideSkillAreaProcess();
            }
        }
    }

    void SelectedSkill(EventArgs args) {
        if(!owner.game.dontmove) {
            var selectEvent = args as SkillEventArgs;
            var champ = owner as ClChamp;
            // SelectSkill runs before the switch for every skill type, including ones that are
            // only armed here and selected again on the later click.
            champ.SelectSkill(selectEvent.skillIndex);
            switch(selectEvent.skillType) {
                case SkillType.ST_SELF_BUFF:
                case SkillType.ST_SELF_OFFENSIVE:
                    //self, the command state will transition on its own for a self skill
                    owner.game.selectedSkillStatus = ESkillUIStatus.ST_SELF;
                    DoTransition(new ClAIBehaviorSkillTarget(owner));
                    break;
                case SkillType.ST_TARGET:
                case SkillType.ST_TARGET_SECTOR:
                    // Auto-cast reuses the remembered target if it is still alive and present,
                    // which skips the arming step; otherwise the skill waits for ClickedUnit.
                    if(champ.skillAutoCastOnCurrentTarget[selectEvent.skillIndex] && target != null
                                && target.unitState != EUnitState.US_DEAD && target.unitState != EUnitState.US_DONT) {
                        DoTransition(new ClAIBehaviorSkillTarget(owner, target, (owner as ClChamp).currentSkillRange));
                    } else {
                        if(selectEvent.skillType == SkillType.ST_TARGET) {
                            owner.game.selectedSkillStatus = ESkillUIStatus.ST_TARGET_READY;
                        } else if(selectEvent.skillType == SkillType.ST_TARGET_SECTOR) {
                            owner.game.selectedSkillStatus = ESkillUIStatus.ST_TARGET_SECTOR_READY;
                        }
                        owner.game.selectedSkillIndex = selectEvent.skillIndex;
                    }
                    break;
                case SkillType.ST_GROUND:
                    owner.game.selectedSkillStatus = ESkillUIStatus.ST_GROUND_READY;
                    owner.game.selectedSkillIndex = selectEvent.skillIndex;
                    break;
                case SkillType.ST_GROUND_BOX:
                    owner.game.selectedSkillStatus = ESkillUIStatus.ST_GROUND_BOX_READY;
                    owner.game.selectedSkillIndex = selectEvent.skillIndex;
                    break;
                case SkillType.ST_GROUND_SECTOR:
                    owner.game.selectedSkillStatus = ESkillUIStatus.ST_GROUND_SECTOR_READY;
                    owner.game.selectedSkillIndex = selectEvent.skillIndex;
                    break;
                case SkillType.ST_DIRECTION:
                    owner.game.selectedSkillStatus = ESkillUIStatus.ST_DIRECTION_READY;
                    owner.game.selectedSkillIndex = selectEvent.skillIndex;
                    break;
                case SkillType.ST_DIRECTION_SECTOR:
                    owner.game.selectedSkillStatus = ESkillUIStatus.ST_DIRECTION_SECTOR_READY;
                    owner.game.selectedSkillIndex = selectEvent.skillIndex;
                    break;
                case SkillType.ST_TOGGLE:
                    owner.game.selectedSkillStatus = ESkillUIStatus.ST_NONE;
                    // Toggle skills start at once through the champion, with no child behavior and
                    // nothing left armed.
                    champ.OnStartSkill();
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Resumes only a remembered enemy that is alive and present; every other case falls through to
    /// a fresh search.
    /// </summary>
    void AttackPreviousTarget(EventArgs args) {
        //should prioritize attacking the last target on click-ground
        if(target != null && target.unitState != EUnitState.US_DEAD && target.unitState != EUnitState.US_DONT &&
                target.teamType != owner.teamType) {
            DoTransition(new ClAIBehaviorAttackTarget(owner, target, owner.curAttackRange));
        } else {
            AttackNearbyTargetOrIdle(args);
        }
    }

    void AttackNearbyTargetOrIdle(EventArgs args) {
        if(!owner.game.dontmove) {
            // The search result replaces the remembered target even when it is null; a null result
            // sets the owner's targetID to 0 and sends the unit idle.
            SwitchTarget(owner.game.FindAttackableEnemyUnit(owner, EUnitType.UT_ALL));
            if(target != null) {
                DoTransition(new ClAIBehaviorAttackTarget(owner, target, owner.curAttackRange));
            } else {
                DoTransition(new ClAIBehaviorNone(owner, true));
            }
        }
    }

    void Attacked(EventArgs args) {
        //Respond to attack
        System.Collections.Generic.List<ClUnit> teamTurrets = null;
        // Only the blue and red teams have turret lists, so a unit on any other team alerts no
        // one.
        if(owner.teamType == ETeamType.TT_BLUE) {
            teamTurrets = owner.game.listTurretTeamBlue;
        } else if(owner.teamType == ETeamType.TT_RED) {
            teamTurrets = owner.game.listTurretTeamRed;
        }
        if(teamTurrets != null) {
            var attacker = (args as AttackEventArgs).attacker;
            foreach(var turret in teamTurrets) {
                // Every turret of the team gets its own AttackEventArgs naming the attacker, with
                // no distance check; this unit keeps its current child.
                turret.controller.SendEvent(EEventType.EVT_ALLY_NEEDS_HELP, new AttackEventArgs(attacker));
            }
        }
    }

    void AutoAttack(EventArgs args) {
        if(!owner.game.dontmove && enableAutoAttack) {
            Attack(args);
        }
    }

    void SwitchTarget(ClUnit newTarget) {
        target = newTarget;
        // The destination copies the target's position once and does not follow the target
        // afterwards.
        if(target) {
            destination = target.myTransform.position;
            owner.targetID = target.ID;
        } else {
            owner.targetID = 0;
        }
        owner.SetTarget(newTarget);
    }

    protected override System.Action<ClAIBehavior, EventArgs>[,] Transitions {
        get { return transitions; }
    }

    public override string GetDescription() {
        return "Controlled";
    }

    static void TAttacked(ClAIBehavior b, EventArgs args) {
        (b as ClAIBehaviorControlled).Attacked(args);
    }

    static void TAutoAttack(ClAIBehavior b, EventArgs args) {
        (b as ClAIBehaviorControlled).AutoAttack(args);
    }

    static void TClickedGround(ClAIBehavior b, EventArgs args) {
        (b as ClAIBehaviorControlled).ClickedGround(args);
    }

    static void TClickedUnit(ClAIBehavior b, EventArgs args) {
        (b as ClAIBehaviorControlled).ClickedUnit(args);
    }

    static void TSelectedSkill(ClAIBehavior b, EventArgs args) {
        (b as ClAIBehaviorControlled).SelectedSkill(args);
    }

    static void TAttackNearbyTargetOrIdle(ClAIBehavior b, EventArgs args) {
        (b as ClAIBehaviorControlled).AttackNearbyTargetOrIdle(args);
    }

    static void TAttackPreviousTarget(ClAIBehavior b, EventArgs args) {
        (b as ClAIBehaviorControlled).AttackPreviousTarget(args);
    }

    protected override void RegisterEventListeners() {
        owner.checkSight = true;
    }
    protected override void DeregisterEventListeners() {
        owner.checkSight = false;
    }
}
