/*
 * Applies a lingering damage zone. Enemies of the owner that enter the trigger get an entry in
 * listRadiantInfo and lose it on exit. Each frame Update ticks magic damage on every tracked
 * target that still exists. Owner and targets are looked up by ID in game.dicUnits, and the object
 * destroys itself once lifeTime runs out.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClGroundEffect_RadiantBlade : ClGroundEffect
{

	public float dmg_delay_reset;
	public float dmg;
	public List<RadiantEffectInfo> listRadiantInfo = new List<RadiantEffectInfo> ();
	public int ownerID;

	void Update ()
	{
		float deltaTime;

		// The last frame is clipped to the remaining lifeTime, e.g. 0.01 left with a 0.02 frame
		// advances the timers by only 0.01.
		if (lifeTime - Time.deltaTime <= 0) {
			deltaTime = lifeTime;
			lifeTime = 0;
		} else {
			lifeTime -= Time.deltaTime;
			deltaTime = Time.deltaTime;
		}

		ClUnit owner;
		game.dicUnits.TryGetValue (ownerID, out owner);
			
		foreach (RadiantEffectInfo radi in listRadiantInfo) {
			
			ClUnit target;
			game.dicUnits.TryGetValue (radi.targetID, out target);
			if (target) {
				
				radi.total_time += deltaTime;
				// A target that stays 4 seconds in total is stunned once per entry; leaving and
				// re-entering creates a new entry with its timer back at zero.
				if (radi.total_time >= 4f && !radi.bStunAdded) {
					radi.bStunAdded = true;
					target.MakeDebuff (EUnitDebuffType.UDB_STUN, ownerID, 0, 0, 2, 2, 0, 0);
				}
				
				radi.dmg_delay -= deltaTime;
				// A long frame can fire several ticks: with dmg_delay_reset 0.5, delay 0.1 and a
				// 0.7 frame, the delay goes -0.6, -0.1, 0.4, dealing two hits.
				while (radi.dmg_delay <= 0) {
					radi.dmg_delay += dmg_delay_reset;
					target.TakeMagicalDamage (dmg, owner);
				}
				
			}
		}

		if (lifeTime <= 0) {
			Destroy (this.gameObject);
		}

	}
	
	public override void OnTriggerEnter (Collider other)
	{
		ClUnit parent;
		game.dicUnits.TryGetValue (ownerID, out parent);

		GameObject obj = other.gameObject;
		ClUnit target = obj.GetComponent<ClUnit> ();
		if (parent == null || target == null || parent.teamType == target.teamType) {
			return;
		}
		
		if (target) {
				
			RadiantEffectInfo info = new RadiantEffectInfo ();
				
			info.targetID = target.ID;
			info.total_time = 0;
			// The first tick lands one full dmg_delay_reset after entering.
			info.dmg_delay = dmg_delay_reset;
			listRadiantInfo.Add (info);
		}
		
	}
	
	public override void OnTriggerExit (Collider other)
	{

		ClUnit parent;
		game.dicUnits.TryGetValue (ownerID, out parent);

		GameObject obj = other.gameObject;
		ClUnit target = obj.GetComponent<ClUnit> ();
		if (parent == null || target == null || parent.teamType == target.teamType) {
			return;
		}
		
		if (target) {
			for (int i = listRadiantInfo.Count - 1; i >= 0; i--) {
				RadiantEffectInfo info = (RadiantEffectInfo)listRadiantInfo [i];
				if (info.targetID == target.ID) {
					listRadiantInfo.Remove (info);
				}
			}
		}
	}
	
	public override void OnTriggerStay (Collider other)
	{
	}
}
