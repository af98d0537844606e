/*
 * Holds a projectile's fire delay, plus a lifetime that Init copies from its TrailRenderer's trail
 * time.
 */
using UnityEngine;

public class ClHeroSpawnProjectile : MonoBehaviour
{
	[System.NonSerialized]
	public float lifeTime;
	
	public float fireDelayTime = 0.07f;
	
	public void Init()
	{
		TrailRenderer tr = GetComponent<TrailRenderer>();
		lifeTime = tr.time;
	}
}
