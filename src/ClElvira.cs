/*
 * A ranged champion with two timed ground zones, crimson pillar and illusion space, which each
 * pulse magic damage at whole-second steps of their timers. Illusion space also fears. A targeted
 * bolt slows, and projectile hits add a damage-over-time debuff once skill 2 is learned. Dealing
 * magic damage heals Elvira and sets a flag, and OnUpdate runs the attribute effects once for that
 * frame and then clears the flag.
 */
using UnityEngine;
using System;

public class ClElvira : ClChampRanged {
    [System.NonSerialized]
    private float crimsonPillarTick;
    [System.NonSerialized]
    private Vector3 crimsonPillarPosition;
    [System.NonSerialized]
    private float illusionSpaceTick;
    [System.NonSerialized]
    private Vector3 illusionSpacePosition;

    // Used to process the attribute effects only once per
    // frame. Otherwise, it'd process the effect per projectile hit.
    private bool bProcessAttributeEffect = false;

    private ClElvira() {
        unitID = EUnitID.UIDC_Elvira;
    }

    public override void OnUpdate(float deltaTime) {
        base.OnUpdate(deltaTime);

        // Crimson pillar
        if (crimsonPillarTick > 0f) {
            // A 3-second pillar pulses three times, on the first frame and then at the 2 and 1
            // steps. For example, level 2 with curAP 100 gives 30 + 30 = 60, or 72 with skill 2 at
            // level 1.
            int prevTime = (int)crimsonPillarTick;

            crimsonPillarTick -= deltaTime;

            int nextTime = (int)crimsonPillarTick;
            if (prevTime != nextTime) {
                int[] addMagicalDamage = new int[] {20, 30, 40, 50};
                float damage = addMagicalDamage[arraySkillStatus[2].level-1] + 0.3f * curAP;

                if (arraySkillStatus[1].level > 0) {
                    float[] inflictionDamage = new float[] {1.2f, 1.3f, 1.4f, 1.5f};
                    damage *= inflictionDamage[arraySkillStatus[1].level-1];
                }

                GetAreaUnit(crimsonPillarPosition, 0, skillValidAttackRange[2], EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate (ClUnit unit, float dist) {
                    unit.TakeMagicalDamage(damage, this, false);
                });
            }
        }

        // Illusion space
        if (illusionSpaceTick > 0f) {
            int prevTime = (int)illusionSpaceTick;

            illusionSpaceTick -= deltaTime;

            int nextTime = (int)illusionSpaceTick;
            // Each pulse deals level damage plus 0.7 AP and refreshes a 1-second fear, so units
            // that stay inside remain feared.
            if (prevTime != nextTime) {
                float[] skillMagicalDamage = new float[] {100, 200, 300};
                float damage = skillMagicalDamage[arraySkillStatus[3].level-1] + 0.7f * curAP;

                GetAreaUnit(illusionSpacePosition, 0, skillValidAttackRange[3], EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate (ClUnit unit, float dist) {
                    unit.TakeMagicalDamage(damage, this, false);

                    unit.MakeDebuff(EUnitDebuffType.UDB_FEAR, ID, 0, 0, 1f, 1f, 0f, 0f);
                });
            }
        }

        if(bProcessAttributeEffect == true) {
            // Both variants run once per frame, however many projectile hits set the flag.
            ProcessAttributeEffect(false);
            ProcessAttributeEffect(true);

            bProcessAttributeEffect = false;
        }
    }

    public override void AnimEventSkill(int param) {
        base.AnimEventSkill(param);

        ClUnit target;

        if (param == 100) {
            game.dicUnits.TryGetValue(targetID, out target);
            if (target != null) {
                float[] inflictionDamage = new float[] {0.70f, 0.60f, 0.50f, 0.40f};
                int[] addMagicalDamage = new int[] {20, 30, 40, 50};

                target.TakeMagicalDamage(addMagicalDamage[arraySkillStatus[0].level - 1] + 0.3f * curAP, this, false);

                // The slow lasts 3 seconds, and its value falls from 0.70 to 0.40 as the level
                // rises.
                target.MakeDebuff(EUnitDebuffType.UDB_DECREASE_MOVE, ID, 0, 0, 3f, inflictionDamage[arraySkillStatus[0].level - 1], 0f, 0f);

                ParticleHelper.StartParticleEffect(target.myTransform, skillEffect[0], skillEffectPos[0]);

            }
        } else if (param == 300) {
            crimsonPillarTick = 3;
            crimsonPillarPosition = skillGroundPos;

            // The pillar uses a different effect when skill 2 is learned, matching the damage
            // multiplier OnUpdate applies.
            if(arraySkillStatus[1].level > 0) {
                ParticleHelper.StartParticleEffect(null, skillEffect[3], skillGroundPos + skillEffectPos[3]);
            } else {
                ParticleHelper.StartParticleEffect(null, skillEffect[2], skillGroundPos + skillEffectPos[2]);
            }
        } else if (param == 400) {
            illusionSpaceTick = 3;
            illusionSpacePosition = skillGroundPos;
        }
    }

    public override void OnProjectileCollision(ClUnit unit, ClProjectile projectile, float damageDealt) {
        if (arraySkillStatus[1].level > 0) {
            int[] skillInflictionMagicalDamage = new int[] {20, 30, 40, 50};

            // The debuff carries level damage plus 0.5 AP. For example, level 3 with curAP 60
            // gives 40 + 30 = 70.
            unit.MakeDebuff(EUnitDebuffType.UDB_DOT_ELVIRA, ID, 3, 0, 1.0f, 1.0f, skillInflictionMagicalDamage[arraySkillStatus[1].level - 1] + 0.5f * curAP, 0f);
        }
    }

    protected override void OnDealDamage(ClUnit target, float damage, EBaseAttackType damageType) {
        if(damageType == EBaseAttackType.BAT_MAGICAL) {
            // Only magical damage heals, at 10%. For example, 300 damage restores 30 HP.
            RecoverHp(damage * 0.1f, false);

            bProcessAttributeEffect = true;
        }
    }
}
