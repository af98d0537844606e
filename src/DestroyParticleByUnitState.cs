/*
 * Destroys this particle object once its parent's unit dies, or, when shield is set, once the
 * parent champion's nanoshield HP drops below 1. The parent transform must carry a ClUnit.
 */
using UnityEngine;

public class DestroyParticleByUnitState : MonoBehaviour {
	public bool shield=false;
	ClUnit unit;
	ClChamp champ;
	// Use this for initialization
	void Start () {
		unit=(base.transform as Transform).parent.GetComponent<ClUnit>();
		champ=unit as ClChamp;
	}
	
	void FixedUpdate () {
		if(unit.unitState==EUnitState.US_DEAD){
			Destroy(gameObject);
		}else if(shield && champ!=null && champ.nanoshieldHP<1){
			Destroy(gameObject);
		}
			
	}
}
