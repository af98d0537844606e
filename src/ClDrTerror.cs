/*
 * Drives the Dr Terror ranged champion. OnUpdate heals this team's turrets and nexus near it once
 * per second, and AnimEventSkill turns skill event codes into two thrown grenades, a mine and an
 * area blast. The grenades are direction projectiles aimed at skillGroundPos, and their effects
 * run in a DirectionProjectileReachedDestination callback when they stop. The mine stores its
 * damage on the projectile, and OnProjectileCollision applies it together with a slow.
 * OnStartSkill makes the mine skill start from the caster's own position.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClDrTerror : ClChampRanged
{
    // Runtime variable
    [System.NonSerialized] float scientistTick = 0;

    ////////////////////////////////////////////////////////////////////////////////
    // This method is called for caching
    ////////////////////////////////////////////////////////////////////////////////
    ClDrTerror()
    {
        unitID = EUnitID.UIDC_DrTerror;
    }

    ////////////////////////////////////////////////////////////////////////////////
    // This method is called each frame by engine
    // 1 second - Allied turret HP recover
    ////////////////////////////////////////////////////////////////////////////////
    public override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);

        // Check turret HP recover per 1 second tick
        scientistTick += deltaTime;
        // Frame time accumulates until it passes 1 second. Subtracting 1 instead of resetting
        // keeps the remainder, so 1.02 leaves 0.02, and at most one heal happens per frame.
        if(scientistTick > 1f)
        {
            // Stays null for a team other than blue or red, which skips the turret loop.
            List<ClUnit> lstTurret = null;

            if (teamType == ETeamType.TT_BLUE)
                lstTurret = game.listTurretTeamBlue;
            else if (teamType == ETeamType.TT_RED)
                lstTurret = game.listTurretTeamRed;

            if(lstTurret != null)
            {
                foreach (ClUnit unit in lstTurret)
                {
                    if (unit.unitState == EUnitState.US_DEAD)
                        continue;

                    // 3D distance under 8 units, compared as a squared value (64) to avoid a
                    // square root.
                    if ((unit.myTransform.position - myTransform.position).sqrMagnitude < (8f * 8f))
                    {
                        // Heals 0.2% of max HP per second, which is 4 HP for a 2000-HP turret, and
                        // plays the attribute effect raised by the unit's height.
                        unit.RecoverHp(unit.HPMax * 0.002f);
                        Vector3 pos = attributeEffectPos;
                        pos.y += unit.unitHeight;
                        ParticleHelper.StartParticleEffect(unit.myTransform, attributeEffect, pos);
                    }
                }
            }

            // The nexus gets the same heal under the same range rule.
            ClUnit nexus = (teamType == ETeamType.TT_BLUE) ? game.blueNexus : game.redNexus;
            if(nexus != null && nexus.unitState != EUnitState.US_DEAD)
            {
                if ((nexus.myTransform.position - myTransform.position).sqrMagnitude < (8f * 8f))
                {
                    nexus.RecoverHp(nexus.HPMax * 0.002f);
                    Vector3 pos = attributeEffectPos;
                    pos.y += nexus.unitHeight;
                    ParticleHelper.StartParticleEffect(nexus.myTransform, attributeEffect, pos);
                }
            }

            scientistTick -= 1f;
        }
    }

    ////////////////////////////////////////////////////////////////////////////////
    // This method is called by skill animation Event
    ////////////////////////////////////////////////////////////////////////////////
    public override void AnimEventSkill(int param)
    {
        base.AnimEventSkill(param);

        // SKILL_1 EMP_GRENADE
        if (param == 100)
        {
            Vector3 spawnPos = myTransform.position;
            // The grenade is thrown from half the unit's height.
            spawnPos.y += unitHeight * 0.5f;

            // Direction and range are measured from the caster's base position, so the flight
            // length equals the distance to skillGroundPos.
            Vector3 direction = skillGroundPos - myTransform.position;

            ClProjectile p = game.SpawnDirectionProjectile(
                "effect/Dr terror/EMP grenade/EMP grenade projectile", this, spawnPos, direction.normalized,
                (int)GetProjectileLayer(), false);
            p.flyingMaxDistance = direction.magnitude;
            p.param = 100;
            // Effects run when the projectile reaches its maximum distance, and damage and AP are
            // read at that moment rather than at throw time.
            p.DirectionProjectileReachedDestination +=
            delegate (ClProjectile projectile)
            {
                // Apply skill effect
                ParticleHelper.StartParticleEffect(null, skillEffect[0], skillEffectPos[0] + projectile.myTransform.position);

                // Damage area
                float[] damage = { 120, 160, 200, 240 };
                // Level 3 with curAP 100 gives 200 + 50 = 250 magical damage to each opposing or
                // neutral unit within skillValidAttackRange[0] of the landing point.
                float magicalDamage = damage[arraySkillStatus[0].level - 1] + 0.5f * curAP;
                GetAreaUnit(projectile.myTransform.position, 0.0f, skillValidAttackRange[0], EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate (ClUnit unit, float dist)
                {
                    unit.TakeMagicalDamage(magicalDamage, this);
                });
            };
        }

        // SKILL_2 BLINDING_SMOKE
        else if(param == 200)
        {
            Vector3 spawnPos = myTransform.position;
            spawnPos.y += unitHeight * 0.5f;

            Vector3 direction = skillGroundPos - myTransform.position;

            ClProjectile p = game.SpawnDirectionProjectile(
                "effect/Dr terror/smoke grenade/Dr terror smoke grenade projectile", this, spawnPos, direction.normalized,
                (int)GetProjectileLayer(), false);
            p.flyingMaxDistance = direction.magnitude;
            p.param = 200;
            p.DirectionProjectileReachedDestination +=
            delegate (ClProjectile projectile)
            {
                // Apply skill effect
                ParticleHelper.StartParticleEffect(null, skillEffect[1], skillEffectPos[1] + projectile.myTransform.position);

                // Damage area & make debuff
                float[] damage = { 70, 100, 130, 160 };
                // Level 1 with curAP 100 gives 70 + 30 = 100 magical damage, plus a blind debuff
                // on each unit hit.
                float magicalDamage = damage[arraySkillStatus[1].level - 1] + 0.3f * curAP;
                GetAreaUnit(projectile.myTransform.position, 0.0f, skillValidAttackRange[1], EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate (ClUnit unit, float dist)
                {
                    unit.TakeMagicalDamage(magicalDamage, this);
                    unit.MakeDebuff(EUnitDebuffType.UDB_BLIND, ID, 0, 0, 3f, 0f);
                });
            };
        }

        // SKILL_3 MINE
        else if(param == 300)
        {
            float[] damage = { 100, 140, 180, 220 };

            // The mine is placed 0.4 units along world +z from the caster.
            ClProjectile p = game.SpawnMineProjectile("effect/Dr terror/land mine/mine", this,
                myTransform.position + new Vector3(0f, 0f, 0.4f), (int)GetProjectileLayer());
            p.ownerID = ID;
            p.param = 300;
            // Damage is fixed at placement from level and AP, and OnProjectileCollision reads it
            // back.
            p.MagicalDamage = damage[arraySkillStatus[2].level - 1] + 0.3f * curAP;
        }

        // SKILL_4 NERVE_GAS
        else if (param == 400)
        {
            // Only three levels exist here, so skill index 3 must be at level 1 to 3; level 2 with
            // curAP 50 gives 300 + 40 = 340.
            float[] damage = { 150, 300, 450 };
            float magicalDamage = damage[arraySkillStatus[3].level - 1] + 0.8f * curAP;
            GetAreaUnit(myTransform.position, 0.0f, skillValidAttackRange[3], EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate (ClUnit unit, float dist)
            {
                unit.TakeMagicalDamage(magicalDamage, this);
                unit.MakeDebuff(EUnitDebuffType.UDB_DECREASE_MOVE, ID, 0, 0, 1f, 0.5f);
            });
        }
    }

    ////////////////////////////////////////////////////////////////////////////////
    // This method is when projectile hit this unit
    // MINE
    ////////////////////////////////////////////////////////////////////////////////
    public override void OnProjectileCollision(ClUnit unit, ClProjectile projectile, float damageDealt)
    {
        // Only mine hits (param 300) deal the stored damage and apply the slow.
        if(projectile.param == 300)
        {
            unit.TakeMagicalDamage(projectile.MagicalDamage, this);
            unit.MakeDebuff(EUnitDebuffType.UDB_DECREASE_MOVE, ID, 0, 0, 2f, 0.5f);
        }
    }

    ////////////////////////////////////////////////////////////////////////////////
    // This method is called by Event handler when user press skill key
    // SKILL_3 MINE - Skill executed by current location (temporary)
    ////////////////////////////////////////////////////////////////////////////////
    public override void OnStartSkill()
    {
        // Skill index 2, the mine, always uses the caster's position as its ground position.
        if (currentSkillID == 2)
        {
            skillGroundPos = myTransform.position;
        }


        base.OnStartSkill();
    }
}
