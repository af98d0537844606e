/*
 * Hurts blue champions that enter the trigger. It plays the hit clip, applies an airborne debuff
 * with 13 (6.5 × 2) as its fifth argument, and deals 20 physical damage.
 */
using UnityEngine;

public class ClSpikesTrap : MonoBehaviour {
	
	public AudioClip SpikeHitSound;
	
	void OnTriggerEnter(Collider other) {
		ClUnit unit = other.gameObject.GetComponent<ClUnit>();
		if (unit != null && unit.teamType == ETeamType.TT_BLUE && unit.unitType == EUnitType.UT_CHAMP)
		{
			audio.PlayOneShot(SpikeHitSound);
			unit.MakeDebuff(EUnitDebuffType.UDB_AIRBORNE, 0, 0, 0, 6.5f*2.0f, 0, 0, 0);
			unit.TakePhysicalDamage(20, null, true);
		}
	}
}
