/*
 * Runs a team's hero spawn area, which damages enemies and heals allied champions. Enemy units
 * inside attackRange take true damage each time a per-unit timer passes one second, and a laser
 * tracks them while they live. Allied units reported through the public Healing* methods regain HP
 * and SP on the same one-second timer, with a healing effect shown for champions. Both paths share
 * the unit's deltaTimeInSpawnArea field, so whichever trigger last wrote it decides when the next
 * tick fires. Start must run first, since it caches every reference the trigger handlers use.
 */
using UnityEngine;
using System.Collections;

public class ClHeroSpawnManager : MonoBehaviour 
{
	ClHeroSpawnLaserManager  clHeroSpawnLaserManager;
	public 	ETeamType		teamType = ETeamType.TT_BLUE;
	
	private GameObject 		healingObject;
	private Material 		acidFlashMaterial;
	private Material 		helixBaseMaterial;
	
	public float 			fadeSpeed = 0.5f;
	public float 			attackRange = 4.5f;
	
	private const float 	recoveryTime = 1f;
	/// <summary>
	/// Not const because ApplyFirstAcid rescales it once for the blue team.
	/// </summary>
	private int 			recoveryHp = 400;
	private const int 		recoverySp = 300;
	private const float 	attackDamage = 300.0f;
	
	/// <summary>
	/// Kept squared so OnTriggerStay can compare against sqrMagnitude without a square root.
	/// </summary>
	private float 		attackSqrRange;
	private ClGame 		game;
	private Transform 	myTransform;

	private enum FADEEFFECT
	{
		FADE_IN,
		FADE_OUT
	}

	// Use this for initialization
	void Start ()
	{
		myTransform = transform;
		
		game = GameObject.Find("ClGame").GetComponent<ClGame>();
		clHeroSpawnLaserManager = GetComponentInChildren<ClHeroSpawnLaserManager>();
		
		// The object needs a child named "healing" that holds "AcidFlash" and "HelixBase", or
		// these lookups throw.
		healingObject = myTransform.FindChild("healing").gameObject;

		acidFlashMaterial = healingObject.transform.FindChild("AcidFlash").gameObject.renderer.material;
		helixBaseMaterial = healingObject.transform.FindChild("HelixBase").gameObject.renderer.material;
		
		SetHealingObjectState(false);
		InitAlphaValueIsZeroToHealingMaterial();
		
		if(game.isEditorMode) {
			// In editor mode the whole spawn object is deactivated, so none of its triggers fire.
			gameObject.active = false;
		}
		
		// The trigger is 20% wider than the damage range (4.5 gives 5.4), so units are seen before
		// the exact distance check in OnTriggerStay lets damage through.
		GetComponent<SphereCollider>().radius = attackRange*1.2f;
		attackSqrRange = attackRange*attackRange;
		// Until this fires, recoveryHp keeps its base value of 400.
		Invoke( "ApplyFirstAcid", 0.1f );
	}

	void ApplyFirstAcid()
	{
		if( teamType == ETeamType.TT_BLUE ) {
			float acid = ClStrategyHelper.FirstAcid_Value();
			// For example, a factor of 1.25 turns 400 into 500; the int cast drops any fraction.
			recoveryHp = (int)(recoveryHp * acid);
		}
	}

	void OnTriggerEnter(Collider other) 
	{
		ClUnit attackUnit = ClHelper.GetUnit(other);

		if( ! attackUnit ) {
			// projectile itself
			return;
		}
      
		if( attackUnit.teamType == teamType ) {
			return;
		}

		// magicMissile처럼 여러번 트리거 충돌 넘어오는 경우 방지 위해서 아래 로직은 OnTriggerStay로 이동.
		attackUnit.deltaTimeInSpawnArea = recoveryTime;

		ClChamp attackChamp = other.gameObject.GetComponent<ClChamp>();

		if( attackChamp != null ) {
			Debug.Log ("Enemy Hero ENTER hero Spawn Trigger");
			
			// This is an exact type match, so a subclass of ClAIBehaviorHero is not told to
			// retreat.
			if( attackChamp.controller.currentBehavior.GetType() == typeof(ClAIBehaviorHero) ) {
				Debug.Log ("Enemy Hero Behavior is ClAIBehaviorHero");
				
				(attackChamp.controller.currentBehavior as ClAIBehaviorHero).Retreat();
			}
		}
	}

	void OnTriggerStay(Collider other) 
	{		
		ClUnit unit = ClHelper.GetUnit(other);

		if( ! unit ) {
			return;
		}
		
		if( unit.teamType == teamType ) {
			return;
		}

		float deltaSqr = (unit.myTransform.position - myTransform.position).sqrMagnitude;

		if( deltaSqr > attackSqrRange ) {
			return;
		}

		// 기존 코드가 OnTriggerEnter 는 1초 카운팅을 사용하지 않아 300 데미지를 여러번 때릴 여지 있어서 변경.
		unit.deltaTimeInSpawnArea += Time.deltaTime;

		// Entry primes the timer at recoveryTime, so the first Stay frame passes 1 and hits at
		// once, then again about every second.
		if (unit.deltaTimeInSpawnArea > recoveryTime) {
			unit.deltaTimeInSpawnArea = 0f;

			if( unit.HP > 0f ) {
				AttackEnemyProcess(unit);
			}
		}

		// This runs after the damage step, so a unit killed by this tick stops the laser in the
		// same frame.
		if( unit.HP > 0f ) {
			clHeroSpawnLaserManager.FireLaser(unit.myTransform);
		} else {
			clHeroSpawnLaserManager.StopLaser();
		}
	}
	
	void OnTriggerExit(Collider other) 
	{
		// Stops before any filtering, so any collider leaving, ally or not, cuts the laser.
		clHeroSpawnLaserManager.StopLaser();

		ClUnit attackUnit = ClHelper.GetUnit(other);
		
		if( ! attackUnit ) {
			return;
		}
		
		if( attackUnit.teamType == teamType ) {
			return;
		}
		
		attackUnit.deltaTimeInSpawnArea = recoveryTime;
		
		ClChamp attackChamp = other.gameObject.GetComponent<ClChamp>();
				
		if( attackChamp != null ) {
			Debug.Log ("Enemy Hero EXIT hero Spawn Trigger");
			
			if( attackChamp.controller.currentBehavior.GetType() == typeof(ClAIBehaviorHero) ) {
				Debug.Log ("Enemy Hero Behavior is ClAIBehaviorHero");
				
				(attackChamp.controller.currentBehavior as ClAIBehaviorHero).AttackNexus();
			}
		}
	}
	
	public void HealingTriggerEnter(Collider other) 
	{
		// Clears the timer for any unit, enemies included, so an ally's first heal comes just over
		// one second after entering.
		InitUnitRecoveryState(other);

		ClUnit unit = ClHelper.GetUnit(other);

		if( ! unit ) {
			return;
		}

		if( unit.unitState == EUnitState.US_DEAD ) {
			return;
		}
		
		if( unit.teamType == teamType ) {
			// Only champions that are missing HP or SP get the effect.
			if( unit.HP < unit.HPMax || unit.SP < unit.SPMax ) {
				
				ClChamp champ = unit as ClChamp;
				if( champ ) {
					HealingParticleOn();
				}
			}
		}
	}
	
	public void HealingTriggerStay(Collider other) 
	{		
		ClUnit unit = ClHelper.GetUnit(other);
		
		if( ! unit ) {
			return;
		}

		if( unit.unitState == EUnitState.US_DEAD ) {
			return;
		}

		if( unit.teamType == teamType ) {
			unit.deltaTimeInSpawnArea += Time.deltaTime;

			if (unit.deltaTimeInSpawnArea > recoveryTime) {
				unit.deltaTimeInSpawnArea = 0f;

				if( unit.HP < unit.HPMax || unit.SP < unit.SPMax ) {

					ClChamp champ = unit as ClChamp;
					if( champ ) {

						// lastParticleState keeps the fade coroutine from restarting on every heal
						// tick while the effect is already on.
						if(lastParticleState == false) {
							HealingParticleOn();
						}
						
						RecoveryProcess(unit);
					}
				} else {
						// Reached for any ally whose HP and SP are both full, champion or not.
						HealingParticleOff();
				}
			}
		}
	}
	
	public void HealingTriggerExit(Collider other) 
	{
		ClUnit unit = ClHelper.GetUnit(other);
		
		if( ! unit ) {
			return;
		}

		if( unit.unitState == EUnitState.US_DEAD ) {
			return;
		}
		
		// Any living unit that leaves turns the effect off, whatever its team.
		HealingParticleOff();
		InitUnitRecoveryState(other);
	}

	private void RecoveryProcess(ClUnit unit)
	{
		unit.RecoverHp(recoveryHp, true);
		unit.RecoverSp(attackDamage);
		ClGame.Instance().CreateInGameText(unit.gameObject, UITEXTTYPE.RECOVERHP, recoveryHp);

		// The event fires only when HP lands exactly on HPMax after this recovery.
		if( unit.HP == unit.HPMax ) {
			unit.controller.SendEvent(EEventType.EVT_HEALED);
		}
	}

	private void AttackEnemyProcess(ClUnit unit)
	{
		// Damage is credited to the first champion of the victim's opposing team; if that list is
		// empty, the index throws.
		ClUnit t = unit.teamType == ETeamType.TT_BLUE ? game.listChampTeamRed[0] : game.listChampTeamBlue[0];
		unit.TakeTrueDamage(attackDamage, t, false);
	}
	
	private void InitUnitRecoveryState(Collider other)
	{
		ClUnit unit = ClHelper.GetUnit(other);
		
		if( unit ) {
			unit.deltaTimeInSpawnArea = 0;
		}
	}

	// Particle controls
	private void HealingParticleOn () 
	{
		// This cancels every coroutine on this component, not just a running fade.
		this.StopAllCoroutines();
		StartCoroutine(ParticleFadeInOutProcess(FADEEFFECT.FADE_IN, 0.5f));
	}

	private void HealingParticleOff () 
	{
		this.StopAllCoroutines();
		StartCoroutine(ParticleFadeInOutProcess(FADEEFFECT.FADE_OUT, 0f));
	}

	/// <summary>
	/// A fade-in switches the effect on at once, while a fade-out switches it off one frame later.
	/// </summary>
	IEnumerator ParticleFadeInOutProcess (FADEEFFECT fadeEffect, float toValue) 
	{
		if( fadeEffect == FADEEFFECT.FADE_IN )
		{
			SetHealingObjectState (true);
		}

		yield return null;

		if( fadeEffect == FADEEFFECT.FADE_OUT )
		{
			SetHealingObjectState (false);
		}

		yield return null;
	}

	private void InitAlphaValueIsZeroToHealingMaterial()
	{
	}
	
	/// <summary>
	/// HealingTriggerStay reads this to decide whether the effect must be switched on again.
	/// </summary>
	private bool lastParticleState;
	private void SetHealingObjectState(bool state)
	{
		// for prevent coroutine destroy!!
		lastParticleState = state;

		healingObject.SetActiveRecursively(state);

		// material 을 가진 오브젝트가 Particle 이 아니라 일반 Model 이어서 이렇게 처리한다. EmitReset()
		healingObject.active = true;
	}
}
