/*
 * Every delay seconds, starting one delay after Start, plays the explosion effect one unit above
 * the trap and deals 60 magical damage to each blue champion in touchingUnits, the units whose
 * colliders are inside the trigger.
 */
using UnityEngine;
using System.Collections.Generic;



public class ClFireTrap : MonoBehaviour
{
	public GameObject explosionEffect;
	public float delay = 5.0f;
	private Vector3 myPosition;
	private List<ClUnit> touchingUnits = new List<ClUnit>();

	void Start ()
	{
		myPosition = transform.position;
		myPosition.y += 1;
		InvokeRepeating("SpawnExplosion", delay, delay);
	}
	
	void SpawnExplosion()
	{
		ParticleHelper.StartParticleEffect(null, explosionEffect, myPosition);
		foreach( ClUnit unit in touchingUnits )
		{
			if( unit != null && unit.teamType == ETeamType.TT_BLUE && unit.unitType == EUnitType.UT_CHAMP )
			{
				unit.TakeMagicalDamage(60f, null, true);
			}
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		ClUnit unitCompleteSource = other.gameObject.GetComponent<ClUnit>();
		if( unitCompleteSource != null )
			touchingUnits.Add(unitCompleteSource);
	}
	
	void OnTriggerExit(Collider other)
	{
		touchingUnits.Remove(other.gameObject.GetComponent<ClUnit>());
	}
}
