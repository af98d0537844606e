/*
 * Holds unit components and returns the GameObject of the first one whose unitID matches, or null
 * if none does.
 */
using UnityEngine;
using System.Collections.Generic;

public class CelUnitDB : MonoBehaviour
{
    public List<ClUnit> listUnitDB = new List<ClUnit>();

    public GameObject GetUnit(EUnitID uniID)
    {
        foreach( ClUnit unit in listUnitDB )
        {
            if( unit.unitID == uniID )
                return unit.gameObject;
        }
        return null;
    }
}
