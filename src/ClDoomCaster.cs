/*
 * Implements the Doom Caster ranged champion through timers that AnimEventSkill sets and OnUpdate
 * counts down. The first is a 3-second area that deals true damage as a percentage of max HP once
 * per whole second. The second is a 5-second revive window on one ally, and the third is a
 * 3-second square zone that holds its captured units and damages them each second. OnUnitDeath
 * handles a unit's death: it spends the revive window and runs the passive, which heals on nearby
 * deaths and raises minion corpses to fight for this team. OnDealDamage heals only while the
 * zone's damage loop sets bOuterSpace, and OnUpdate also lets the hero AI cast the revive skill on
 * low-HP allies.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ClDoomCaster : ClChampRanged
{
    // Runtime variable
    [System.NonSerialized] float necrosisTick = 0;
    /// <summary>
    /// Centre of the Deadly Oblivion area, copied from skillGroundPos when event 100 fires.
    /// </summary>
    [System.NonSerialized] Vector3 necrosisPos;

    /// <summary>
    /// Seconds before another corpse can be raised; OnUnitDeath sets it from skillCooldownTime and
    /// OnUpdate counts it down.
    /// </summary>
    [System.NonSerialized] float summonCorpseTick = 0;

    /// <summary>
    /// Seconds left in which the death of tangrasPromiseTarget triggers the revive in OnUnitDeath.
    /// </summary>
    [System.NonSerialized] public float tangrasPromiseTick = 0;
    [System.NonSerialized] public ClUnit tangrasPromiseTarget;
    /// <summary>
    /// AI behavior the target had when the promise was cast, restored on revive.
    /// </summary>
    [System.NonSerialized] public ClAIBehavior tangrasPromiseTargetBehavior;
    [System.NonSerialized] float tangrasPromiseHealAmount;

    [System.NonSerialized] public float outerSpaceTick = 0;
    /// <summary>
    /// True only while the per-second zone damage loop runs, so OnDealDamage heals from zone hits
    /// alone.
    /// </summary>
    [System.NonSerialized] public bool bOuterSpace = false;
    [System.NonSerialized] public Vector3 outerSpaceCenter;
    /// <summary>
    /// Units captured at cast. OnUpdate keeps these inside the zone and every other checked unit
    /// outside, and only these take zone damage.
    /// </summary>
    [System.NonSerialized] public List<ClUnit> outerSpaceVictims = new List<ClUnit>();
    /// <summary>
    /// Opponent unit list chosen when the zone is cast; it is assigned before outerSpaceTick
    /// becomes positive, which is when OnUpdate reads it.
    /// </summary>
    [System.NonSerialized] public List<ClUnit> otherTeam;

    ////////////////////////////////////////////////////////////////////////////////
    // This method is called for caching
    ////////////////////////////////////////////////////////////////////////////////
    ClDoomCaster()
    {
        unitID = EUnitID.UIDC_DoomCaster;
    }

    ////////////////////////////////////////////////////////////////////////////////
    // This method is called each frame by engine
    // Universal animation : Deadly obilvion / Tangra's promise / Outer space
    ////////////////////////////////////////////////////////////////////////////////
    public override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);

        // SKILL_1 DEADLY OBLIVION
        if(necrosisTick > 0)
        {
            // Truncating before and after the subtraction detects the crossing of a whole second.
            // From 3.0 the first frame drops to about 2.98, so a tick fires at once, then again at
            // 2→1 and 1→0. Below zero (int) still gives 0, so there are three ticks in all, and at
            // most one per frame.
            int preNecrosisTick = (int)necrosisTick;
            necrosisTick -= deltaTime;
            int curNecrosisTick = (int)necrosisTick;

            // Apply damage per 1 second
            if(preNecrosisTick != curNecrosisTick)
            {
                float[] damage = { 10, 13, 16, 19 };

                GetAreaUnit(necrosisPos, 0f, skillValidAttackRange[0], EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate (ClUnit unit, float dist)
                {
                    // True damage is a percentage of each victim's max HP; level 2 takes 13% of
                    // 1000, which is 130 per tick.
                    unit.TakeTrueDamage((damage[arraySkillStatus[0].level - 1] / 100f) * unit.HPMax, this);
                });
            }
        }

        if (summonCorpseTick > 0)
        {
            summonCorpseTick -= deltaTime;
        }

        if(tangrasPromiseTick > 0)
        {
            tangrasPromiseTick -= deltaTime;
        }

        // SKILL_4 OUTER SPACE
        if(outerSpaceTick > 0)
        {
            // Check other units in the space & let them go out of space
            foreach (ClUnit unit in otherTeam)
            {
                if (unit.unitState == EUnitState.US_DEAD || (unit.unitType & EUnitType.UT_LIFE) == EUnitType.UT_INVALID)
                    continue;

                // Distance is the larger of the x and z offsets, so the zone is a 6×6 square
                // centred on outerSpaceCenter and height is ignored.
                float dist = Math.Max(Math.Abs(unit.myTransform.position.x - outerSpaceCenter.x), Math.Abs(unit.myTransform.position.z - outerSpaceCenter.z));
                bool bInSpace = (dist < 3f);

                bool bVictim = outerSpaceVictims.Contains(unit);

                // A unit whose position disagrees with its membership is nudged. A captured unit
                // outside is pulled 1% toward the centre, and an outsider inside is pushed 1% out,
                // so an outsider 2 units from the centre moves to 2.02. Repeated every frame, this
                // holds both sides of the boundary.
                if(bInSpace != bVictim)
                {
                    unit.myTransform.position = outerSpaceCenter + (unit.myTransform.position - outerSpaceCenter) * (bVictim ? 0.99f : 1.01f);
                }
            }

            // Neutral units follow the same rules as the opposing team.
            foreach(ClUnit unit in game.listNeutral)
            {
                if (unit.unitState == EUnitState.US_DEAD || (unit.unitType & EUnitType.UT_LIFE) == EUnitType.UT_INVALID)
                    continue;

                float dist = Math.Max(Math.Abs(unit.myTransform.position.x - outerSpaceCenter.x), Math.Abs(unit.myTransform.position.z - outerSpaceCenter.z));
                bool bInSpace = (dist < 3f);

                bool bVictim = outerSpaceVictims.Contains(unit);

                if (bInSpace != bVictim)
                {
                    unit.myTransform.position = outerSpaceCenter + (unit.myTransform.position - outerSpaceCenter) * (bVictim ? 0.99f : 1.01f);
                }
            }

            // Apply damage to units in space
            int preOuterSpaceTick = (int)outerSpaceTick;
            outerSpaceTick -= deltaTime;
            int curOuterSpaceTick = (int)outerSpaceTick;

            // Uses the same whole-second crossing as Deadly Oblivion, so the zone also hits three
            // times over its 3 seconds.
            if(preOuterSpaceTick != curOuterSpaceTick)
            {
                bOuterSpace = true;
                // Damage is 100 per skill level plus current AP; level 2 with curAP 50 gives 250
                // to each living captured unit.
                var damage = arraySkillStatus[3].level * 100 + curAP;

                foreach (ClUnit unit in outerSpaceVictims)
                {
                    if (unit.unitState == EUnitState.US_DEAD || (unit.unitType & EUnitType.UT_LIFE) == EUnitType.UT_INVALID)
                        continue;
                    unit.TakeMagicalDamage(damage, this);
                }
                // Cleared right after the loop so that damage from other sources does not heal.
                bOuterSpace = false;
            }
        }

        // Hero AI auto-cast: when skill index 2, the revive skill, is castable, the first living
        // ally in this team's champion list with HP under 150 becomes its target, and the loop
        // stops after that one pick.
        if (controller.currentBehavior != null && controller.currentBehavior.CurrentBehaviorType() == EBehaviorType.BT_HERO && IsAbleSkillCast(2))
        {
            List<ClChamp> lstAlly = teamType == ETeamType.TT_BLUE ? game.listChampTeamBlue : game.listChampTeamRed;
            foreach (ClChamp ally in lstAlly)
            {
                if (ally.unitState == EUnitState.US_DEAD || ally.HP >= 150f)
                    continue;

                SelectSkill(2);
                controller.currentBehavior.DoTransition(new ClAIBehaviorSkillTarget(this, ally, currentSkillRange));
                break;
            }
        }
    }

    ////////////////////////////////////////////////////////////////////////////////
    // This method is called by skill animation Event
    ////////////////////////////////////////////////////////////////////////////////
    public override void AnimEventSkill(int param)
    {
        base.AnimEventSkill(param);

        // SKILL_1 DEADLY OBLIVION
        if (param == 100)
        {
            necrosisPos = skillGroundPos;
            necrosisTick = 3f;
        }

        // SKILL_3 TANGRA'S PROMISE
        else if(param == 300)
        {
            // This skill applies HP/Heal buff to target to revive hero
            tangrasPromiseHealAmount = arraySkillStatus[2].level * 20 + 0.5f * curAP;

            // Heal example: level 2 with curAP 60 gives 40 + 30 = 70, passed as the DOT_HEAL
            // buff's value. TryGetValue leaves the target null when targetID is absent, which
            // skips the promise.
            game.dicUnits.TryGetValue(targetID, out tangrasPromiseTarget);
            if(tangrasPromiseTarget != null)
            {
                tangrasPromiseTarget.MakeBuff(EUnitBuffType.UB_DOT_HEAL, ID, 5, 0, 1f, 1f, tangrasPromiseHealAmount);
                // The target's current behavior is saved so the revive in OnUnitDeath can put it
                // back.
                tangrasPromiseTargetBehavior = tangrasPromiseTarget.controller.currentBehavior;
                tangrasPromiseTick = 5f;
            }
        }

        // SKILL_4 OUTER SPACE
        else if(param == 400)
        {
            // Get opponent team
            if (teamType == ETeamType.TT_BLUE)
                otherTeam = game.listUnitTeamRed;
            else if (teamType == ETeamType.TT_RED)
                otherTeam = game.listUnitTeamBlue;

            // The zone is centred on the caster; OnStartSkill also moves skillGroundPos here for
            // this skill.
            outerSpaceCenter = myTransform.position;

            // Store units in space footprint
            outerSpaceVictims.Clear();
            // Captures every living opposing and neutral life unit inside the square at cast time.
            // Membership is then fixed, except that raised corpses are removed in OnUnitDeath.
            foreach (ClUnit unit in otherTeam)
            {
                if (unit.unitState == EUnitState.US_DEAD || (unit.unitType & EUnitType.UT_LIFE) == EUnitType.UT_INVALID)
                    continue;

                float dist = Math.Max(Math.Abs(unit.myTransform.position.x - outerSpaceCenter.x), Math.Abs(unit.myTransform.position.z - outerSpaceCenter.z));
                bool bInSpace = (dist < 3f);

                if (bInSpace)
                    outerSpaceVictims.Add(unit);
            }

            foreach (ClUnit unit in game.listNeutral)
            {
                if (unit.unitState == EUnitState.US_DEAD || (unit.unitType & EUnitType.UT_LIFE) == EUnitType.UT_INVALID)
                    continue;

                float dist = Math.Max(Math.Abs(unit.myTransform.position.x - outerSpaceCenter.x), Math.Abs(unit.myTransform.position.z - outerSpaceCenter.z));
                bool bInSpace = (dist < 3f);

                if (bInSpace)
                    outerSpaceVictims.Add(unit);
            }

            // Start tick
            outerSpaceTick = 3f;
        }
    }

    ////////////////////////////////////////////////////////////////////////////////
    // Final evented method when this unit deals damage to other targets
    // OUTER SPACE
    ////////////////////////////////////////////////////////////////////////////////
    protected override void OnDealDamage(ClUnit target, float damage, EBaseAttackType damageType)
    {
        if(bOuterSpace)
        {
            // Heals 25% of the damage value passed in, so 250 gives 62.5, but only for hits dealt
            // inside the zone's damage loop.
            RecoverHp(damage * 0.25f);
        }
    }

    ////////////////////////////////////////////////////////////////////////////////
    // This method is called by Event handler when user press skill key
    // OUTER SPACE - Skill executed by current location (temporary)
    ////////////////////////////////////////////////////////////////////////////////
    public override void OnStartSkill()
    {
        // Skill index 3 is cast at the caster's own position, so skillGroundPos is replaced before
        // the base handling runs.
        if (currentSkillID == 3)
        {
            skillGroundPos = myTransform.position;
        }


        base.OnStartSkill();
    }

    /// <summary>
    /// Sets instantRespawn to true when this unit revives or raises the dead unit, and leaves it
    /// false otherwise.
    /// </summary>
    public void OnUnitDeath(ClUnit deadUnit, out bool instantRespawn)
    {
        instantRespawn = false;

        // Check if Tangra's promise can be applied
        if (deadUnit == tangrasPromiseTarget && tangrasPromiseTick > 0)
        {
            // Revive HP is 10% of max per (level + 2), so level 1 gives 30% and level 4 gives 60%.
            // This check runs before the caster-alive check, so the promise still works after the
            // caster has died.
            tangrasPromiseTarget.HP = tangrasPromiseTarget.HPMax * (0.1f * (arraySkillStatus[2].level + 2));
            tangrasPromiseTarget.ChangeUnitState(EUnitState.US_IDLE, true);
            tangrasPromiseTarget.controller.SetBehavior(tangrasPromiseTargetBehavior);
            ParticleHelper.StartParticleEffect(myTransform, game.spawnEffect, Vector3.zero);

            // Clearing the target and the timer makes the promise single-use.
            tangrasPromiseTarget = null;
            tangrasPromiseTick = 0;
            instantRespawn = true;
        }

        // The passive and corpse raising below need the caster to be alive.
        if (unitState == EUnitState.US_DEAD)
            return;

        // Process PASSIVE
        float dist = (myTransform.position - deadUnit.myTransform.position).magnitude - unitRadius - deadUnit.unitRadius;
        if(dist < 4f)
        {
            ProcessAttributeEffect(true);
            RecoverHp(deadUnit.HPMax * 0.10f);

            // Can summon minion corpse
            if (arraySkillStatus[1].level > 0 && summonCorpseTick <= 0f)
            {
                if (deadUnit.unitType == EUnitType.UT_MINION || deadUnit.unitType == EUnitType.UT_MINION_RANGE)
                {
                    // The flag, set below, stops the same corpse from being raised twice.
                    if (deadUnit.corpseMayNotBeSummoned == false)
                    {
                        float[] healFactor = { 0.70f, 0.80f, 0.90f, 1.00f };
                        int idx = arraySkillStatus[1].level - 1;

                        // An opposing or neutral corpse moves from its old team list to this
                        // team's list and gets this team's layer and HP bar. It is also dropped
                        // from the zone victims so the zone stops holding it. A corpse from this
                        // team keeps its place.
                        if (deadUnit.teamType != teamType)
                        {
                            if (deadUnit.teamType == ETeamType.TT_BLUE)
                                game.listUnitTeamBlue.Remove(deadUnit);
                            else if (deadUnit.teamType == ETeamType.TT_RED)
                                game.listUnitTeamRed.Remove(deadUnit);
                            else if (deadUnit.teamType == ETeamType.TT_NEUTRAL)
                                game.listNeutral.Remove(deadUnit);

                            deadUnit.teamType = teamType;
                            outerSpaceVictims.Remove(deadUnit);

                            if (deadUnit.teamType == ETeamType.TT_BLUE)
                            {
                                deadUnit.gameObject.layer = 14;
                                game.listUnitTeamBlue.Add(deadUnit);
                                deadUnit.ApplyBlueTeamHpBar();
                            }
                            else if (deadUnit.teamType == ETeamType.TT_RED)
                            {
                                deadUnit.gameObject.layer = 15;
                                game.listUnitTeamRed.Add(deadUnit);
                                deadUnit.ApplyRedTeamHpBar();
                            }
                            else if (deadUnit.teamType == ETeamType.TT_NEUTRAL)
                            {
                                game.listNeutral.Add(deadUnit);
                            }
                        }

                        // The corpse is raised with 70% to 100% of its max HP, depending on the
                        // level of skill index 1.
                        deadUnit.RecoverHp(healFactor[idx] * deadUnit.HPMax, true);
                        deadUnit.ChangeUnitState(EUnitState.US_INVALID, true);

                        ClAIBehavior behavior;
                        ClNexus target = (teamType == ETeamType.TT_BLUE ? game.redNexus : game.blueNexus);
                        // The raised minion attack-moves toward the opposing nexus when one
                        // exists, and otherwise follows this caster at distance 3 with an empty
                        // list.
                        if (target != null)
                            behavior = new ClAIBehaviorAttackMove(deadUnit, target);
                        else
                            behavior = new ClAIBehaviorFollow(deadUnit, this, 3f, new List<ClUnit>());
                            
                        deadUnit.controller.SetBehavior(behavior);
                        ProcessSkillEffect(1, true, deadUnit.myTransform);

                        // Unity's MonoBehaviour.Invoke calls SelfDestruct on the corpse after 20
                        // seconds, which limits the raised minion's life.
                        deadUnit.Invoke("SelfDestruct", 20f);

                        deadUnit.corpseMayNotBeSummoned = true;
                        // The same cooldown is written to summonCorpseTick and to the skill
                        // status, then OnStartSkill runs with skill index 1 selected.
                        summonCorpseTick = skillCooldownTime[1][idx];
                        arraySkillStatus[1].coolDownTime = summonCorpseTick;
                        currentSkillID = 1;
                        OnStartSkill();
                        instantRespawn = true;
                    }
                }
            }
        }
    }
}
