/*
 * Runs a champion as a dungeon boss on top of the attack-move behavior. On start it rebuilds the
 * skill levels from the champion's level. On each attack decision it tries the four skills from
 * the last index down and falls back to a plain attack when none can be cast. InAoeRegion sets
 * isRetreating and moves the unit three units away, and until the next Move clears the flag,
 * Attack, Attacked and AttackTarget do nothing.
 */
using UnityEngine;

public class ClAIBehaviorDungeonBoss : ClAIBehaviorAttackMove {
    /// <summary>
    /// Set true only by InAoeRegion and cleared by Move; while true, combat events cannot cut the
    /// retreat move short.
    /// </summary>
    private bool isRetreating = false;

    // Constructor
    public ClAIBehaviorDungeonBoss(ClUnit owner, Vector3 destination) : base(owner, destination) {
        type = EBehaviorType.BT_DUNGEONBOSS;
        isRetreating = false;
    }

    // Called at the beginning of the behavior
    protected override void OnBeginBehavior() {
        // Skill levels are rebuilt from scratch: all four are reset, then the level-up table is
        // replayed for levels 1 to lev. For example lev 3 with table entries 0, 1, 0 gives skill 0
        // level 2 and skill 1 level 1.
        ClChamp champ = (ClChamp)owner;
        for (int i = 0; i < 4; ++i)
            champ.arraySkillStatus[i].level = 0;
        for (int i = 1; i <= champ.lev; ++i)
            champ.arraySkillStatus[champ.skillLevelUpTable[i]].level++;

        base.OnBeginBehavior();
    }

    protected override void Move(EventArgs args) {
        // Any fresh move ends the retreat state, so combat events are handled again afterwards.
        isRetreating = false;
        base.Move(args);
    }

    protected override void Attack(EventArgs args) {
        if (!isRetreating)
            base.Attack(args);
    }
    
    protected override void Attacked(EventArgs args) {
        if (!isRetreating)
            base.Attacked(args);
    }

    // Choose what skill to use based on distance from the target
    protected override void AttackTarget() {
        // Only targets with the UT_LIFE bit are considered for skills, and the first skill that
        // casts wins; anything else gets the base attack.
        if (isRetreating) return;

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
        // Indexes beyond the champion's skill count fail here, and toggle skills are never chosen.
        if (skillIndex >= champ.skillTypes.Length) return false;
        if (champ.skillTypes[skillIndex] == SkillType.ST_TOGGLE) return false;

        if (champ.IsAbleSkillCast(skillIndex)) {
            if (!targetIsMinion || champ.skillShouldCastAgainstMinions[skillIndex]) {
                // Check target validity
                bool targetValid = true;
                if (champ.skillTypes[skillIndex] == SkillType.ST_TARGET) {
                    // Team filters are OR-ed starting from false, then STF_HEROES_ONLY narrows
                    // with AND: OPPOSITE_TEAM plus HEROES_ONLY on an enemy minion gives true, then
                    // false.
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
                        // Ranges are indexed by level minus one, so a level-1 skill reads entry 0.
                        // Squared lengths are compared: range 5 against distance 4 is 25 > 16,
                        // valid.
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
        if (target != null && target.unitState != EUnitState.US_DEAD && target.unitState != EUnitState.US_DONT)
            AttackTarget();
        else
            Move(EventArgs.none);
    }

    protected void InAoeRegion(EventArgs args) {
        isRetreating = true;
        SwitchTarget(null);
        // Moves three units straight away from the event position: owner at (5,0,0) and effect at
        // (2,0,0) gives (8,0,0). The target is cleared first so the unit does not chase it.
        Vector3 retreatVector = owner.myTransform.position - ((PositionEventArgs)args).position;
        DoTransition(new ClAIBehaviorMove(owner, owner.myTransform.position + retreatVector.normalized * 3, 0));
    }

    private void DoSkill(int skillIndex, SkillType skillType) {
        ClChamp champ = (ClChamp)owner;
        // The skill is selected before the transition is built, so currentSkillRange is read after
        // selection; the sub-behavior gets a unit, a point or a direction depending on the skill
        // type.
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
}
