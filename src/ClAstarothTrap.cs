/*
 * Every delay seconds, drops a fireball on a random point near the controlled unit. A warning
 * effect marks the spot, and a projectile falls from a height it covers in warningTime. On
 * landing, it damages nearby blue units, plays the explosion and after effects, and shakes the
 * camera for one second.
 */
using UnityEngine;

public class ClAstarothTrap : MonoBehaviour {
	public float delay = 5f;
	public float warningTime = 3f;
	public float damage = 100f;
	public float damageRadius = 3f;
	
	public GameObject warningEffect = null;
	public GameObject fireballProjectile = null;
	public GameObject explosionEffect = null;
	public GameObject afterEffect = null;
	
	ClGame game = null;
	ClCamera gameCamera = null;
	
	float projectileSpeed = 0;
	
	// Use this for initialization
	void Start ()
	{
		// Without a projectile prefab the trap stays idle, and game and camera are never looked
		// up.
		if ( fireballProjectile != null )
		{
			game = GameObject.FindWithTag("GameManager").GetComponent<ClGame>();
			gameCamera = ( ClCamera.Instance() ).camera.GetComponent<ClCamera>();
			
			ClProjectile proj = fireballProjectile.GetComponent<ClProjectile>();
			projectileSpeed = proj.flyingSpeed;
			
			InvokeRepeating( "SpawnFireball", delay, delay );
		}
	}
	
	void SpawnFireball()
	{
		if ( game.currentControlUnit == null )
		{
			return;
		}
		
		Vector3 targetPosition = game.currentControlUnit.myTransform.position;
		
		// Offset of up to 4 units, mapped onto x and z; y is then flattened to ground level.
		Vector2 randOffset = Random.insideUnitCircle * 4;
		targetPosition.x += randOffset.x;
		targetPosition.z += randOffset.y;
		targetPosition.y = 0;
		
		ParticleHelper.StartParticleEffect( null, warningEffect, targetPosition );
		
		// Spawn height matching the warning: speed 10 with warningTime 3 starts the fireball 30
		// units up.
		float distY = projectileSpeed * warningTime;
		
		ClProjectile projectile = game.SpawnDirectionProjectile( fireballProjectile, null, targetPosition + new Vector3(0,distY,0), -Vector3.up, 0, false );
		projectile.flyingMaxDistance = distY;
		
		projectile.DirectionProjectileReachedDestination += ( ClProjectile p ) =>
		{
			foreach ( ClUnit unit in game.listUnitTeamBlue )
			{
				// Measured to the unit's edge, so larger units are hit from farther away.
				float dist = (unit.myTransform.position - targetPosition).magnitude - unit.unitRadius;
				if ( dist < damageRadius )
				{
					unit.TakeMagicalDamage( damage, null, false );
				}
			}
			
			ParticleHelper.StartParticleEffect( null, explosionEffect, targetPosition );
			ParticleHelper.StartParticleEffect( null, afterEffect, targetPosition );
			
			gameCamera.CameraShakeOn();
			
			Invoke( "StopCameraShake", 1.0f );
		};
	}
	
	void StopCameraShake()
	{
		gameCamera.CameraShakeOff();
	}
}
