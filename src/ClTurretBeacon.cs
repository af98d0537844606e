/*
 * A turret whose death first deals each linked turret true damage equal to that turret's current
 * HP, then runs the base death.
 */
using UnityEngine;

public class ClTurretBeacon : ClTurret {

	public ClTurret[] turrets;
	
    public ClTurretBeacon() {
    }
	
	public override void OnDeath(ClUnit attacker)
	{
		foreach(ClTurret turret in turrets)
		{
			turret.TakeTrueDamage(turret.HP, attacker);
		}
		
		base.OnDeath(attacker);
	}
}
