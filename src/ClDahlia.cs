/*
 * Drives the Dahlia ranged champion. AnimEventSkill turns animation event codes into projectiles,
 * buffs and a backward tumble, and OnProjectileCollision finishes the projectile effects,
 * recognising each shot by the param code stored on it. The tumble is shared state: event 300
 * starts it, OnUpdate moves the unit along it, and event 301 or a blocked tile ends it. While it
 * runs, both damage overrides return zero. Per-level values come from small arrays indexed by
 * skill level minus one, and each stat pass adds critical chance that grows with level.
 */
using UnityEngine;

public class ClDahlia : ClChampRanged
{
    /// <summary>
    /// Resource path passed to every projectile spawn in this class; no code here assigns it.
    /// </summary>
    public string skillProjectileName;

    // Temporary
    [System.NonSerialized] bool bTumbling = false;
    [System.NonSerialized] float moveTick = 0f;
    [System.NonSerialized] Vector3 moveStartPos = new Vector3();
    /// <summary>
    /// Tumble length in seconds; the 3-unit backward move completes when moveTick reaches 0.6.
    /// </summary>
    [System.NonSerialized] float moveEndTick = 0.6f;

    /// <summary>
    /// Material swapped in by ChangeBlackSuit; no code here assigns it.
    /// </summary>
    public Material blackMaterial;

    ////////////////////////////////////////////////////////////////////////////////
    // This method is called for caching
    ////////////////////////////////////////////////////////////////////////////////
    ClDahlia()
    {
        unitID = EUnitID.UIDC_Dahlia;
    }
	
    ////////////////////////////////////////////////////////////////////////////////
    // This method is called each frame by engine
    // Universal animation : Tumbling move
    ////////////////////////////////////////////////////////////////////////////////
	public override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);

        // Tumbling move
        if (bTumbling)
        {
            moveTick += deltaTime;
            // Linear progress: 0.3 s into the tumble gives lerpT 0.5, halfway to moveTarget.
            float lerpT = moveTick / moveEndTick;
            if (lerpT > 1.0f)
            {
                lerpT = 1.0f;
                bTumbling = false;
            }

            Vector3 vDest = moveStartPos + (moveTarget - moveStartPos) * lerpT;
            // Each frame's destination is checked against the small-tile grid before the unit
            // moves.
            int tileX = game.GetSmallTileXIndex(vDest.x);
            int tileZ = game.GetSmallTileZIndex(vDest.z);

            // A blocked tile ends the tumble and leaves the unit at its last free position, which
            // also ends the damage immunity in the overrides below.
            if(game.IsTileBlocked(tileX, tileZ, this, EPathType.PT_BLOCK_ALL_MASK) == false)
                myTransform.position = vDest;
            else
                bTumbling = false;
        }
    }

    ////////////////////////////////////////////////////////////////////////////////
    // This method is called each frame when calculating stat
    // Dahlia's PASSIVE
    ////////////////////////////////////////////////////////////////////////////////
    public override void OnUpdateStat(float deltaTime)
    {
        base.OnUpdateStat(deltaTime);

        // Adds 2% critical ratio per level on each stat pass; level 10 adds 0.2.
        criticalRatioAdd += 0.02f * (float)lev;
    }

    ////////////////////////////////////////////////////////////////////////////////
    // This method is called when this unit takes physical damage.
    // Dahlia's SKILL_3 TUMBLING_SHADE EFFECT
    ////////////////////////////////////////////////////////////////////////////////
    public override float TakePhysicalDamage(float AD, ClUnit attacker, bool isBaseAttack)
    {
        // TUMBLING SHADE - orb passes by harmlessly
        if (bTumbling)
        {
            // While tumbling, the base damage path is skipped entirely and the caller receives 0
            // as the damage dealt.
            game.CreateInGameText(this.gameObject, UITEXTTYPE.DODGE);
            return 0f;
        }

        return base.TakePhysicalDamage(AD, attacker, isBaseAttack);
    }

    ////////////////////////////////////////////////////////////////////////////////
    // This method is called when this unit takes magical damage.
    // Dahlia's SKILL_3 TUMBLING_SHADE EFFECT
    ////////////////////////////////////////////////////////////////////////////////
    public override float TakeMagicalDamage(float AP, ClUnit attacker, bool isBaseAttack)
    {
        // TUMBLING SHADE - orb passes by harmlessly
        if (bTumbling)
        {
            // Same immunity as the physical override, applied to magical damage.
            game.CreateInGameText(this.gameObject, UITEXTTYPE.DODGE);
            return 0f;
        }

        return base.TakeMagicalDamage(AP, attacker, isBaseAttack);
    }

    ////////////////////////////////////////////////////////////////////////////////
    // This method is called by skill animation Event
    ////////////////////////////////////////////////////////////////////////////////
    public override void AnimEventSkill(int param)
    {
        base.AnimEventSkill(param);

        // SKILL_1 FIRECRACKER
        if (param == 100)
        {
            ClUnit target;

            // TryGetValue leaves target null when targetID is not in dicUnits, and the check below
            // then skips the shot.
            game.dicUnits.TryGetValue(targetID, out target);
            if (target)
            {
                float[] damage = { 100, 120, 140, 160 };
                // Skill level indexes the array, so it must be 1 to 4. Level 2 with curAD 100
                // gives 120 + 60 = 180 physical damage, tagged param 100 for the splash in
                // OnProjectileCollision.
                FireProjectile(target, damage[arraySkillStatus[0].level - 1] + (0.6f * curAD), 100);
            }
        }

        // SKILL_2 GLOW IN THE DARK
        else if (param == 200)
        {
            Vector3 fireBasePos;
            // Fire point is the named child node plus firePos when fireNode is set, otherwise the
            // root plus firePos, matching FireProjectile.
            if (fireNode.Length > 0)
            {
                Transform t = ClGlobal.FindChild(myTransform, fireNode);
                fireBasePos = t.position + firePos;
            }
            else
            {
                fireBasePos = myTransform.position + firePos;
            }

            int layer = (int)GetProjectileLayer();

            float[] damage = { 60, 80, 100, 120 };
            float physicalDamage = damage[arraySkillStatus[1].level - 1] + 0.5f * curAD;

            // i takes -3, -1, 1 and 3, so four projectiles leave at -30, -10, 10 and 30 degrees
            // around the up axis from skillDirection.
            for (int i = -3; i <= 3; i += 2)
            {
                ClProjectile p = game.SpawnDirectionProjectile(skillProjectileName, this, fireBasePos,
                    Quaternion.AngleAxis(10 * i, Vector3.up) * skillDirection, layer, false);
                p.ownerID = ID;
                // Every shot flies the skill's range for its level and carries the same damage;
                // the hit itself is applied in OnProjectileCollision under param 200.
                p.flyingMaxDistance = skillRange[1][arraySkillStatus[1].level - 1];
                p.PhysicalDamage = physicalDamage;
                p.param = 200;
            }
        }

        // SKILL_3 TUMBLING_SHADE
        else if (param == 300)
        {
            bTumbling = true;
            moveTick = 0;
            moveStartPos = myTransform.position;
            // The target is 3 units straight behind the facing direction.
            moveTarget = myTransform.position - myTransform.forward * 3f;
        }

        else if (param == 301)
        {
            // Ends the tumble and with it the damage immunity, then grants an attack-speed buff
            // whose factor runs from 1.2 to 1.5 by level.
            bTumbling = false;

            float[] buffFactor = { 1.2f, 1.3f, 1.4f, 1.5f };
            MakeBuff(EUnitBuffType.UB_INCREASE_ATTACK_SPEED, ID, 0, 0, 3f, buffFactor[arraySkillStatus[2].level - 1]);
        }

        // SKILL_4 LAST_CANDLE
        else if (param == 400)
        {
            ClUnit target;

            game.dicUnits.TryGetValue(targetID, out target);
            if (target)
            {
                // Damage is a third of the target's maximum HP regardless of its current HP; 900
                // HPMax gives 300.
                FireProjectile(target, target.HPMax / 3f, 400);
            }
        }
    }

    ////////////////////////////////////////////////////////////////////////////////
    // This method fires projectile. Fire base is set to projectile frequently.
	////////////////////////////////////////////////////////////////////////////////
    void FireProjectile(ClUnit target, float damage, int param)
    {
        Vector3 fireBasePos;
        if (fireNode.Length > 0)
        {
            Transform t = ClGlobal.FindChild(myTransform, fireNode);
            fireBasePos = t.position + firePos;
        }
        else
        {
            fireBasePos = myTransform.position + firePos;
        }

        int layer = (int)GetProjectileLayer();
        ClProjectile p = game.SpawnTargetProjectile(skillProjectileName, this, fireBasePos, target, layer, false);
        // Damage is purely physical: MagicalDamage is zeroed, and param tags the shot for
        // OnProjectileCollision.
        p.PhysicalDamage = damage;
        p.MagicalDamage = 0f;
        p.param = param;
    }

    ////////////////////////////////////////////////////////////////////////////////
    // This method is when projectile hit this unit
    // Dahlia's SKILL_1
	////////////////////////////////////////////////////////////////////////////////
    public override void OnProjectileCollision(ClUnit target, ClProjectile projectile, float damageDealt)
    {
        // SKILL_1 FIRECRACKER
        if (projectile.param == 100)
        {
            // The splash is half the projectile's stored damage, so 180 gives 90. It goes to every
            // other opposing or neutral unit within skillValidAttackRange[0] of the target, and
            // the direct target is excluded.
            float damage = projectile.PhysicalDamage * 0.5f;

            GetAreaUnit(target.myTransform.position, 0.0f, skillValidAttackRange[0], EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate (ClUnit unit, float dist)
            {
                if (unit != target)
                    unit.TakePhysicalDamage(damage, this);
            });
        }

        // SKILL_2 GLOW IN THE DARK
        else if (projectile.param == 200)
        {
            target.TakePhysicalDamage(projectile.PhysicalDamage, this);
            // The projectile object is destroyed after dealing its damage so it stops flying after
            // its first hit.
            Object.Destroy(projectile.gameObject);
        }
    }

    ////////////////////////////////////////////////////////////////////////////////
    // This change Orb's skin to black
    ////////////////////////////////////////////////////////////////////////////////
    public void ChangeBlackSuit()
    {
        // Replaces the material on skinnedMeshRenderer with blackMaterial.
        skinnedMeshRenderer.material = blackMaterial;
    }
}
