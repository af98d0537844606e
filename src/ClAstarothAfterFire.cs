/*
 * Deals magical damage each second, starting one second after Start, to every blue-team unit
 * inside this object's trigger.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClAstarothAfterFire : MonoBehaviour {
	public float damage = 20f;

	List<ClUnit> touchingUnits = new List<ClUnit>();
	
	// Use this for initialization
	void Start () {
		InvokeRepeating( "DoDamage", 1, 1 );
	}

	void DoDamage()
	{
		foreach ( ClUnit unit in touchingUnits )
		{
			if ( unit.teamType == ETeamType.TT_BLUE )
			{
				unit.TakeMagicalDamage( damage, null, false );
			}
		}
	}

	void OnTriggerEnter( Collider other )
	{
		ClUnit unit = other.gameObject.GetComponent<ClUnit>();
		// Only colliders carrying a ClUnit are tracked, so the list never holds null entries.
		if ( unit != null )
		{
			touchingUnits.Add( unit );
		}
	}

	void OnTriggerExit( Collider other )
	{
		touchingUnits.Remove( other.gameObject.GetComponent<ClUnit>() );
	}
}
