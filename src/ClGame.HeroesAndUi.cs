/*
 * Spawns the heroes and minions of a stage and builds the in-game NGUI interface around them.
 * InitPlayGameStart spawns heroes first, using HQ placement data when HQ.instance exists and a
 * stageID table otherwise. InitFieldStage and the skill UI then read the controlled unit those
 * spawns set. Each InitGame_ method spawns a champion, moves it to its spawn tile, gives it an
 * item list, records it in BattleInfoWindow and links it to its nexus. InitInGameUiRoot finds the
 * panel transforms the later UI builders parent into, and DestroyAllSceneActorUnit tears actors
 * and heroes down again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UI;
using UI.Windows;

public partial class ClGame : MonoBehaviour {
	// 상대 유닛에 대한 전체 hide 처리
	public void HideEnemyActor()
	{
		// Moves enemy heroes and actors to height 10000 instead of deactivating them, so their
		// objects stay alive. Unity's bool test on each reference skips missing or destroyed ones.
		Vector3 pos = new Vector3(0, 10000, 0);
		if (enemyChamp)
		{
			enemyChamp.myTransform.position = pos;
		}
		if (enemyChamp2)
		{
			enemyChamp2.myTransform.position = pos;
		}
		if (enemyMeleeActor)
		{
			enemyMeleeActor.myTransform.position = pos;
		}
		if (enemyRangedActor)
		{
			enemyRangedActor.myTransform.position = pos;
		}
	}
	
	public void ShowStageText()
	{
		StartCoroutine(ShowStageTextProcess());
	}

	/// <summary>
	/// Stage IDs above 100 are divided by 100 with integer division, so 1403 shows 14 and 805 shows
	/// 8, while 38 stays 38.
	/// </summary>
	IEnumerator ShowStageTextProcess()
	{
		int stageDegree = this.stageID;
		
		if (stageDegree > 100)
		{
			stageDegree /= 100;
		}
		
		UiTextShowProcess textAniProcess = CreateInGameStageTitleText(stageDegree);

		// Polls every 0.01 seconds until the title text object is destroyed, since a destroyed
		// Unity object tests false.
		while(textAniProcess)
		{
			yield return new WaitForSeconds(0.01f);
		}
		
		yield return null;
	}
	
	/// <summary>
	/// Registers the ClUnit children of both scene actor groups and runs InitUnitAnimEvent only for
	/// units not yet in listActor. A missing second group is skipped after the first group has been
	/// handled.
	/// </summary>
	void AddedSceneActorUnitToList()
	{
		// 씬상에 미리 배치된 유닛들을 리스트에 추가
		if (sceneActorGroup == null) return;
		
		foreach(Transform sceneActorUnitTransform in sceneActorGroup)
		{
			ClUnit sceneActorUnit = sceneActorUnitTransform.GetComponent<ClUnit>();

			if (listActor.Contains(sceneActorUnit) == false)
			{
				InitUnitAnimEvent(sceneActorUnit);
				listActor.Add(sceneActorUnit);
			}
		}
		
		if (sceneActorGroup2 == null) return;
		foreach(Transform sceneActorUnitTransform in sceneActorGroup2)
		{
			ClUnit sceneActorUnit = sceneActorUnitTransform.GetComponent<ClUnit>();
			
			if (listActor.Contains(sceneActorUnit) == false)
			{
				InitUnitAnimEvent(sceneActorUnit);
				listActor.Add(sceneActorUnit);
			}
		}
	}
	
	/// <summary>
	/// Destroys every listed actor, both scene groups and all four heroes, and resets
	/// BattleInfoWindow players 2 to 4 to UIDC_Aeshma. The second-hero spawners return early while
	/// a hero exists, so nulling the hero fields at the end lets them spawn again.
	/// </summary>
	void DestroyAllSceneActorUnit()
	{
		foreach(ClUnit unit in listActor)
		{
			// 이전 관련 오브젝들 삭제
			DestroyUnit(unit);
		}
		listActor.Clear();
		
		if (sceneActorGroup)
		{
			Destroy(sceneActorGroup.gameObject);
		}
		if (sceneActorGroup2)
		{
			Destroy(sceneActorGroup2.gameObject);
		}
		
		ClUnit tempChamp = currentControlUnit; // 유저형
		
		DestroyUnit(tempChamp);
		DestroyUnit(myTeamAiChamp);
		
		BattleInfoWindow.Player2 = EUnitID.UIDC_Aeshma;
		DestroyUnit(enemyChamp);
		
		BattleInfoWindow.Player3 = EUnitID.UIDC_Aeshma;
		DestroyUnit(enemyChamp2);
		
		BattleInfoWindow.Player4 = EUnitID.UIDC_Aeshma;
		
		currentControlUnit = null;
		myTeamAiChamp = null;
		enemyChamp = null;
		enemyChamp2 = null;
	}
	
	/// <summary>
	/// Heroes must exist first: InitFieldStage reads currentControlUnit's team, and the skill UI is
	/// bound to it as a ClChamp.
	/// </summary>
	void InitPlayGameStart()
	{
		// 기지에서 해당 진영에 배치된 용사 수 만큼 소환
		SpawnStageHeros(); // ClGameStage.cs
		
		// 현재 유저의 진영에 미리 배치되어져 있는 유닛들을 초기화
		InitFieldStage();
		
		InitMainHerosToGameStart();
		
		// 현재 선택되어진 용사의 스킬정보를 스킬UI에 초기화 시킴
		skillUiManager.ConnectChampAndSkillUi((ClChamp)currentControlUnit);
	}
	
	/// <summary>
	/// With HQ present, the HQ-camp hero becomes the player. Missions other than Dungeon and
	/// TreasureHunt also add the camp hero as an AI ally plus the enemy heroes, the second enemy
	/// only in Campaign mode. Without HQ the heroes come from stageID: unlisted stages get
	/// Harpooner against Driller, and stage 21 spawns none.
	/// </summary>
	void SpawnStageHeros()
	{
		if(HQ.instance != null)
		{
			Placement p = HQ.instance.playerData.placement;
			
			if(p != null)
			{
				HeroData heroInfo = p.GetHero(Placement.CampType.HQ);

				if(heroInfo != null)
				{
					InitGame_BlueTeamHero((EUnitID)heroInfo.ID);
				}
				
				if(missionInfo.type != MissionInfo.Type.Dungeon
				&& missionInfo.type != MissionInfo.Type.TreasureHunt)
				{
					HeroData heroInfo2 = p.GetHero(Placement.CampType.Camp);

					if(heroInfo2 != null)
					{
						InitGame_BlueTeamSecondHero((EUnitID)heroInfo2.ID);
					}

					Placement ep = HQ.instance.enemyPlacement;

					if(ep != null && ep.GetHero(Placement.CampType.HQ) != null)
					{
						if (ep != null)
						{
							HeroData eh1 = ep.GetHero(Placement.CampType.HQ);
							
							if(eh1 != null)
							{
								InitGame_RedTeamHero((EUnitID)eh1.ID);
							}
							
							if (HQ.instance.gameMode == GameMode.Campaign)
							{
								HeroData eh2 = ep.GetHero(Placement.CampType.Camp);
								
								if(eh2 != null)
								{
									InitGame_RedTeamSecondHero((EUnitID)eh2.ID);
								}
							}
						}
					}
				}
			}
		}
		else if(stageID == 38)
		{
			InitGame_BlueTeamHero(EUnitID.UIDC_Elvira);
			InitGame_RedTeamHero(EUnitID.UIDC_Elvira);
		}
		else if (stageID == 1)
		{
			InitGame_BlueTeamHero(EUnitID.UIDC_Pele);
		}
		else if (stageID == 2)
		{
			InitGame_BlueTeamHero(EUnitID.UIDC_Pele);
		}
		else if (301 <= stageID && stageID <= 305)
		{
			InitGame_BlueTeamHero(EUnitID.UIDC_Pele);
		}
		else if (stageID == 4)
		{
			InitGame_BlueTeamHero(EUnitID.UIDC_ForestArcher);
		}
		else if (stageID == 5)
		{
			InitGame_BlueTeamHero(EUnitID.UIDC_DragonKnight);
			InitGame_BlueTeamSecondHero(EUnitID.UIDC_Dahlia);
			// Turns the second blue hero into an opponent: its HP bar is set to red, and every
			// champion in the blue list moves to the red list, leaving the blue list empty.
			myTeamAiChamp.InitHpBar(ETeamType.TT_RED, inGameUiHpPanelTransform);
			listChampTeamRed.AddRange(listChampTeamBlue);
			listChampTeamBlue.Clear();
		}
		else if (stageID == 6)
		{
			InitGame_BlueTeamHero(EUnitID.UIDC_Griffin);
			InitGame_RedTeamHero(EUnitID.UIDC_OgreChamp);
		}
		else if (stageID == 7)
		{
			InitGame_BlueTeamHero(EUnitID.UIDC_DragonKnight);
			InitGame_RedTeamHero(EUnitID.UIDC_OgreChamp);
		}
		else if (801 <= stageID && stageID <= 805)
		{
			InitGame_BlueTeamHero(EUnitID.UIDC_DragonKnight);
		}
		else if (stageID == 9)
		{
			InitGame_BlueTeamHero(EUnitID.UIDC_DragonKnight);
			InitGame_RedTeamHero(EUnitID.UIDC_BovineCaptain);
		}
		else if (stageID == 11)
		{
			InitGame_BlueTeamHero(EUnitID.UIDC_DragonKnight);
		}
		else if (1401 <= stageID && stageID <= 1404)
		{
			InitGame_BlueTeamHero(EUnitID.UIDC_DragonKnight);
		}
		else if (stageID == 1405)
		{
			InitGame_BlueTeamHero(EUnitID.UIDC_Pele);
		}
		else if (stageID == 20)
		{
			InitGame_BlueTeamHero(EUnitID.UIDC_DragonKnight);
			InitGame_BlueTeamSecondHero(EUnitID.UIDC_Dahlia);
			myTeamAiChamp.InitHpBar(ETeamType.TT_RED, inGameUiHpPanelTransform);
			listChampTeamRed.AddRange(listChampTeamBlue);
			listChampTeamBlue.Clear();
		}
		else if (stageID == 21)
		{
		}
		else if (stageID == 22)
		{
			InitGame_BlueTeamHero(EUnitID.UIDC_DragonKnight);
			InitGame_BlueTeamSecondHero(EUnitID.UIDC_ForestArcher);
			InitGame_RedTeamHero(EUnitID.UIDC_DragonKnight);
		}
		else if (2101 <= stageID && stageID <= 2105)
		{
			InitGame_BlueTeamHero(EUnitID.UIDC_Pele);
		}
		else if (stageID == 2901)
		{
			InitGame_BlueTeamHero(EUnitID.UIDC_Pele);
		}
		else if(stageID == 33)
		{
			InitGame_BlueTeamHero(EUnitID.UIDC_DragonKnight);
			InitGame_BlueTeamSecondHero(EUnitID.UIDC_Dahlia);
			myTeamAiChamp.InitHpBar(ETeamType.TT_RED, inGameUiHpPanelTransform);
			listChampTeamRed.AddRange(listChampTeamBlue);
			listChampTeamBlue.Clear();
		}
		else
		{
			InitGame_BlueTeamHero(EUnitID.UIDC_Harpooner);
			InitGame_RedTeamHero(EUnitID.UIDC_Driller);
		}
		
		InitMainHerosToGameStart();
	}
	
	void SpawnStageActorMinions()
	{
		// Places one minion behind-right and one behind-left of the player. Right minus forward is
		// not normalised, so each stands about 1.41 units away.
		Vector3 meleeSpawnPos = currentControlUnit.myTransform.position + (currentControlUnit.myTransform.right + -currentControlUnit.myTransform.forward) * 1f;
		Vector3 rangedSpawnPos = currentControlUnit.myTransform.position + (-currentControlUnit.myTransform.right + -currentControlUnit.myTransform.forward) * 1f;
		
		MinionID meleeID = ClHelper.GetMeleeByCurrentSelectedClan();
		meleeActor = SpawnUnit((EUnitID)meleeID, ETeamType.TT_BLUE, meleeSpawnPos, currentControlUnit.myTransform.localRotation).GetComponent<ClUnit>();
		
		MinionID rangedID = ClHelper.GetRangedByCurrentSelectedClan();
		rangedActor = SpawnUnit((EUnitID)rangedID, ETeamType.TT_BLUE, rangedSpawnPos, currentControlUnit.myTransform.localRotation).GetComponent<ClUnit>();
		
		listActor.Add(meleeActor);
		listActor.Add(rangedActor);
	}
	
	/// <summary>
	/// Without HQ the enemy pair is SteelKnight and Archer. With HQ it comes from the mission's
	/// HQ-camp minions: melee is the first entry and ranged the last, so a single minion fills both
	/// roles. An empty list spawns nothing.
	/// </summary>
	void SpawnStageEnemyActorMinions()
	{
		// 던젼을 제외한 pvp방식엔, 근/원거리 1체씩만 필드에 배치
		MinionID meleeID = MinionID.SteelKnight;
		MinionID rangedID = MinionID.Archer;
		
		if(HQ.instance)
		{
			// 현재 선택되어진 클래스 타입의 유닛코드가 아닌,
			// 특정유닛의 유닛코드를 가져오도록 수정
			MinionData[] resultUnits = missionInfo.placement.GetMinions(Placement.CampType.HQ);
			if(resultUnits.Length==0)
				return;
			meleeID = resultUnits[0].ID;
			// On stages 29 and 34, the second entry is the ranged unit. Those stages therefore need
			// at least two minions at the HQ camp.
			if(stageID == 29 || stageID == 34)
			{
				rangedID = resultUnits[1].ID;
			}
			else
			{
				rangedID = resultUnits[resultUnits.Length-1].ID;
			}
		}
		
		
		// Both enemy minions spawn at height 1000, off the field, and go into listActor for later
		// cleanup.
		enemyMeleeActor = SpawnUnit((EUnitID)meleeID, ETeamType.TT_RED, Vector3.up*1000, Quaternion.identity).GetComponent<ClUnit>();
		enemyRangedActor = SpawnUnit((EUnitID)rangedID, ETeamType.TT_RED, Vector3.up*1000, Quaternion.identity).GetComponent<ClUnit>();
		listActor.Add(enemyMeleeActor);
		listActor.Add(enemyRangedActor);
	}
	
	
	/// <summary>
	/// Instantiates the _Localization prefab from Resources when Find sees no active object of that
	/// name.
	/// </summary>
	void CheckLocalizationObject()
	{
		GameObject localizationObject = GameObject.Find("_Localization");
		
		if (localizationObject == null)
		{
			Object.Instantiate(Resources.Load("_Localization"));
		}
	}

	/// <summary>
	/// Spawns the player hero at the origin and then moves it to its spawn tile. It shows the hero
	/// in the hero and item UI and gives it the blue player item list before applying item and ally
	/// bonuses. In Dungeon missions its sight range drops by 2.
	/// </summary>
	void InitGame_BlueTeamHero(EUnitID blueTeamHero)
	{
		GameObject champObject = SpawnUnit(blueTeamHero, ETeamType.TT_BLUE, Vector3.zero, Quaternion.identity);
		currentControlUnit = champObject.GetComponent<ClUnit>();
		InitChampSpawnPosition(ref currentControlUnit);
		
		if (currentControlUnit)
		{
			heroInfoUiManager.UpdateHeroImg(blueTeamHero);
			
			BattleInfoWindow.Player1 = blueTeamHero;
			// 조작 유닛 정보 업데이트
			itemBoxUiAnchorManager.gameObject.SetActiveRecursively(false);
			itemBoxUiAnchorManager.UpdateItemBoxHeroAttribute(currentControlUnit.unitID);
			itemBoxUiAnchorManager.gameObject.SetActiveRecursively(true);
			itemBoxUiAnchorManager.uiShowHideManager.showButton.gameObject.active = false;
		}
		
		ClChamp champ = currentControlUnit as ClChamp;
		ItemData[] champItem = ClItemBonus.GetBlueTeamPlayerItemList();
		champ.haveItems = champItem;
		
		BattleInfoWindow.Player1_Stat = champ;
		
		champ.ApplyItemBonus();
		champ.ApplyAlliesBuff();
		
		if( missionInfo.type == MissionInfo.Type.Dungeon )
		{
			currentControlUnit.sightRange -= 2;
		}
		
		if (blueNexus != null)
		{
			blueNexus.myChamp = champ;
		}
	}
	
	/// <summary>
	/// Spawns the single AI ally and returns at once if one already exists. In TreasureHunt the
	/// ally takes the red main AI item list instead of the blue AI list.
	/// </summary>
	void InitGame_BlueTeamSecondHero(EUnitID blueTeamHero)
	{
		if (myTeamAiChamp) return;
		
		GameObject champObject = SpawnUnit(blueTeamHero, ETeamType.TT_BLUE, Vector3.zero, Quaternion.identity);
		myTeamAiChamp = champObject.GetComponent<ClUnit>();
		InitChampSpawnPosition(ref myTeamAiChamp);
		
		ClChamp champ = myTeamAiChamp as ClChamp;
		
		if( missionInfo.type == MissionInfo.Type.TreasureHunt )
		{
			ItemData[] champItem = ClItemBonus.GetRedTeamMainAiItemList();
			champ.haveItems = champItem;
		}
		else
		{
			ItemData[] champItem = ClItemBonus.GetBlueTeamAiItemList();
			champ.haveItems = champItem;
		}
		
		BattleInfoWindow.Player2 = champ.unitID;
		BattleInfoWindow.Player2_Stat = champ;
		champ.ApplyItemBonus();
		
		// 활성화된 넥서스에 AI 유닛 연결
		if (blueNexus2 != null)
		{
			blueNexus2.myChamp = champ;
		}
	}
	
	/// <summary>
	/// Gives the enemy main hero the red main AI items and links it to redNexus when that nexus
	/// exists.
	/// </summary>
	void InitGame_RedTeamHero(EUnitID redTeamHero)
	{
		GameObject champObject = SpawnUnit(redTeamHero, ETeamType.TT_RED, Vector3.zero, Quaternion.identity);
		enemyChamp = champObject.GetComponent<ClUnit>();
		InitChampSpawnPosition(ref enemyChamp);
		
		ClChamp champ = enemyChamp as ClChamp;
		ItemData[] champItem = ClItemBonus.GetRedTeamMainAiItemList();
		champ.haveItems = champItem;
		
		BattleInfoWindow.Player3 = champ.unitID;
		BattleInfoWindow.Player3_Stat = champ;
		champ.ApplyItemBonus();
		
		// 활성화된 넥서스에 AI 유닛 연결
		if (redNexus != null)
		{
			redNexus.myChamp = champ;
		}
	}
	
	/// <summary>
	/// Spawns the second enemy hero only once, with its own red item list, and links it to
	/// redNexus2.
	/// </summary>
	void InitGame_RedTeamSecondHero(EUnitID redTeamHero)
	{
		if (enemyChamp2) return;
		
		GameObject champObject = SpawnUnit(redTeamHero, ETeamType.TT_RED, Vector3.zero, Quaternion.identity);
		enemyChamp2 = champObject.GetComponent<ClUnit>();
		InitChampSpawnPosition(ref enemyChamp2);
		
		ClChamp champ = enemyChamp2 as ClChamp;
		
		ItemData[] champItem = ClItemBonus.GetRedTeamSecondAiItemList();
		champ.haveItems = champItem;

		BattleInfoWindow.Player4 = champ.unitID;
		BattleInfoWindow.Player4_Stat = champ;
		champ.ApplyItemBonus();
		
		// 활성화된 넥서스에 AI 유닛 연결
		if (redNexus2 != null)
		{
			redNexus2.myChamp = champ;
		}
	}
	
	/// <summary>
	/// The hero never respawns and is levelled up level - 1 times: level 4 gives three level-ups,
	/// and level 1 or below gives none.
	/// </summary>
	public void SpawnBonusHero(EUnitID heroID, ETeamType teamType, int level)
	{
		GameObject champObject = SpawnUnit(heroID, teamType, Vector3.zero, Quaternion.identity);
		ClUnit spawnUnit = champObject.GetComponent<ClUnit>();
		InitChampSpawnPosition(ref spawnUnit);
		
		ClChamp champ = spawnUnit as ClChamp;
		champ.noRespawnHero = true;
		for(int i=1;i<level;++i)
		{
			champ.LevelUpProcess();
		}
		
		// 30초뒤 유닛 파괴
		champ.Invoke("TimerForBonusHero", 30);
	}
	
	/// <summary>
	/// Runs only in Dungeon missions. Each call respawns the melee or ranged escort when it is
	/// missing or dead, at the same offsets as SpawnStageActorMinions. In Raid mode the IDs come
	/// from the raid HQ-camp minions, entry 0 for melee and entry 1 for ranged, with the clan
	/// defaults used when the list is too short. Both follow behaviours are rebuilt and set on
	/// every call.
	/// </summary>
	public void SpawnStageMinions()
	{
		// 미션수행류의 스테이지에서, 주기적으로 자동생성되는 NPC
		if(missionInfo.type == MissionInfo.Type.Dungeon)
		{
			// HQ 씬에서 실행되었을 경우 원정대 데이터를 읽어와 NPC를 처리.
			MinionData[] resultUnits = null;
			if(HQ.instance != null && HQ.instance.gameMode == GameMode.Raid)
			{
				resultUnits = HQ.instance.raidPlayerPlacement.GetMinions(Placement.CampType.HQ);
			}
			
			Vector3 dungeonMeleeSpawnPos = currentControlUnit.myTransform.position
			+ (currentControlUnit.myTransform.right + -currentControlUnit.myTransform.forward) * 1f;
			
			Vector3 dungeonRangedSpawnPos = currentControlUnit.myTransform.position
			+ (-currentControlUnit.myTransform.right + -currentControlUnit.myTransform.forward) * 1f;
			
			// The melee minion and the ranged minion are each respawned when missing or dead.
			if (dungeonMelee == null || dungeonMelee.unitState == EUnitState.US_DEAD)
			{
				DestroyUnit(dungeonMelee);
				MinionID meleeID = ClHelper.GetMeleeByCurrentSelectedClan();
				if(resultUnits != null && resultUnits.Length>0)
				{
					meleeID = resultUnits[0].ID;
				}
				GameObject champObject = SpawnUnit((EUnitID)meleeID, ETeamType.TT_BLUE, dungeonMeleeSpawnPos, currentControlUnit.myTransform.localRotation);
				dungeonMelee = champObject.GetComponent<ClUnit>();
			}
			
			if (dungeonRanged == null || dungeonRanged.unitState == EUnitState.US_DEAD)
			{
				DestroyUnit(dungeonRanged);
				MinionID rangedID = ClHelper.GetRangedByCurrentSelectedClan();
				if(resultUnits != null && resultUnits.Length>1)
				{
					rangedID = resultUnits[1].ID;
				}
				GameObject champObject = SpawnUnit((EUnitID)rangedID, ETeamType.TT_BLUE, dungeonRangedSpawnPos, currentControlUnit.myTransform.localRotation);
				dungeonRanged = champObject.GetComponent<ClUnit>();
			}
			
			// Both minions follow the controlled unit at a distance of 3, each with the other in its
			// list.
			List<ClUnit> followTargetList = new List<ClUnit>();
			followTargetList.Add(dungeonRanged);
			ClAIBehavior meleeFollowBehavior = new ClAIBehaviorFollow(dungeonMelee, currentControlUnit, 3f, followTargetList);
			dungeonMelee.controller.SetBehavior(meleeFollowBehavior);

			List<ClUnit> followTargetList2 = new List<ClUnit>();
			followTargetList2.Add(dungeonMelee);
			ClAIBehavior rangedFollowBehavior = new ClAIBehaviorFollow(dungeonRanged, currentControlUnit, 3f, followTargetList2);
			dungeonRanged.controller.SetBehavior(rangedFollowBehavior);
		}
	}

	/// <summary>
	/// In editor mode the unit stays where it was spawned. Otherwise it is moved and its small-tile
	/// indices are updated, so path and fog lookups match its new place.
	/// </summary>
	void InitChampSpawnPosition(ref ClUnit champ)
	{
		if (!isEditorMode)
		{
			champ.myTransform.position = GetHeroSpawnPosition(champ);
	
			champ.smallTileIndexX = GetSmallTileXIndex(champ.myTransform.position.x);
			champ.smallTileIndexZ = GetSmallTileZIndex(champ.myTransform.position.z);
		}
	}
	
	/// <summary>
	/// currentControlUnit must be a ClChamp here; it starts with one skill point.
	/// </summary>
	void InitFieldStage()
	{
		selfTeamType = currentControlUnit.teamType;

		(currentControlUnit as ClChamp).skillLevelUpPoint = 1;
	
		CreateSkillUiSet();
	}

	/// <summary>
	/// Builds the skill UI once; later calls only show the existing one.
	/// </summary>
	void CreateSkillUiSet()
	{
		if (skillUiManager)
		{
			skillUiManager.ShowSkillUi();
			return;
		}

		GameObject skillUiAnchorObject = CreateInGameNguiObject("SkillAnchor");
		Transform skillUiAnchorTransform = skillUiAnchorObject.transform;
		
		SetScaleByResolution(skillUiAnchorTransform, 2f, 1.2f, 1.0f, 0.5f, 0.5f);
		
		skillUiManager = skillUiAnchorObject.GetComponent<SkillUiManager>();
		skillUiManager.Init();
			
		skillUiManager.game = this;
	}
	
	void CreatePotionUiSet()
	{
	}
	
	/// <summary>
	/// Creates the UI root and finds its info, HP bar and etc panels by name; GameObject.Find
	/// returns only active objects. The panels must be found before the builders below run, since
	/// they parent into them.
	/// </summary>
	void InitInGameUiRoot()
	{
		Object.Instantiate(Resources.Load("_InGameUiRoot"));

		GameObject infoPanel = GameObject.Find("_InfoPanel");
		inGameUiPanelTransform = infoPanel.transform;

		GameObject hpBarPanel = GameObject.Find("_HpBarPanel");
		inGameUiHpPanelTransform = hpBarPanel.transform;
		
		GameObject etcPanel = GameObject.Find("_EtcPanel");
		inGameUiEtcPanelTransform = etcPanel.transform;

		exitUiWindow = Utilities.FindComponent<ExitUiWindow>(inGameUiEtcPanelTransform, "_ExitUiWindow");
		exitUiWindow.HideUI();

		CreateInGameMinimapAnchor();
		CreateInGameHeroInfoUiSet();		
		CreateInGameItemBoxUiSet();
		
		CreateInGameUiSimpleTargetHero();
	}
	
	void CreateInGameMinimapAnchor()
	{
		GameObject minimapAnchorObject = NGUITools.AddChild(inGameUiPanelTransform.gameObject, Resources.Load("Minimap/MinimapAnchor") as GameObject);

		inGameMinimapAnchorTransform = minimapAnchorObject.transform;
		inGameMinimapAnchorTransform.parent = inGameUiPanelTransform;
		SetScaleByResolution(inGameMinimapAnchorTransform, 1.3f, 1.2f, 1f, .7f, .6f);
	}
	
	void CreateInGameItemBoxUiSet()
	{
		GameObject itemBoxUiAnchorPrefab = CreateInGameNguiObject("ItemBoxUiAnchor");
		itemBoxUiAnchorManager = itemBoxUiAnchorPrefab.GetComponent<ItemBoxUiAnchorManager>();
		SetScaleByResolution(itemBoxUiAnchorManager.transform, 1.5f, 1.5f, 1.0f, 0.7f, 0.7f);
	}
	void CreateInGameHeroInfoUiSet()
	{
		GameObject heroInfoUiAnchorPrefab = CreateInGameNguiObject("HeroInfoUI");
		heroInfoUiManager = heroInfoUiAnchorPrefab.GetComponent<HeroInfoUiManager>();
		SetScaleByResolution(heroInfoUiManager.transform, 1.5f, .8f, .77f, .55f, .5f);
	}


	/// <summary>
	/// Places the target box and wires its option and battle info buttons to the etc panel, calling
	/// ConectParent now and again 0.3 seconds later.
	/// </summary>
	void CreateInGameTargetBoxUiSet()
	{
		GameObject targetBoxUiPrefab = CreateInGameEtcNguiObject("TargetBoxUi");
		targetBoxUiManager = targetBoxUiPrefab.GetComponent<TargetBoxUiManager>();
		targetBoxUiManager.transform.position = new Vector3(2.0f, 1.0f, 0.0f);
		
		// LoadLevel 됬을때 HQ에 의해 만들어진 팝업을 선택 및 연결
		optionButton = Utilities.Find(targetBoxUiPrefab.transform, "OptionButton").GetComponent<OptionButton>();
		optionButton.targetUiTransform = targetBoxUiPrefab.transform;
		optionButton.buttonParent = inGameUiEtcPanelTransform;
		optionButton.ConectParent();
		optionButton.Invoke("ConectParent", 0.3f);
		SetScaleByResolution(optionButton.transform, 1f, 1f, 1f, 1f, .8f);
		SetScaleByResolution(optionButton.optionWindow.transform, 1.3f, 1f, .7f, .5f, .5f);
		
		battleinfoButton = Utilities.Find(targetBoxUiPrefab.transform, "BattleInfoButton").GetComponent<BattleInfo>();
		battleinfoButton.targetUiTransform = targetBoxUiPrefab.transform;
		battleinfoButton.buttonParent = inGameUiEtcPanelTransform;
		battleinfoButton.ConectParent();
		battleinfoButton.Invoke("ConectParent", 0.3f);
		SetScaleByResolution(battleinfoButton.battleinfoWindow.transform, 1.3f, 1f, 1f, .8f, .65f);
		
		SetScaleByResolution(targetBoxUiManager.transform, 1.2f, .85f, .8f, .55f, .5f);
	}
	
	/// <summary>
	/// Loads SimpleTargetHero, or SimpleTargetHeroTreasure in TreasureHunt missions. The gold
	/// display appears only outside TreasureHunt and sits further left at 320 resolution.
	/// </summary>
	void CreateInGameUiSimpleTargetHero()
	{
		string resource = "SimpleTargetHero";
		
		// 보물찾기인 경우는 별도 리소스 작업한 것을 불러와 처리
		if(missionInfo.type == MissionInfo.Type.TreasureHunt)
		{
			resource += "Treasure";	
		}
		
		GameObject simpleTargetHeroPrefab = CreateInGameEtcNguiObject(resource);
		uiSimpleTargetHero = simpleTargetHeroPrefab.GetComponent<UiSimpleTargetHero>();
		
		// 보물찾기 인경우 적 용사의 아이콘을 보이지 않도록 한다.
		if(missionInfo.type != MissionInfo.Type.TreasureHunt)
		{
			uiIngameGold = uiSimpleTargetHero.InGameGold();
			uiIngameGold.gameObject.active = true;
			uiIngameGold.Init();
			uiIngameGold.Invoke("ChangeParent", 0.1f);
			
			if (ClHelper.Is320Resolution())
			{
				uiIngameGold.transform.position = new Vector3(-0.8f, -0.35f, 0);
			}
			else
			{
				uiIngameGold.transform.position = new Vector3(-0.5f, -0.35f, 0);
			}
		}
		
		// 보물찾기 인경우 적 아이콘들의 위치를 조금 조절 하도록 한다.
		if(missionInfo.type == MissionInfo.Type.TreasureHunt
		&& ClHelper.Is320Resolution())
		{
			Transform enemyChampRoot = Utilities.Find(simpleTargetHeroPrefab.transform, "EnemyChamp");
			enemyChampRoot.position = new Vector3(0.7f, -0.2f, 0.0f);
		}
		
		SetScaleByResolution(uiSimpleTargetHero.transform, 1f, .9f, .65f, .45f, .4f);
	}
	
	/// <summary>
	/// Ignores any item except the three AncientDoll AI parts, creates the window on first use,
	/// then shows it for the item.
	/// </summary>
	public void CreateAncientDollItemWindow(ItemID itemID)
	{
		if(itemID != ItemID.AncientDoll_AI_Parts_A
		&& itemID != ItemID.AncientDoll_AI_Parts_B
		&& itemID != ItemID.AncientDoll_AI_Parts_C)
			return;
		
		if(AddAncientDollItemWindow.Instance() == null)
		{
			GameObject instance = CreateInGameEtcNguiObject("_GameResultUI/AddAncientDollItemWindow");
			AddAncientDollItemWindow window = instance.GetComponent<AddAncientDollItemWindow>();
			
			window.Init();
		}
		
		AddAncientDollItemWindow.Instance().ShowWindow(itemID);
	}
	
	/// <summary>
	/// Builds the blue and red spawn timers only when blueNexus exists and the mission is neither
	/// Dungeon nor TreasureHunt. At 320 resolution their icons and labels are moved.
	/// </summary>
	void CreateInGameUiSpawnTimer()
	{
		if (blueNexus == null) return;
		
		if (missionInfo.type == MissionInfo.Type.Dungeon) return;
		if (missionInfo.type == MissionInfo.Type.TreasureHunt) return;
		
		GameObject spawnBlueTimerObject = CreateInGameNguiObject("SpawnBlueTimer");
		uiBlueSpawnTimer = spawnBlueTimerObject.GetComponent<UiSpawnTimer>();
		
		Transform spawnIconTransform = Utilities.Find(spawnBlueTimerObject.transform, "UnitSpawnIcon");
		Transform spawnLabelTransform = Utilities.Find(spawnBlueTimerObject.transform, "Label");
		if (ClHelper.Is320Resolution())
		{
			spawnIconTransform.position = new Vector3(-4, -0.3f, 0);
			spawnLabelTransform.position = new Vector3(-3.6f, -0.3f, 0);
		}
		
		
		SetScaleByResolution (uiBlueSpawnTimer.transform, 0.6f, 0.6f, 0.5f, 0.35f, 0.30f);
		
		GameObject spawnRedTimerObject = CreateInGameNguiObject("SpawnRedTimer");
		uiRedSpawnTimer = spawnRedTimerObject.GetComponent<UiSpawnTimer>();
		
		Transform RedSpawnIconTransform = Utilities.Find(spawnRedTimerObject.transform, "UnitSpawnIcon");
		Transform RedSpawnLabelTransform = Utilities.Find(spawnRedTimerObject.transform, "Label");
		if (ClHelper.Is320Resolution())
		{
			RedSpawnIconTransform.position = new Vector3(1.45f, -0.3f, 0);
			RedSpawnLabelTransform.position = new Vector3(1.75f, -0.3f, 0);
		}
		
		SetScaleByResolution(uiRedSpawnTimer.transform, 0.6f, 0.6f, 0.5f, 0.35f, 0.30f);
	}
	
	
	public void SetBlueSpawnTime(float spawnTime)
	{
		if (uiBlueSpawnTimer)
		{
			// The cast truncates toward zero, so 4.9 seconds shows 4.
			int roundValue = (int)spawnTime;
			
			uiBlueSpawnTimer.SetSpawnTimer(roundValue.ToString());
		}
	}

	public void SetRedSpawnTime(float spawnTime)
	{
		if (uiRedSpawnTimer)
		{
			int roundValue = (int)spawnTime;
			
			uiRedSpawnTimer.SetSpawnTimer(roundValue.ToString());
		}
	}
	
	/// <summary>
	/// Setting y and z scale to 0 collapses the info panel while it stays active. ShowAllGameUI
	/// restores scale one and reapplies the gold display's resolution scale.
	/// </summary>
	void UnShowAllGameUI()
	{
		inGameUiPanelTransform.localScale = new Vector3(1.0f, 0.0f, 0.0f);
		
		if (uiIngameGold)
		{
			uiIngameGold.myTransform.localScale = Vector3.zero;
		}
	}
	
	void ShowAllGameUI()
	{
		inGameUiPanelTransform.localScale = Vector3.one;
		
		if (uiIngameGold)
		{
			SetScaleByResolution(uiIngameGold.transform, 0.9f, 0.9f, 0.65f, 0.55f, 0.4f);
		}
	}
	
	/// <summary>
	/// Hides only the hero info and item box windows.
	/// </summary>
	void HideAllInGameUI()
	{
		heroInfoUiManager.HideWindow();
		itemBoxUiAnchorManager.HideWindow();
	}
}
