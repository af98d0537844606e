/*
 * Heals blue-team units standing inside this trigger. Enter and exit events keep a list of the
 * ClUnit components inside, and a repeating call, starting after one second, restores healAmount
 * HP to each blue unit in that list once per second.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClKaElBeacon : MonoBehaviour {
	
	public float healAmount = 20f;
	private List<ClUnit> touchingUnits = new List<ClUnit>();
	
	
	// Use this for initialization
	void Start () {
		InvokeRepeating("DoHeal", 1f,1f);
	}
	
	private void DoHeal() {
		foreach (ClUnit unit in touchingUnits) {
			if (unit.teamType == ETeamType.TT_BLUE) {
				unit.RecoverHp(healAmount, false);
			}
		}
		
	}
	
	
	void OnTriggerEnter(Collider other) {
		ClUnit unit = other.gameObject.GetComponent<ClUnit>();
		if (unit != null) {
			touchingUnits.Add(unit);
		}
	}
	
	void OnTriggerExit(Collider other) {
		touchingUnits.Remove(other.gameObject.GetComponent<ClUnit>());
	}
	
}
