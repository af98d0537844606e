/*
 * Controls an AI hero champion through an event-driven transition table that maps each pair of
 * running sub-behavior type and event to a static wrapper, which casts the behavior and calls its
 * handler. Move, Attack, Attacked and the front-line handlers consult ShouldRetreat, which scores
 * nearby allies against enemies, refreshes diveTarget and decides whether to head to homeBase.
 * isRetreating makes combat events no-ops during a retreat, and the champion's escapeProgress flag
 * pauses most handlers while an escape item is in progress. AttackTarget, Attacked and skill-ready
 * events all cast skills through TrySkill and then DoSkill.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClAIBehaviorHero : ClAIBehaviorAttackMove {
    /// <summary>
    /// Init replaces this with the name the game reports for this owner; the object of that name
    /// supplies homeBase.
    /// </summary>
    public string spawnObjectName = string.Empty;
    /// <summary>
    /// Destination of every retreat; if no spawn object is found it keeps its default zero vector.
    /// </summary>
    private Vector3 homeBase;
    private bool isRetreating = false;
    /// <summary>
    /// Low-health enemy champion picked by ShouldRetreat; every ShouldRetreat call resets it, so it
    /// reflects only the latest check.
    /// </summary>
    private ClUnit diveTarget = null;
    /// <summary>
    /// When true, ShouldRetreat returns false at once, so low HP never causes a retreat; only the
    /// destination constructor sets it.
    /// </summary>
    private bool neverRetreat;
    /// <summary>
    /// Cleared at the start of Attacked and set by AttackTarget, so Attacked can tell whether its
    /// own handling already reached a skill or attack decision.
    /// </summary>
    private bool switchedTarget = false; // true if the last 'target' selection was board or intention
    /// <summary>
    /// Time.time of the last healing and escape item uses; both start at 0, so neither item can
    /// fire before 60 seconds of game time.
    /// </summary>
    private float lastUsedHealingTime = 0;
    private float lastUsedEscapeTime = 0;

    // For transition table
    private static System.Action<ClAIBehavior, EventArgs>[,] transitions;
    protected override System.Action<ClAIBehavior, EventArgs>[,] Transitions {
        get { return transitions; }
    }

    // Not engaging the enemy.  Good for boss.
	public ClAIBehaviorHero(ClUnit owner, Vector3 destination) : base(owner, destination) {
        Init();
        // This constructor builds a hero that keeps fighting whatever its HP, SP or surroundings.
        neverRetreat = true;
	}

    // Constructor
    public ClAIBehaviorHero(ClUnit owner, ClNexus nx, string spawnObjectPositionName) : base(owner, nx) {
        // The name stored here is replaced inside Init.
        spawnObjectName = spawnObjectPositionName;
        Init();
    }

    /// <summary>
    /// Rows are the type of the running sub-behavior and columns are events; cells not set here
    /// stay null. While idle, sighting an enemy attacks and an idle timeout moves. During an
    /// attack, a finished skill resumes the previous target, and skill-ready events are only routed
    /// while attacking a target.
    /// </summary>
    static ClAIBehaviorHero() {
        transitions = new System.Action<ClAIBehavior, EventArgs>[(int)EBehaviorType.BT_COUNT, (int)EEventType.EVT_COUNT];
        transitions[(int)EBehaviorType.BT_IDLE,   (int)EEventType.EVT_ATTACKED           ] = new System.Action<ClAIBehavior, EventArgs>(TAttacked);
        transitions[(int)EBehaviorType.BT_IDLE,   (int)EEventType.EVT_SIGHT              ] = new System.Action<ClAIBehavior, EventArgs>(TAttack);
        transitions[(int)EBehaviorType.BT_IDLE,   (int)EEventType.EVT_SEE_TURRET         ] = new System.Action<ClAIBehavior, EventArgs>(TSeeTurret);
        transitions[(int)EBehaviorType.BT_IDLE,   (int)EEventType.EVT_LEVELUP            ] = new System.Action<ClAIBehavior, EventArgs>(TOnLevelUp);
        transitions[(int)EBehaviorType.BT_IDLE,   (int)EEventType.EVT_ON_FRONT_LINE      ] = new System.Action<ClAIBehavior, EventArgs>(TOnFrontLine);
        transitions[(int)EBehaviorType.BT_IDLE,   (int)EEventType.EVT_ON_NOT_FRONT_LINE  ] = new System.Action<ClAIBehavior, EventArgs>(TOnNotFrontLine);
        transitions[(int)EBehaviorType.BT_IDLE,   (int)EEventType.EVT_IDLE_TIMEOUT       ] = new System.Action<ClAIBehavior, EventArgs>(TMove);

        transitions[(int)EBehaviorType.BT_ATTACKTARGET, (int)EEventType.EVT_ARRIVE             ] = new System.Action<ClAIBehavior, EventArgs>(TMove);
        transitions[(int)EBehaviorType.BT_ATTACKTARGET, (int)EEventType.EVT_COMMAND_MOVE       ] = new System.Action<ClAIBehavior, EventArgs>(TMove);
        transitions[(int)EBehaviorType.BT_ATTACKTARGET, (int)EEventType.EVT_COMMAND_ATTACK     ] = new System.Action<ClAIBehavior, EventArgs>(TMove);
        transitions[(int)EBehaviorType.BT_ATTACKTARGET, (int)EEventType.EVT_ATTACKED           ] = new System.Action<ClAIBehavior, EventArgs>(TAttacked);
        transitions[(int)EBehaviorType.BT_ATTACKTARGET, (int)EEventType.EVT_SEE_TURRET         ] = new System.Action<ClAIBehavior, EventArgs>(TSeeTurret);
        transitions[(int)EBehaviorType.BT_ATTACKTARGET, (int)EEventType.EVT_SKILL_READY        ] = new System.Action<ClAIBehavior, EventArgs>(TOnSkillReady);
        transitions[(int)EBehaviorType.BT_ATTACKTARGET, (int)EEventType.EVT_LEVELUP            ] = new System.Action<ClAIBehavior, EventArgs>(TOnLevelUp);
        transitions[(int)EBehaviorType.BT_ATTACKTARGET, (int)EEventType.EVT_ON_FRONT_LINE      ] = new System.Action<ClAIBehavior, EventArgs>(TOnFrontLine);
        transitions[(int)EBehaviorType.BT_ATTACKTARGET, (int)EEventType.EVT_ON_NOT_FRONT_LINE  ] = new System.Action<ClAIBehavior, EventArgs>(TOnNotFrontLine);

        transitions[(int)EBehaviorType.BT_ATTACK, (int)EEventType.EVT_ARRIVE             ] = new System.Action<ClAIBehavior, EventArgs>(TMove);
        transitions[(int)EBehaviorType.BT_ATTACK, (int)EEventType.EVT_COMMAND_MOVE       ] = new System.Action<ClAIBehavior, EventArgs>(TMove);
        transitions[(int)EBehaviorType.BT_ATTACK, (int)EEventType.EVT_COMMAND_ATTACK     ] = new System.Action<ClAIBehavior, EventArgs>(TMove);
        transitions[(int)EBehaviorType.BT_ATTACK, (int)EEventType.EVT_FINISHED_SKILL     ] = new System.Action<ClAIBehavior, EventArgs>(TAttackPreviousTarget);
        transitions[(int)EBehaviorType.BT_ATTACK, (int)EEventType.EVT_LEVELUP            ] = new System.Action<ClAIBehavior, EventArgs>(TOnLevelUp);
        transitions[(int)EBehaviorType.BT_ATTACK, (int)EEventType.EVT_ON_FRONT_LINE      ] = new System.Action<ClAIBehavior, EventArgs>(TOnFrontLine);
        transitions[(int)EBehaviorType.BT_ATTACK, (int)EEventType.EVT_ON_NOT_FRONT_LINE  ] = new System.Action<ClAIBehavior, EventArgs>(TOnNotFrontLine);
    }

    private void Init() {
        type = EBehaviorType.BT_HERO;
        isRetreating = false;

        // GameObject.Find returns null when no active object has that name, and then homeBase is
        // left unchanged.
        spawnObjectName = ClGame.Instance().GetHeroSpawnName(owner);
        GameObject spawnObject = GameObject.Find(spawnObjectName);
        if (spawnObject != null)
            homeBase = spawnObject.transform.position;
    }

    // Called at the beginning of the behavior
    protected override void OnBeginBehavior() {
        // Level up from zero
        ClChamp champ = (ClChamp)owner;
        // Same rebuild as OnLevelUp replayed for every level so far: for example lev 2 with table
        // entries 1, 1 leaves skill 1 at level 2 and the others at 0.
        for (int i = 0; i < 4; ++i)
            champ.arraySkillStatus[i].level = 0;
        for (int i = 1; i <= champ.lev; ++i)
            champ.arraySkillStatus[champ.skillLevelUpTable[i]].level++;

        base.OnBeginBehavior();
    }

    // Moves the hero on, or back home if it should retreat
    protected override void Move(EventArgs args) {
        // Pause while doing something else
        ClChamp champ = (ClChamp)owner;
        // While an escape item is in progress the hero does nothing; CheckUseItems sets this flag.
        if (champ.escapeProgress) return;

        // Each Move re-evaluates retreat, so a hero that has recovered switches from retreating
        // back to advancing here.
        if (ShouldRetreat())
            Retreat();
        else {
            isRetreating = false;
            base.Move(args);
        }
    }

    public void Retreat() {
        // Setting the flag first makes Attack, Attacked, AttackTarget, OnSkillReady and SeeTurret
        // ignore events until Move or AttackNexus clears it.
        isRetreating = true;
        SwitchTarget(null);
        // Simple retreat, ignoring units in the way
        DoTransition(new ClAIBehaviorMove(owner, homeBase, 0f));
    }

    protected override void Attack(EventArgs args) {
        if (isRetreating) return;

        // ShouldRetreat also refreshes diveTarget, so the check below sees this call's result; a
        // live dive target replaces whichever unit triggered the event.
        if (ShouldRetreat())
            Retreat();
        else if (diveTarget != null && diveTarget.unitState != EUnitState.US_DEAD && diveTarget.unitState != EUnitState.US_DONT)
            base.Attack(new AttackEventArgs(diveTarget));
        else
            base.Attack(args);
    }

    public void AttackNexus() {
        isRetreating = false;
        // Calls the base Attack directly, so no retreat or dive check runs and the nexus is
        // attacked even at low HP.
        base.Attack(new AttackEventArgs(((ClChamp)owner).GetTargetNexus()));
    }

    private void CheckUseItems() {
        ClChamp champ = (ClChamp)owner;
        // Escape needs 60 seconds since the last use, HP below the per-level retreat threshold,
        // more than 15 units from homeBase and no enemy champion within 6 units. Squared distances
        // are compared, so 15 * 15 = 225 stands for 15 units.
        if (Time.time - lastUsedEscapeTime > 60 && champ.HP < champ.retreatHpThreshold[champ.lev]) {
            if ((champ.myTransform.position - homeBase).sqrMagnitude > 15 * 15) {
                // Check if enemy champs are too close
                List<ClChamp> enemyChamps = champ.teamType == ETeamType.TT_BLUE ? champ.game.listChampTeamRed : champ.game.listChampTeamBlue;
                bool enemyChampNearby = false;
                foreach (ClChamp champ2 in enemyChamps)
                    if ((champ2.myTransform.position - champ.myTransform.position).sqrMagnitude < 6 * 6) {
                        enemyChampNearby = true;
                        break;
                    }
                    
                if (!enemyChampNearby) {
                    // While escapeProgress is set, Move, AttackPreviousTarget, the front-line
                    // handlers and ForceOutOfIdle return without acting, and the hero switches to
                    // idle.
                    champ.escapeProgress = true;
                    ClItemBonus.ApplyGameItem(champ, ItemID.Spell_Escape);
                    DoTransition(new ClAIStateIdle(owner, true));
                    lastUsedEscapeTime = Time.time;
                }
            }
        }
        // Healing is checked separately and can fire in the same call, once HP is under 40% of
        // HPMax, e.g. below 400 of 1000.
        if (Time.time - lastUsedHealingTime > 60 && champ.HP < champ.HPMax * 0.4f) {
            ClItemBonus.ApplyGameItem(champ, ItemID.Spell_Healing);
            lastUsedHealingTime = Time.time;
        }
    }

    protected override void Attacked(EventArgs args) {
        if (isRetreating) return;
        // Reset here so the skill block further down runs only if nothing in this call reached
        // AttackTarget.
        switchedTarget = false;

        if (ShouldRetreat()) {
            // Pause while doing something else
            ClChamp champ = (ClChamp)owner;
            // Only red-team heroes use items.
            if (owner.teamType == ETeamType.TT_RED)
                CheckUseItems();
            // If an escape has just started, the retreat move is skipped so the idle transition
            // stays in place.
            if (champ.escapeProgress) return;

            Retreat();
        }
        else if (diveTarget != null && diveTarget.unitState != EUnitState.US_DEAD && diveTarget.unitState != EUnitState.US_DONT)
            base.Attack(new AttackEventArgs(diveTarget));
        else
            base.Attacked(args);

        // Skills are tried from index 3 down against the current target, and the first cast ends
        // the loop; after a retreat the target is null and this is skipped.
        if (!switchedTarget && target != null && (target.unitType & EUnitType.UT_LIFE) != 0) {
            bool targetIsMinion = target.unitType == EUnitType.UT_MINION || target.unitType == EUnitType.UT_MINION_RANGE;
            for (int i = 3; i >= 0; --i)
                if (TrySkill(i, targetIsMinion))
                    break;
        }
        
        ClUnit attacker = ((AttackEventArgs)args).attacker;
        if (attacker != null) {
            // Ask allies to help
            List<ClUnit> turrets = null;
            // Every turret of the hero's own team is told who the attacker is; for any other team
            // the list stays null and nothing is sent.
            if (owner.teamType == ETeamType.TT_BLUE)
                turrets = owner.game.listTurretTeamBlue;
            else if (owner.teamType == ETeamType.TT_RED)
                turrets = owner.game.listTurretTeamRed;

            if (turrets != null) {
                foreach (ClUnit unit in turrets)
                    unit.controller.SendEvent(EEventType.EVT_ALLY_NEEDS_HELP, new AttackEventArgs(attacker));
            }
        }
    }

    // Levels up champ
    private void OnLevelUp(EventArgs args) {
        ClChamp champ = (ClChamp)owner;
        // Matches the rebuild in OnBeginBehavior: the table entry at the new level names the skill
        // that gains a level.
        champ.arraySkillStatus[champ.skillLevelUpTable[champ.lev]].level++;
    }

    private void OnSkillReady(EventArgs args) {
        if (isRetreating) return;
        
        SkillEventArgs skillArgs = (SkillEventArgs)args;
        // Self buffs are tried regardless of the target; other skills need a target that is
        // neither dead nor US_DONT. A null target counts as not a minion.
        if (skillArgs.skillType == SkillType.ST_SELF_BUFF || (target != null && target.unitState != EUnitState.US_DEAD && target.unitState != EUnitState.US_DONT))
            TrySkill(skillArgs.skillIndex, target != null && (target.unitType == EUnitType.UT_MINION || target.unitType == EUnitType.UT_MINION_RANGE));
    }

    // Choose what skill to use based on distance from the target
    protected override void AttackTarget() {
        // switchedTarget tells Attacked that a decision was already made here. When no skill casts
        // or the target lacks the UT_LIFE bit, the base attack is used.
        if (isRetreating) return;
        switchedTarget = true;

        bool useSkill = false;

        if ((target.unitType & EUnitType.UT_LIFE) != 0) {
            bool targetIsMinion = target.unitType == EUnitType.UT_MINION || target.unitType == EUnitType.UT_MINION_RANGE;
            for (int i = 3; i >= 0; --i)
                if (TrySkill(i, targetIsMinion)) {
                    useSkill = true;
                    break;
                }
        }

        if (!useSkill)
            base.AttackTarget();
    }

    // Returns true if the skill is cast
    private bool TrySkill(int skillIndex, bool targetIsMinion) {
        ClChamp champ = (ClChamp)owner;
        // Returns true only after DoSkill has started the skill transition; indexes past the
        // champion's skill count and toggle skills always fail.
        if (skillIndex >= champ.skillTypes.Length) return false;
        if (champ.skillTypes[skillIndex] == SkillType.ST_TOGGLE) return false;

        if (champ.IsAbleSkillCast(skillIndex)) {
            if (!targetIsMinion || champ.skillShouldCastAgainstMinions[skillIndex]) {
                // Check target validity
                bool targetValid = true;
                if (champ.skillTypes[skillIndex] == SkillType.ST_TARGET) {
                    // Team filters are OR-ed starting from false, then STF_HEROES_ONLY narrows
                    // with AND: ALLIES plus HEROES_ONLY on an allied champion gives true, then
                    // stays true.
                    targetValid = false;
                    SkillTargetFilter filter = champ.skillTargetFilter[skillIndex];
                    if ((filter & SkillTargetFilter.STF_OPPOSITE_TEAM) != 0)
                        targetValid = targetValid || (target.teamType != champ.teamType);
                    if ((filter & SkillTargetFilter.STF_ALLIES) != 0)
                        targetValid = targetValid || (target.teamType == champ.teamType);
                    if ((filter & SkillTargetFilter.STF_NEUTRAL) != 0)
                        targetValid = targetValid || (target.teamType == ETeamType.TT_NEUTRAL);
                    if ((filter & SkillTargetFilter.STF_HEROES_ONLY) != 0)
                        targetValid = targetValid && (target.unitType == EUnitType.UT_CHAMP);
                }
                else if (champ.skillTypes[skillIndex] == SkillType.ST_DIRECTION ||
                         champ.skillTypes[skillIndex] == SkillType.ST_DIRECTION_SECTOR ||
                         champ.skillTypes[skillIndex] == SkillType.ST_SELF_OFFENSIVE) {
                    if (target != null) {
                        // A level-1 skill reads range entry 0; squared lengths are compared, so
                        // range 4 against distance 5 is 16 > 25, false, and the skill is not cast.
                        float maxRange = champ.skillRange[skillIndex][champ.arraySkillStatus[skillIndex].level - 1];
                        Vector3 toTarget = target.myTransform.position - owner.myTransform.position;
                        targetValid = maxRange * maxRange > toTarget.sqrMagnitude;
                    }
                    else
                        targetValid = false;
                }

                if (targetValid) {
                    DoSkill(skillIndex, champ.skillTypes[skillIndex]);
                    return true;
                }
            }
        }
        return false;
    }

    private void AttackPreviousTarget(EventArgs args) {
        // Runs after a skill finishes: return to the target if it is still valid, otherwise move
        // on unless an escape is running.
        if (target != null && target.unitState != EUnitState.US_DEAD && target.unitState != EUnitState.US_DONT)
            AttackTarget();
        else {
            // Pause while doing something else
            ClChamp champ = (ClChamp)owner;
            if (champ.escapeProgress) return;

            Move(EventArgs.none);
        }
    }

    // Called when the hero goes back to the front line
    private void OnFrontLine(EventArgs args) {
        // Front-line events can only start a retreat here; they never cancel one.
        if (!isRetreating && ShouldRetreat()) {
            // Pause while doing something else
            ClChamp champ = (ClChamp)owner;
            if (champ.escapeProgress) return;

            Retreat();
        }
    }

    // Called when the hero goes back from the front line
    private void OnNotFrontLine(EventArgs args) {
        // Leaving the front line ends a retreat that is no longer needed, because Move clears
        // isRetreating.
        if (isRetreating && !ShouldRetreat()) {
            // Pause while doing something else
            ClChamp champ = (ClChamp)owner;
            if (champ.escapeProgress) return;

            Move(args);
        }
    }

    // Sees enemy turret
    protected override void SeeTurret(EventArgs args) {
        // Turret reactions are skipped while retreating, or while the last ShouldRetreat call left
        // a dive target, so the hero keeps chasing inside turret range.
        if (!isRetreating && diveTarget == null)
            base.SeeTurret(args);
    }

    private void DoSkill(int skillIndex, SkillType skillType) {
        ClChamp champ = (ClChamp)owner;
        // The skill is selected before the transition is built, so currentSkillRange is read after
        // selection.
        champ.SelectSkill(skillIndex);
        switch (skillType) {
            case SkillType.ST_TARGET:
                DoTransition(new ClAIBehaviorSkillTarget(owner, target, champ.currentSkillRange));
                break;
            case SkillType.ST_SELF_BUFF:
            case SkillType.ST_SELF_OFFENSIVE:
                DoTransition(new ClAIBehaviorSkillTarget(owner));
                break;
            case SkillType.ST_GROUND:
            case SkillType.ST_GROUND_BOX:
            case SkillType.ST_GROUND_SECTOR:
                DoTransition(new ClAIBehaviorSkillTarget(owner, target.myTransform.position, champ.currentSkillRange));
                break;
            case SkillType.ST_DIRECTION:
            case SkillType.ST_DIRECTION_SECTOR:
                DoTransition(new ClAIBehaviorSkillTarget(owner, (target.myTransform.position - owner.myTransform.position).normalized));
                break;
            case SkillType.ST_TOGGLE:
                // Toggling is completely automatic based on usage
                champ.OnStartSkill();
                break;
        }
    }

    // Returns if the hero should retreat
    private bool ShouldRetreat() {
        // Besides returning the decision, this resets diveTarget and may set it, which Attack,
        // Attacked and SeeTurret rely on.
        ClChamp champ = (ClChamp)owner;

        // Never retreat even though low hp
        if (neverRetreat)
            return false;

        // Check if the status is much worse than the opponent
        bool confident = champ.lev >= 10;
        // From level 10 the hero is always confident, below level 3 never; in between confidence
        // is scored from the surroundings.
        if (!confident && champ.lev >= 3) { // Don't retreat if you're in lane (as a way to force them retreat and waste time)
            List<ClUnit> units;
            List<ClUnit> ennemyUnits;
            List<ClUnit> ennemyTurrets;
            if (champ.teamType == ETeamType.TT_BLUE) {
                units = champ.game.listUnitTeamBlue;
                ennemyUnits = champ.game.listUnitTeamRed;
                ennemyTurrets = champ.game.listTurretTeamRed;
            } else {
                units = champ.game.listUnitTeamRed;
                ennemyUnits = champ.game.listUnitTeamBlue;
                ennemyTurrets = champ.game.listTurretTeamBlue;
            }
            // With no enemy turrets left, the hero is confident regardless of nearby units.
            if (ennemyTurrets.Count == 0) // Super confident if we already took out their last turret
                confident = true;
            else {
                int val = 0;
                int enemyVal = 0;
                // Units within 7 units score 3 for a champion, 2 for a turret and 1 for anything
                // else; the hero itself is left out of its own side's score.
                foreach (ClUnit unit in units) {
                    if (unit != champ &&
                        (unit.myTransform.position - owner.myTransform.position).sqrMagnitude < 7 * 7) {
                        switch (unit.unitType) {
                            case EUnitType.UT_CHAMP:  val += 3; break;
                            case EUnitType.UT_TURRET: val += 2; break;
                            default:                  val += 1; break;
                        }
                    }
                }
                foreach (ClUnit unit in ennemyUnits) {
                    if ((unit.myTransform.position - owner.myTransform.position).sqrMagnitude < 7 * 7) {
                        switch (unit.unitType) {
                            case EUnitType.UT_CHAMP:  enemyVal += 3; break;
                            case EUnitType.UT_TURRET: enemyVal += 2; break;
                            default:                  enemyVal += 1; break;
                        }
                    }
                }
                // The hero is confident when val reaches enemyVal plus ConfidentThreshold. For
                // example, with a threshold of 2, one allied champion and two minions score 5
                // against a turret and a minion scoring 3: 5 > 4, so the hero is confident.
                confident = val > enemyVal + champ.ConfidentThreshold - 1;
            }
        }

        // Dive
        bool canDive = false;
        // Cleared on every call so a stale target from an earlier check is never kept.
        diveTarget = null;
        if (confident) {
            // Check if there is an opponent nearby with low health
            List<ClChamp> enemyChamps;
            List<ClUnit> enemyTurrets;
            if (champ.teamType == ETeamType.TT_BLUE) {
                enemyChamps = champ.game.listChampTeamRed;
                enemyTurrets = champ.game.listTurretTeamRed;
            } else {
                enemyChamps = champ.game.listChampTeamBlue;
                enemyTurrets = champ.game.listTurretTeamBlue;
            }
            bool soldier = false;
            // Distances are edge to edge, centre distance minus both radii; a dive is only
            // considered inside some enemy turret's response range.
            foreach (ClUnit turret in enemyTurrets) {
                float dist = (champ.myTransform.position - turret.myTransform.position).magnitude - champ.unitRadius - turret.unitRadius;
                if (dist < turret.responseRange) {
                    soldier = true;
                    break;
                }
            }

            if (soldier) {
                foreach (ClChamp enemyChamp in enemyChamps) {
                    // The first enemy champion with under 30% of the hero's HP, under 70% of its
                    // move speed and within 3 units is taken: with HP 1000 and speed 5, the enemy
                    // needs HP < 300 and speed < 3.5.
                    if (enemyChamp.HP < champ.HP * 0.3f && enemyChamp.curMoveSpeed < champ.curMoveSpeed * 0.7f) {
                        float dist = (champ.myTransform.position - enemyChamp.myTransform.position).magnitude - champ.unitRadius - enemyChamp.unitRadius;
                        if (dist < 3) {
                            canDive = true;
                            diveTarget = enemyChamp;
                            break;
                        }
                    }
                }
            }
        }

        // HP below the per-level threshold or SP under 15% of SPMax asks for a retreat, but a
        // found dive target cancels it.
        bool hpCheck = champ.HP < champ.retreatHpThreshold[champ.lev] || champ.SP < champ.SPMax * 0.15f;
        bool retreat = canDive ? false : hpCheck;

        // When not confident, a hero flagged to stay behind the front line retreats if it is its
        // team's closest unit; the team array is indexed by teamType minus one.
        bool frontLineCheck = confident ? false : (champ.stayBehindFrontLine && champ.game.teamClosestUnit[(int)owner.teamType - 1] == champ);
        return retreat || frontLineCheck;
    }

    // Called during AttackMove to disturb the normal behavior
    public override void ForceOutOfIdle() {
        // Resumes whichever of retreat or advance was active; both paths pause during an escape.
        if (isRetreating) {
            // Pause while doing something else
            ClChamp champ = (ClChamp)owner;
            if (champ.escapeProgress) return;

            Retreat();
        } else {
            // Pause while doing something else
            ClChamp champ = (ClChamp)owner;
            if (champ.escapeProgress) return;

            Move(EventArgs.none);
        }
    }


	// === Inherited functions begin ================================================
    // Just a description
    public override string GetDescription() { return "Hero"; }

    // Called when Attacked needs to be called
    private static void TAttacked(ClAIBehavior b, EventArgs args) { ((ClAIBehaviorHero)b).Attacked(args); }

    // Called when Attack needs to be called
    private static void TAttack(ClAIBehavior b, EventArgs args) { ((ClAIBehaviorHero)b).Attack(args); }

    // Called when SeeTurret needs to be called
    private static void TSeeTurret(ClAIBehavior b, EventArgs args) { ((ClAIBehaviorHero)b).SeeTurret(args); }

    // Called when OnLevelUp needs to be called
    private static void TOnLevelUp(ClAIBehavior b, EventArgs args) { ((ClAIBehaviorHero)b).OnLevelUp(args); }

    // Called when OnFrontLine needs to be called
    private static void TOnFrontLine(ClAIBehavior b, EventArgs args) { ((ClAIBehaviorHero)b).OnFrontLine(args); }

    // Called when OnNotFrontLine needs to be called
    private static void TOnNotFrontLine(ClAIBehavior b, EventArgs args) { ((ClAIBehaviorHero)b).OnNotFrontLine(args); }

    // Called when Move needs to be called
    private static void TMove(ClAIBehavior b, EventArgs args) { ((ClAIBehaviorHero)b).Move(args); }

    // Called when OnSkillReady needs to be called
    private static void TOnSkillReady(ClAIBehavior b, EventArgs args) { ((ClAIBehaviorHero)b).OnSkillReady(args); }

    // Attack the previous target
    private static void TAttackPreviousTarget(ClAIBehavior b, EventArgs args) { ((ClAIBehaviorHero)b).AttackPreviousTarget(args); }


    // Register event listeners
    protected override void RegisterEventListeners() {
        // Only sight checks are switched on while this behavior runs, and deregistration switches
        // them off again.
        owner.checkSight = true;
    }

    // Unregister event listeners
    protected override void DeregisterEventListeners() {
        owner.checkSight = false;
    }
	// ===== Inherited functions end ==============================================
}
