/*
 * Runs one battle scene from setup to result. Awake and Start load settings, build the
 * MissionInfo, fetch camera and UI references, build the map and cursor meshes, and then start
 * editor, network or single-player initialisation. Each frame, Update asks IsGameEnd, which picks
 * an end rule by mission type; some rules also drive the revival window while the player's unit is
 * dead. Once an end is found, StageClearProcess runs a single time, guarded by finishProcess. It
 * removes the in-game UI and hands off to a per-mode finish routine, and these routines end in
 * EndGameProcess, sometimes after an ending script or a one-second delay. Until then Update moves
 * every unit through ordered update phases.
 */
using UnityEngine;
using PathologicalGames;
using TorlalixSDKEx.TorlalixMsg;
using TorlalixSDKEx.TorlalixUtil;
using TorlalixSDKEx.Ngui;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class ClGame : MonoBehaviour
{
	/// <summary>
	/// Sets the PT_BLOCK_OBJ flag with a bitwise OR on every small tile whose blockArray entry is
	/// positive, so the tile's other path flags are kept. Zero or negative entries leave the tile
	/// as it is, and this method never clears the flag. The first index is the row, up to
	/// smallTileHeightNum, and the second is the column, up to smallTileWidthNum, so blockArray
	/// must be at least that large.
	/// </summary>
	public void InitStageBlock(int[,] blockArray)
	{
		for (int i = 0; i < smallTileHeightNum; i++)
		{
			for (int j = 0; j < smallTileWidthNum; j++)
			{
				if (blockArray[i ,j] > 0)
					smallTileInfo[i, j].pathType |= EPathType.PT_BLOCK_OBJ;
			}
		}
	}

	/// <summary>
	/// Returns the static instance field, which Start assigns; callers that run before Start see
	/// whatever that field held earlier.
	/// </summary>
	public static ClGame Instance()
	{
		return instance;
	}

	/// <summary>
	/// InitSettings must run first, because the pathing flag read just below comes from the
	/// settings it loads.
	/// </summary>
	void Awake()
	{
		// 스테이지 데이터 읽어서 초기 설정(PC, HQ를 위해 에디터모드, 게임모드 를 구분하자.)
		SettingsMan.Instance.InitSettings(stageID);

		bUseStraightLinePathing = SettingsMan.Instance.bUseStraightLinePathing;

		System.GC.Collect();

		// Being started from the HQ flow forces game mode and script display on, whatever the
		// inspector values are.
		if (HQ.instance)
		{
			// HQ.instance가 있는경우 에디터모드 아니어도 됨.
			isEditorMode = false;
			showScript = true;
		}

		// Starts each scene with an empty achievement list.
		listAchievement = new List<AchievementInfo.Type>();
	}

	void Start()
	{
		// Instantiates the unit database prefab from Resources and keeps the CelUnitDB component
		// of the clone, not of the prefab.
		GameObject celUnitDbRes = (GameObject)Instantiate(Resources.Load("Script/_CelUnitDB"));
		celUnitDb = celUnitDbRes.GetComponent<CelUnitDB>();
		
		// With HQ present, Challenge mode builds a fresh RegularWar MissionInfo that only takes
		// its BGM from the challenge entry for the current clear count; other modes use HQ's
		// selected mission. Without HQ, the inspector's missionType is used.
		if (HQ.instance)
		{
			if (HQ.instance.gameMode == GameMode.Challenge)
			{
				UIChallengeDatabase challengeDatabase = HQ.instance.challengeDatabase;

				challangeMissionInfo = challengeDatabase.GetMissionInfo(HQ.instance.challengeInfo.clearCount);

				missionInfo = new MissionInfo();
				missionInfo.type = MissionInfo.Type.RegularWar;
				missionInfo.BGM = challangeMissionInfo.BGM;
			}
			else
			{
				missionInfo = HQ.instance.selectedMissionInfo;
			}
			// Registers this game object as HQ's quit listener.
			HQ.instance._quitListener = base.gameObject;
		}
		else
		{
			missionInfo = new MissionInfo();
			missionInfo.type = missionType;
			if (missionInfo.type == MissionInfo.Type.TreasureHunt)
			{
				// Splits missionTime, in seconds, into whole minutes and leftover seconds for the
				// treasure hunt timer.
				missionInfo.minutes = missionTime / 60;
				missionInfo.seconds = missionTime - (missionInfo.minutes * 60);
			}
		}
		// Keeps the missionType field equal to the mission actually chosen, including one supplied
		// by HQ.
		missionType = missionInfo.type;
		
		myTransform = transform;

		// The singleton is published only here, after missionInfo is set, and before
		// ClGlobal.Start and the initialisation below, which may call Instance().
		instance = this;
        ClGlobal.Start();
		
		gameCamera = ClCamera.Instance().camera;
		clCamera = ((GameObject)ClCamera.Instance().camera.gameObject).GetComponent<ClCamera>();
		// grayScaleEffect is switched every frame by Update through SetGrayScaleEffect while a
		// unit is controlled.
		grayScaleEffect = ((GameObject)gameCamera.gameObject).GetComponent<GrayscaleEffect>();
		gameUI = GetComponent<ClGameUI>();

		InitMapData();

		// combine된 메시 때문에 세밀하지 않은데 불구하고 충돌체크 계산이 되니 끄자.
		Physics.minPenetrationForPenalty = 999.0f;
		InitCircleMeshs();


		// Applied again after the map and cursor setup, so the mode branch below sees isEditorMode
		// false whenever HQ exists.
		if (HQ.instance)
		{
			// HQ.instance가 있는경우 에디터모드 아니어도 됨.
			isEditorMode = false;
			showScript = true;
		}
		
		if (isEditorMode)
		{
			InitEditorMode();

			CreateInGameTargetBoxUiSet();

			// Hides the in-game UI 0.1 seconds after the target box UI has been created.
			Invoke("HideAllInGameUI", 0.1f);
		}
		else if (isNetworkMode)
		{
			InitMultiPlayerGameMode();
		}
		else
		{
			InitGameMode();
			if (drawFPS)
				CreateFpsText();
		}
	}
	
	/// <summary>
	/// Once finishProcess is set this returns true at once, so Update stops all unit updates, and
	/// the StageClearProcess calls it makes return immediately. ClanWar uses the RegularWar rule,
	/// and mission types not listed here never end through this check.
	/// </summary>
	bool IsGameEnd()
	{
		if (finishProcess == true)
			return true;
		
		if (missionInfo.type == MissionInfo.Type.RegularWar)
		{
			return IsEndedRegularWar();
		}
		else if (missionInfo.type == MissionInfo.Type.PvP)
		{
			return IsEndedPvP();
		}
		else if (missionInfo.type == MissionInfo.Type.ClanWar)
		{
			return IsEndedRegularWar();
		}
		else if (missionInfo.type == MissionInfo.Type.Dungeon)
		{
			return IsEndedDungeon();
		}
		else if (missionInfo.type == MissionInfo.Type.TreasureHunt)
		{
			return IsTreasureHuntMap();
		}
		
		return false;
	}
	
	/// <summary>
	/// Never ends while waiting for start or with no controlled unit. When the player's unit is
	/// dead, the game came from HQ and no finish is running, the revival window is advanced each
	/// frame, and a true result from it ends the game. Otherwise the game ends when both nexuses of
	/// either team are down.
	/// </summary>
	bool IsEndedRegularWar()
	{
		if (isWaitForStart)
			return false;

		if (currentControlUnit == null)
			return false;

		if(currentControlUnit.unitState == EUnitState.US_DEAD && HQ.instance != null && finishProcess == false)
		{
			bool result = DungeonRevivalWindowProcess();
			if (result)
				return true;
		}

		if (blueNexusLive == false && blueNexus2Live == false)
		{
			return true;
		}
		else if (redNexusLive == false && redNexus2Live == false)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Same nexus rule as RegularWar, but PvP has no revival window step.
	/// </summary>
	bool IsEndedPvP()
	{
		if (isWaitForStart)
			return false;
		
		if (currentControlUnit == null)
			return false;
		
		if (blueNexusLive == false && blueNexus2Live == false)
		{
			return true;
		}
		else if (redNexusLive == false && redNexus2Live == false)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Called once per frame while the player's unit is dead, and works as a state machine over
	/// revivalDeltaTime, the two window fields and alreadeShowRevivalWindow. It returns true only
	/// when the player cancels in a Dungeon or confirms the no-revival window.
	/// </summary>
	bool DungeonRevivalWindowProcess()
	{
		// item ends up as the first resurrection spell found in the inventory, or null if there is
		// none.
		ItemData item = null;
		if (item == null)
		{
			ItemData[] itemArray = HQ.instance.playerData.inventory.FindItems(ItemID.Spell_Resurrection);
			if (itemArray.Length > 0)
				item = itemArray[0];
		}
		
		// The window waits until the dead time reaches the mode's limit. Outside dungeons, having
		// no resurrection item returns false before the timer even runs, so no window ever opens.
		if (missionInfo.type == MissionInfo.Type.Dungeon)
		{
			if (revivalDeltaTime < revivalDungeonMaxTime)
			{
				revivalDeltaTime += Time.deltaTime;
				return false;
			}
		}
		else
		{
			if (item == null)
				return false;
			
			if (revivalDeltaTime < revivalRegularMaxTime)
			{
				revivalDeltaTime += Time.deltaTime;
				return false;
			}
		}
		
		// Once the no-revival window exists, only its OK touch ends the game; any other state
		// keeps returning false.
		if (dungeonNoRevivalWindow != null)
		{
			if (dungeonNoRevivalWindow.touchState == DungeonNoRevivalWindow.TOUCHSTATE.TOUCH_OK)
			{
				Destroy(dungeonNoRevivalWindow.gameObject);
				dungeonNoRevivalWindow = null;
				return true;
			}
		}
		else if (dungeonRevivalWindow == null)
		{
			// The window is created at most once per death sequence, because every answer sets
			// alreadeShowRevivalWindow. It is pushed -200 on z, scaled for resolution and shown
			// with the item count, or 0 without an item. Time is frozen except in PvP.
			if (alreadeShowRevivalWindow == false)
			{
				GameObject dungeonRevivalWindowRes = CreateInGameEtcNguiObject("_GameResultUI/DungeonRevivalWindow");
				dungeonRevivalWindowRes.transform.localPosition += new Vector3(0, 0, -200);
				ClHelper.SetScaleByResolution(dungeonRevivalWindowRes.transform, 1, 1, 1 , 0.90f, 0.60f);
				dungeonRevivalWindow = dungeonRevivalWindowRes.GetComponent<DungeonRevivalWindow>();
				if (item != null)
					dungeonRevivalWindow.text = string.Format(Localization.instance.Get("DungeonRivalWindowNotice"), item.amount);
				else	
					dungeonRevivalWindow.text = string.Format(Localization.instance.Get("DungeonRivalWindowNotice"), 0);
				if (Instance().missionInfo.type != MissionInfo.Type.PvP)
				{
					Time.timeScale = 0.0f;
				}
			}
			
		}
		else if (dungeonRevivalWindow.touchState == DungeonRevivalWindow.TOUCHSTATE.TOUCH_OK)
		{
			// OK restores normal time. With an item, one use is taken off its amount. In a Dungeon
			// the champ and stage minions respawn and the champ is placed at dungeonSpawnPos;
			// elsewhere the timer resets and unitStateEndTime is zeroed so the dead state ends at
			// once.
			alreadeShowRevivalWindow = true;
			Time.timeScale = 1.0f;

			if (item != null)
			{
				item.amount--;
				if (missionInfo.type == MissionInfo.Type.Dungeon)
				{
					RespawnChamp(currentControlUnit);
					SpawnStageMinions();

					currentControlUnit.myTransform.position = dungeonSpawnPos;
				}
				else
				{
					revivalDeltaTime = 0.0f;

					// StateEnd 시간을 강제로 초기화
					currentControlUnit.unitStateEndTime = 0f;
				}
			}
			else
			{
				// A Dungeon OK with no item opens the no-revival window; its OK is then handled at
				// the top of this chain on later frames.
				if (missionInfo.type == MissionInfo.Type.Dungeon && dungeonNoRevivalWindow == null)
				{
					// 아이템이 없는 경우 다시 창을 띄운다.
					GameObject dungeonNoRevivalWindowRes = CreateInGameEtcNguiObject("_GameResultUI/DungeonNoRevivalWindow");
					dungeonNoRevivalWindowRes.transform.localPosition += new Vector3(0, 0, -200);
					ClHelper.SetScaleByResolution(dungeonNoRevivalWindowRes.transform, 1, 1, 1 ,0.80f, 0.50f);
					dungeonNoRevivalWindow = dungeonNoRevivalWindowRes.GetComponent<DungeonNoRevivalWindow>();
				}
			}
			
			Destroy(dungeonRevivalWindow.gameObject);
			dungeonRevivalWindow = null;
		}
		else if (dungeonRevivalWindow.touchState == DungeonRevivalWindow.TOUCHSTATE.TOUCH_CANCEL)
		{
			// Cancel restores time and ends a Dungeon. Elsewhere it returns false, and since
			// alreadeShowRevivalWindow is now set, later calls return false without opening the
			// window again.
			Time.timeScale = 1.0f;
			alreadeShowRevivalWindow = true;
			Destroy(dungeonRevivalWindow.gameObject);
			dungeonRevivalWindow = null;
			
			if (missionInfo.type == MissionInfo.Type.Dungeon)
				return true;
			else
				return false;
		}
		
		return false;
	}
	
	/// <summary>
	/// Revival flow used when there is no HQ. It does nothing while userDebugDungeonUi is true. It
	/// has no item check, always shows 0, and leaves time running (timeScale 1). OK respawns in a
	/// Dungeon without using anything.
	/// </summary>
	bool DungeonRevivalWindowProcessForDebug()
	{
		if (userDebugDungeonUi == false)
		{
			if (missionInfo.type == MissionInfo.Type.Dungeon)
			{
				if (revivalDeltaTime < revivalDungeonMaxTime)
				{
					revivalDeltaTime += Time.deltaTime;
					return false;
				}
			}
			else
			{
				if (revivalDeltaTime < revivalRegularMaxTime)
				{
					revivalDeltaTime += Time.deltaTime;
					return false;
				}
			}
			
			if (dungeonRevivalWindow == null)
			{
				if (alreadeShowRevivalWindow == false)
				{
					GameObject dungeonRevivalWindowRes = CreateInGameEtcNguiObject("_GameResultUI/DungeonRevivalWindow");
					dungeonRevivalWindowRes.transform.localPosition += new Vector3(0, 0, -200);
					ClHelper.SetScaleByResolution(dungeonRevivalWindowRes.transform, 1, 1, 1 , 0.90f, 0.60f);
					dungeonRevivalWindow = dungeonRevivalWindowRes.GetComponent<DungeonRevivalWindow>();
					dungeonRevivalWindow.text = string.Format(Localization.instance.Get("DungeonRivalWindowNotice"), 0);
					if (Instance().missionInfo.type != MissionInfo.Type.PvP)
					{
						Time.timeScale = 1.0f;
					}
				}
				
			}
			else if (dungeonRevivalWindow.touchState == DungeonRevivalWindow.TOUCHSTATE.TOUCH_OK)
			{
				alreadeShowRevivalWindow = true;
				Time.timeScale = 1.0f;
				if (missionInfo.type == MissionInfo.Type.Dungeon)
				{
					RespawnChamp(currentControlUnit);
					SpawnStageMinions();

					currentControlUnit.myTransform.position = dungeonSpawnPos;
				}

				Destroy(dungeonRevivalWindow.gameObject);
				dungeonRevivalWindow = null;
			}
			else if (dungeonRevivalWindow.touchState == DungeonRevivalWindow.TOUCHSTATE.TOUCH_CANCEL)
			{
				Time.timeScale = 1.0f;
				alreadeShowRevivalWindow = true;
				Destroy(dungeonRevivalWindow.gameObject);
				dungeonRevivalWindow = null;
				
				if (missionInfo.type == MissionInfo.Type.Dungeon)
					return true;
				else
					return false;
			}
			
			return false;
		}
		
		return false;
	}
	
	/// <summary>
	/// While the player's unit is dead, dungeonMelee and dungeonRanged each lose 10000 HP every
	/// frame. The result of the revival flow is then returned directly, so the boss check is
	/// skipped until the player is alive again.
	/// </summary>
	bool IsEndedDungeon()
	{		
		if (currentControlUnit == null)
			return false;

		if (currentControlUnit.unitState == EUnitState.US_DEAD)
		{
			if (dungeonMelee != null)
			dungeonMelee.ReduceHP(10000.0f, null);
			if (dungeonRanged != null)
			dungeonRanged.ReduceHP(10000.0f, null);

			if (HQ.instance)
			{
				// HQ가 null이 아니면 던전 이외의 ui에서 부활.
				bool result = DungeonRevivalWindowProcess();
				if (result)
					return true;
				else
					return false;
			}
			else
			{
				bool result = DungeonRevivalWindowProcessForDebug();
				if (result)
					return true;
				else
					return false;
			}
		}
		else
		{
			// While alive, the revival timer resets and any leftover revival windows are
			// destroyed, so the next death starts the flow over.
			revivalDeltaTime = 0.0f;
		}
		
		if (dungeonRevivalWindow != null)
		{
			Destroy(dungeonRevivalWindow.gameObject);
			dungeonRevivalWindow = null;
		}
		if (dungeonNoRevivalWindow != null)
		{
			Destroy(dungeonNoRevivalWindow.gameObject);
			dungeonNoRevivalWindow = null;
		}
		
		
		// Ends only after the dungeon boss has spawned and no red champ remains.
		if (wasSpawnDungeonBoss == false)
			return false;
		
		if (listChampTeamRed.Count == 0)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Ends when the player dies, or when the count of listTreasureBox plus dahliaGetBoxCount
	/// equals a nonzero allTtreasureBoxCount, for example 10 total with 7 in the list and 3 for
	/// dahlia. A total of 0 never ends the game this way.
	/// </summary>
	bool IsTreasureHuntMap()
	{
		if (currentControlUnit == null)
			return false;

		if (currentControlUnit.unitState == EUnitState.US_DEAD)
		{
			return true;
		}

		if (allTtreasureBoxCount != 0 && allTtreasureBoxCount == listTreasureBox.Count + dahliaGetBoxCount)
		{
			return true;
		}

		return false;
	}
	
	
	/// <summary>
	/// The finishProcess guard makes this run once, and isWaitForStart stops later end checks and
	/// fog updates. targetBoxUiManager, uiSimpleTargetHero and battleinfoButton are destroyed with
	/// no null check, so they must exist by this point.
	/// </summary>
	public void StageClearProcess()
	{
		if (finishProcess)
			return;
		
		gameEndTime = Time.time;
		finishProcess = true;
		isWaitForStart = true;
		
		// in-game UI을 전부 비활성화 시키자.
		Destroy(targetBoxUiManager.gameObject);
		Destroy(uiSimpleTargetHero.gameObject);

		if (optionButton != null)
		{
			Destroy(optionButton.gameObject);
		}
		Destroy(battleinfoButton.gameObject);

		if (uiIngameGold)
		{
			Destroy(uiIngameGold.gameObject);
		}
		
		UnShowAllGameUI();

		InitAchievement();
		
		if (missionInfo.type == MissionInfo.Type.RegularWar ||
		    missionInfo.type == MissionInfo.Type.ClanWar)
		{
			StartCoroutine(RegularWarFinishProcess());
		}
		else if (missionInfo.type == MissionInfo.Type.PvP)
		{
			StartCoroutine(PvPFinishProcess());
		}
		else if (missionInfo.type == MissionInfo.Type.Dungeon)
		{
			// 다음 던전을 갖고 있는 스테이지라면 다음 보스 출력하자.
			if (HQ.instance)
			{	
				// In a Dungeon with a next scene set in HQ and a living champ, the champ's state
				// is saved into HQ.midPlayData and the "UI Loading" scene is loaded; the return
				// skips DungeonFinishProcess. A dead champ or no next scene falls through to the
				// normal finish. currentControlUnit is assumed to be a ClChamp.
				if (HQ.instance.missionScene != null && HQ.instance.missionScene != string.Empty)
				{
					ClChamp champ = currentControlUnit as ClChamp;
					// Adds the healing still in progress, so the saved HP and SP include it.
					if(champ.healingWorking){
						champ.HP += champ.targetHealingHpValue;
						champ.SP += champ.targetHealingSpValue;
					}
					if (champ.unitState != EUnitState.US_DEAD)
					{
						MidPlayData midPlayData = new MidPlayData();
						midPlayData.missionIndex = HQ.instance.missionIndex;
						midPlayData.levelIndex = HQ.instance.missionLevelIndex;
						midPlayData.heroLevel = champ.lev;
						midPlayData.heroEXP = champ.exp;
						midPlayData.heroHP = champ.HP;
						midPlayData.heroMP = champ.SP;
						midPlayData.remainSkillPoint = champ.skillLevelUpPoint;
						midPlayData.skillLevels[0]= champ.arraySkillStatus[0].level;
						midPlayData.skillLevels[1]= champ.arraySkillStatus[1].level;
						midPlayData.skillLevels[2]= champ.arraySkillStatus[2].level;
						midPlayData.skillLevels[3]= champ.arraySkillStatus[3].level;
						midPlayData.gold = (int)champ.gold;
						HQ.instance.midPlayData = midPlayData;
						
						System.GC.Collect();
						UnityEngine.Resources.UnloadUnusedAssets();
                        Application.LoadLevel("UI Loading");
						return;
					}
				}
			}
			else
			{
				// Path without HQ: the snapshot is kept in testMidData and the named scene is
				// loaded directly.
				if (nextDungeonMissionName != string.Empty)
				{
					ClChamp champ = currentControlUnit as ClChamp;
					
					if (champ.unitState != EUnitState.US_DEAD)
					{
						testMidData = new MidPlayData();
						testMidData.heroLevel = champ.lev;
						testMidData.heroEXP = champ.exp;
						testMidData.heroHP = champ.HP;
						testMidData.heroMP = champ.SP;
						testMidData.remainSkillPoint = champ.skillLevelUpPoint;
						testMidData.skillLevels[0]= champ.arraySkillStatus[0].level;
						testMidData.skillLevels[1]= champ.arraySkillStatus[1].level;
						testMidData.skillLevels[2]= champ.arraySkillStatus[2].level;
						testMidData.skillLevels[3]= champ.arraySkillStatus[3].level;
						testMidData.gold = (int)champ.gold;
                        Application.LoadLevel(nextDungeonMissionName);
						return;
					}
				}
			}
			// Invoked with zero delay rather than called inline.
			Invoke("DungeonFinishProcess", 0.0f);
		}
		else if (missionInfo.type == MissionInfo.Type.TreasureHunt)
		{
			Invoke("TreasureMapFinishProcess", 0.0f);
		}
	}

	/// <summary>
	/// Red wins only if both blue nexuses are down, otherwise blue wins. The camera pans to the
	/// first position of the losing side. A blue win may attempt a Facebook login, then plays the
	/// ending script if one exists, otherwise ends at once. A red win ends after a one-second
	/// delay. All the work happens before the single yield.
	/// </summary>
	IEnumerator RegularWarFinishProcess()
	{
		ETeamType winnerTeam = ETeamType.TT_BLUE;

		if (blueNexusLive == false && blueNexus2Live == false)
		{
			winnerTeam = ETeamType.TT_RED;
			clCamera.MoveToCamera(blueFirstPos, 10f);
		}
		else
		{
			clCamera.MoveToCamera(redFirstPos, 10f);
		}
		
        FinishAnimationSetting(winnerTeam);

		if (winnerTeam == ETeamType.TT_BLUE)
		{
			// 여기에서 컷신인지 체크해서 무조건 _Ending_ 은 Active 시켜줘야함.
            if (CustomBuild.instance._isfacebook)
            {
				FBManager.Instance.TryLogin();
            }

			if (SceneScriptData.Instance())
			{
				if (SceneScriptData.Instance().IsRightEventData(SCRIPTTYPE._Ending_))
				{
					StartCoroutine(ShowScriptProcess(SCRIPTTYPE._Ending_, EndGameProcess, winnerTeam, 1f, false));
				}
				else
				{
					EndGameProcess(winnerTeam);
				}

			}
			else
			{
				EndGameProcess(winnerTeam);
			}
		}
		else
		{
			StartCoroutine(CallEndGameProcess(winnerTeam, 1f));
		}

		yield return null;
	}

	/// <summary>
	/// Same flow as RegularWarFinishProcess, without the Facebook login.
	/// </summary>
	IEnumerator PvPFinishProcess()
	{
		ETeamType winnerTeam = ETeamType.TT_BLUE;

		if (blueNexusLive == false && blueNexus2Live == false)
		{
			winnerTeam = ETeamType.TT_RED;
			clCamera.MoveToCamera(blueFirstPos, 10f);
		}
		else
		{
			clCamera.MoveToCamera(redFirstPos, 10f);
		}
		
		FinishAnimationSetting(winnerTeam);

		if (winnerTeam == ETeamType.TT_BLUE)
		{
			// 여기에서 컷신인지 체크해서 무조건 _Ending_ 은 Active 시켜줘야함.

			if (SceneScriptData.Instance())
			{
				if (SceneScriptData.Instance().IsRightEventData(SCRIPTTYPE._Ending_))
				{
					StartCoroutine(ShowScriptProcess(SCRIPTTYPE._Ending_, EndGameProcess, winnerTeam, 1f, false));
				}
				else
				{
					EndGameProcess(winnerTeam);
				}
			}
			else
			{
				EndGameProcess(winnerTeam);
			}
		}
		else
		{
			StartCoroutine(CallEndGameProcess(winnerTeam, 1f));
		}
		
		yield return null;
	}
	
	/// <summary>
	/// WaitForSeconds uses scaled time, so this delay would not run out while Time.timeScale is 0.
	/// </summary>
	IEnumerator CallEndGameProcess(ETeamType winnerTeam, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		EndGameProcess(winnerTeam);
	}
	
	/// <summary>
	/// Blue wins unless the player's unit is dead. On a blue win the ending script or
	/// EndGameProcess starts before the camera pans to the player. The carried-over HQ snapshot is
	/// cleared in both outcomes.
	/// </summary>
	void DungeonFinishProcess()
	{
		ETeamType winnerTeam = ETeamType.TT_BLUE;
		if (currentControlUnit.unitState == EUnitState.US_DEAD)
		{
			winnerTeam = ETeamType.TT_RED;
		}
		
		FinishAnimationSetting(winnerTeam);
		
		if (limitTimer != null)
		{
			Destroy(limitTimer.gameObject);
		}
		
		if (winnerTeam == ETeamType.TT_BLUE)
		{	
			if (SceneScriptData.Instance().IsRightEventData(SCRIPTTYPE._Ending_))
			{
				StartCoroutine(ShowScriptProcess(SCRIPTTYPE._Ending_, EndGameProcess, winnerTeam, 1f, false));
			}
			else
			{
				EndGameProcess(winnerTeam);
			}
			clCamera.MoveToCamera(currentControlUnit.myTransform.position, 10f);
		}
		else
		{
			StartCoroutine(CallEndGameProcess(winnerTeam, 1f));
		}

		if (HQ.instance != null)
			HQ.instance.midPlayData = null;
	}

	/// <summary>
	/// Red wins if the player is dead or has fewer treasure points than myTeamAiChamp; a tie goes
	/// to blue (5 against 5 is a win). Unlike the other modes, the ending script plays whichever
	/// team won.
	/// </summary>
	void TreasureMapFinishProcess()
	{
		ClChamp champ = currentControlUnit as ClChamp;
		ClChamp enemyChamp = myTeamAiChamp as ClChamp;
		
		ETeamType winnerTeam = ETeamType.TT_BLUE;
		if (champ.unitState == EUnitState.US_DEAD || champ.treasureBoxPoint < enemyChamp.treasureBoxPoint)
		{
			winnerTeam = ETeamType.TT_RED;
		}

		FinishAnimationSetting(winnerTeam);
		
		if (limitTimer != null)
		{
			Destroy(limitTimer.gameObject);
		}
		
		if (winnerTeam == ETeamType.TT_BLUE)
		{	
			clCamera.MoveToCamera(currentControlUnit.myTransform.position, 10f);
		}

		if (SceneScriptData.Instance() && SceneScriptData.Instance().IsRightEventData(SCRIPTTYPE._Ending_))
		{
			StartCoroutine(ShowScriptProcess(SCRIPTTYPE._Ending_, EndGameProcess, winnerTeam, 1f, false));
		}
		else
		{
			EndGameProcess(winnerTeam);
		}
	}
	
	/// <summary>
	/// Gives every unit on both teams a no-op AI behavior, so nothing keeps fighting. Living champs
	/// of the winning team cross-fade to "idle2" and call PlayIdleForCutscene after that clip's
	/// length. Other living units with the UT_LIFE flag cross-fade to "idle", and dead units keep
	/// their current animation.
	/// </summary>
	void FinishAnimationSetting(ETeamType winnerTeam)
	{
		foreach (ClUnit unit in listUnitTeamBlue)
		{
			unit.controller.SetBehavior(new ClAIBehaviorNone(unit, true));
			
			if (unit.unitState == EUnitState.US_DEAD)
			{
			}
			else
			{
				if (winnerTeam == ETeamType.TT_BLUE && unit.unitType == EUnitType.UT_CHAMP)
				{
					unit.animation.CrossFade("idle2");
					unit.Invoke("PlayIdleForCutscene", unit.animation["idle2"].length);
				}
				else if ((unit.unitType & EUnitType.UT_LIFE) != 0)
				{
					unit.animation.CrossFade("idle");
				}
			}
		}
		foreach (ClUnit unit in listUnitTeamRed)
		{
			unit.controller.SetBehavior(new ClAIBehaviorNone(unit, true));
			
			if (unit.unitState == EUnitState.US_DEAD)
			{
			}
			else
			{
				if (winnerTeam == ETeamType.TT_RED && unit.unitType == EUnitType.UT_CHAMP)
				{
					unit.animation.CrossFade("idle2");
					unit.Invoke("PlayIdleForCutscene", unit.animation["idle2"].length);
				}
				else if ((unit.unitType & EUnitType.UT_LIFE) != 0)
				{
					unit.animation.CrossFade("idle");
				}
			}
		}
	}
	
	void Update()
	{
		if (IsGameEnd())
		{
			StageClearProcess();
		}
		else
		{
			// Forces a garbage collection each time gcCollectCallTime seconds have passed.
			gcDeltaTime += Time.deltaTime;
			if (gcDeltaTime > gcCollectCallTime)
			{
				// 명시적인 호출을 Update에서 주기적으로 호출함.
				System.GC.Collect();
				gcDeltaTime = 0.0f;
			}

			deltaTime = Time.deltaTime;

			// Fog is turned off until the match starts and updated every frame after that.
			if (isWaitForStart)
			{
				FogOnOffInGameTime(false);
			}
			else
			{
	            // 시야업데이트
	            UpdateFogOfWar(deltaTime, ref listUnitTeamBlue, ref listUnitTeamRed);
			}
            
            // 계속적으로 타겟에게 길찾기를 요청한다.
            UpdatePathSearches();
            
            // udk 식  tick
            // game update phase 0: 이동 업데이트
            foreach (var item in listUnitTeamBlue)
            {
                // Phase order matters: every list gets OnPreUpdate, then every list gets
                // OnUpdateStat, and only then does OnUpdate run, so each unit's update sees
                // movement and stats already advanced for this frame.
                item.OnPreUpdate(deltaTime);
            }
            foreach (var item in listUnitTeamRed)
            {
                item.OnPreUpdate(deltaTime);
            }
            foreach (var item in listNeutral)
            {
                item.OnPreUpdate(deltaTime);
            }
            
            foreach (var item in listUnitTeamBlue)
            {
                item.OnUpdateStat(deltaTime);
            }
            foreach (var item in listUnitTeamRed)
            {
                item.OnUpdateStat(deltaTime);
            }
            foreach (var item in listNeutral)
            {
                item.OnUpdateStat(deltaTime);
            }
            
            // game update phase 1: state, animation, skill, weapon, etc..
			// champ는 밖으로 독립해서 업데이트 시키자.

			// non champ unit 을 업데이트 처리
			for (int i = 0; i < listUnitTeamBlue.Count; i++)
			{
				// Champs are skipped in the team lists and updated afterwards from the champ
				// lists, so they always run after non-champ units. The indexed loops re-read
				// Count, so a unit added during this pass is also updated this frame.
				ClUnit	unit = listUnitTeamBlue[i];
				if (unit.unitType != EUnitType.UT_CHAMP)
				{
					unit.OnUpdate(deltaTime);
				}
			}
			for (int i = 0; i < listUnitTeamRed.Count; i++)
			{
				ClUnit	unit = listUnitTeamRed[i];
				if (unit.unitType != EUnitType.UT_CHAMP)
				{
					unit.OnUpdate(deltaTime);
				}
			}
			for (int i = 0; i < listNeutral.Count; i++)
			{
				ClUnit	unit = listNeutral[i];
				unit.OnUpdate(deltaTime);
			}

			// champ 을 업데이트 처리
			for (int i = 0; i < listChampTeamBlue.Count; i++)
			{
				ClUnit	unit = listChampTeamBlue[i];
				unit.OnUpdate(deltaTime);
			}
			for (int i = 0; i < listChampTeamRed.Count; i++)
			{
				ClUnit	unit = listChampTeamRed[i];
				unit.OnUpdate(deltaTime);
			}
			
			// The Unity object test also treats a destroyed unit as absent. The screen turns
			// grayscale while the controlled unit is dead.
			if (currentControlUnit)
			{
				phoenixCoolTime += Time.deltaTime;
				EncouragementStrategyProcess();
				DrawSkillRange(currentControlUnit);
				if (currentControlUnit.unitState == EUnitState.US_DEAD)
					SetGrayScaleEffect(true);
				else
					SetGrayScaleEffect(false);
			}
		}
	}
	
	/// <summary>
	/// After rebirthEncouragementTimeSec of active time, the bonus is taken back off HPMax and HP
	/// is clamped. For example, HPMax 1200 with a bonus of 200 becomes 1000, and HP 1100 drops to
	/// 1000.
	/// </summary>
	void EncouragementStrategyProcess()
	{
		if (encouragementActOn == true)
		{
			rebirthEncouragementDeltaTime += Time.deltaTime;
			
			if (rebirthEncouragementDeltaTime > rebirthEncouragementTimeSec)
			{
				encouragementActOn = false;
				currentControlUnit.HPMax -= ClStrategyHelper.Encouragement_Value();
				
				if (currentControlUnit.HP > currentControlUnit.HPMax)
				{
					currentControlUnit.HP = currentControlUnit.HPMax;
				}
			}
		}
	}
	
	/// <summary>
	/// Creates the selection circle at height 10000 so it starts out of view, plus one instance of
	/// each skill cursor. Their ScaleEaseOutExpo components fill slots 0 to 5 in the order target,
	/// area, box, area cone, directional, cone; the cone prefab is instantiated twice to give two
	/// independent meshes.
	/// </summary>
	void InitCircleMeshs()
	{
		GameObject targetSelectionImgRes = (GameObject)Instantiate(Resources.Load("effect/etc/selection circle"), new Vector3(0, 10000, 0), Quaternion.identity);
		targetSelectionImgTransform = targetSelectionImgRes.transform;

		GameObject skillAreaCircleRes = (GameObject)Instantiate(Resources.Load("effect/etc/SkillAreaCircle"), new Vector3(0, 0, 0), Quaternion.identity);
		skillAreaMesh = skillAreaCircleRes.GetComponent<SkillAreaMesh>();

		// Target
		GameObject targetCursorSkillCircleRes = (GameObject)Instantiate(Resources.Load("effect/etc/cursors/target cursor"), new Vector3(0, 0, 0), Quaternion.identity);
		skillTargetCursorMeshTransform = targetCursorSkillCircleRes.transform;
		skillTargetCursorMeshTransform.localPosition = new Vector3(0, 0.5f, 0);
		scaleEaseOutExpoForSkillCursor[0] = targetCursorSkillCircleRes.GetComponent<ScaleEaseOutExpo>();

		// Area
		GameObject groundAreaCursorSkillCircleRes = (GameObject)Instantiate(Resources.Load("effect/etc/cursors/area cursor"), new Vector3(0, 0, 0), Quaternion.identity);
		skillGroundAreaCursorMeshTransform = groundAreaCursorSkillCircleRes.transform;
		skillGroundAreaCursorMeshTransform.localPosition = new Vector3(0, 0.5f, 0);
		scaleEaseOutExpoForSkillCursor[1] = groundAreaCursorSkillCircleRes.GetComponent<ScaleEaseOutExpo>();

		// Area-Box
		GameObject groundAreaBoxCursorSkillCircleRes = (GameObject)Instantiate(Resources.Load("effect/etc/cursors/box cursor"), new Vector3(0, 0, 0), Quaternion.identity);
		skillGroundBoxAreaCursorMeshTransform = groundAreaBoxCursorSkillCircleRes.transform;
		skillGroundBoxAreaCursorMeshTransform.localPosition = new Vector3(0, 0.5f, 0);
		scaleEaseOutExpoForSkillCursor[2] = groundAreaBoxCursorSkillCircleRes.GetComponent<ScaleEaseOutExpo>();

		// Area-Sector
		GameObject groundAreaSectorCursorSkillCircleRes = (GameObject)Instantiate(Resources.Load("effect/etc/cursors/cone cursor"), new Vector3(0, 0, 0), Quaternion.identity);
		skillGroundSectorAreaCursorMeshTransform = groundAreaSectorCursorSkillCircleRes.transform;
		skillGroundSectorAreaCursorMeshTransform.localPosition = new Vector3(0, 0.5f, 0);
		scaleEaseOutExpoForSkillCursor[3] =
			groundAreaSectorCursorSkillCircleRes.GetComponent<ScaleEaseOutExpo>();

		// Direction
		GameObject directionCursorSkillCircleRes = (GameObject)Instantiate(Resources.Load("effect/etc/cursors/directional cursor"), new Vector3(0, 0, 0), Quaternion.identity);
		skillDirectionCursorMeshTransform = directionCursorSkillCircleRes.transform;
		skillDirectionCursorMeshTransform.localPosition = new Vector3(0, 0.5f, 0);
		scaleEaseOutExpoForSkillCursor[4] = directionCursorSkillCircleRes.GetComponent<ScaleEaseOutExpo>();

		// Sector
		GameObject sectorCursorSkillCircleRes = (GameObject)Instantiate(Resources.Load("effect/etc/cursors/cone cursor"), new Vector3(0, 0, 0), Quaternion.identity);
		skillSectorCursorMeshTransform = sectorCursorSkillCircleRes.transform;
		skillSectorCursorMeshTransform.localPosition = new Vector3(0, 0.5f, 0);
		scaleEaseOutExpoForSkillCursor[5] = sectorCursorSkillCircleRes.GetComponent<ScaleEaseOutExpo>();
		
		GameObject editAreaCircleRes = (GameObject)Instantiate(Resources.Load("effect/etc/EditAreaCircle"), new Vector3(0, 0, 0), Quaternion.identity);
		editAreaMesh = editAreaCircleRes.GetComponent<EditAreaMesh>();
		
		// Started by name, which lets it be stopped by name with StopCoroutine.
		StartCoroutine("HideSkillArea", 0.001f);
	}
	
	/// <summary>
	/// The editor starts without waiting for start and without script events or potion UI.
	/// </summary>
	void InitEditorMode()
	{
		isWaitForStart = false;

		InitInGameUiRoot();

		// 맵데이터 초기화 
		InitStageData(stageID);

		AnalyseMapInit();
	}
	
	/// <summary>
	/// Order: localization check, UI root, potion UI, stage data, map analysis, and finally the
	/// script event, which needs the UI to already exist.
	/// </summary>
	void InitGameMode()
	{
        CheckLocalizationObject();
		InitInGameUiRoot();
		CreatePotionUiSet();



		InitStageData(stageID);

        AnalyseMapInit();

		StartScriptEvent();
	}
	
	/// <summary>
	/// Same steps as InitGameMode.
	/// </summary>
	void InitMultiPlayerGameMode()
	{
		CheckLocalizationObject();
		
		InitInGameUiRoot();
		CreatePotionUiSet();
		
		
		InitStageData(stageID);

        AnalyseMapInit();

        StartScriptEvent();
	}
	
	/// <summary>
	/// Hides all game UI first, then runs ScriptEventProcess 0.01 seconds later.
	/// </summary>
	void StartScriptEvent()
	{
		UnShowAllGameUI();

        Invoke("ScriptEventProcess", 0.01f);
	}
}
