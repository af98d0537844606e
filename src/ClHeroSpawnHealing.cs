/*
 * Passes its trigger enter, stay and exit callbacks to the ClHeroSpawnManager on the parent
 * object, found once in Start.
 */
using UnityEngine;

public class ClHeroSpawnHealing : MonoBehaviour {
	ClHeroSpawnManager heroSpawnManager;
	
	// Use this for initialization
	void Start () {
		heroSpawnManager = transform.parent.GetComponent<ClHeroSpawnManager>();
	}
	
	void OnTriggerEnter(Collider other) {
		heroSpawnManager.HealingTriggerEnter(other);
	}

	void OnTriggerStay(Collider other) {
		heroSpawnManager.HealingTriggerStay(other);
	}

	void OnTriggerExit(Collider other) {
		heroSpawnManager.HealingTriggerExit(other);
	}
}
