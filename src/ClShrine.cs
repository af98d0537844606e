/*
 * Runs a shrine that spawns a random buff effect at intervals and hands it to a unit of its team
 * that touches it. Update counts time once the match has started and a controlled unit exists.
 * Every spawnEffectDelayTime seconds, SpawnRandomBuff replaces any waiting effect with a new one
 * picked from the registered buff types, notifies the champions of both teams and loops the
 * shrine's sound. Every trigger contact calls ApplyBuff. If an effect is waiting and the unit is
 * on teamType without that buff, ApplyBuff applies the buff, moves the effect onto the unit and
 * schedules the effect's removal when the buff ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClShrine : MonoBehaviour {

	public AudioClip effectClip;
		
	/// <summary>
	/// Type of the effect now waiting in currentBuff; SpawnRandomBuff sets it and ApplyBuff reads
	/// it.
	/// </summary>
	private EUnitBuffType buffType;
	/// <summary>
	/// Maps each buff type to a Resources prefab path; InitEffectPrefab fills it at Start.
	/// </summary>
	private Dictionary<EUnitBuffType, string> dicEffectPrefabPath = new Dictionary<EUnitBuffType, string>();
	public float addAttackDamage;
	public float addApDamage;
	public GameObject currentBuff = null;
	private Transform myTransform;
	/// <summary>
	/// Seconds since the last spawn; Update resets it to zero after each spawn.
	/// </summary>
	private float spawnDeltaTime = 0;
	
	public float spawnEffectDelayTime = 3.0f;
	public float effectSpawnHeightOffset = 1.0f;
	
	//unit setting
	public ETeamType teamType = ETeamType.TT_BLUE;
	
	//skill buff
	public float increaseMoveBuffTime = 3.0f;
	public float moveSpeedMultiply = 1.5f;
	public float increaseAttackDamageBuffTime = 3.0f;
	public float attackDamageMultiply = 1.5f;
	public float increaseAbilityPowerBuffTime = 3.0f;
	public float aibilityPowerMultiply = 1.5f;
	public float increaseArmorBuffTime = 3.0f;
	public float armorMultiply = 1.5f;
	public float addArmorValue = 0.3f;
	public float increaseAttackSpeedBuffTime = 3.0f;
	public float attackSpeedMultiply = 1.5f;
	
	void OnTriggerEnter(Collider other) {
		ApplyBuff(other);
	}

	/// <summary>
	/// Enter, stay and exit all route to ApplyBuff, so a unit already inside the trigger when an
	/// effect spawns still picks it up.
	/// </summary>
	void OnTriggerStay(Collider other) {
		ApplyBuff(other);
	}
	
	void OnTriggerExit(Collider other) {
		ApplyBuff(other);
	}
	
	void ApplyBuff(Collider other) {
		ClUnit unit = GetUnit(other);
		if (!unit) {
			return;
		}
		
		// No effect is waiting, because it was already given to a unit or none has spawned yet.
		if (!currentBuff) {
			return;
		}
		
		// Stops the shrine's looping sound on contact with any unit while an effect waits, even
		// one that fails the team check below.
		if (audio) {
			audio.Stop();
		}

		
		// A unit that already carries this buff type is skipped, leaving the effect for another
		// unit.
		if (unit.teamType == teamType &&
			unit.FindBuffByType(buffType) == null) {
			
			float buffLastTime = 0f;
			
			if (buffType == EUnitBuffType.UB_INCREASE_MOVE) {
				unit.MakeBuff(buffType, unit.ID, 0, 0, increaseMoveBuffTime, moveSpeedMultiply, 0, 0);
				
				buffLastTime = increaseMoveBuffTime;
				
			} else
			if (buffType == EUnitBuffType.UB_INCREASE_AD) {
				unit.MakeBuff(buffType, unit.ID, 0, 0, increaseAttackDamageBuffTime, attackDamageMultiply, addAttackDamage, 0);
				
				buffLastTime = increaseAttackDamageBuffTime;
				
			} else
			if (buffType == EUnitBuffType.UB_INCREASE_AP) {
				unit.MakeBuff(buffType, unit.ID, 0, 0, increaseAbilityPowerBuffTime, aibilityPowerMultiply, addApDamage, 0);
				
				buffLastTime = increaseAbilityPowerBuffTime;
				
			} else
			if (buffType == EUnitBuffType.UB_INCREASE_ARMOR) {
				unit.MakeBuff(buffType, unit.ID, 0, 0, increaseArmorBuffTime, armorMultiply, addArmorValue, 0);
				
				buffLastTime = increaseArmorBuffTime;
				
			} else
			if (buffType == EUnitBuffType.UB_INCREASE_ATTACK_SPEED) {
				unit.MakeBuff(buffType, unit.ID, 0, 0, increaseAttackSpeedBuffTime, attackSpeedMultiply, 0, 0);
				
				buffLastTime = increaseAttackSpeedBuffTime;
			}
		
			Vector3 effectPos = unit.myTransform.position;
			// Height depends on the screen aspect ratio. At width/height 1.5 it is 4.5, and at
			// 16:9 (about 1.778) it is about 4.64 before clamping. With the 3.3 to 4.3 clamps, any
			// ratio above 1.1 ends at 4.3.
			effectPos.y = 4.5f - (1.5f - (float)Screen.width/(float)(Screen.height*1.0f))*0.5f;
			effectPos.y = Mathf.Max(effectPos.y, 3.3f);
			effectPos.y = Mathf.Min(effectPos.y, 4.3f);
			
			if (currentBuff.audio) {
				currentBuff.audio.loop = true;
				currentBuff.audio.Play();
			}
			
			Transform currentBuffTransform = currentBuff.transform;
			currentBuffTransform.position = effectPos;
			
			
			
			// Parenting makes the effect follow the unit. Destroy removes it after the buff time,
			// which stays 0 if buffType matched none of the branches. Clearing currentBuff means
			// no unit can claim the same effect again.
			currentBuffTransform.parent = unit.myTransform;
			Object.Destroy(currentBuff, buffLastTime);
			currentBuff = null;
		}
	}
	
	/// <summary>
	/// Returns the ClUnit on the collider's object, or null when it has none.
	/// </summary>
	ClUnit GetUnit(Collider other) {
		ClUnit unit = other.GetComponent<ClUnit>();
		if (!unit) {
			return null;
		}
		
		return unit;
	}
	
	void SpawnRandomBuff(float heightOffset) {
		
		// An effect still waiting from the last spawn is destroyed, so only one effect waits at a
		// time.
		if (currentBuff) {
			Destroy(currentBuff);
		}
		currentBuff = null;
		
		int startIndex = 0;
		int lastIndex = 5;
		// Random.Range with ints excludes the upper bound, so this yields enum values 0 to 4. The
		// dictionary lookup below throws for any value that InitEffectPrefab did not register.
		buffType = (EUnitBuffType)Random.Range(startIndex, lastIndex);
		
		Vector3 pos = myTransform.position;
		pos.y += heightOffset;
		
		currentBuff = (GameObject)Instantiate(Resources.Load(dicEffectPrefabPath[buffType]), pos, Quaternion.identity);

		Transform minimapTransform = currentBuff.transform;
		ClGame.Instance().CreateMinimapIconForBuff(minimapTransform, buffType);
		
		currentBuff.transform.parent = myTransform;
		
		// Send map changed event to champs
		foreach (ClChamp champ in ClGame.Instance().listChampTeamBlue) {
			champ.controller.SendEvent(EEventType.EVT_MAP_CHANGED);
		}
		foreach (ClChamp champ in ClGame.Instance().listChampTeamRed) {
			champ.controller.SendEvent(EEventType.EVT_MAP_CHANGED);
		}
		
		// The effect's own sound stays silent while it waits and starts looping only once
		// ApplyBuff gives it to a unit. Meanwhile the shrine loops effectClip.
		if (currentBuff.audio) {
			currentBuff.audio.Stop();
		}
		
		if (audio) {
			audio.loop = true;
			audio.Play();
		}		
		
	}
	
	// Use this for initialization
	void Start () {
		// Caches the transform and fills the path table that SpawnRandomBuff reads.
		myTransform = transform;
		InitEffectPrefab();
		
		if (audio) {
			audio.clip = effectClip;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// No spawning happens until the match starts and a controlled unit exists, so the timer
		// does not run before then.
		if (ClGame.Instance().isWaitForStart)
			return;
		
		if (!ClGame.Instance().currentControlUnit) {
			return;
		}
		
		spawnDeltaTime += Time.deltaTime;
		if (spawnDeltaTime > spawnEffectDelayTime) {
			// Overwrites the inspector height offset with half the controlled unit's height on
			// every spawn.
			effectSpawnHeightOffset = ClGame.Instance().currentControlUnit.unitHeight*0.5f;
			SpawnRandomBuff(effectSpawnHeightOffset);
			spawnDeltaTime = 0;
		}
	}
	
	void InitEffectPrefab() {
		string path = "effect/shrine buff/";
		
		dicEffectPrefabPath[EUnitBuffType.UB_INCREASE_MOVE] = path + "movement buff"; 
		
		dicEffectPrefabPath[EUnitBuffType.UB_INCREASE_ARMOR] = path + "armor buff";
		
		dicEffectPrefabPath[EUnitBuffType.UB_INCREASE_ATTACK_SPEED] = path + "AS buff";  
		
		dicEffectPrefabPath[EUnitBuffType.UB_INCREASE_AD] = path + "AD buff";
		
		dicEffectPrefabPath[EUnitBuffType.UB_INCREASE_AP] = path + "AP buff";
		
	}
}
