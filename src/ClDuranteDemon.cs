/*
 * A ClChamp subclass with three skill effects and a passive regen. The gravity sphere deals magic
 * damage and a slow around the champion at each whole-second step of its timer. A single-target
 * physical strike fires on param 100. Skill 2 summons four Hell Crowd units that attack-move to
 * the enemy nexus, or follow the champion if there is none. OnUpdateStat adds 1% of max HP to
 * regeneration, raised to 5% for 15 seconds after the summon.
 */
using System.Collections.Generic;

using UnityEngine;

public class ClDuranteDemon : ClChamp {
    [System.NonSerialized]
    private float gravitySphereTick;
    [System.NonSerialized]
    private float hellRaiserTick;

    private ClDuranteDemon() {
        unitID = EUnitID.UIDC_DuranteDemon;
    }

    public override void OnUpdate(float deltaTime) {
        base.OnUpdate(deltaTime);

        // A pulse fires whenever the truncated timer changes. Starting from 4, the steps 4→3, 3→2,
        // 2→1 and 1→0 give four pulses, the first on the first frame. Truncation keeps the step
        // from 0 to a negative value silent.
        if (gravitySphereTick > 0f) {
            int prevTime = (int)gravitySphereTick;

            gravitySphereTick -= deltaTime;

            int nextTime = (int)gravitySphereTick;
            if (prevTime != nextTime) {
                float damage = 70f + curAP;
                GetAreaUnit(myTransform.position, 0f, skillValidAttackRange[0], EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate(ClUnit unit, float dist) {
                    unit.TakeMagicalDamage(damage, this, false);
                    unit.MakeDebuff(EUnitDebuffType.UDB_DECREASE_MOVE, ID, 0, 0, 1f, 0.7f, 0f, 0f);
                });
            }
        }
    }

    public override void OnUpdateStat(float deltaTime) {
        base.OnUpdateStat(deltaTime);

        // For example, HPMax 2000 adds 20 per stat update normally and 100 while hellRaiserTick is
        // positive.
        float healthRegenRate = 0.01f;

        if (hellRaiserTick > 0f) {
            healthRegenRate = 0.05f;
            hellRaiserTick -= deltaTime;
        }

        HPRegenAdd += healthRegenRate * HPMax;
    }

    public override void AnimEventSkill(int param) {
        base.AnimEventSkill(param);

        if (param == 100) {
            gravitySphereTick = 4f;
        } else if (param == 200) {
            ClUnit target;

            game.dicUnits.TryGetValue(targetID, out target);
            if (target) {
                float damage = 200f + curAD;

                target.TakePhysicalDamage(damage, this, false);
            }
        }
    }

    public override void OnStartSkill() {
        if (currentSkillID == 2) {
            Vector3 offset;

            Vector3[] offsetPos = new Vector3[] {
                new Vector3(1f, 0f, 0f), new Vector3(-1f, 0f, 0f),
                new Vector3(0f, 0f, 1f), new Vector3(0f, 0f, -1f)
            };

            for (int i=0; i<4; ++i) {
                // The offsets are world-axis ±1 on x and z around a point 2 units in front, so the
                // four summons form a cross. Each spawns with the champion's rotation.
                offset = myTransform.position + myTransform.forward * 2 + offsetPos[i];

                Quaternion quat = this.myTransform.rotation;

                GameObject clone = game.SpawnUnit(EUnitID.UIDN_HellCrowd,
                                                teamType,
                                                offset,
                                                quat);

                ClSummon summon = clone.GetComponent<ClSummon>();
                summon.owner = this;

                ClAIBehavior summonBehavior;

                // Check for available nexus first. If it is not available
                // just make them stay close to Durante.
                ClNexus enemyNexus = (teamType == ETeamType.TT_BLUE) ?
                                        game.redNexus : game.blueNexus;
                if (enemyNexus != null) {
                    summonBehavior = new ClAIBehaviorAttackMove(summon, enemyNexus);
                } else {
                    summonBehavior = new ClAIBehaviorFollow(summon, this, 3f, new List<ClUnit>());
                }
                summon.controller.SetBehavior(summonBehavior);
            }

            // Starts the 15-second window of 5% regeneration read by OnUpdateStat.
            hellRaiserTick = 15f;
        }

        base.OnStartSkill();
    }
}
