/*
 * Shows child treasure boxes one at a time in TREE, SILVER, GOLD order and holds the damage points
 * that decide who wins each box. Start sorts the children by name. Update schedules the first box
 * once the game stops waiting. Each opened box calls StartSpawnEvent, which schedules the next
 * one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SpawnTreasureBoxManager : MonoBehaviour 
{
	public Transform myTransform;
	
	TREASUREBOXTYPE currentBoxState;
	public enum TREASUREBOXTYPE { TREE, SILVER, GOLD, CLEAR, MAX, }
	
	public int playerPoint = 0;
	public int dahliaPoint = 0;

	public float firstBoxSpawnTime = 1.0f;
	public float spawnDelayToSilverBox = 3.0f;
	public float spawnDelayToGoldBox = 3.0f;
	
	/// <summary>
	/// Indexed by the state already advanced past the opened box. After TREE opens, the SILVER
	/// delay applies; after GOLD, the CLEAR entry runs a spawn that does nothing.
	/// </summary>
	float[] spawnDelay = new float[(int)TREASUREBOXTYPE.MAX];
	
	Dictionary<TREASUREBOXTYPE, TreasureBox> dicTreasureBox = new Dictionary<TREASUREBOXTYPE, TreasureBox>();

	bool firstSpawnTreasureBox = true;

	void Start()
	{
		myTransform = transform;
		
		spawnDelay[(int)TREASUREBOXTYPE.SILVER] = spawnDelayToSilverBox;
		spawnDelay[(int)TREASUREBOXTYPE.GOLD] = spawnDelayToGoldBox;
		spawnDelay[(int)TREASUREBOXTYPE.CLEAR] = 1.0f;
		
		foreach(Transform temp in myTransform)
		{
			TreasureBox treasure = temp.GetComponent<TreasureBox>();
			
			if( temp.gameObject.name.Contains("Tree") == true )
				dicTreasureBox.Add(TREASUREBOXTYPE.TREE, treasure);
			
			else if( temp.gameObject.name.Contains("Silver") == true )
				dicTreasureBox.Add(TREASUREBOXTYPE.SILVER, treasure);
			
			else if( temp.gameObject.name.Contains("Gold") == true )
				dicTreasureBox.Add(TREASUREBOXTYPE.GOLD, treasure);

			// Called on every child, so each child must carry a TreasureBox. A name matching
			// several types keeps only the first match.
			treasure.InitSpawnBox(this);
		}
		
		ClGame.Instance().allTtreasureBoxCount += dicTreasureBox.Count;
	}

	void Update()
	{
		if( ClGame.Instance().isWaitForStart == false )
		{
			if( firstSpawnTreasureBox == true )
			{
				firstSpawnTreasureBox = false;
				Invoke("SpawnTreasureBox", firstBoxSpawnTime);
			}
		}
	}
	
	void SpawnTreasureBox()
	{
		if( (int)currentBoxState < (int)TREASUREBOXTYPE.CLEAR )
		{
			dicTreasureBox[currentBoxState].ShowBox(currentBoxState);
			
			currentBoxState = (TREASUREBOXTYPE)((int)currentBoxState + 1);
		}
	}

	public void StartSpawnEvent()
	{
		Invoke("SpawnTreasureBox", spawnDelay[(int)currentBoxState]);
	}
	
	public TREASUREBOXTYPE CurrentBoxType()
	{
		// Only the first non-null box, in TREE, SILVER, GOLD order, decides the result: its own
		// type if still closed, otherwise CLEAR.
		for( int i = (int)TREASUREBOXTYPE.TREE; i <= (int)TREASUREBOXTYPE.GOLD; i ++ )
		{
			TreasureBox box = dicTreasureBox[(TREASUREBOXTYPE)i];
			
			if( box != null )
			{
				if( box.IsClosed() == true )
					return (TREASUREBOXTYPE)i;
				else
				{
					return (TREASUREBOXTYPE.CLEAR);
				}
			}
		}
		
		return (TREASUREBOXTYPE.CLEAR);	
	}
}
