/*
 * A ClChamp subclass whose skill animation events drive four abilities: a timed counter stance, a
 * leap to the target that OnUpdate moves each frame, an impact hit with splash damage, and a
 * directional slash projectile. OnProjectileCollision lets each slash damage a unit only once. The
 * damage overrides cancel incoming base attacks during the counter stance, and otherwise block
 * them by a chance that grows with the third skill's level. Each base attack creates or stacks an
 * attack speed buff.
 */
using System.Collections.Generic;

using UnityEngine;

public class ClDragonKnight : ClChamp {
    [System.NonSerialized]
    private List<int> listSK4ColID = new List<int>();
    [System.NonSerialized]
    private bool bJumpMove = false;
    [System.NonSerialized]
    private Vector3 moveStartPos = new Vector3();
    [System.NonSerialized]
    private float moveTick = 0f;
    [System.NonSerialized]
    private float moveEndTick = 0.35f;
    [System.NonSerialized]
    private bool bCounterAttack = false;
    [System.NonSerialized]
    private float counterAttackTick = 0f;
    public AudioClip ShieldMasterySound;

    private ClDragonKnight() {
        unitID = EUnitID.UIDC_DragonKnight;
        directionSkillWidth = 4f;
    }

    public override void OnUpdate(float deltaTime) {
        base.OnUpdate(deltaTime);

        if (bJumpMove == true) {
            moveTick += deltaTime;
            // t is the fraction of the leap done. For example, with 0.1 s frames moveTick reaches
            // 0.4 on the fourth frame, so t = 1.14. It is clamped to 1 so the unit ends exactly on
            // moveTarget and the leap stops.
            float t = moveTick / moveEndTick;
            if (t > 1f) {
                t = 1f;
                bJumpMove = false;
            }

            myTransform.position = moveStartPos + (moveTarget - moveStartPos) * t;
        }

        if (bCounterAttack == true) {
            counterAttackTick -= deltaTime;
            // Expiry makes the same ProcessSkillEffect(0, ...) call as the stance start, but with
            // false, pairing it with the true call at param 100.
            if (counterAttackTick <= 0f) {
                bCounterAttack = false;
                ProcessSkillEffect(0, false, null);
            }
        }
    }

    /// <summary>
    /// The sound plays only if a clip is assigned and hero effects are enabled. The skill-2 effect
    /// is processed either way.
    /// </summary>
    private void SpawnShieldMasteryEffect() {
        if (ShieldMasterySound != null && SettingsMan.Instance.bPlayHeroEffects) {
            audio.PlayOneShot(ShieldMasterySound, SettingsMan.Instance.fHeroVolumeScale);
        }

        ProcessSkillEffect(2, true, myTransform);
    }

    /// <summary>
    /// Order matters: the counter stance is checked before the block roll, so a dodge never spends
    /// a block. Non-base attacks skip both and go straight to the base class.
    /// </summary>
    public override float TakePhysicalDamage(float AD, ClUnit attacker, bool isBaseAttack) {
        if(isBaseAttack == true) {
            if (bCounterAttack == true) {
                game.CreateInGameText(this.gameObject, UITEXTTYPE.DODGE);
                return 0f;
            }

            // The chance is indexed by level - 1. At level 3 it is 0.2, so about one base attack
            // in five is fully blocked.
            float[] fBlockChance = { 0.1f, 0.15f, 0.2f, 0.25f };
            if (arraySkillStatus[2].level > 0 && Random.value < fBlockChance[arraySkillStatus[2].level - 1]) {
                SpawnShieldMasteryEffect();
                game.CreateInGameText(this.gameObject, UITEXTTYPE.BLOCKED);
                return 0f;
            }

            return base.TakePhysicalDamage(AD, attacker, isBaseAttack);
        }

        return base.TakePhysicalDamage(AD, attacker, isBaseAttack);
    }

    public override float TakeMagicalDamage(float AP, ClUnit attacker, bool isBaseAttack) {
        if(isBaseAttack == true) {
            if (bCounterAttack == true) {
                game.CreateInGameText(this.gameObject, UITEXTTYPE.DODGE);
                return 0f;
            }

            // Magical base attacks are blocked less often, for example 3% at level 1.
            float[] fBlockChance = { 0.03f, 0.06f, 0.09f, 0.12f };
            if (arraySkillStatus[2].level > 0 && Random.value < fBlockChance[arraySkillStatus[2].level - 1]) {
                SpawnShieldMasteryEffect();
                game.CreateInGameText(this.gameObject, UITEXTTYPE.BLOCKED);
                return 0f;
            }

            return base.TakeMagicalDamage(AP, attacker, isBaseAttack);
        }

        return base.TakeMagicalDamage(AP, attacker, isBaseAttack);
    }

    /// <summary>
    /// The projectile's param carries the slash level, written at param 400 as 400 + level - 1. For
    /// example, level 2 gives param 401, and with curAP 80 the damage is 150 + 40 = 190.
    /// </summary>
    public override void OnProjectileCollision(ClUnit unit, ClProjectile projectile, float damageDealt) {
        int value = projectile.param;
        if (400 <= value && value <= 402) {
            int[] skillMagicalDamage = { 100, 150, 200 };

            bool bAlreadyDamaged = false;
            foreach (int id in listSK4ColID) {
                if (unit.ID == id) {
                    bAlreadyDamaged = true;
                    break;
                }
            }

            if (bAlreadyDamaged == false) {
                listSK4ColID.Add(unit.ID);
                unit.TakeMagicalDamage(skillMagicalDamage[value-400] + curAP * 0.5f, this, false);
            }
        }
    }

    /// <summary>
    /// The first base attack creates the buff with 1.025. Each later one adds 0.05 while fParam2 is
    /// still below 1.6 and resets fParam1 to 3. The check happens before the add, so the value
    /// climbs 1.025, 1.075 … 1.575 and stops at 1.625.
    /// </summary>
    public override void AnimEventBaseAttack(int param) {
        base.AnimEventBaseAttack(param);

        ClBuff buff = FindBuffByType(EUnitBuffType.UB_INCREASE_ATTACK_SPEED);
        if(buff == null) {
            MakeBuff(EUnitBuffType.UB_INCREASE_ATTACK_SPEED, ID, 0, 0, 3f, 1.025f, 0f, 0f);
        } else {
            if(buff.fParam2 < 1.6f) {
                buff.fParam2 += 0.05f;
            }

            buff.fParam1 = 3f;
        }
    }

    public override void AnimEventSkill(int param) {
        base.AnimEventSkill(param);

        ClUnit target;
        if (param == 100) {
            float[] attackBuff = new float[] { 1.1f, 1.15f, 1.2f, 1.3f };
            // The AD multiplier and the counter stance both last 5 seconds. The multiplier at
            // level 4 is 1.3.
            MakeBuff(EUnitBuffType.UB_INCREASE_AD, ID, 0, 0, 5f, attackBuff[arraySkillStatus[0].level - 1], 0f, 0f);

            bCounterAttack = true;
            counterAttackTick = 5f;

            ProcessSkillEffect(0, true, myTransform);
        } else if (param == 200) {
            game.dicUnits.TryGetValue(targetID, out target);
            if (target) {
                bJumpMove = true;

                moveTick = 0f;
                moveStartPos = myTransform.position;

                Vector3 diff = target.myTransform.position - myTransform.position;
                // The leap stops short by both radii so the units meet edge to edge. For example,
                // a distance of 5 with radii 1 and 0.5 gives a move of 3.5. When they already
                // overlap, a 0.01 step keeps the direction usable.
                float magnitude = diff.magnitude - target.unitRadius - unitRadius;
                if (magnitude <= 0f) {
                    magnitude = 0.01f;
                }

                moveTarget = myTransform.position + diff.normalized * magnitude;
            }
        } else if (param == 201) {
            // Landing ends the leap even if the 0.35 s interpolation has not finished.
            bJumpMove = false;

            game.dicUnits.TryGetValue(targetID, out target);
            if (target) {
                int[] skillMagicalDamage = new int[] { 40, 70, 100, 130 };
                float damage = skillMagicalDamage[arraySkillStatus[1].level - 1] + curAP * 0.3f;
                // The splash is half the main hit and reaches units within 3 of the target. The
                // delegate skips the main target so it is not damaged twice.
                float splashDamage = damage*0.5f;

                target.TakeMagicalDamage(damage, this, false);

                GetAreaUnit(target.myTransform.position, 0f, 3f, EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate(ClUnit unit, float dist) {
                    if(target != unit) {
                        unit.TakeMagicalDamage(splashDamage, this, false);
                    }
                });
            }
        } else if (param == 400) {
            // Clearing before the spawn lets units hit by an earlier slash be damaged again by
            // this one.
            listSK4ColID.Clear();

            Vector3 startPos = myTransform.position;
            startPos.y += unitHeight * 0.5f;

            int layer = (int)GetProjectileLayer();
            ClProjectile projectile = game.SpawnDirectionProjectile("item/projectile/dragon slash projectile",
                                        this,
                                        startPos,
                                        skillDirection,
                                        layer,
                                        false);

            projectile.ownerID = ID;
            // The range and the encoded param both come from the fourth skill's level, and
            // OnProjectileCollision reads the param back.
            projectile.flyingMaxDistance = skillRange[3][arraySkillStatus[3].level-1];
            projectile.param = 400 + arraySkillStatus[3].level - 1;
        }
    }
}
