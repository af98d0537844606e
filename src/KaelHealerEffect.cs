/*
 * Keeps the most recently started instance behind a static accessor and switches a set of particle
 * objects on or off together; they start hidden.
 */
using UnityEngine;

public class KaelHealerEffect : MonoBehaviour {
	private static KaelHealerEffect instance = null;
	public GameObject[] particleObject;
	
	// Use this for initialization
	void Start () {
		instance = this;
		HideEffect();
	}
	
	public static KaelHealerEffect Instance() {
		return instance;
	}
	
	public void HideEffect() {
		foreach (GameObject obj in particleObject) {
			obj.SetActiveRecursively(false);
		}
	}
	
	public void ShowEffect() {
		foreach (GameObject obj in particleObject) {
			obj.SetActiveRecursively(true);
		}
	}
}
