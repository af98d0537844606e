/*
 * Moves a fired projectile and resolves its hits for six target modes. A Start…Process method
 * launches the movement coroutine for the mode, and OnCollisionEnter routes each physics hit to
 * the handler for the current targetType. targetType, ownerID, targetID or targetVec and the
 * damage fields must therefore be set before the process starts. Handlers look up owner and target
 * in game.dicUnits by ID each time, report hits through the owner's OnProjectileCollision, and
 * spawn the explosion effect and sound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class ProjectileInfo
{
	public string prefabName;
	public string bipName;
	public Vector3 firePos;
}

public class ClProjectile : MonoBehaviour
{
	/// <summary>
	/// Raised only by MoveDirectionProjectile, once the flight ends and just before the object is
	/// destroyed.
	/// </summary>
	public delegate void ProjectileCallback (ClProjectile projectile);

	public event ProjectileCallback DirectionProjectileReachedDestination;

	[System.NonSerialized]
	public ClGame game;
	[System.NonSerialized]
	public int ownerID;
	public GameObject explosionEffect;
	public AudioClip flyingSound;
	public AudioClip explosionSound;

	/// <summary>
	/// Filters passed to GetAreaUnit when a ground projectile lands, together with
	/// GroundProjectil_Area.
	/// </summary>
	public EUnitType GroundProjectil_UnitType = EUnitType.UT_ALL;
	public ETeamType GroundProjectil_TeamType = ETeamType.TT_ALL;

	[System.NonSerialized]
	public float PhysicalDamage;
	[System.NonSerialized]
	public float MagicalDamage;

    public int param;

	[System.NonSerialized]
	public EProjectileTargetType targetType;
	[System.NonSerialized]
	public int targetID;
	[System.NonSerialized]
	public Vector3 targetVec;
	public float GroundProjectil_Area;

	public Transform myTransform;

	public bool localRotation;
	public EProjectileRotationType localRotateType;
	public Vector3 localRotateCustomAxis = new Vector3 (0, 1, 0);
	/// <summary>
	/// GetRotationValue scales this by deltaTime and a further 1000, so 750 at 60 fps adds 12500
	/// degrees per step.
	/// </summary>
	public float localRotateSpeed = 750;
	[System.NonSerialized]
	public float localRotateAngle;

	public float flyingSpeed = 12;
	/// <summary>
	/// Full horizontal range of a lobbed arc, and travel length of a direction projectile.
	/// </summary>
	[System.NonSerialized]
	public float flyingMaxDistance;

	public float parabolaRotationSpeed = 10;

	[System.NonSerialized]
	public bool isBaseAttack;
	
	//Critical, Miss
	[System.NonSerialized]
	public bool isCrit;
	[System.NonSerialized]
	public bool isMiss;

	/// <summary>
	/// IDs of units a mine projectile has already hit, so each unit triggers it at most once.
	/// </summary>
	[System.NonSerialized]
	private List<int> listColID = new List<int> ();
	[System.NonSerialized]
	public float lobHeight;

	// Use this for initialization
	public void Start ()
	{
		myTransform = transform;
		if (flyingSound) {
			audio.PlayOneShot (flyingSound);
		}
	}
	
	//CollisionEnter
	void OnCollisionEnter (Collision collision)
	{
		// Any targetType not listed here ignores the collision.
		if (targetType == EProjectileTargetType.PTT_UNIT) {
			OnCollisionEnter_UnitProjectile(ref collision);
		} else if (targetType == EProjectileTargetType.PTT_GROUND) {
			OnCollisionEnter_GroundProjectile(ref collision);
		} else if (targetType == EProjectileTargetType.PTT_DIRECTION) {
			OnCollisionEnter_DirectionProjectile(ref collision);
		} else if (targetType == EProjectileTargetType.PTT_FOLLOW_PARENT) {
			OnCollisionEnter_FollowProjectile(ref collision);
		} else if (targetType == EProjectileTargetType.PTT_MINE) {
			OnCollisionEnter_MineProjectile(ref collision);
		} else if (targetType == EProjectileTargetType.PTT_PARABOLA) {
			OnCollisionEnter_ParabolaProjectile(ref collision);
		}
	}

	private float GetRotationValue ()
	{
		return localRotateSpeed * Time.deltaTime * 1000.0f;
	}

	private float GetSpeedValue ()
	{
		return flyingSpeed * Time.deltaTime;
	}

	//--------------------------------------------------------------------------------------------------------------------

	public void StartUnitTargetProjectileProcess ()
	{
		StartCoroutine (MoveUnitTargetProjectile ());
	}

	IEnumerator MoveUnitTargetProjectile ()
	{
        yield return null;    //Wait for another player's local transform.rotation
        
		ClUnit target = null;
		game.dicUnits.TryGetValue(targetID, out target);
		while (true) {
			yield return new WaitForSeconds (0.005f);
			
			// A destroyed Unity object compares equal to null, so a dead target ends the flight
			// and removes the projectile after 0.1 s.
			if (target == null) {
				Destroy (gameObject, 0.1f);
				break;
			}
			
			Vector3 target_pos = target.myTransform.position;
			// Aims at half the unit's height rather than its feet.
			target_pos.y += target.unitHeight *.5f;
			Vector3 dir = target_pos - myTransform.position;
			
			float speedValue = GetSpeedValue ();
			
			if (lobHeight == 0) {
				// Straight homing re-aims every step and moves flyingSpeed * deltaTime toward the
				// target.
				myTransform.position += dir.normalized * speedValue;
			} else {
				
				// Lobbed flight works on horizontal distance only and recomputes the height from
				// it.
				dir = new Vector3(target_pos.x, 0, target_pos.z) - new Vector3(myTransform.position.x, 0, myTransform.position.z);

				Vector3 dirNormalized = dir.normalized;
				
				// t runs from 1 at flyingMaxDistance to -1 at the target; with flyingMaxDistance
				// 10, 5 units left gives t = 0 and the full lobHeight, while 10 units left gives t
				// = 1 and height 0 above the aim point.
				float t = (dir.magnitude / flyingMaxDistance) * 2 - 1;
				
				// Mathf.Max keeps the height at the aim point while the projectile is farther than
				// flyingMaxDistance, where t exceeds 1.
				myTransform.position = new Vector3 (
					myTransform.position.x + dirNormalized.x * speedValue, 
					Mathf.Max (1 - t * t, 0) * lobHeight + target_pos.y,
					myTransform.position.z + dirNormalized.z * speedValue
				);
				
				// Gives the facing a vertical slope from t: upward while t is positive, downward
				// past the midpoint.
				dir.y = 2 * t * lobHeight;

			}
			
			if (localRotation) {
				localRotateAngle += GetRotationValue ();

				if (localRotateType == EProjectileRotationType.PRT_CENTER) {
					// Spins around the flight direction itself on top of facing along it.
					myTransform.rotation = Quaternion.AngleAxis (localRotateAngle, dir) * Quaternion.LookRotation (dir);
				} else if (localRotateType == EProjectileRotationType.PRT_CUSTOM_AXIS) {
					myTransform.rotation = Quaternion.AngleAxis (localRotateAngle, localRotateCustomAxis) * Quaternion.LookRotation (dir);
				}
			} else {
				// Adding float.Epsilon turns a zero dir into a nonzero one before LookRotation.
				dir.x += float.Epsilon;
				myTransform.rotation = Quaternion.LookRotation (dir);
			}
		}
		yield return null;
	}
	
	//UnitProjectile Collision
	void OnCollisionEnter_UnitProjectile (ref Collision collision)
	{
		ClUnit p_unit;
		game.dicUnits.TryGetValue(ownerID, out p_unit);
		// If the owner or the target has vanished, the first contact of any kind removes the
		// projectile.
		if( p_unit == null )
		{
			Destroy (gameObject);
			return;
		}

		ClUnit t_unit;
		game.dicUnits.TryGetValue(targetID, out t_unit);
		if( t_unit == null )
		{
			Destroy (gameObject);
			return;
		}
		
		// Colliders other than the target unit's own object are ignored and the projectile keeps
		// flying.
		if ( t_unit.gameObject != collision.gameObject) {
			return;
		}

		// Halts homing and hides the projectile so it can stay alive, invisible, while its sound
		// plays.
		StopAllCoroutines ();
		myTransform.localScale = Vector3.zero;

		if (isMiss) {

			game.CreateInGameText (t_unit.gameObject, UITEXTTYPE.MISS);
			Destroy (gameObject);

		} else {

			// When both damage kinds are positive, both are applied, and damage keeps the magical
			// result that OnProjectileCollision receives.
			float damage = 0;
			if (PhysicalDamage > 0) {
				damage = t_unit.TakePhysicalDamage (PhysicalDamage, p_unit, isBaseAttack);
			}
			if (MagicalDamage > 0) {
				damage = t_unit.TakeMagicalDamage (MagicalDamage, p_unit, isBaseAttack);
			}
			if (isCrit) {
				game.CreateInGameText (t_unit.gameObject, UITEXTTYPE.CRITICAL);
			}

			p_unit.OnProjectileCollision (t_unit, this, damage);

			if (explosionEffect != null) {
				// Puts the effect half a radius back along the projectile's facing, on the side it
				// came from, and at half the unit's height relative to the target transform.
				Vector3 adjustPos = -0.5f * t_unit.unitRadius * myTransform.forward;
				adjustPos.y += t_unit.unitHeight *.5f;
				ParticleHelper.StartParticleEffect (t_unit.myTransform, explosionEffect, adjustPos);
			}

			if (explosionSound) {
				StartCoroutine (PlayExplosionSound ());
			} else {
				Destroy (gameObject);
			}
		}
	}

	IEnumerator PlayExplosionSound ()
	{
		yield return null;
		// Child objects are removed at once, while the hidden root lives until the clip has
		// played.
		foreach (Transform child in myTransform) {
			Destroy (child.gameObject);
		}
		audio.PlayOneShot (explosionSound);

		float explosionDeltaTime = 0;
		// Counts 0.01 per wait rather than measured time, e.g. a 0.5 s clip takes 50 waits.
		while (explosionDeltaTime < explosionSound.length) {
			explosionDeltaTime += 0.01f;
			yield return new WaitForSeconds (0.01f);
		}
		Destroy (gameObject);

	}

	//--------------------------------------------------------------------------------------------------------------------

    public void StartGroundProjectileProcess()
	{
		StartCoroutine (MoveGroundProjectile ());
	}

	IEnumerator MoveGroundProjectile ()
	{
		ClUnit parent = null;
		// The owner is read once; its skillGroundPos is re-read on every lobbed step.
		game.dicUnits.TryGetValue(ownerID, out parent);

        yield return null;    //Wait for another player's local transform.rotation

		Vector3 dir = Vector3.zero;
		// Flight continues until the projectile is within about 0.71 units (squared distance 0.5)
		// of targetVec.
		while ((targetVec - myTransform.position).sqrMagnitude > 0.5f) {
			yield return new WaitForSeconds (0.001f);

			// Lobbed steps aim horizontally at the owner's skillGroundPos and take their height
			// base from its y, while the loop test and facing use targetVec.
			Vector3 target_pos = parent.skillGroundPos;
			dir = targetVec - myTransform.position;

			if (lobHeight == 0) {
				myTransform.position += dir.normalized * GetSpeedValue ();
			} else {
					
				dir = new Vector3(target_pos.x, 0, target_pos.z) - new Vector3(myTransform.position.x, 0, myTransform.position.z);

				Vector3 dirNormalized = dir.normalized;
					
				float t = (dir.magnitude / flyingMaxDistance) * 2 - 1;
					
				myTransform.position = new Vector3 (
					myTransform.position.x + dirNormalized.x * GetSpeedValue (), 
					Mathf.Max (1 - t * t, 0) * lobHeight + target_pos.y,
					myTransform.position.z + dirNormalized.z * GetSpeedValue ()
				);
					
				dir.y = 2 * t * lobHeight;

			}

			myTransform.LookAt (targetVec);

			// Reaching a height of 1 or lower counts as landing and applies the area hit.
			if( myTransform.position.y <= 1 ) {
				OnCollisionEnter_GroundProjectile();
				break;
			}
		}
		// Runs on both exits from the loop and hides the projectile; only the landing branch
		// applies the area hit.
		myTransform.localScale = Vector3.zero;
	}
	
	//GroundProjectile Collision
	void OnCollisionEnter_GroundProjectile (ref Collision collision)
	{
		ClUnit parent = null;
		game.dicUnits.TryGetValue(ownerID, out parent);
		// A unit struck mid-flight is only reported to the owner with damage 0 and gets the
		// explosion; colliders without a ClUnit are ignored.
		if (parent) {
			ClUnit target = collision.gameObject.GetComponent<ClUnit> ();
			if (target) {

				parent.OnProjectileCollision (target, this, 0);

				if (explosionEffect != null) {
					Vector3 adjustPos = -0.5f * target.unitRadius * myTransform.forward;
					adjustPos.y += target.unitHeight *.5f;
					ParticleHelper.StartParticleEffect (target.myTransform, explosionEffect, adjustPos);
				}
				
				if (explosionSound) {
					StartCoroutine (PlayExplosionSound ());
				} else {
					Destroy (gameObject);
				}
			}
		}
	}

	/// <summary>
	/// Landing version, called without a collision: it explodes at ground level (y 0.1) below the
	/// projectile and damages the units GetAreaUnit hands to the delegate.
	/// </summary>
	void OnCollisionEnter_GroundProjectile ()
	{
		ClUnit parent = null;
		game.dicUnits.TryGetValue (ownerID, out parent);
		if (parent) {

			Vector3 adjustPos = myTransform.position;
			adjustPos.y = 0.1f;
			if (explosionEffect != null) {
				ParticleHelper.StartParticleEffect (null, explosionEffect, adjustPos);
			}

			// Area damage is applied around the landing point.
			parent.GetAreaUnit (adjustPos, 0, GroundProjectil_Area, GroundProjectil_UnitType, GroundProjectil_TeamType,
				delegate(ClUnit unit, float dist) {
					// Each unit found takes both the physical and the magical amount, flagged as
					// not a base attack.
					unit.TakePhysicalDamage(PhysicalDamage, parent, false);
					unit.TakeMagicalDamage(MagicalDamage, parent, false);
				}
			);
			
			if (explosionSound) {
				StartCoroutine (PlayExplosionSound ());
			} else {
				Destroy (gameObject);
			}
		}
	}

	//--------------------------------------------------------------------------------------------------------------------

	public void StartDirectionProjectileProcess ()
	{
		StartCoroutine (MoveDirectionProjectile ());
	}
	
	IEnumerator MoveDirectionProjectile ()
	{
        yield return null;    //Wait for another player's local transform.rotation
        
		// Bounds are twice the map width and height.
		float worldMaxWidth = ClGame.Instance ().GetWorldMapWidth () * 2;
		float worldMaxHeight = ClGame.Instance ().GetWorldMapHeight () * 2;
		// targetVec is a direction here: velocity is targetVec * flyingSpeed and the end point
		// lies targetVec * flyingMaxDistance ahead, so a unit vector with distance 20 ends 20
		// units away.
		Vector3 move_vec = targetVec * flyingSpeed;
		Vector3 targetPosition = targetVec * flyingMaxDistance + myTransform.position;
		while (true) {
			// Checked before each step, so coming within about 0.71 units of the end point stops
			// the flight.
			if ((myTransform.position - targetPosition).sqrMagnitude <= 0.5f) {
				break;
			}
			yield return new WaitForSeconds (0.005f);
			
			myTransform.position += move_vec * Time.deltaTime;
			
			if (localRotation) {
				localRotateAngle += GetRotationValue ();

				if (localRotateType == EProjectileRotationType.PRT_CENTER) {
					myTransform.rotation = Quaternion.AngleAxis (localRotateAngle, targetVec) * Quaternion.LookRotation (targetVec);
				} else if (localRotateType == EProjectileRotationType.PRT_CUSTOM_AXIS) {
					myTransform.rotation = Quaternion.AngleAxis (localRotateAngle, localRotateCustomAxis) * Quaternion.LookRotation (targetVec);
				}
			} else {
				myTransform.rotation = Quaternion.LookRotation (targetVec);
			}
			
			// Falling below -10, or passing the x or z bounds, also ends the flight.
			if (myTransform.position.y < -10) {
				break;
			}
			
			if (myTransform.position.x < -worldMaxWidth || myTransform.position.x > worldMaxWidth) {
				break;
			}

			if (myTransform.position.z < -worldMaxHeight || myTransform.position.z > worldMaxHeight) {
				break;
			}
		}
		yield return null;
		
		// The event fires however the flight ended, and the projectile is then destroyed.
		if (DirectionProjectileReachedDestination != null) {
			DirectionProjectileReachedDestination (this);
		}
		
		Destroy (gameObject);
	}

    //DirectionProjectile Collision
	void OnCollisionEnter_DirectionProjectile (ref Collision collision)
	{
		ClUnit parent = null;
		game.dicUnits.TryGetValue(ownerID, out parent);
		// Contact never destroys a direction projectile, so each unit it passes through is
		// reported with damage 0 and gets its own effect.
		ClUnit target = collision.gameObject.GetComponent<ClUnit> ();
		if (parent && target) {
				parent.OnProjectileCollision (target, this, 0);
		}
		
		if (explosionEffect != null && target) {
			Vector3 adjustPos = -myTransform.forward * target.unitRadius * 0.5f;
			adjustPos.y += target.unitHeight * 0.5f;
			ParticleHelper.StartParticleEffect ( target.myTransform, explosionEffect, adjustPos);
		}
		
		if (explosionSound) {
			// The sound is deferred one frame, and unlike PlayExplosionSound it leaves the object
			// alive.
			StartCoroutine (PlayOneShotExplosionSound ());
		}
	}

	void OnDestroy ()
	{
		StopAllCoroutines ();
	}

	IEnumerator PlayOneShotExplosionSound ()
	{
		yield return null;
		audio.PlayOneShot (explosionSound);
	}

	//--------------------------------------------------------------------------------------------------------------------

	public void StartFollowProjectileProcess ()
	{
		StartCoroutine (MoveFollowProjectile ());
	}

	IEnumerator MoveFollowProjectile ()
	{
		// Copies the owner's position and rotation on every step with no end; only
		// StopAllCoroutines or destruction stops it.
		yield return null;
		ClUnit parent = null;
		game.dicUnits.TryGetValue(ownerID, out parent);
		while( true )
		{
			yield return new WaitForSeconds (0.005f);
		
			if(parent)
			{
				myTransform.position = parent.myTransform.position;
				myTransform.rotation = parent.myTransform.rotation;
			}
		}
	}

	//FollowProjectile Collision
	void OnCollisionEnter_FollowProjectile (ref Collision collision)
	{
		// The first collision of any kind stops the following, leaving the projectile where it is,
		// and any unit hit is reported with damage 0.
		StopAllCoroutines();

		ClUnit parent = null;
		game.dicUnits.TryGetValue(ownerID, out parent);
		if(parent)	{
			ClUnit target = collision.gameObject.GetComponent<ClUnit> ();
			if( target ) {
				parent.OnProjectileCollision (target, this, 0);
			}
		}	
	}

	//--------------------------------------------------------------------------------------------------------------------

	void OnCollisionEnter_MineProjectile (ref Collision collision)
	{
		if( listColID == null  )
			return;
		
		if( collision.gameObject == null )
			return;
		
		ClUnit t_unit = collision.gameObject.GetComponent<ClUnit>();
		if( t_unit == null)
			return;

		// Each new unit reports a hit and plays the sound; with an explosionEffect set, the
		// projectile is also destroyed, otherwise it stays armed for further units.
		if ( !listColID.Contains (t_unit.ID) ) {
			
			listColID.Add(t_unit.ID);
			
			ClUnit p_unit = null;
			game.dicUnits.TryGetValue(ownerID, out p_unit);
			if (p_unit && t_unit) {
				p_unit.OnProjectileCollision (t_unit, this, 0);
			}
			
			if (explosionSound) {
				audio.PlayOneShot (explosionSound);
			}
			
			if (explosionEffect != null) {
				ParticleHelper.StartParticleEffect (null, explosionEffect, myTransform.position);
				Destroy (gameObject);
			}
		}
	}

	//--------------------------------------------------------------------------------------------------------------------

	void OnCollisionEnter_ParabolaProjectile (ref Collision collision)
	{
		// Parabola hits count only on the target unit's own object, and only while both owner and
		// target exist.
		ClUnit t_unit = null;
		game.dicUnits.TryGetValue (targetID, out t_unit);

		if (t_unit == null) {
			return;
		}
		
		if (t_unit.gameObject != collision.gameObject) {
			return;
		}

		ClUnit p_unit = null;
		game.dicUnits.TryGetValue(ownerID, out p_unit);

		if (p_unit == null) {
			return;
		}

		StopAllCoroutines ();
		
		// The parent is the pivot that ParabolaProjectile creates, so this handler needs that
		// coroutine to have run past its parenting step.
		GameObject centerObj = myTransform.parent.gameObject;
		ParabolaExplosionProcess (p_unit, t_unit, ref centerObj);
	}

	public void StartParabolaProjectileProcess (ClUnit target)
	{
		StartCoroutine (ParabolaProjectile (target));
	}

	IEnumerator ParabolaProjectile (ClUnit target)
	{
        yield return null;    //Wait for another player's local transform.rotation

		ClUnit parent = null;
		game.dicUnits.TryGetValue(ownerID, out parent);

		// distance is measured from the owner to the target, while dir runs from the projectile to
		// the target.
		float distance = (target.myTransform.position - parent.myTransform.position).magnitude;
		Vector3 dir = target.myTransform.position - myTransform.position;
		dir.Normalize ();

		// The pivot sits on the ground, 0.95 of half that distance along dir; distance 10 puts it
		// 4.75 units ahead.
		Vector3 centerPos = myTransform.position + dir * 0.95f * (distance * 0.5f);
		centerPos.y = 0;

		GameObject centerObj = Instantiate (Resources.Load ("item/projectile/ParabolaCenter"), centerPos, Quaternion.identity)as GameObject;
		Transform centerTransform = centerObj.transform;

		// Parenting to the pivot means rotating the pivot swings the projectile along an arc.
		myTransform.parent = centerTransform;

		// dir turned 90 degrees about up and flattened, so the pivot turns about a horizontal axis
		// across the flight path.
		Quaternion right = Quaternion.AngleAxis (90, Vector3.up);
		Vector3 rightVec = right * dir;
		rightVec.y = 0;

		while (true) {
			yield return new WaitForSeconds (0.005f);

			// Rotate reads rightVec as Euler angles, scaled by deltaTime and by
			// parabolaRotationSpeed * 10.
			centerTransform.Rotate (rightVec * Time.deltaTime * parabolaRotationSpeed * 10);

			// Dropping below y 0 counts as landing, so the explosion runs even without a
			// collision.
			if (myTransform.position.y < 0) {
				ParabolaExplosionProcess(parent, target, ref centerObj);
				break;
			}
		}
	}
	
	private void ParabolaExplosionProcess (ClUnit parent, ClUnit target, ref GameObject deleteObject)
	{
		// Reports the hit with damage 0, then destroys deleteObject; for parabola flights that is
		// the pivot, which takes this child projectile with it.
		parent.OnProjectileCollision (target, this, 0);

		if (explosionEffect != null) {
			Vector3 adjustPos = myTransform.position;
			adjustPos.y = 0;
			ParticleHelper.StartParticleEffect (null, explosionEffect, adjustPos);
		}
		
		if (explosionSound) {
			audio.PlayOneShot (explosionSound);
		}
		
		Destroy (deleteObject);
	}

}
