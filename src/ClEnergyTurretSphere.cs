/*
 * Finds units around the turret with a physics sphere overlap and returns the ClUnit on each hit
 * collider. The layer mask is chosen from a team type, which is read from the parent ClUnit when
 * the caller does not give one.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClEnergyTurretSphere : MonoBehaviour
{
	public Transform myTransform;
	ClUnit unit;

	// Use this for initialization
	void Start()
	{
		Init();
	}

	public void Init()
	{
		myTransform = transform;
	}

	public List<ClUnit> GetUnitsInSphere(float radius)
	{
		// Requires the parent transform to carry a ClUnit, and requires Init to have run so that
		// myTransform is set.
		ClUnit myUnit = myTransform.parent.GetComponent<ClUnit>();

		return GetUnitsInSphere(radius, myUnit.teamType);
	}

	public List<ClUnit> GetUnitsInSphere(float radius, ETeamType teamType)
	{
		int layerMask = 0;

		if (teamType == ETeamType.TT_BLUE)
		{
			layerMask = 45 << 13;
		}
		else
		{
			layerMask = 53 << 12;
		}

		Collider[] nearUnits = Physics.OverlapSphere(myTransform.position, radius, layerMask);

		List<ClUnit> resultList = new List<ClUnit>();

		foreach (Collider unit in nearUnits)
		{
			// A collider with no ClUnit adds a null entry, so callers must skip nulls.
			resultList.Add(unit.gameObject.GetComponent<ClUnit>());
		}

		return resultList;
	}
}
