/*
 * Deals voidDamage true damage to blue units inside the trigger about every 0.9 seconds, using a
 * list kept by enter and exit events.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClVoidPortal : MonoBehaviour {
	
	public float voidDamage = 100.0f;
	private List<ClUnit> touchingUnits = new List<ClUnit>();
	private bool needToClear = true;
	
	// Use this for initialization
	void Start () {
		InvokeRepeating("DoDamage", 1f, 0.9f);
	}
	
	private void DoDamage() {
		// The first tick, and every tick while the match waits to start, empties the list and
		// deals no damage. This drops units recorded before play began, and they are not re-added
		// until they enter again.
		if (ClGame.Instance().isWaitForStart || needToClear) {
			touchingUnits.Clear();		
			needToClear = false;
			return;
		}
		
		foreach (ClUnit unit in touchingUnits) {
			if (unit.teamType == ETeamType.TT_BLUE) {
				unit.TakeTrueDamage(voidDamage, null, false);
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
