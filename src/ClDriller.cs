/*
 * A ClChamp subclass that runs four systems from its skill animation events and OnUpdate. The
 * three damage overrides record every hit in a sliding 3-second window; when the damage inside the
 * window exceeds 70% of max HP, OnUpdate grants armor and MR buffs, resets one random skill
 * cooldown and starts a malfunction effect. When skill 3 goes on cooldown, crunch mode starts with
 * buffs and a visual, and its cooldown tables are rescaled when the cooldown ends. Skill 4 buries
 * the unit for up to 4 seconds while a ground exit point is chosen, or a random enemy is picked
 * when no player controls it, then surfaces with area damage and an airborne debuff.
 */
using System.Collections.Generic;

using UnityEngine;

public class ClDriller : ClChamp {
    [System.NonSerialized]
    private bool istakedamage = false;
    [System.NonSerialized]
    private bool checkSkill_1_Buff = false;
    [System.NonSerialized]
    private bool checkSkill_3_first = true;
    [System.NonSerialized]
    private bool checkSkill_3_Buff = false;
    /// <summary>
    /// last indexes the newest damage entry (-1 when empty) and first the oldest entry still inside
    /// the window. Both index the two parallel lists below.
    /// </summary>
    [System.NonSerialized]
    private int last = -1;
    [System.NonSerialized]
    private int first = 0;
    /// <summary>
    /// Seconds each damage entry has aged, kept parallel to Takedamage.
    /// </summary>
    [System.NonSerialized]
    private List<float> AttributeTick = new List<float>();
    /// <summary>
    /// Takedamage[i] holds the total of hit i and every later hit. For example, hits of 100 then 50
    /// give [150, 50].
    /// </summary>
    [System.NonSerialized]
    private List<float> Takedamage = new List<float>();
    /// <summary>
    /// Per-level factors for skill 3: sk3buff1 feeds the cooldown-decrease buff and the
    /// end-of-cooldown rescale, and sk3buff2 feeds the attack speed buff.
    /// </summary>
    [System.NonSerialized]
    private float[] sk3buff1 = new float[] { 0.5f, 0.6f, 0.7f, 0.8f };
    [System.NonSerialized]
    private float[] sk3buff2 = new float[] { 1.3f, 1.4f, 1.5f, 1.6f };
    [System.NonSerialized]
    private float MegaDrillDamage;
    /// <summary>
    /// Damage radius when burrowing in (skill_4_in) and when surfacing (skill_4_out).
    /// </summary>
    [System.NonSerialized]
    private float skill_4_in = 3f;
    [System.NonSerialized]
    private float skill_4_out = 2.5f;
    /// <summary>
    /// Seconds left underground. Param 400 sets it to 4, and OnUpdate counts it down.
    /// </summary>
    [System.NonSerialized]
    private float checkSkill_4_Tick = 4f;
    [System.NonSerialized]
    private Vector3 prev_my_position = new Vector3();
    [System.NonSerialized]
    private Vector3 select_out_position = new Vector3();
    [System.NonSerialized]
    private Vector3 next_my_position = new Vector3();
    [System.NonSerialized]
    private bool checkSkill_4_inground = false;
    [System.NonSerialized]
    private bool checkSkill_4_select_ground = false;
    [System.NonSerialized]
    private bool render_FirstTime = false;

    public Transform driller_main;
    [System.NonSerialized]
    public GameObject crunchmode;
    [System.NonSerialized]
    public float maxhp70;
    [System.NonSerialized]
    public GameObject malfunction;

    private ClDriller() {
        unitID = EUnitID.UIDC_Driller;
    }

    public override void OnUpdate(float deltaTime) {
        base.OnUpdate(deltaTime);
        
        // The threshold is recomputed every frame so it follows HPMax changes. For example, HPMax
        // 1000 gives 700.
        maxhp70 = HPMax / 100f * 70f;

        if (istakedamage == true) {
            // At most one expired entry leaves the window per frame.
            if (AttributeTick[first] > 3f) {
                first++;
            }

            for (var i=first; i<=last; ++i) {
                // Any window total above the threshold triggers the effect. For example, with a
                // threshold of 700, hits of 400 and then 350 within 3 s put 750 in entry 0.
                // Resetting last to -1 also ends this loop.
                if (Takedamage[i] > maxhp70) {
                    MakeBuff(EUnitBuffType.UB_INCREASE_ARMOR, ID, 0, 0, 5f, 1.5f, 0f, 0f);
                    MakeBuff(EUnitBuffType.UB_INCREASE_MR, ID, 0, 0, 5f, 1.5f, 0f, 0f);
                    cooldownskill();

                    AttributeTick.Clear ();
                    Takedamage.Clear ();
                    istakedamage = false;
                    first = 0;
                    last = -1;

                    malfunction = ParticleHelper.StartParticleEffect(driller_main, "effect/driller/malfunction", new Vector3(0f, 0f, 0f));
                }
                else{
                    AttributeTick[i] += deltaTime;
                }
            }

            // Once even the newest entry is older than 3 s, every entry has expired and the
            // tracker resets.
            if (last > -1 && AttributeTick[last] > 3f) {
                AttributeTick.Clear ();
                Takedamage.Clear ();
                istakedamage = false;
                first = 0;
                last = -1;
            }
        }

        foreach(ClBuff buff in listBuff) {
            if(buff.type == EUnitBuffType.UB_INCREASE_CRITICAL) {
                if (checkSkill_1_Buff == false){
                    checkSkill_1_Buff = true;
                    
                }
            }
            // A cooldown-decrease buff is applied to skill 3 only once. It divides both the table
            // entry and the remaining cooldown by fParam2, and the flag blocks repeats until
            // crunchMode clears it.
            if(buff.type == EUnitBuffType.UB_DECREASE_COOLDOWN){
                if(checkSkill_3_Buff == false){
                    skillCooldownTime[2][arraySkillStatus[2].level-1] = skillCooldownTime[2][arraySkillStatus[2].level-1] / buff.fParam2;
                    arraySkillStatus[2].coolDownTime = arraySkillStatus[2].coolDownTime / buff.fParam2;
                    checkSkill_3_Buff = true;
                }
            }
        }

        // checkSkill_3_first lets crunch mode start only once per cooldown period.
        if (arraySkillStatus[2].isCoolDown && checkSkill_3_first == true) {
            crunchMode();
            checkSkill_3_first = false;
        }
        if (!arraySkillStatus[2].isCoolDown) {
            if (checkSkill_3_first == false){
                // After a crunch cycle, the cooldown table entry is multiplied by the level's
                // sk3buff1 factor. For example, 10 s at level 1 becomes 5 s, and the table change
                // persists into later casts.
                skillCooldownTime[2][arraySkillStatus[2].level-1] =  skillCooldownTime[2][arraySkillStatus[2].level-1] * sk3buff1[arraySkillStatus[2].level-1];
                arraySkillStatus[2].coolDownTime = arraySkillStatus[2].coolDownTime * sk3buff1[arraySkillStatus[2].level-1];
            }
            checkSkill_3_first = true;
            Destroy (crunchmode);
            crunchmode = null;
        }

        if (checkSkill_4_inground == true) {
            if (checkSkill_4_Tick > 0f) {
                // While buried, the unit is pinned at y = -2 over the burrow point each frame.
                myTransform.position = new Vector3(prev_my_position.x, -2f, prev_my_position.z);
                
                int prev_time = (int)checkSkill_4_Tick;
                checkSkill_4_Tick -= deltaTime;
                int next_time = (int)checkSkill_4_Tick;
                // A seconds counter is shown to the controlling player whenever the integer part
                // drops. For example, 3.02 → 2.98 shows 3.
                if (prev_time != next_time) {
                    if (game.currentControlUnit == (ClUnit)this) {
                        game.CreateInGameText(this.gameObject, UITEXTTYPE.SECOND, prev_time);
                    }
                }

                // On the first buried frame, the unit opens ground targeting with a range of 9 for
                // skill slot 4 and hands its AI to a ClAIBehaviorSkillTarget.
                if ( checkSkill_4_select_ground == false && render_FirstTime == false ) {
                    render_FirstTime = true;

                    if ( game.currentControlUnit == (ClUnit)this ) {
                        HideSkillAreaProcess_DelaySec = 3f;
                    }
                    currentSkillID = 4;
                    currentSkillRange = 9f;
                    if (game.currentControlUnit == (ClUnit)this) {
                        game.selectedSkillStatus = ESkillUIStatus.ST_GROUND_READY;
                        game.selectedSkillIndex = 4;
                    }
                    controller.currentBehavior.DoTransition(new ClAIBehaviorSkillTarget(this, skillGroundPos, currentSkillRange));

                    ChangeUnitState(EUnitState.US_DONT, true);
                }
                
                if (select_ground == true && checkSkill_4_select_ground == false) {
                    Vector3 distance_vector = myTransform.position - skillGroundPos;
                    // The distance is measured from the buried position. A point out of range or
                    // blocked by an object is rejected, and targeting reopens so another can be
                    // picked.
                    if (distance_vector.magnitude > currentSkillRange || game.IsBlockedAreaByObject(skillGroundPos) == true) {
                        select_ground = false;

                        game.selectedSkillStatus = ESkillUIStatus.ST_NONE;
                        if ( game.currentControlUnit == (ClUnit)this ) {
                            HideSkillAreaProcess_DelaySec = 3f;
                        }
                        currentSkillID = 4;
                        currentSkillRange = 9f;
                        if (game.currentControlUnit == (ClUnit)this) {
                            game.selectedSkillStatus = ESkillUIStatus.ST_GROUND_READY;
                            game.selectedSkillIndex = 4;
                        }
                        controller.currentBehavior.DoTransition(new ClAIBehaviorSkillTarget(this, skillGroundPos, currentSkillRange));

                        ChangeUnitState(EUnitState.US_DONT, true);
                    } else {
                        ChangeUnitState(EUnitState.US_DONT, true);
                        
                        select_out_position = skillGroundPos;
                        checkSkill_4_select_ground = true;
                    }
                }
            }

            // With an accepted point, the unit surfaces as soon as 1 s or less remains, so at the
            // earliest after 3 s. Without one, it waits until under 0.1 s.
            if (checkSkill_4_inground == true && checkSkill_4_Tick <= 1f){
                if ( select_ground == true && checkSkill_4_select_ground == true ) {
                    if (game.currentControlUnit == (ClUnit)this) {
                        game.selectedSkillStatus = ESkillUIStatus.ST_NONE;
                        game.HideSkillAreaProcess();
                    }

                    skill_5_tunneling_out();
                } else if (checkSkill_4_Tick < 0.1f) {
                    if (game.currentControlUnit == (ClUnit)this) {
                        game.selectedSkillStatus = ESkillUIStatus.ST_NONE;
                        game.HideSkillAreaProcess();
                    } else if (game.currentControlUnit != (ClUnit)this && game.missionType != MissionInfo.Type.PvP) {
                        ClUnit target = SelectRandomTarget();
                        if (target != null) {
                            select_out_position = target.myTransform.position;
                            select_ground = true;
                            checkSkill_4_select_ground = true;
                        }
                    }

                    skill_5_tunneling_out();
                }
            }
        }
    }

    /// <summary>
    /// Each hit appends a new entry and adds its amount to the older entries still in the window.
    /// The loop stops before the new entry so it is not counted twice. For example, [100] plus a
    /// hit of 50 becomes [150, 50].
    /// </summary>
    public override float TakePhysicalDamage(float AD, ClUnit attacker, bool isBaseAttack) {
        istakedamage = true;
        AttributeTick.Add (0f);
        Takedamage.Add (AD);
        last++;
        for (int i = first; i < last; ++i) {
            Takedamage[i] = Takedamage[i] + AD;
        }

        return base.TakePhysicalDamage(AD, attacker, isBaseAttack);
    }

    public override float TakeMagicalDamage(float AP, ClUnit attacker, bool isBaseAttack) {
        istakedamage = true;
        AttributeTick.Add (0f);
        Takedamage.Add (AP);
        last++;
        for (int i = first; i < last; ++i) {
            Takedamage[i] = Takedamage[i] + AP;
        }

        return base.TakeMagicalDamage(AP, attacker, isBaseAttack);
    }

    public override void TakeTrueDamage(float fDmg, ClUnit attacker, bool isBaseAttack) {
        istakedamage = true;
        AttributeTick.Add(0f);
        Takedamage.Add(fDmg);
        last++;
        for (int i = first; i < last; ++i) {
            Takedamage[i] = Takedamage[i] + fDmg;
        }

        base.TakeTrueDamage(fDmg, attacker, isBaseAttack);
    }

    public override void AnimEventSkill(int param) {
        base.AnimEventSkill(param);

        ClUnit target = null;
        if( param == 100 ) {
            int[] skillPhysicalDamage = new int[] {80, 100, 120, 140};
            // For example, level 2 with curAD 100 deals 100 + 60 = 160. checkSkill_1_Buff is
            // cleared just before the critical buff (factor 0.1–0.4, 3 s) is created.
            float damage = skillPhysicalDamage[arraySkillStatus[0].level-1] + 0.6f * curAD;

            float[] rowDamage = new float[] {0.1f, 0.2f, 0.3f, 0.4f};
            float factor = rowDamage[arraySkillStatus[0].level-1];

            float CriticalTick = 3f;

            game.dicUnits.TryGetValue(targetID, out target);
            if (target != null) {
                checkSkill_1_Buff = false;
                target.TakePhysicalDamage(damage, this, false);
                MakeBuff(EUnitBuffType.UB_INCREASE_CRITICAL, 0, 0, 0, CriticalTick, factor, 0f, 0f);
            }
        } else if( param == 200 ) {
            int[] skillPhysicalDamage = new int[] {100, 120, 140, 160};
            float damage = skillPhysicalDamage[arraySkillStatus[1].level-1] + 0.4f * curAD;

            MegaDrillProjectile(skillGroundPos, damage);
        } else if( param == 400 ) {
            int[] skillTunnelingDamage1 = new int[] {100, 150, 200};
            float damage1 = skillTunnelingDamage1[arraySkillStatus[3].level-1] + 0.2f * curAD;

            GetAreaUnit(myTransform.position, 0, skill_4_in, EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate(ClUnit unit, float dist) {
                unit.TakePhysicalDamage(damage1, this, false);
            });

            // The burrow hit lands first. Then the tunnel state resets every selection flag and
            // the 4-second timer, and saves the position to return to.
            ChangeUnitState(EUnitState.US_DONT, true);

            checkSkill_4_Tick = 4f;
            checkSkill_4_inground = true;
            checkSkill_4_select_ground = false;
            select_ground = false;
            prev_my_position = myTransform.position;
            render_FirstTime = false;

            // Only the controlled champion locks movement and fixes the camera on the burrow spot.
            // skill_5_tunneling_out releases both.
            if (game.currentControlUnit == (ClUnit)this) {
                game.dontmove = true;
                game.clCamera.lookAtTarget = ClCamera.LOOKAT.LOOKAT_ELSE;
                game.clCamera.lookAtSomePosition = myTransform.position;
            }
        }
    }

    private void MegaDrillProjectile(Vector3 MegaDrillPosition, float damage) {
        Vector3 startPos = myTransform.position;
        startPos.y += unitHeight * 1.5f;

        ClProjectile projectile = game.SpawnGroundProjectile("effect/driller/mega drill/mega drill projectile",
                                                                this,
                                                                startPos,
                                                                MegaDrillPosition,
                                                                (int)GetProjectileLayer(),
                                                                false);

        // The flight distance is exactly the straight-line distance to the ground point, so the
        // projectile ends there. Its splash radius comes from skillValidAttackRange[1].
        projectile.flyingMaxDistance = (MegaDrillPosition - startPos).magnitude;
        projectile.lobHeight = 3.85f;
        projectile.flyingSpeed = 8f;
        projectile.PhysicalDamage = damage;
        projectile.GroundProjectil_Area = skillValidAttackRange[1];
        projectile.GroundProjectil_UnitType = EUnitType.UT_LIFE;
        projectile.GroundProjectil_TeamType = OppositeTeamAndNeutral;
    }

    private void skill_5_tunneling_out() {
        checkSkill_4_inground = false;

        // The unit surfaces at the chosen point only when one was accepted; otherwise it returns
        // to prev_my_position. Both keep their original y, which undoes the -2 pin.
        if ( select_ground == true && checkSkill_4_select_ground == true ) {
            next_my_position = select_out_position;
        } else {
            next_my_position = prev_my_position;
        }
        myTransform.position = next_my_position;
        
        CrossFadeAnim("tunneling out");

        ChangeUnitState(EUnitState.US_INVALID, true);

        int[] skillTunnelingDamage2 = new int[] {200, 300, 400};
        // For example, level 1 with curAD 100 deals 200 + 30 = 230 to each unit within skill_4_out
        // (2.5), and each also gets the airborne debuff.
        float damage2 = skillTunnelingDamage2[arraySkillStatus[3].level-1] + 0.3f * curAD;
        GetAreaUnit(myTransform.position, 0, skill_4_out, EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate(ClUnit unit, float dist) {
            unit.TakePhysicalDamage(damage2, this, false);
            unit.MakeDebuff(EUnitDebuffType.UDB_AIRBORNE, ID, 0, 0, 13f, 0f, 0f, 0f);
        });


        if (game.currentControlUnit == (ClUnit)this) {
            HideSkillAreaProcess_DelaySec = 0.6f;
        }

        if (game.currentControlUnit == (ClUnit)this) {
            game.clCamera.lookAtTarget = ClCamera.LOOKAT.LOOKAT_CHAMP;
            game.dontmove = false;
        }
    }

    private void crunchMode() {
        crunchmode = ParticleHelper.StartParticleEffect(driller_main, "effect/driller/crunch mode/crunch mode", new Vector3(0f, 0f, 0f));

        // Clearing the flag lets OnUpdate apply this new cooldown-decrease buff to skill 3 once.
        checkSkill_3_Buff = false;

        float factor = sk3buff1[arraySkillStatus[2].level-1];
        float factor_add = sk3buff2[arraySkillStatus[2].level-1];
        float Tick = 10f;
        MakeBuff(EUnitBuffType.UB_DECREASE_COOLDOWN, 0, 0, 0, Tick, factor, 0f, 0f);
        MakeBuff(EUnitBuffType.UB_INCREASE_ATTACK_SPEED, 0, 0, 0, Tick, factor_add, 0f, 0f);
    }

    /// <summary>
    /// Picks a random slot from 0 to 3 (Random.Range's int maximum is exclusive). A slot still
    /// cooling down is set to 0.001 so it finishes almost at once. An idle slot triggers a retry
    /// while any slot is cooling. If none is, nothing happens.
    /// </summary>
    private void cooldownskill() {
        int numberTo;
        numberTo = UnityEngine.Random.Range (0, 4);
        if (arraySkillStatus [numberTo].coolDownTime > 0f) {
            arraySkillStatus [numberTo].coolDownTime = 0.001f;
            // This destroys the malfunction effect from an earlier trigger. The caller stores the
            // new one after this returns.
            Destroy(malfunction);
            malfunction = null;
        } else if (arraySkillStatus [0].coolDownTime > 0f || arraySkillStatus [1].coolDownTime > 0f || arraySkillStatus [2].coolDownTime > 0f || arraySkillStatus [3].coolDownTime > 0f) {
            cooldownskill();
        }
    }

    private ClUnit SelectRandomTarget() {
        List<ClUnit> eligibleEnemies = new List<ClUnit>();
        // Keeps only units GetAreaUnit reports for these arguments that are neither dead nor in
        // US_DONT. Each has an equal chance, and the method returns null when none qualify.
        GetAreaUnit(myTransform.position, 8f, 2.5f, EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate(ClUnit unit, float dist) {
            if (unit.unitState != EUnitState.US_DEAD && unit.unitState != EUnitState.US_DONT) {
                eligibleEnemies.Add(unit);
            }
        });
        if (eligibleEnemies.Count == 0) {
            return null;
        } else {
           return eligibleEnemies[UnityEngine.Random.Range(0, eligibleEnemies.Count)];
        }
    }
}
