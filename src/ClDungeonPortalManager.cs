/*
 * Sets up the dungeon's portal markers, which are this object's direct children: Start calls Init
 * on each, randomly picks one as the spawn portal and, when there are two or more, a different one
 * as the exit portal. Once the game has started and a controlled unit exists, Update moves that
 * unit onto the spawn portal, records the spawn position and spawns the stage minions, a single
 * time. RecoverHP, reached from the spawn portal's triggers, heals the controlled unit once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using P31RestKit;
using P31;


public class ClDungeonPortalManager : MonoBehaviour
{
	/// <summary>
	/// Set by the first successful RecoverHP and never reset here, so the heal happens once.
	/// </summary>
	bool	startedRecovery = false;

	List<ClDungeonPortalEffect> listHeroSpawner = new List<ClDungeonPortalEffect>();


	/// <summary>
	/// HP Recovery
	/// </summary>
	public float recoveryHPValue = 100f;


	public float recoverySPValue = 100f;


	public float rotationValue = 45.0f;


	public float destroyTime = 2.0f;

    ClDungeonPortalEffect spawnerEffect;
	ClDungeonPortalEffect portalEffect;

    bool needSetPosition = true;

    void Start()
    {
		foreach( Transform child in transform )
		{
			ClDungeonPortalEffect effect = child.GetComponent<ClDungeonPortalEffect>();
			effect.Init();
			listHeroSpawner.Add( effect );
		}
 
		int spawnIndex = UnityEngine.Random.Range( 0, listHeroSpawner.Count );
		spawnerEffect = listHeroSpawner[spawnIndex];
		spawnerEffect.gameObject.SetActiveRecursively( true );
		spawnerEffect.gameObject.name = "spawn portal";
		spawnerEffect.portalType = ClDungeonPortalEffect.PORTALTYPE.SPAWNER;
		spawnerEffect.onObject.SetActiveRecursively( true );
		spawnerEffect.offObject.SetActiveRecursively( false );
		
		if( listHeroSpawner.Count > 1 )
		{
			int portalIndex = spawnIndex;
			
			// Rerolls until the index differs from the spawner's; with 3 markers and spawner 1,
			// rolls of 1 then 2 give exit 2.
			while( true )
			{
				if( portalIndex == spawnIndex )
					portalIndex = UnityEngine.Random.Range( 0, listHeroSpawner.Count );
				else
					break;
			}
			
			portalEffect = listHeroSpawner[portalIndex];
			portalEffect.gameObject.SetActiveRecursively( true );
			portalEffect.gameObject.name = "move portal";
			portalEffect.portalType = ClDungeonPortalEffect.PORTALTYPE.PORTAL;
			portalEffect.onObject.SetActiveRecursively( true );
			portalEffect.offObject.SetActiveRecursively( false );
		}
    }


    void Update()
	{
		if( ClGame.Instance().isWaitForStart )
			return;
		
	 	if( needSetPosition && ClGame.Instance().currentControlUnit != null )
	    {
	        ClGame.Instance().currentControlUnit.myTransform.position = spawnerEffect.transform.position;
	        ClGame.Instance().dungeonSpawnPos = spawnerEffect.transform.position;
			ClGame.Instance().currentControlUnit.myTransform.eulerAngles = new Vector3( 0, rotationValue, 0 );
			
			ClGame.Instance().SpawnStageMinions();
			
	        needSetPosition = false;
	    }
    }

    public void RecoverHP( Collider other )
    {
		if( startedRecovery )
			return;
		
		ClUnit unit = ClHelper.GetUnit(other);

		// Other units touching the spawner get nothing and leave the one-shot flag unset.
		if( unit != ClGame.Instance().currentControlUnit )
			return;
		
        startedRecovery = true;
			
		
		unit.RecoverHp( recoveryHPValue, false );
		
		ClGame.Instance().CreateInGameText( unit.gameObject, UITEXTTYPE.RECOVERHP, (int)recoveryHPValue );
		
		unit.RecoverSp( recoverySPValue );
    }
}
