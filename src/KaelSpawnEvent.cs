/*
 * Keeps a static reference to this object and shows or hides it. Hiding deactivates the whole
 * hierarchy, then reactivates only this object, leaving its children off.
 */
using UnityEngine;

public class KaelSpawnEvent : MonoBehaviour {
	private static KaelSpawnEvent instance = null;
	
	// Use this for initialization
	void Start () {
		instance = this;
		HideKael();
	}
	
	public static KaelSpawnEvent Instance() {
		return instance;
	}
	
	public void SpawnKael() {
		gameObject.SetActiveRecursively(true);
	}
	
	public void HideKael() {
		gameObject.SetActiveRecursively(false);
		gameObject.active = true;
	}
}
