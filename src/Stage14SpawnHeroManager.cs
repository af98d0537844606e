/*
 * Once all three beacon circles are switched off, turns on a spawn effect. When the controlled
 * unit then touches this trigger, spawns a boosted BrokenDoll boss a single time. The spawn also
 * swaps the music, locks the doors on the boss and schedules the follow-up spawn triggers.
 */
using UnityEngine;

public class Stage14SpawnHeroManager : MonoBehaviour {

	public Transform spawnPosition;
	
	public GameObject effect;
	
	public GameObject destroyObjct;
	public string destroyParticle = "effect/etc/destroy turret O";
	public GameObject brokenCapsule;
	
	public ClBeconCircle beconCircle1;
	public ClBeconCircle beconCircle2;
	public ClBeconCircle beconCircle3;
	
	public DoorOpenCloseManager[] doorOpenCloseManager;
	
	public AudioClip spawnBossBgm;

	public SendSpawnTriggerEvent[] sendSpawnTriggerEvent;
	public float spawnDelayTime = 15;
	
	bool spawnEffectOn;
	bool bossSpawned;
	
	void FixedUpdate () 
	{
		if( spawnEffectOn == true )	return;
		
		if( beconCircle1.buttonOff == false )	return;
		if( beconCircle2.buttonOff == false )	return;
		if( beconCircle3.buttonOff == false )	return;
		
		spawnEffectOn = true;
		
		effect.SetActiveRecursively(true);
	}

	void OnTriggerEnter(Collider other) 
	{
		// Contact does nothing until FixedUpdate has turned the effect on. Stay lets a unit
		// already inside start the spawn once that happens.
		if( spawnEffectOn == false )	return;
		
		SpawnBrokenDoll(other);
	}

	void OnTriggerStay(Collider other) 
	{
		if( spawnEffectOn == false )	return;
		
		SpawnBrokenDoll(other);
	}
	
	void SpawnBrokenDoll(Collider other)
	{
		if( ClGame.Instance().currentControlUnit.gameObject != other.gameObject )	return;
		if( bossSpawned == true )	return;
		// Set first so that later Enter and Stay calls cannot spawn a second boss.
		bossSpawned = true;
		
		
		if( SoundManager.Instance() )
		{
			if( spawnBossBgm != null && SettingsMan.Instance.bPlayBGM == true ) SoundManager.Instance().PlayAudioProcess( spawnBossBgm, true);
		}else
		{
			ClGame.Instance().clCamera.audio.clip = spawnBossBgm;
			ClGame.Instance().clCamera.audio.loop = true;
			ClGame.Instance().clCamera.audio.Play();
		}
		
		Destroy(destroyObjct, 0.2f);

		ClUnit unit = ClGame.Instance().SpawnUnit(EUnitID.UIDC_BrokenDoll, ETeamType.TT_RED, spawnPosition.position, Quaternion.identity).GetComponent<ClUnit>();
        unit.myTransform.LookAt(ClGame.Instance().currentControlUnit.myTransform);

        ClChamp champ = unit as ClChamp;

        // Fourteen level-ups on top of the spawned level.
        for (int i = 1; i < 15; ++i)
        {
            champ.LevelUpProcess();
        }
		
		champ.noRespawnHero = true;
		
		ClGame.Instance().wasSpawnDungeonBoss = true;
		ClGame.Instance().enemyChamp = unit;
		ClGame.Instance().SetSimpleTargetEnemyUi( unit);
		
		ItemData[]	itemlist = ClItemBonus.GetRedTeamMainAiItemList();
		champ.haveItems = itemlist;
		champ.ApplyItemBonus();
		
		unit.controller.SetBehavior(new ClAIBehaviorHero(unit, spawnPosition.position) );
		
		// Destroy is deferred to the end of the frame, so the rest of this method still runs.
		Destroy(effect);
		Destroy(gameObject);

        brokenCapsule.SetActiveRecursively(true);
		LockAllDoor(unit);

		for (int i = 0; i < sendSpawnTriggerEvent.Length; i++)
		{
			// Invoke runs on each target component, so these calls outlive this object. With the
			// default 15 they fire at 15, 30, 45 seconds and so on.
			sendSpawnTriggerEvent[i].Invoke("UseTriggerEnterEvent", spawnDelayTime * (i + 1));
		}
	}
	
	void LockAllDoor(ClUnit unit)
	{
		for( int i = 0; i < doorOpenCloseManager.Length; i ++)
		{
			doorOpenCloseManager[i].LockAllDoor(unit);
		}
	}
}
