/*
 * A turret variant whose projectile hits apply a true-damage DoT debuff and whose targeting
 * spreads that debuff. Its stats match the base turret. Each sight check prefers the nearest enemy
 * in range that lacks the DoT, and only falls back to the nearest enemy overall when every enemy
 * in range is already poisoned.
 */
using UnityEngine;

public class ClPoisonTurret : ClTurret
{
    public int poisonTimeSec = 3;
    public float poisonRatio = 0.25f;

    public ClPoisonTurret()
    {
        unitID			= EUnitID.UIDT_PoisonTurret;
        HPMax				= 2500f;
        SPType				= ESubPointType.SPT_NONE;
        SPMax				= 0.0f;
        AD					= 164.0f;
        attackSpeed			= 1.083f;
        HPRegen				= 0.0f;
        SPRegen				= 0.0f;
        armor				= 203.0f;
        magicResist			= 253.0f;
        attackRange			= 8.0f;
        moveSpeed			= 0.0f;
        responseRange		= 8.0f;
        giveGold			= 50.0f;
        giveExp				= 100;
        HP					= HPMax;      
        SP					= SPMax;
        hpBarPrefabBaseName = "TurretHpBar_";
    }

    public override void Start()
    {
        base.Start();
    }

    public override void OnProjectileCollision(ClUnit target, ClProjectile projectile, float damageDealt)
    {
        // The damageDealt argument is not used. The debuff value passed is curAD * poisonRatio,
        // for example 164 * 0.25 = 41 at the base AD.
        target.MakeDebuff(EUnitDebuffType.UDB_DOT_TRUE_DAMAGE, ID, 3, 0, 1f, 1f, curAD * poisonRatio, 0 );
    }
	
    protected override void CheckSight()
    {
	    System.Collections.Generic.List<ClUnit>	units;
		    
	    // Blue turrets scan the red sight list and red turrets scan the blue one. Any other team
	    // returns before the target or the selection circle is touched.
	    if(teamType == ETeamType.TT_BLUE)
		    units = game.listSightTeamRed;
	    else if(teamType == ETeamType.TT_RED)
		    units = game.listSightTeamBlue;
	    else
		    return;
		    
	    float	min_dist	= float.MaxValue;
	    ClUnit	min_unit	= null;	
	     
	    float min_dist_nodebuff = float.MaxValue;
	    ClUnit min_unit_nodebuff = null;	

	    foreach(ClUnit unit in units)
	    {
		    if(unit.unitState == EUnitState.US_DEAD || unit.unitState == EUnitState.US_DONT)
			    continue;

		    if(unit.myTransform == null)
		    {
				    continue;
		    }		
		    // The distance is measured edge to edge: the distance between centres minus both
		    // radii. Example: centres 9 apart with radii 0.5 and 1 give 7.5, which is inside the
		    // responseRange of 8.
		    float dist			= (unit.myTransform.position - myTransform.position).magnitude - unitRadius - unit.unitRadius;

		    if( dist < responseRange )
		    {
			    if(dist < min_dist)
			    {
				    min_dist	= dist;
				    min_unit	= unit;
			    }
			    
			    // An unpoisoned candidate is tracked separately, so it wins even over a closer
			    // poisoned unit. Example: poisoned at 2 and unpoisoned at 6 targets the one at 6.
			    if(unit.FindDebuffByType(EUnitDebuffType.UDB_DOT_TRUE_DAMAGE) == null && dist < min_dist_nodebuff)
			    {
				    min_dist_nodebuff	= dist;
				    min_unit_nodebuff	= unit;				    
			    }
		    }
	    }
	    
	    if(min_unit_nodebuff != null)
	    {
		    // EVT_TARGET_LOST is sent before the new EVT_SEE_TARGET only when the turret switches
		    // to an unpoisoned unit. The poisoned fallback sends only EVT_SEE_TARGET.
		    controller.SendEvent(EEventType.EVT_TARGET_LOST, EventArgs.none );
		    turretTargetUnit	= min_unit_nodebuff;
		    controller.SendEvent(EEventType.EVT_SEE_TARGET, new AttackEventArgs(turretTargetUnit));
	    }	
	    else if(min_unit != null)
	    {
		    turretTargetUnit	= min_unit;
		    controller.SendEvent(EEventType.EVT_SEE_TARGET, new AttackEventArgs(turretTargetUnit));
	    }	    
	    else
	    {
		    turretTargetUnit	= null;
	    }
	    
	    DrawSelectionCircle();
    }	
}
