/*
 * Drives the treasure-stage flow, kill tracking, the boss-level cutscene and the treasure-box loot
 * rolls for a match held by ClGame. A treasure map starts with a ready countdown while
 * isWaitForStart is set, and FinishReadyTimer then enables hero AI and starts the limit timer.
 * Opened boxes go through AddTreasureBox, which bumps the on-screen counter, rolls loot from a
 * per-stage cumulative table, credits gold straight to HQ.instance.playerData and appends the
 * result to listTreasureBox. The boss-level cutscene snapshots every unit's AI behavior and lifts
 * the units out of view, then restores both in list order when the script ends. Boss stages with a
 * clear flag grant three gold-type boxes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class ClGame : MonoBehaviour {

    /// <summary>
    /// Coroutine that waits the given number of seconds and then destroys the object, so it must be
    /// started with StartCoroutine to have any effect.
    /// </summary>
    IEnumerator Destory_Object(
        GameObject obj,
        float time)
    {
        yield return new WaitForSeconds(time);
        DestroyObject(obj);
    }

    /// <summary>
    /// Builds the countdown that limits a treasure stage, using the minutes and seconds from
    /// missionInfo.
    /// </summary>
    void CreateLimitTimerForTreasureStage()
    {
        string timerPrefabName = "_GameResultUI/LimitTimer";
        GameObject timerObj = CreateInGameNguiObject(timerPrefabName);

        SetScaleByResolution(timerObj.transform, 1.2f, 1f, 0.8f, 0.5f, 0.40f);

        // The prefab must carry a LimitTimer, because SetTime and TimerStart are called on the
        // component without a null check.
        limitTimer = timerObj.GetComponent<LimitTimer>();
        limitTimer.SetTime(missionInfo.minutes, missionInfo.seconds);
        limitTimer.TimerStart();

        // Borrows the UI camera from uiSimpleTargetHero's anchor so the timer anchors against the
        // same camera, which means uiSimpleTargetHero must already exist when this runs.
        UIAnchor limitTimerUiAnchor = timerObj.GetComponent<UIAnchor>();
        limitTimerUiAnchor.uiCamera = uiSimpleTargetHero.GetComponent<UIAnchor>().uiCamera;
    }

    /// <summary>
    /// Opens the pre-start phase of a treasure map: isWaitForStart stays true until
    /// FinishReadyTimer clears it.
    /// </summary>
    void CreateReadyTimerForTreasureMap()
    {
        isWaitForStart = true;

        string timerPrefabName = "TreasureMapStartTimer";
        GameObject timerObj = CreateInGameNguiObject(timerPrefabName);

        uiTreasureMapStartTimer = timerObj.GetComponent<UiTreasureMapStartTimer>();
        uiTreasureMapStartTimer.Init();
        // Invoke calls StartTimer by name after half a second, so renaming that method on
        // UiTreasureMapStartTimer breaks the countdown silently.
        uiTreasureMapStartTimer.Invoke("StartTimer", 0.5f);     // 0.5초 뒤에 카운터  시작
    }
    /// <summary>
    /// Creates the wood/silver/gold box counter UI that AddOpenBoxCount later updates.
    /// </summary>
    void CreateTreasureBoxCounter()
    {
        string prefabName = "TreasureBoxCounter";  // resources에 넣어줄 prefab 이름
        GameObject uiObj = CreateInGameNguiObject(prefabName);

        uiTreasureBoxCounter = uiObj.GetComponent<UiTreasureBoxCounter>();
        uiTreasureBoxCounter.Init();
        SetScaleByResolution(uiObj.transform, 0.82f, 0.50f, 0.37f, 0.25f, 0.25f);
    }



    /// <summary>
    /// Adds one to the UI tally for the opened box type. Nothing happens when the counter UI was
    /// never created, and box types other than TREE, SILVER and GOLD are ignored.
    /// </summary>
    public void AddOpenBoxCount(SpawnTreasureBoxManager.TREASUREBOXTYPE boxType)
    {
        if (uiTreasureBoxCounter != null)
        {
            if (boxType == SpawnTreasureBoxManager.TREASUREBOXTYPE.TREE)
            {
                uiTreasureBoxCounter.AddWoodBoxCnt();
            }
            else if (boxType == SpawnTreasureBoxManager.TREASUREBOXTYPE.SILVER)
            {
                uiTreasureBoxCounter.AddSilverBoxCnt();
            }
            else if (boxType == SpawnTreasureBoxManager.TREASUREBOXTYPE.GOLD)
            {
                uiTreasureBoxCounter.AddGoldBoxCnt();
            }
        }
    }

    /// <summary>
    /// Ends the ready phase. It clears isWaitForStart, hands the heroes to their AI, starts the
    /// stage limit timer and stamps gameStartTime with Time.time, so elapsed play time is measured
    /// from here and not from scene load.
    /// </summary>
    void FinishReadyTimer()
    {
        isWaitForStart = false;
        SettingStageHerosAI();

        CreateLimitTimerForTreasureStage();        

		// start time
		gameStartTime = Time.time;
    }

    /// <summary>
    /// Coroutine that plays the victory or defeat sound right away and shows the matching result
    /// banner only after delay seconds.
    /// </summary>
    IEnumerator CreateWinLoseMsg(bool isWin, float delay)
    {
        string audioClipName = string.Empty;
        string prefabName = "_GameResultUI/";
        if (isWin == true)
        { 
            audioClipName = "victory";
            prefabName += "Victory";
        }
        else
        { 
            audioClipName = "defeat";
            prefabName += "Defeat";
        }


        // change background music
        if (clCamera.audio)
        {
            // Mutes the camera's background track first so it does not overlap the result music.
            clCamera.audio.volume = 0f;
        }

        // The result music plays only when BGM is enabled. SoundManager is used when it exists;
        // otherwise a _CelBgSoundDB instance is loaded from Resources and its clip plays on the
        // camera's AudioSource.
        if (SettingsMan.Instance.bPlayBGM == true)
        {
            if (SoundManager.Instance() && SettingsMan.Instance.bPlayBGM == true)
            {
                SoundManager.Instance().PlayAudioProcess(audioClipName);
            }
            else
            {
                GameObject celObj = (GameObject)Instantiate(Resources.Load("Script/_CelBgSoundDB"));
                CelBgSoundDB celBgSoundDB = celObj.GetComponent<CelBgSoundDB>();
                if (clCamera.audio)
                {
                    clCamera.audio.clip = celBgSoundDB.GetAudioClip(audioClipName);
                    clCamera.audio.Play();
                }
            }
        }

        // Result sound and banner are split by this wait, so the music starts before the banner
        // appears.
        yield return new WaitForSeconds(delay);

        GameObject obj = CreateInGameEtcNguiObject(prefabName);
        Vector3 pos = obj.transform.localPosition;
        // Sets local z to 200 on the banner before scaling it.
        pos.z = 200;
        obj.transform.localPosition = pos;

        SetScaleByResolution(obj.transform, 1.4f, 1.2f, 1f, 0.9f, 0.5f);
    }

    /// <summary>
    /// Lazily creates the kill banner once and hides it, so repeated calls reuse the same
    /// HeroKillUi.
    /// </summary>
    void CreateHeroKillUi()
    {
        if (heroKillUi == null)
        {
            GameObject obj = CreateInGameNguiObject("HeroKillUi");
            heroKillUi = obj.GetComponent<HeroKillUi>();
            SetScaleByResolution(obj.transform, 1f, 1f, 1f, 0.9f, 0.7f);
            heroKillUi.HideUi();
        }
    }
    /// <summary>
    /// Counts every hero kill in the info UI. Achievements are submitted only when the killer is
    /// the unit the player controls.
    /// </summary>
    public void AddHeroKillCnt(HeroID killer, HeroID victim)
    {
        heroInfoUiManager.AddHeroKillCnt();

        if ((HeroID)currentControlUnit.unitID == killer)
        {
            // On stage IDs 305, 805 and 1405 a player kill feeds HERO_0 to HERO_3, each by one. On
            // any other stage it feeds NOVICE, ASSASSIN_1 and ASSASSIN_2.
            if ((stageID == 305) || (stageID == 805) || (stageID == 1405))
            { 
                AchievementSubmitProcess(AchievementInfo.Type.HERO_0, 1);
                AchievementSubmitProcess(AchievementInfo.Type.HERO_1, 1);
                AchievementSubmitProcess(AchievementInfo.Type.HERO_2, 1);
                AchievementSubmitProcess(AchievementInfo.Type.HERO_3, 1);
            }
            else
            { 
                AchievementSubmitProcess(AchievementInfo.Type.NOVICE, 1);
                AchievementSubmitProcess(AchievementInfo.Type.ASSASSIN_1, 1);
                AchievementSubmitProcess(AchievementInfo.Type.ASSASSIN_2, 1);
            }
        }
    }

    /// <summary>
    /// Needs CreateHeroKillUi to have run first, since heroKillUi is used without a null check.
    /// </summary>
    public void ShowKillUiForHero(HeroID killer, HeroID victim)
    {
        heroKillUi.SetKiller(killer);
        heroKillUi.SetVictim(victim);
        heroKillUi.ShowEvent();
    }

    public void AddMinionKillCnt()
    {
        heroInfoUiManager.AddMinionKillCnt();
    }
    




    /// <summary>
    /// Refreshes the target panel from the controlled unit's current target. It does nothing when
    /// there is no controlled unit or the target ID is not in dicUnits.
    /// </summary>
    public void InitTargetInfo()
    {
        if (!currentControlUnit) return;

        ClUnit unit = null;
        // TryGetValue leaves unit null on a miss, and the truthiness check below then skips the UI
        // update.
        dicUnits.TryGetValue(currentControlUnit.targetID, out unit);

        if (unit)
        {
            targetBoxUiManager.UpdateTargetInfo(unit);
        }
    }

    /// <summary>
    /// Null-safe wrapper around ClHelper.SetScaleByResolution. The five ratios are forwarded in the
    /// same order, and a null transform returns without doing anything.
    /// </summary>
    public void SetScaleByResolution(Transform uiTransform,
        float veryBigRatio,
        float bigRatio,
        float normalRatio,
        float smallRatio,
        float _480Raitio)
    {
        if (uiTransform == null) return;

        ClHelper.SetScaleByResolution(uiTransform, veryBigRatio, bigRatio, normalRatio, smallRatio, _480Raitio);
    }





    #region Stage Relate

    /// <summary>
    /// Returns the scene to load for the current mode.
    /// </summary>
    public string GetCurrentScene()
    {
        // Challenge and PvP both read the single scene from challangeMissionInfo, so
        // lastLoadedSceneIdx matters only in other modes.
        if (HQ.instance.gameMode == GameMode.Challenge)
        {
            return challangeMissionInfo.scene;
        }
        else if (HQ.instance.gameMode == GameMode.PvP) // 챌린지 방식을 갖다 씀
        {
            return challangeMissionInfo.scene;
        }
        
        return missionInfo.scenes[lastLoadedSceneIdx];
    }
    /// <summary>
    /// Advances lastLoadedSceneIdx before indexing, so the scene after the current one is returned
    /// and the index stays moved. Call HaveNextScene first, because stepping past the last scene
    /// indexes out of range.
    /// </summary>
    public string GetNextScene()
    {
        ++lastLoadedSceneIdx;

        return missionInfo.scenes[lastLoadedSceneIdx];
    }
    /// <summary>
    /// True while at least one scene remains after lastLoadedSceneIdx. With three scenes, index 1
    /// gives 1 &lt; 2, which is true, and index 2 gives 2 &lt; 2, which is false.
    /// </summary>
    public bool HaveNextScene()
    {
        if (lastLoadedSceneIdx < (missionInfo.scenes.Count-1))
            return true;
        else return false;
    }

    /////////////////////////////////////////
    // boss level event 
    public void StageBossLevelEventScript()
    {
        // Plays the boss-level cutscene only when script data of type _BossLevel_ is present.
        // Units are frozen and hidden first, the player's unit is switched to controlled behavior
        // and idled, and EndScriptForBossLevel runs when the script finishes.
        if (SceneScriptData.Instance().IsRightEventData(SCRIPTTYPE._BossLevel_) == false)
        {
            return;
        }

        StopAndHideAllCharacter();

        StartCoroutine(ShowRedTeamHeroForCutscene());

        currentControlUnit.controller.SetBehavior(new ClAIBehaviorControlled(currentControlUnit));
        currentControlUnit.ChangeUnitState(EUnitState.US_IDLE, true); 

        StartCoroutine(ShowScriptProcess(SCRIPTTYPE._BossLevel_, new ScriptEndProcess(EndScriptForBossLevel), ETeamType.TT_ALL, 0f, false));
    }

    /// <summary>
    /// for show cutscene 
    /// </summary>
    /// <returns></returns>
    IEnumerator ShowRedTeamHeroForCutscene()
    {
        // Waits a tenth of a second, then repeats the placement over five end-of-frame steps so
        // red heroes stay grounded and facing the player even if something moves them during those
        // frames.
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < 5; ++i)
        {
            yield return new WaitForEndOfFrame();
            ShowRedTeamHeroForCutsceneProcess();
        }
    }
    /// <summary>
    /// Drops every red champion to y = 0, turns it toward the player's unit and marks it in sight.
    /// This also undoes the 100000 lift applied by StopAndHideAllCharacter.
    /// </summary>
    private void ShowRedTeamHeroForCutsceneProcess()
    { 
        // show red team heros
        if (listChampTeamRed.Count == 0)
        {
            return;
        }

        foreach (ClUnit unit in listChampTeamRed)
        {
            Vector3 tempPos = unit.myTransform.position;
            tempPos.y = 0; // 툭 떨어지게 만들자.
            unit.myTransform.position = tempPos;

            unit.myTransform.LookAt(currentControlUnit.myTransform);
            unit.SetInsightState(true);
        }
    }

    /// <summary>
    /// Replaces every red champion with a fresh spawn of the same unit ID at the same position and
    /// rotation, then makes each one stronger and non-respawning. It does nothing when the red
    /// champion list is empty.
    /// </summary>
    void RespawnAllRedTeamHeroForDungeon()
    {
        // if already dead.
        if (listChampTeamRed.Count == 0)
        {
            return;
        }
        
        // Types and transforms are captured before the units are destroyed. The spawn loop pairs
        // them by index, so both lists must stay the same length and order.
        List<EUnitID> listChampType = new List<EUnitID>();
        List<Transform> respawnPoint = new List<Transform>();

        foreach (ClUnit unit in listChampTeamRed)
        {
            listChampType.Add(unit.unitID);
            respawnPoint.Add(unit.myTransform);
        }

        for (int i = 0; i < listChampTeamRed.Count; ++i)
        {
            DestroyUnit(listChampTeamRed[i]);
        }


        // The list and the enemyChamp/enemyChamp2 slots are reset so the spawn loop below can
        // refill the slots in spawn order.
        listChampTeamRed.Clear();

        enemyChamp = null;
        enemyChamp2 = null;
        
        int index = 0;
        foreach (EUnitID unitID in listChampType)
        {
            GameObject champObj = SpawnUnit(unitID, ETeamType.TT_RED, respawnPoint[index].position, respawnPoint[index].rotation);
            ClChamp clChamp = champObj.GetComponent<ClUnit>() as ClChamp;

            // Runs 14 level-ups (i from 1 to 14) on each new champion.
            for (int i = 1; i < 15; ++i)
            {
                clChamp.LevelUpProcess();
            }

            // Marks the spawned hero with noRespawnHero set to true.
            clChamp.noRespawnHero = true;


            // The first spawned champion becomes enemyChamp with the main AI item list. The second
            // becomes enemyChamp2 with the second list. Any further champions get no item bonus.
            if (enemyChamp == null)
            {
                enemyChamp = clChamp;
                ItemData[] items = ClItemBonus.GetRedTeamMainAiItemList();
                clChamp.haveItems = items;
                clChamp.ApplyItemBonus();
            }
            else if (enemyChamp2 == null)
            {
                enemyChamp2 = clChamp;
                ItemData[] items = ClItemBonus.GetRedTeamSecondAiItemList();
                clChamp.haveItems = items;
                clChamp.ApplyItemBonus();
            }

            // Each champion gets hero AI anchored at the spot it was spawned on.
            clChamp.controller.SetBehavior(new ClAIBehaviorHero(clChamp, respawnPoint[index].position));
            ++index;
        }

        listChampType.Clear();
    }

    /// <summary>
    /// Callback for the end of the boss-level script: it resets the camera and, unless the match is
    /// already finishing, shows the game UI again.
    /// </summary>
    void EndScriptForBossLevel(ETeamType teamType)
    {
        System.GC.Collect();
        clCamera.InitCameraForGameStart();

        if (finishProcess == false)
        {
            ShowAllGameUI(); // show all game ui after cutscene ended
        }
        // isWaitForStart is cleared before the characters are restored, so play resumes in the
        // same step.
        ClCamera.Instance().lookAtTarget = ClCamera.LOOKAT.LOOKAT_CHAMP; // 우리팀으로 룩앳
        isWaitForStart = false;

        // Order matters here. Saved AI is restored first, then the red champions are rebuilt, then
        // they are placed on the ground again. enemyChamp is read last, after the respawn has set
        // it.
        PlayAndShowAllCharacter();

        // respawn red team hero
        RespawnAllRedTeamHeroForDungeon();

        // show red team hero when end cutscene
        StartCoroutine(ShowRedTeamHeroForCutscene());

        ////////////////////////////////////////////
        // 심플 유닛 ui에 
        SetSimpleTargetEnemyUi(enemyChamp);
    }

    /// <summary>
    /// Freezes every unit and lifts it 100000 units up to clear the stage for the cutscene. The
    /// player's own unit is frozen but stays in place.
    /// </summary>
    void StopAndHideAllCharacter()
    {
        listBlueAiController.Clear();

        foreach (ClUnit unit in listUnitTeamBlue)
        {
            // Each unit's current behavior is saved at the same index as the unit, because
            // PlayAndShowAllCharacter restores the behaviors by that index.
            listBlueAiController.Add(unit.controller.currentBehavior);
            unit.controller.SetBehavior(new ClAIBehaviorNone(unit, true));

            if (unit != currentControlUnit)
            {
                unit.myTransform.position += new Vector3(0, 100000, 0);
            }
        }


        // Red units are all lifted, including turrets. No red unit is exempt the way the player's
        // unit is on the blue side.
        listRedAiController.Clear();
        foreach (ClUnit unit in listUnitTeamRed)
        {
            listRedAiController.Add(unit.controller.currentBehavior);
            unit.controller.SetBehavior(new ClAIBehaviorNone(unit, true));

            unit.myTransform.position += new Vector3(0, 100000, 0);
        }
    }

    /// <summary>
    /// Reverses StopAndHideAllCharacter by giving back the saved behaviors by list index and
    /// lowering units that are still above y = 99999. The height check keeps units that were never
    /// lifted from being dropped 100000 below the map.
    /// </summary>
    void PlayAndShowAllCharacter()
    {
        // blue team.
        if (listBlueAiController.Count > 0)
        {
            // Relies on listUnitTeamBlue being no longer than the saved snapshot, since
            // listBlueAiController[i] is read for every blue unit.
            for (int i = 0; i < listUnitTeamBlue.Count; ++i)
            {
                ClUnit unit = listUnitTeamBlue[i];
                unit.controller.SetBehavior(listBlueAiController[i]);

                if (unit != currentControlUnit)
                {
                    if (unit.myTransform.position.y > 99999)
                    {
                        unit.myTransform.position -= new Vector3(0, 100000, 0);
                    }
                }
            }
        }
        else if (listUnitTeamRed.Count > 0)
        {
            // With no saved blue behaviors, the first red unit is instead sent to attack the
            // player's unit within its current attack range.
            ClUnit unit = listUnitTeamRed[0];
            unit.controller.SetBehavior(new ClAIBehaviorAttackTarget(unit, ClGame.Instance().currentControlUnit, unit.curAttackRange));
        }
        

        // red team
        if (listRedAiController.Count > 0)
        {
            for (int i = 0; i < listUnitTeamRed.Count; ++i)
            {
                ClUnit unit = listUnitTeamRed[i];

                // Turrets always get a new turret behavior with their target cleared, instead of
                // their saved behavior.
                if (unit.unitType == EUnitType.UT_TURRET)
                {
                    unit.controller.SetBehavior(new ClAIBehaviorTurret(unit));

                    ClTurret turret = unit as ClTurret;
                    turret.turretTargetUnit = null;
                }
                else
                {
                    // Red units beyond the saved count have no snapshot entry. They attack-move
                    // toward their target nexus, or attack-move to their own position when
                    // GetTargetNexus returns null.
                    if (i < listRedAiController.Count)
                    {
                        unit.controller.SetBehavior(listRedAiController[i]);
                    }
                    else
                    {
                        ClNexus nexus = unit.GetTargetNexus();
                        if (nexus != null)
                        {
                            unit.controller.SetBehavior(new ClAIBehaviorAttackMove(unit, nexus));
                        }
                        else // 남은 넥서스가 없을 때는 거기 서있게 하자.
                        {
                            unit.controller.SetBehavior(new ClAIBehaviorAttackMove(unit, unit.myTransform.position));
                        }
                    }
                }

                // The lowering runs for turrets too, so every lifted red unit comes back down.
                if (unit.myTransform.position.y > 99999)
                {
                    unit.myTransform.position -= new Vector3(0, 100000, 0);
                }
            }
        }
        else if (listUnitTeamRed.Count > 0)
        {
            ClUnit unit = listUnitTeamRed[0];
            unit.controller.SetBehavior(new ClAIBehaviorAttackTarget(unit, ClGame.Instance().currentControlUnit, unit.curAttackRange));
        }
        
    }
    #endregion
    
    #region Get Item By Event
    /// <summary>
    /// Entry point when a treasure box is opened. It updates the UI counter first and then rolls
    /// the loot for that box type.
    /// </summary>
    public void AddTreasureBox(SpawnTreasureBoxManager.TREASUREBOXTYPE boxType)
    {
        AddOpenBoxCount(boxType);  // add ui
        
        if (boxType == SpawnTreasureBoxManager.TREASUREBOXTYPE.TREE)
        {   // 나무 상자
            CreateWoodTreasureBox();
        }
        else if (boxType == SpawnTreasureBoxManager.TREASUREBOXTYPE.SILVER)
        {   // 은 상자
            CreateSilverTreasureBox();
        }
        else if (boxType == SpawnTreasureBoxManager.TREASUREBOXTYPE.GOLD)
        {   // 금 상자
            CreateGoldTreasureBox();
        }
    }
    /// <summary>
    /// 획득 아이템은   HP, MP 회복 포션, 골드 이다
    /// </summary>
    void CreateWoodTreasureBox()
    {
        // Rolls the loot for a wood box. A single Random.value is compared against a running
        // threshold: each branch adds its chance to rareValue and wins if the roll is below the
        // new total.
        TreasureBoxData treasureBoxData = new TreasureBoxData();

        treasureBoxData.boxType = SpawnTreasureBoxManager.TREASUREBOXTYPE.TREE;

        // 스테이지 01 짭으라 하시오.
        float randomNum = UnityEngine.Random.value;
        // Cumulative example for stage 11: the thresholds are 0.1, 0.3, 0.6 and 0.9, so a roll of
        // 0.45 fails the first two and gets two health potions. Any roll of 0.9 or more gets the
        // rejuvenation potion, a 10% chance.
        float rareValue = 0.0f;
        // Only stage IDs 11, 20 and 33 have their own tables. Any other stage falls to the default
        // 50/50 split between a health potion and a mana potion.
        if (stageID == 11)  // 튜토리얼 스테이지 
        {
            if (randomNum < (rareValue += 0.1f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.HeroItem, 1, 1);
            }
            else if (randomNum < (rareValue += 0.2f))
            {
                treasureBoxData.gold += 500;
            }
            else if (randomNum < (rareValue += 0.3f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.HealthPotion, 0, 2);
            }
            else if (randomNum < (rareValue += 0.3f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.ManaPotion, 0, 2);
            }
            else
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.RejuvenationPotion, 0, 1);
            }
        }
        else if (stageID == 20)     // 레빈
        {
            if (randomNum < (rareValue += 0.1f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.Spell, 0, 3);
            }
            else if (randomNum < (rareValue += 0.2f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.HeroItem, 1, 1);
            }
            else if (randomNum < (rareValue += 0.2f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.HeroItem, 2, 1);
            }
            else if (randomNum < (rareValue += 0.2f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.HealthPotion, 0, 3);
            }
            else if (randomNum < (rareValue += 0.2f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.ManaPotion, 0, 3);
            }
            else
            {
                treasureBoxData.gold += 500;
            }
        }
        else if (stageID == 33)     // 요드 3차 변경
        {
            if (randomNum < (rareValue += 0.3f))
            {
                treasureBoxData.gold += 500;
            }
            else if (randomNum < (rareValue += (0.2f)))
            {
                treasureBoxData.gold += 1000;
            }
            else if (randomNum < (rareValue += 0.2f))
            { 
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.Spell, 0, 5);
            }
            else if (randomNum < (rareValue += 0.15f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.TrainingBoost, 0, 1);
            }
            else if (randomNum < (rareValue += 0.1f))
            {
                treasureBoxData.gold += 500;
            }
            else
            {
                treasureBoxData.gold += 3000;
            }
        }
        else       // 기본 
        {
            if (randomNum < (rareValue += 0.5f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.HealthPotion, 0, 1);
            }
            else
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.ManaPotion, 0, 1);
            }
        }

        // Gold is credited to the saved player data as soon as the box is rolled, and only when
        // HQ.instance exists. The same amount also stays in the box record.
        if (treasureBoxData.gold > 0 && HQ.instance)
        {
            HQ.instance.playerData.gold += treasureBoxData.gold;
        }

        // Every roll is kept in listTreasureBox, including item-only rolls whose gold is not above
        // zero.
        listTreasureBox.Add(treasureBoxData);
    }

    /// <summary>
    /// Silver box roll. It uses the same running-threshold scheme as the wood box with larger
    /// rewards. In the default table the thresholds are 0.3, 0.6 and 0.9, so a roll of 0.95 gives
    /// the rejuvenation potion.
    /// </summary>
    void CreateSilverTreasureBox()
    {
        TreasureBoxData treasureBoxData = new TreasureBoxData();

        treasureBoxData.boxType = SpawnTreasureBoxManager.TREASUREBOXTYPE.SILVER;

        // 스테이지 01 짭으라 하시오.
        float randomNum = UnityEngine.Random.value;
        float rareValue = 0.0f;
        if (stageID == 11)  // 튜토리얼 스테이지 
        {
            if (randomNum < (rareValue += 0.1f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.HeroItem, 2, 1);
            }
            else if (randomNum < (rareValue += 0.2f))
            {
                treasureBoxData.gold += 1000;
            }
            else if (randomNum < (rareValue += 0.3f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.HealthPotion, 0, 4);
            }
            else if (randomNum < (rareValue += 0.3f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.ManaPotion, 0, 4);
            }
            else
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.RejuvenationPotion, 0, 1);
            }
        }
        else if (stageID == 20)    // 레빈
        {
            if (randomNum < (rareValue += 0.15f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.Spell, 0, 6);
            }
            else if (randomNum < (rareValue += 0.15f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.HeroItem, 1, 1);
            }
            else if (randomNum < (rareValue += 0.2f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.HeroItem, 2, 1);
            }
            else if (randomNum < (rareValue += 0.2f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.HealthPotion, 0, 6);
            }
            else if (randomNum < (rareValue += 0.2f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.ManaPotion, 0, 6);
            }
            else
            {
                treasureBoxData.gold += 1000;
            }
        }
        else if (stageID == 33)     // 요드 3차 변경
        {
            if (randomNum < (rareValue += 0.3f))
            {
                treasureBoxData.gold += 1000;
            }
            else if (randomNum < (rareValue += (0.2f)))
            {
                treasureBoxData.gold += 1500;
            }
            else if (randomNum < (rareValue += 0.2f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.Spell, 0, 10);
            }
            else if (randomNum < (rareValue += 0.15f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.TrainingBoost, 0, 2);
            }
            else if (randomNum < (rareValue += 0.1f))
            {
                treasureBoxData.gold += 500;
            }
            else
            {
                treasureBoxData.gold += 5000;
            }
        }
        else       // 기본 
        {
            if (randomNum < (rareValue += 0.3f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.HealthPotion, 0, 2);
            }
            else if (randomNum < (rareValue += 0.3f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.ManaPotion, 0, 2);
            }
            else if (randomNum < (rareValue += 0.3f))
            {
                treasureBoxData.gold += 200;
            }
            else
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.RejuvenationPotion, 0, 1);
            }
        }

        if (treasureBoxData.gold > 0 && HQ.instance)
        {
            HQ.instance.playerData.gold += treasureBoxData.gold;
        }

        listTreasureBox.Add(treasureBoxData);
    }
    /// <summary>
    /// Gold box roll with the same running-threshold scheme. On stage 33 the cut points are 0.3,
    /// 0.5, 0.7, 0.85 and 0.95, so only rolls from 0.95 upward reach the 10000 gold prize.
    /// </summary>
    void CreateGoldTreasureBox()
    {
        TreasureBoxData treasureBoxData = new TreasureBoxData();

        treasureBoxData.boxType = SpawnTreasureBoxManager.TREASUREBOXTYPE.GOLD;

        // 스테이지 01 짭으라 하시오.
        float randomNum = UnityEngine.Random.value;
        // On stage 11 the final else is reached from 0.8 upward, so the rejuvenation potion has a
        // 20% share here, against 10% for the wood and silver boxes.
        float rareValue = 0.0f;
        if (stageID == 11)  // 튜토리얼 스테이지 
        {
            if (randomNum < (rareValue += 0.2f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.HeroItem, 2, 1);
            }
            else if (randomNum < (rareValue += 0.3f))
            {
                treasureBoxData.gold += 1500;
            }
            else if (randomNum < (rareValue += 0.15f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.HealthPotion, 0, 8);
            }
            else if (randomNum < (rareValue += 0.15f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.ManaPotion, 0, 8);
            }
            else
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.RejuvenationPotion, 0, 1);
            }
        }
        else if (stageID == 20)    // 레빈
        {
            if (randomNum < (rareValue += 0.2f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.Spell, 0, 10);
            }
            else if (randomNum < (rareValue += 0.2f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.HeroItem, 2, 1);
            }
            else if (randomNum < (rareValue += 0.2f))
            {
                treasureBoxData.gold += 1500;
            }
            else if (randomNum < (rareValue += 0.3f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.RejuvenationPotion, 0, 1);
            }
            else
            {
                treasureBoxData.gold += 3000;
            }
        }
        else if (stageID == 33)     // 요드 3차 변경
        {
            if (randomNum < (rareValue += 0.3f))
            {
                treasureBoxData.gold += 1500;
            }
            else if (randomNum < (rareValue += (0.2f)))
            {
                treasureBoxData.gold += 3000;
            }
            else if (randomNum < (rareValue += 0.2f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.Spell, 0, 15);
            }
            else if (randomNum < (rareValue += 0.15f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.TrainingBoost, 0, 3);
            }
            else if (randomNum < (rareValue += 0.1f))
            {
                treasureBoxData.gold += 500;
            }
            else
            {
                treasureBoxData.gold += 10000;
            }
        }
        else       // 기본 
        {
            if (randomNum < (rareValue += 0.2f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.HealthPotion, 0, 3);
            }
            else if (randomNum < (rareValue += 0.2f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.ManaPotion, 0, 3);
            }
            else if (randomNum < (rareValue += 0.2f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.RejuvenationPotion, 0, 1);
            }
            else if (randomNum < (rareValue += 0.3f))
            {
                treasureBoxData.gold += 400;
            }
            else
            {
                treasureBoxData.gold += 800;
            }
        }

        if (treasureBoxData.gold > 0 && HQ.instance)
        {
            HQ.instance.playerData.gold += treasureBoxData.gold;
        }

        // Only gold boxes increment getGoldBoxCnt. Wood and silver boxes are tracked only through
        // listTreasureBox and the UI counter.
        ++getGoldBoxCnt;

        listTreasureBox.Add(treasureBoxData);
    }
    #endregion

    /// <summary>
    /// Returns the gold held by the controlled champion, not playerData.gold. The controlled unit
    /// must be a ClChamp, because the cast result is used without a null check.
    /// </summary>
    public float GetPlayerGold()
    { 
        ClChamp champ = currentControlUnit as ClChamp;
        return champ.gold;
    }

    #region Treasure Boss Event

    /// <summary>
    /// Picks the boss reward by stage ID and that stage's clear flag: flag 0 selects the
    /// first-clear table and flag 1 the repeat table. Other stage IDs or flag values grant nothing.
    /// </summary>
    void CreateTreasureBoxReward()
    {
        if ((stageID == 305) && (HQ.instance.playerData.Stage3ClearFlag == 0))
        {
            CreateTreasureBoxForStage03_1stClear();
        }
        else if ((stageID == 305) && (HQ.instance.playerData.Stage3ClearFlag == 1))
        {
            CreateTreasureBoxForStage03();
        }
        else if ((stageID == 805) && (HQ.instance.playerData.Stage8ClearFlag == 0))
        {
            CreateTreasureBoxForStage08_1stClear();
        }
        else if ((stageID == 805) && (HQ.instance.playerData.Stage8ClearFlag == 1))
        {
            CreateTreasureBoxForStage08();
        }
        else if ((stageID == 1405) && (HQ.instance.playerData.Stage14ClearFlag == 0))
        {
            CreateTreasureBoxForStage14_1stClear();
        }
        else if ((stageID == 1405) && (HQ.instance.playerData.Stage14ClearFlag == 1))
        {
            CreateTreasureBoxForStage14();
        }
        else if ((stageID == 2105) && (HQ.instance.playerData.Stage21ClearFlag == 0))
        {
            CreateTreasureBoxForStage21_1stClear();
        }
        else if ((stageID == 2105) && (HQ.instance.playerData.Stage21ClearFlag == 1))
        {
            CreateTreasureBoxForStage21();
        }
        else if ((stageID == 2905) && (HQ.instance.playerData.Stage29ClearFlag == 0))
        {
            CreateTreasureBoxForStage29_1stClear();
        }
        else if ((stageID == 2905) && (HQ.instance.playerData.Stage29ClearFlag == 1))
        {
            CreateTreasureBoxForStage29();
        }
        else if ((stageID == 3505) && (HQ.instance.playerData.Stage35ClearFlag == 0))
        {
            CreateTreasureBoxForStage35_1stClear();
        }
        else if ((stageID == 3505) && (HQ.instance.playerData.Stage35ClearFlag == 1))
        {
            CreateTreasureBoxForStage35();
        }
    }

    /// <summary>
    /// Rolls three gold-type boxes for stage 305's first clear, then sets Stage3ClearFlag to 1 and
    /// saves. Because of that, later clears dispatch to CreateTreasureBoxForStage03.
    /// </summary>
    void CreateTreasureBoxForStage03_1stClear()
    {
        // 게이트키퍼 
        for (int i = 0; i < 3; ++i)
        {
            TreasureBoxData treasureBoxData = new TreasureBoxData();

            treasureBoxData.boxType = SpawnTreasureBoxManager.TREASUREBOXTYPE.GOLD;

            // 스테이지 01 짭으라 하시오.
            float randomNum = UnityEngine.Random.value;
            // The table starts at 0.5 rather than 0, so the first check is a flat 50% for 500
            // gold. The later cuts are 0.8, 0.9, 0.95, 0.98, 0.99, 0.995 and 0.998, leaving about
            // 0.2% for the spell roll.
            float rareValue = 0.5f;
            if (randomNum < rareValue)
            {
                // These branches assign gold with = rather than adding to it. A fresh
                // TreasureBoxData is created on each pass, so each box holds exactly one reward.
                treasureBoxData.gold = 500;
            }
            else if (randomNum < (rareValue += 0.3f))
            {
                treasureBoxData.gold = 1000;
            }
            else if (randomNum < (rareValue += 0.1f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.HeroItem, 1, 1);
            }
            else if (randomNum < (rareValue += 0.05f))
            {
                treasureBoxData.gold = 2000;
            }
            else if (randomNum < (rareValue += 0.03f))
            {
                treasureBoxData.gold = 3000;
            }
            else if (randomNum < (rareValue += 0.01f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.HeroItem, 2, 1);
            }
            else if (randomNum < (rareValue += 0.005f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.EnhancementStone, 0, 3);
            }
            else if (randomNum < (rareValue += 0.003f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.TrainingBoost, 0, 3);
            }
            else
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.Spell, 0, 10);
            }

            if (treasureBoxData.gold > 0 && HQ.instance)
            {
                HQ.instance.playerData.gold += treasureBoxData.gold;
            }

            listTreasureBox.Add(treasureBoxData);
        }

        // The flag is written and saved only after all three boxes are rolled and credited.
        HQ.instance.playerData.Stage3ClearFlag = 1;
        HQ.instance.playerData.SaveMissionClears();
    }

    /// <summary>
    /// Repeat-clear reward for stage 305. It rolls three boxes with the same thresholds and rewards
    /// as the first-clear table but leaves the clear flag unchanged.
    /// </summary>
    void CreateTreasureBoxForStage03()
    {
        // 게이트키퍼 
        for (int i = 0; i < 3; ++i)
        {
            TreasureBoxData treasureBoxData = new TreasureBoxData();

            treasureBoxData.boxType = SpawnTreasureBoxManager.TREASUREBOXTYPE.GOLD;

            // 스테이지 01 짭으라 하시오.
            float randomNum = UnityEngine.Random.value;
            float rareValue = 0.5f;
            if (randomNum < rareValue)
            {
                treasureBoxData.gold = 500;
            }
            else if (randomNum < (rareValue += 0.3f))
            {
                treasureBoxData.gold = 1000;
            }
            else if (randomNum < (rareValue += 0.1f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.HeroItem, 1, 1);
            }
            else if (randomNum < (rareValue += 0.05f))
            {
                treasureBoxData.gold = 2000;
            }
            else if (randomNum < (rareValue += 0.03f))
            {
                treasureBoxData.gold = 3000;
            }
            else if (randomNum < (rareValue += 0.01f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.HeroItem, 2, 1);
            }
            else if (randomNum < (rareValue += 0.005f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.EnhancementStone, 0, 3);
            }
            else if (randomNum < (rareValue += 0.003f))
            {
                treasureBoxData.itemData = ClHelper.GetItem(ItemID.TrainingBoost, 0, 3);
            }
            else
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.Spell, 0, 10);
            }

            if (treasureBoxData.gold > 0 && HQ.instance)
            {
                HQ.instance.playerData.gold += treasureBoxData.gold;
            }

            listTreasureBox.Add(treasureBoxData);
        }
    }

    /// <summary>
    /// First-clear reward for stage 805. It rolls three gold-type boxes that give only items, over
    /// the same 0.5 to 0.998 cut points, and several of the rarer slots give the same spell or
    /// power-scroll roll.
    /// </summary>
    void CreateTreasureBoxForStage08_1stClear()
    {
        // 시케티아 
        for (int i = 0; i < 3; ++i)
        {
            TreasureBoxData treasureBoxData = new TreasureBoxData();

            treasureBoxData.boxType = SpawnTreasureBoxManager.TREASUREBOXTYPE.GOLD;

            // 스테이지 01 짭으라 하시오.
            float randomNum = UnityEngine.Random.value;
            // A roll below 0.5 gives a random HeroItem with 1 as its second argument, and 0.5 up
            // to 0.8 gives one with 2. For example, a roll of 0.62 lands in the second branch.
            float rareValue = 0.5f;
            if (randomNum < rareValue)
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.HeroItem, 1, 1);
            }
            else if (randomNum < (rareValue += 0.3f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.HeroItem, 2, 1);
            }
            else if (randomNum < (rareValue += 0.1f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.HeroItem, 3, 1);
            }
            else if (randomNum < (rareValue += 0.05f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.Spell, 0, 10);
            }
            else if (randomNum < (rareValue += 0.03f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll, 0, 1);
            }
            else if (randomNum < (rareValue += 0.01f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.Spell, 0, 10);
            }
            else if (randomNum < (rareValue += 0.005f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.Spell, 0, 10);
            }
            else if (randomNum < (rareValue += 0.003f))
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.Spell, 0, 10);
            }
            else
            {
                treasureBoxData.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll, 0, 1);
            }

            // No branch in this table sets gold, so this credit step adds nothing to
            // playerData.gold.
            if (treasureBoxData.gold > 0 && HQ.instance)
            {
                HQ.instance.playerData.gold += treasureBoxData.gold;
            }


            listTreasureBox.Add(treasureBoxData);
        }


        // Marks stage 805 as cleared and saves, which routes the next clear to
        // CreateTreasureBoxForStage08.
        HQ.instance.playerData.Stage8ClearFlag = 1;
        HQ.instance.playerData.SaveMissionClears();
    }
    #endregion
}
