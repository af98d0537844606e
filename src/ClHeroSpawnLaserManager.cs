using UnityEngine;
using System.Collections.Generic;

public class ClHeroSpawnLaserManager : MonoBehaviour {
	public AudioClip flyingSound;
	
	List<ClHeroSpawnLaser> listHeroSpawnLaser = new List<ClHeroSpawnLaser>(); 
	
	// Use this for initialization
	void Start () {
		// Every direct child is expected to carry a ClHeroSpawnLaser.
		foreach (Transform child in transform) {
			ClHeroSpawnLaser script = child.GetComponent<ClHeroSpawnLaser>();
			listHeroSpawnLaser.Add(script);
		}
		
		audio.clip = flyingSound;
	}
	
	public void FireLaser(Transform target) {
		foreach (ClHeroSpawnLaser script in listHeroSpawnLaser) {
			// If one laser already tracks the target, the method returns before any laser is
			// retargeted and the sound does not start.
			if (script.HaveTarget(target) == true) {
				return;
			}
		}
		
		foreach (ClHeroSpawnLaser script in listHeroSpawnLaser) {
			script.FireLaser(target);
		}

		// The sound is started only when it is not already playing, so repeated calls do not
		// restart it.
		if (flyingSound && !audio.isPlaying) {
			audio.Play();
		}
	}
	
	public void StopLaser() {
		foreach (ClHeroSpawnLaser script in listHeroSpawnLaser) {
			script.StopLaserProcess();
		}
		
		audio.Stop();
	}
}
