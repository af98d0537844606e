/*
 * Heals units of both the blue and red teams inside the trigger by healAmount once per second,
 * with a healing particle at half each healed unit's height. Units of any other team in the list
 * are skipped. Trigger enter and exit events keep the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClWaterBeacon2 : MonoBehaviour {
	
	public float healAmount = 20f;
	
	private List<ClUnit> touchingUnits = new List<ClUnit>();
	
	
	// Use this for initialization
	void Start () {
		InvokeRepeating("DoHeal", 1f,1f);
	}
	
	private void DoHeal() {
		foreach (ClUnit unit in touchingUnits) {
			if (unit.teamType == ETeamType.TT_BLUE||unit.teamType == ETeamType.TT_RED) {
					ParticleHelper.StartParticleEffect(unit.myTransform, "effect/items effect/healing", new Vector3(0, unit.unitHeight*0.5f, 0));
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
