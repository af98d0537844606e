/*
 * One treasure box guarded by monsters. It is hidden at setup, shown with its guards by the
 * manager, and opened once all of them are dead. While closed, it credits each frame's hits on its
 * guards to the player or the other side and awards the box to the higher score. After the open
 * animation it pays gold and asks the manager for the next box. It relies on grandchildren named
 * _open, _close and _Small.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TreasureBox : MonoBehaviour 
{
	SpawnTreasureBoxManager spawnBoxManager;
	
	Transform myTransform;
	
	GameObject closedBox;
	GameObject openBox;
	GameObject smallSparkle;
	
	public float openBoxDestroyTime = 1.0f;

	/// <summary>
	/// Children carrying TreasureBoxMonster; each one spawns a guard in ShowBox.
	/// </summary>
	List<TreasureBoxMonster> spawnBoxMonsterList = new List<TreasureBoxMonster>();
	
	SpawnTreasureBoxManager.TREASUREBOXTYPE _boxType;
	
	public float haveGold = 50;
	public float defendRange = 10;
	
	/// <summary>
	/// Units spawned in ShowBox. This list is shared with every guard's defend behaviour and is
	/// healed by HealMonsters.
	/// </summary>
	List<ClUnit> spawnedMonsters = new List<ClUnit>();

	public void InitSpawnBox(SpawnTreasureBoxManager boxManager)
	{
		spawnBoxManager = boxManager;
		
		myTransform = transform;
		
		foreach(Transform tempList in myTransform)
		{
			TreasureBoxMonster spawnBoxMonster = tempList.GetComponent<TreasureBoxMonster>();
			
			if(spawnBoxMonster != null)
			{
				spawnBoxMonsterList.Add(spawnBoxMonster);
				// The marker is hidden and its child objects destroyed, so it shows nothing in
				// play.
				spawnBoxMonster.renderer.enabled = false;

				foreach (Transform child in spawnBoxMonster.transform)
				{
					Destroy(child.gameObject);
				}
			}
			else
				InitObject(tempList);
		}
		
		HideBox();
	}
	
	void LateUpdate()
	{
		// Once OpenBox deactivates the closed model the checks stop, so a box is scored and
		// awarded only once.
		if( closedBox.active == false )	return;
		
		CheckAllMonsterDead();
	}
	
	void InitObject(Transform temp)
	{
		foreach(Transform tempList in temp)
		{
			if(tempList.name.Contains("_open") == true)
			{
				openBox = tempList.gameObject;
				OpenTresureBox tb = openBox.GetComponent<OpenTresureBox>();
				tb.SetTreasureBox(this);
			}
			
			else if(tempList.name.Contains("_close") == true)
				closedBox = tempList.gameObject;
			
			else if(tempList.name.Contains("_Small") == true)
				smallSparkle = tempList.gameObject;
		}
	}
	
	// change to check last attacker and last deal hit point
	void CheckAllMonsterDead()
	{
		ClGame game = ClGame.Instance();
		bool allDead = true;
		foreach( TreasureBoxMonster monster in spawnBoxMonsterList )
		{
			if( monster.unit.lastAttacker == game.currentControlUnit )
				spawnBoxManager.playerPoint += monster.unit.lastHitPoint;
			else
				spawnBoxManager.dahliaPoint += monster.unit.lastHitPoint;
			
			// Reset after reading so each value is added only once.
			monster.unit.lastAttacker = null;
			monster.unit.lastHitPoint = 0;
			
			// A living monster keeps the box closed; every monster is still scored this frame.
			if( monster.IsDead() == false )	allDead = false;
		}
		
		if( allDead == false )	return;
		
		OpenBox();
		
		// Ties go to the other side: player 300 against 300 takes the else branch.
		if(spawnBoxManager.playerPoint > spawnBoxManager.dahliaPoint)
		{
			ClGame.Instance().AddTreasureBox(_boxType);
            switch (_boxType)
            {
                case SpawnTreasureBoxManager.TREASUREBOXTYPE.TREE:
                    {
                        ClGame.Instance().AchievementSubmitProcess(AchievementInfo.Type.TREASURE_1, 1);
                        ClChamp champ = ClGame.Instance().currentControlUnit as ClChamp;
                        champ.treasureBoxPoint += 1;
                    }
                    break;
                case SpawnTreasureBoxManager.TREASUREBOXTYPE.SILVER:
                    {
                        ClGame.Instance().AchievementSubmitProcess(AchievementInfo.Type.TREASURE_2, 1);
                        ClChamp champ = ClGame.Instance().currentControlUnit as ClChamp;
                        champ.treasureBoxPoint += 2;
                    }
                    break;
                case SpawnTreasureBoxManager.TREASUREBOXTYPE.GOLD:
                    {
                        ClGame.Instance().AchievementSubmitProcess(AchievementInfo.Type.TREASURE_3, 1);
                        ClChamp champ = ClGame.Instance().currentControlUnit as ClChamp;
                        champ.treasureBoxPoint += 3;
                    }
                    break;
            }
        }
		else if( ClGame.Instance().missionType == MissionInfo.Type.TreasureHunt )
		{
            // Only in TreasureHunt missions does the allied AI champion score a lost box, with the
            // same 1, 2 or 3 points by type.
            ClGame.Instance().dahliaGetBoxCount++;
            ClChamp champ = ClGame.Instance().myTeamAiChamp as ClChamp;
            switch (_boxType)
            {
                case SpawnTreasureBoxManager.TREASUREBOXTYPE.TREE:
                    {
                        champ.treasureBoxPoint += 1;
                    }
                    break;
                case SpawnTreasureBoxManager.TREASUREBOXTYPE.SILVER:
                    {
                        champ.treasureBoxPoint += 2;
                    }
                    break;
                case SpawnTreasureBoxManager.TREASUREBOXTYPE.GOLD:
                    {
                        champ.treasureBoxPoint += 3;
                    }
                    break;
            }
        }
		
		spawnBoxManager.playerPoint = 0;
		spawnBoxManager.dahliaPoint = 0;
	}
	
	public void HideBox()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void ShowBox(SpawnTreasureBoxManager.TREASUREBOXTYPE boxType)
	{
		_boxType = boxType;
		
		ClGame.Instance().CreateMinimapIconForTreasureBox(myTransform, boxType);
		
		gameObject.SetActiveRecursively(true);
		// Recursive activation also turned on the open model, so it is switched back off.
		openBox.active = false;
		
		foreach(Transform tempList in myTransform)
		{
			TreasureBoxMonster spawnBoxMonster = tempList.GetComponent<TreasureBoxMonster>();
			
			if( spawnBoxMonster == null )	
				// not owner unit
				continue;
			
			spawnBoxMonster.SpawnMonster(this);
			spawnedMonsters.Add(spawnBoxMonster.GetUnit());
		}
		
		foreach( ClUnit unit in spawnedMonsters )
		{
			// All guards share one list and defend around the box's position within defendRange.
			unit.controller.SetBehavior( new ClAIBehaviorDefend(unit, unit.myTransform.position, myTransform.position, defendRange, spawnedMonsters));
		}
		
		// Every blue and red champion receives EVT_MAP_CHANGED now that the box and its guards are
		// present.
		foreach( ClChamp champ in ClGame.Instance().listChampTeamBlue )
		{
			champ.controller.SendEvent(EEventType.EVT_MAP_CHANGED);
		}

		foreach( ClChamp champ in ClGame.Instance().listChampTeamRed )
		{
			champ.controller.SendEvent(EEventType.EVT_MAP_CHANGED);
		}

		// Heals the guards every second, starting after one second.
		InvokeRepeating("HealMonsters", 1,1);
	}
	
	void OpenBox()
	{
		closedBox.active = false;
		openBox.active = true;
		
		OpenTresureBox treasureBox = openBox.GetComponent<OpenTresureBox>();
		
		treasureBox.StartOpenBoxEvent(openBoxDestroyTime);
	}
	
	public bool IsClosed()
	{
		return closedBox.active;
	}
	
	public void GiveItem()
	{
		if( ClGame.Instance() )
		{
			// The gold goes to the controlled unit whichever side won the box.
			ClChamp champ = (ClChamp)ClGame.Instance().currentControlUnit;

			// For example, with 50 gold and a GetSchooner multiplier of 1.5, 75 gold is paid.
			float giveGold = haveGold * ClBuildingBonus.GetSchooner(champ.teamType);
			champ.GetGold(giveGold, null);
		}
		
		Destroy(smallSparkle);
		
		// The manager then schedules the next box type.
		spawnBoxManager.StartSpawnEvent();
	}
	
	public List<TreasureBoxMonster> MonsterList()
	{
		return spawnBoxMonsterList;	
	}
	
	void HealMonsters()
	{
		foreach (ClUnit unit in spawnedMonsters)
		{
            // Only idle guards heal, by 10% of maximum HP per tick: a 1000 HP guard gets 100.
            if( unit.unitState == EUnitState.US_IDLE )
			    unit.RecoverHp( unit.HPMax * 0.1f, true);
		}
	}
}
