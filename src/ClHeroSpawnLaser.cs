/*
 * Fires a stream of projectiles at one target. FireLaser stops any running stream, stores the
 * target and its unitHeight, then starts a coroutine. The coroutine spawns and tweens a projectile
 * every fireDelayTime until the target is cleared or destroyed.
 */
using UnityEngine;
using System.Collections;

public class ClHeroSpawnLaser : MonoBehaviour {
	Transform myTransform;
	
	Transform target = null;
	float targetHeight;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
	}
	
	public void FireLaser(Transform targetTransform) {
		StopAllCoroutines();
		
		target = targetTransform;
		ClUnit target_script = target.GetComponent<ClUnit>();
		targetHeight = target_script.unitHeight;
		
		StartCoroutine(LaserProcess());
	}
	
	public bool HaveTarget(Transform targetTransform) {
		if (target == targetTransform) {
			return true;
		} else {
			return false;
		}
	}
	
	IEnumerator LaserProcess() {
		// Waits one frame before the first shot.
		yield return null;
		
		while (target != null) {
			GameObject laserProjectile = (GameObject)Instantiate(Resources.Load("Material/HeroSpawnProjectile"), myTransform.position, Quaternion.identity);
			ClHeroSpawnProjectile heroSpawnProjectile = laserProjectile.GetComponent<ClHeroSpawnProjectile>();
			heroSpawnProjectile.Init();
			float lifeTime = heroSpawnProjectile.lifeTime;

			Vector3 targetPos = target.position;
			// Aims at half the unit's height, measured from y 0 and not from the target's own y.
			targetPos.y = targetHeight * 0.5f;

			Hashtable tweenHash = new Hashtable();
			tweenHash.Add("position", targetPos);
			tweenHash.Add("time", lifeTime);
			tweenHash.Add("easetype", iTween.EaseType.easeOutExpo);
			tweenHash.Add("loop", iTween.LoopType.none);
					
			iTween.MoveTo(laserProjectile, tweenHash);

			yield return new WaitForSeconds(heroSpawnProjectile.fireDelayTime);
		}
	}
	
	public void StopLaserProcess() {
		target = null;
		StopAllCoroutines();
	}
}
