/*
 * Drives the Count Stein champion on top of ClChamp. AnimEventSkill starts effects by param code,
 * and OnUpdate advances the timed state those events set. The fields carry that state between
 * calls: bAdamant and adamantTick hold the window in which normal hits are halved, and bJumpMove,
 * moveTick and moveStartPos hold the leap. listUltColID records the unit IDs already damaged by
 * projectile hits with param 0. OnUpdateStat grants a standing AD aura to nearby allies, while
 * ModifyIncomingDamage and OnProjectileCollision react to hits.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClCountStein : ClChamp
{
    // Runtime variable
    [System.NonSerialized] bool bAdamant = false;
    /// <summary>
    /// Seconds left in the Adamant window; event 300 sets it to 2 and OnUpdate counts it down.
    /// </summary>
    [System.NonSerialized] float adamantTick = 0;
    /// <summary>
    /// IDs of units already damaged by a param-0 projectile hit; it is cleared each time event 100
    /// spawns the weapon, so each unit takes that damage at most once between clears.
    /// </summary>
    [System.NonSerialized] List<int> listUltColID = new List<int>();

    [System.NonSerialized] bool bJumpMove = false;
    [System.NonSerialized] float moveTick = 0;
    [System.NonSerialized] Vector3 moveStartPos = new Vector3();
    /// <summary>
    /// Leap duration in seconds: the linear interpolation reaches moveTarget when moveTick passes
    /// 1.05.
    /// </summary>
    [System.NonSerialized] float moveEndTick = 1.05f;

    /// <summary>
    /// Static aura callback, so the same delegate is reused on every stat update. Allied champions
    /// gain 20 ADAdd; minions, ranged minions and summoned creatures gain 5; any other unit type
    /// gains nothing.
    /// </summary>
    static System.Action<ClUnit, float> fn = delegate (ClUnit unit, float dist)
    {
        if (unit.unitType == EUnitType.UT_CHAMP)
        {
            unit.ADAdd += 20f;
        }
        else if (unit.unitType == EUnitType.UT_MINION || unit.unitType == EUnitType.UT_MINION_RANGE || unit.unitType == EUnitType.UT_SUMMON_CREATURE)
        {
            unit.ADAdd += 5f;
        }
    };

    ////////////////////////////////////////////////////////////////////////////////
    // This method is called for caching
    ////////////////////////////////////////////////////////////////////////////////
    ClCountStein()
    {
        unitID = EUnitID.UIDC_CountStein;
    }

    ////////////////////////////////////////////////////////////////////////////////
    // This method is called each frame when calculating stat
    // Stein's PASSIVE
    ////////////////////////////////////////////////////////////////////////////////
    public override void OnUpdateStat(float deltaTime)
    {
        base.OnUpdateStat(deltaTime);

        // Runs after base.OnUpdateStat so the aura's additions land on the freshly computed stats;
        // it covers life units of this team within radius 20 of this unit.
        GetAreaUnit(myTransform.position, 0.0f, 20f, EUnitType.UT_LIFE, teamType, fn);
    }

    ////////////////////////////////////////////////////////////////////////////////
    // This method is called each frame by engine
    // Universal animation : Adamant, Jump move
    ////////////////////////////////////////////////////////////////////////////////
    public override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);

        // CSKO W ADAMANT
        if (bAdamant)
        {
            adamantTick -= deltaTime;
            // Once the countdown drops below zero, the halving in ModifyIncomingDamage stops; a
            // new event 300 restarts it at 2 seconds.
            if (adamantTick < 0)
                bAdamant = false;
        }

        // CSKO E JUMP
        // Jump *2 faster
        if (bJumpMove)
        {
            moveTick += deltaTime;
            // Fraction of the leap done: after 0.525 s of frames, lerpT is 0.5 and the unit stands
            // midway between moveStartPos and moveTarget.
            float lerpT = moveTick / moveEndTick;
            // Clamps the last frame so the unit lands exactly on moveTarget instead of
            // overshooting, then ends the leap.
            if (lerpT > 1.0f)
            {
                lerpT = 1.0f;
                bJumpMove = false;
            }

            // moveTarget is an inherited field set by event 500; the position is assigned every
            // frame, so movement applied earlier in the frame is overwritten during the leap.
            myTransform.position = moveStartPos + (moveTarget - moveStartPos) * lerpT;
        }
    }

    ////////////////////////////////////////////////////////////////////////////////
    // This method is when projectile hit this unit
    // CSKO R COLLISION
    ////////////////////////////////////////////////////////////////////////////////
    public override void OnProjectileCollision(ClUnit unit, ClProjectile projectile, float damageDealt)
    {
        // Damages each unit at most once between clears of listUltColID; a later param-0 hit on
        // the same unit before the next throw is ignored.
        if (projectile.param == 0)
        {
            bool bAlreadyHit = false;

            foreach (int colID in listUltColID)
            {
                if (unit.ID == colID)
                {
                    bAlreadyHit = true;
                    break;
                }
            }

            if (bAlreadyHit == false)
            {
                listUltColID.Add(unit.ID);

                // Physical damage is 90 plus 30% of current AD; curAD 100 gives 120.
                unit.TakePhysicalDamage(90f + 0.3f * curAD, this);
            }
        }
    }

    ////////////////////////////////////////////////////////////////////////////////
    // This method is called by Event handler when user press skill key
    // CSKO E JUMP
    ////////////////////////////////////////////////////////////////////////////////
    public override void OnStartSkill()
    {
        base.OnStartSkill();

        // Starting any skill cancels a leap still in progress and leaves the unit where the last
        // interpolation put it.
        bJumpMove = false;
    }

    ////////////////////////////////////////////////////////////////////////////////
    // This method is called when this unit takes damage
    // CSKO W ADAMANT
    ////////////////////////////////////////////////////////////////////////////////
    public override float ModifyIncomingDamage(float damage, ClUnit attacker, EBaseAttackType damageType)
    {
        // During Adamant only UAT_NORMAL_HIT damage is halved, so 100 becomes 50; every other
        // damage type passes through unchanged.
        if (bAdamant && damageType == EBaseAttackType.UAT_NORMAL_HIT)
            return damage * 0.5f;

        return damage;
    }

    ////////////////////////////////////////////////////////////////////////////////
    // This method is called by skill animation Event
    ////////////////////////////////////////////////////////////////////////////////
    public override void AnimEventSkill(int param)
    {
        base.AnimEventSkill(param);

        // CSKO Q
        if(param == 100)
        {
            Transform t = ClGlobal.FindChild(myTransform, "Dummy01");
            int layer = (int)GetProjectileLayer();

            // Cleared before the weapon spawns so that units hit by a previous throw can be hit
            // again.
            listUltColID.Clear();

            ClProjectile p = game.SpawnDirectionProjectile("item/projectile/stein_weapon", this, t.position, skillDirection, layer, false);
            p.ownerID = ID;
            // The weapon stops after 12 units of travel along skillDirection, starting from the
            // Dummy01 child's position.
            p.flyingMaxDistance = 12f;
        }

        // CSKO W ADAMANT
        else if(param == 200)
        {
            // Opposing and neutral life units within 2.5 of this unit take 80 plus 30% of AP as
            // magical damage and receive a movement-decrease debuff.
            GetAreaUnit(myTransform.position, 0.0f, 2.5f, EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate (ClUnit unit, float dist)
            {
                unit.TakeMagicalDamage(80f + 0.3f * curAP, this);
                unit.MakeDebuff(EUnitDebuffType.UDB_DECREASE_MOVE, ID, 0, 0, 3f, 0.8f);
            });
        }

        else if(param == 300)
        {
            // Opens the 2-second window in which normal hits are halved.
            bAdamant = true;
            adamantTick = 2f;
        }

        // CSKO E JUMP
        else if (param == 400)
        {
            MakeBuff(EUnitBuffType.UB_INCREASE_AD, ID, 0, 0, 6f, 1.3f);
            MakeBuff(EUnitBuffType.UB_INCREASE_ATTACK_SPEED, ID, 0, 0, 6f, 1.3f);
        }

        else if (param == 500)
        {
            bJumpMove = true;
            moveTick = 0f;
            moveStartPos = myTransform.position;
            // Aims 99% of the way to skillGroundPos; from (0,0,0) toward (10,0,0) the target is
            // (9.9,0,0).
            moveTarget = myTransform.position + (skillGroundPos - myTransform.position) * 0.99f;
        }

        else if (param == 501)
        {
            // Landing ends the leap even if the interpolation has not finished, so the unit stays
            // where this event finds it.
            bJumpMove = false;
            GetAreaUnit(myTransform.position, 0.0f, 5f, EUnitType.UT_LIFE, OppositeTeamAndNeutral, delegate (ClUnit unit, float dist)
            {
                // With curAD 100 and curAP 50, each opposing or neutral unit within 5 takes 100 +
                // 80 + 20 = 200 magical damage.
                unit.TakeMagicalDamage(100f + 0.8f * curAD + 0.4f * curAP, this);
                unit.MakeDebuff(EUnitDebuffType.UDB_AIRBORNE, ID, 0, 0, 13f, 0f);
            });
        }

        // CSKO R FINALE
        else if(param == 600)
        {
            // Same-team life units within 12 receive armor and move-speed buffs.
            GetAreaUnit(myTransform.position, 0.0f, 12f, EUnitType.UT_LIFE, teamType, delegate (ClUnit unit, float dist)
            {
                unit.MakeBuff(EUnitBuffType.UB_INCREASE_ARMOR, ID, 0, 0, 3f, 0.3f);
                unit.MakeBuff(EUnitBuffType.UB_INCREASE_MOVE, ID, 0, 0, 3f, 0.3f);
            });
        }
    }
}
