/*
 * Runs a stage from its optional opening dialog through setup to the end-of-match reward screen.
 * ScriptEventProcess either plays the opening script through ShowScriptProcess, whose callback is
 * StartGameProcess, or starts the game at once; SafeStartMissionProcess then spawns units and
 * applies mission-type setup. EndGameProcess starts ShowRewardProcess, which updates saved
 * progress on HQ.instance and fills one reward list. That list is shown in the reward dialog,
 * logged over the network and used for ranking before the "UI Main" scene loads. The flags
 * showScript and isWaitForStart, the camera audio volume and gameStartTime are shared across these
 * steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class ClGame : MonoBehaviour
{
    /// <summary>
    /// Decides whether the opening dialog plays. It plays only when showScript is already set and
    /// SceneScriptData exists and reports opening data. Camera audio is muted here and only turned
    /// back up in SafeStartMissionProcess, so it stays silent during the dialog.
    /// </summary>
    void ScriptEventProcess()
    {
        if (SceneScriptData.Instance())
        {
            if (!SceneScriptData.Instance().IsRightEventData(SCRIPTTYPE._Opening_))
            {
                showScript = false;
            }
        }
        else
        {
            showScript = false;
        }

        if (clCamera.audio)
        {
            clCamera.audio.volume = 0.0f;
        }

        // Stage HP tweaks are applied before either branch, so they are in place whether or not
        // the opening plays.
        Stage1and2UniqueSetting();

        if (showScript)
        {
            // The delegate is invoked by ShowScriptProcess once the dialog has finished or been
            // skipped.
            ShowOpeningScriptProcess(new ScriptEndProcess(StartGameProcess), 0.0f);
        }
        else
        {
            StartGameProcess(ETeamType.TT_BLUE);
        }
    }

    /// <summary>
    /// Starts stages 1 and 2 with a weakened red side. On stage 2 the first red turret gets HPMax
    /// 4000 and HP 1000, which gives the 0.25 bar fill, 1000 / 4000. Only the turret access is
    /// guarded by a count check; redNexus is used as is.
    /// </summary>
    void Stage1and2UniqueSetting()
    {
        if (stageID == 1)
        {
            redNexus.HP = 1000;
            redNexus.UpdateHpBar(redNexus.HP / redNexus.HPMax);
        }
        else if (stageID == 2)
        {
            if (listTurretTeamRed.Count > 0)
            {
                listTurretTeamRed[0].HPMax = 4000;
                listTurretTeamRed[0].HP = 1000;
                listTurretTeamRed[0].UpdateHpBar(0.25f);
            }

            redNexus.HP = 1000;
            redNexus.UpdateHpBar(redNexus.HP / redNexus.HPMax);
        }
    }

    void StartGameProcess(ETeamType teamType)
    {
        // Runs as a coroutine because the start sequence yields between frames.
        StartCoroutine(SafeStartMissionProcess(teamType));
    }

    /// <summary>
    /// The order matters. Scene actors left over from the opening are destroyed before
    /// InitPlayGameStart spawns the real units. The UI that targets units is created after that
    /// spawn. Mission-type setup waits one end of frame after the spawn.
    /// </summary>
    IEnumerator SafeStartMissionProcess(ETeamType teamType)
    {
        if (clCamera.audio)
        {
            clCamera.audio.volume = 1.0f;
        }

        clCamera.InitCameraForGameStart(); //intro
        ShowAllGameUI();
        // Cleared here so a dialog wait loop in ShowScriptProcess that is still polling stops.
        isWaitForStart = false;

        DestroyAllSceneActorUnit();


        InitPlayGameStart(); //Spawn All Game Unit;
        clCamera.InitLookAtChamp();


        CreateInGameTargetBoxUiSet();

        CreateInGameUiSpawnTimer();

        CreateHeroKillUi();




        if (uiDialogRoot != null)
            uiDialogRoot.Stop();

        yield return new WaitForEndOfFrame();

        // Needs currentControlUnit and the team lists built by the spawn above, so it must stay
        // after InitPlayGameStart.
        InitMissionSetting();


        // Treasure hunts get no stage hero AI setup. Other mission types wait one more frame
        // before it.
        if (missionInfo.type != MissionInfo.Type.TreasureHunt)
        {
            yield return new WaitForEndOfFrame();
            SettingStageHerosAI();
        }

        // Taken after the setup yields. ShowRewardProcess subtracts it from gameEndTime to add
        // challenge play seconds.
        gameStartTime = Time.time;
        
        // BGM 플레이 
        if (SoundManager.Instance() &&  missionInfo.BGM && SettingsMan.Instance.bPlayBGM)
        {
            SoundManager.Instance().PlayAudioProcess(missionInfo.BGM);
        }

        System.GC.Collect();
    }


    /// <summary>
    /// Dungeon runs restore the hero carried over from the previous level, and treasure hunts add
    /// the second hero and their UI. Other mission types change nothing here. A dungeon without
    /// HQ.instance returns before missionLevelIndex is advanced.
    /// </summary>
    void InitMissionSetting()
    {
        if (missionInfo.type == MissionInfo.Type.Dungeon)
        {
            if (HQ.instance == null)
            {
                return;
            }

            MidPlayData loadMidData = null;

            // Saved mid-run data is preferred; testMidData is used only when HQ has none.
            if (HQ.instance.midPlayData != null)
                loadMidData = HQ.instance.midPlayData;
            else
                loadMidData = testMidData;


            if (loadMidData != null)
            {            
                ClChamp playerChamp = currentControlUnit as ClChamp;

                // Levels the hero up heroLevel - 1 times. For example, heroLevel 4 runs
                // LevelUpProcess for i = 1, 2, 3, and heroLevel 1 or less runs it not at all.
                for (int i = 1; i < loadMidData.heroLevel; ++i)
                    playerChamp.LevelUpProcess();
                

                // These assignments come after the level-up loop, so the saved EXP, HP, SP and
                // skill points are what remain, whatever the level-ups set.
                playerChamp.exp = loadMidData.heroEXP;
                playerChamp.UpdateExpBar(true);
                playerChamp.HP = loadMidData.heroHP;
                playerChamp.UpdateHpBarImmediate(playerChamp.HP / playerChamp.HPMax);
                playerChamp.SP = loadMidData.heroMP;
                playerChamp.skillLevelUpPoint = loadMidData.remainSkillPoint;

                // Reads exactly four entries from skillLevels, one per skill slot 0 to 3.
                playerChamp.arraySkillStatus[0].level = loadMidData.skillLevels[0];
                playerChamp.arraySkillStatus[1].level = loadMidData.skillLevels[1];
                playerChamp.arraySkillStatus[2].level = loadMidData.skillLevels[2];
                playerChamp.arraySkillStatus[3].level = loadMidData.skillLevels[3];

                if (skillUiManager != null)
                    skillUiManager.UpdateSkillUi(playerChamp);


                playerChamp.gold = loadMidData.gold;
                if (UiIngameGold.Instance())
                {
                    UiIngameGold.Instance().UpdateGold((int)playerChamp.gold);                    
                }
            }

            // Advances even when no mid data was found.
            HQ.instance.missionLevelIndex++;

            // Carried data is dropped when no next mission scene is set. Otherwise it stays for
            // the next dungeon level.
            if (string.IsNullOrEmpty(HQ.instance.missionScene))
                HQ.instance.midPlayData = null;
        }
        else if (missionInfo.type == MissionInfo.Type.TreasureHunt)
        {
            // Dahlia must exist before the spawn positions are shifted, because that shift moves
            // myTeamAiChamp too.
            CreateDahliaUnit();
            ModifiedSpawnPositionForTreasureMap();
            CreateReadyTimerForTreasureMap();
            CreateTreasureBoxCounter();            
        }
    }

    /// <summary>
    /// Adds Dahlia as a second blue-side hero, then rebuilds the team lists so that blue holds only
    /// the player's champ and red holds only Dahlia. Her HP bar is also created with the red team
    /// type.
    /// </summary>
    void CreateDahliaUnit()
    {
        InitGame_BlueTeamSecondHero(EUnitID.UIDC_Dahlia);
        myTeamAiChamp.InitHpBar(ETeamType.TT_RED, inGameUiHpPanelTransform);

        listChampTeamBlue.Clear();
        listChampTeamBlue.Add(currentControlUnit as ClChamp);
        listChampTeamRed.Clear();
        listChampTeamRed.Add(myTeamAiChamp as ClChamp);


        // If the player owns Dahlia's hero data, the AI Dahlia switches to the black suit.
        if (HQ.instance && HQ.instance.playerData.GetHeroData(HeroID.Dahlia) != null)
        {
            ClDahlia aiDahlia = myTeamAiChamp as ClDahlia;
            aiDahlia.ChangeBlackSuit();
        }
    }

    /// <summary>
    /// Separates the two heroes along the camera's right axis: the player moves 1.1 units left and
    /// the AI champ 1.1 units right, leaving them 2.2 units apart.
    /// </summary>
    void ModifiedSpawnPositionForTreasureMap()
    {        
        if (currentControlUnit != null)
        {
            currentControlUnit.myTransform.position += clCamera.myTransform.right * -1.1f;
        }

        if (myTeamAiChamp)
        {
            myTeamAiChamp.myTransform.position += clCamera.myTransform.right * 1.1f;
        }
    }



    /// <summary>
    /// A win or lose message appears only for TT_BLUE or TT_RED. The reward process runs for any
    /// team value and ends by loading "UI Main".
    /// </summary>
    void EndGameProcess(ETeamType winnerTeam)
    {
        if (winnerTeam == ETeamType.TT_BLUE)
        {
            StartCoroutine(CreateWinLoseMsg(true, 0.0f));
        }
        else if (winnerTeam == ETeamType.TT_RED)
        {
            StartCoroutine(CreateWinLoseMsg(false, 0.0f));
        }

        StartCoroutine(ShowRewardProcess("UI Main", winnerTeam));
    }

    /// <summary>
    /// Builds one list of reward entries and updates HQ progress for the result. It shows the list
    /// in the "_Reward" dialog, sends the logs and ranking data, waits for the dialog to finish,
    /// saves, and loads nextLevelName. Entries are added in display order, and COMPLETE_MISSION is
    /// always the last one.
    /// </summary>
    IEnumerator ShowRewardProcess(string nextLevelName, ETeamType winnerTeam)
    {
        yield return new WaitForSeconds(0.5f);
        bool isWaitForReward = true;

        GameObject rewardWindowObj = GameObject.Find("_Reward");

        var rewardWindow = rewardWindowObj.GetComponent<RewardDialog>();
        
        var listRewardData = new List<RewardDialog.RewardData>();

        SetScaleByResolution(rewardWindowObj.transform, 1.5f, 1.0f, 1.0f, 1.0f, 0.8f);







        // Read before any branch. Losses reset it to 0 unless the treasure-hunt rule below keeps
        // it, and the final value is what gets logged and ranked.
        int goldReward = (int)GetPlayerGold();

        // Stays 0 unless this win completes the whole challenge run. AppliedRankingData treats a
        // value above 0 as the clear signal.
        int challengeSpentSeconds = 0;

        if (winnerTeam == ETeamType.TT_BLUE)
        {
            ClChamp playerChamp = currentControlUnit as ClChamp;

            if (HQ.instance)
            {


                // Challenge wins add this match's time, hero kills and minion kills to the running
                // totals.
                if (HQ.instance.gameMode == GameMode.Challenge)
                {
                    HQ.instance.challengeInfo.totalPlaySeconds += (int)(gameEndTime - gameStartTime);
                    HQ.instance.challengeInfo.heroKills += heroInfoUiManager.killHeroCnt;
                    HQ.instance.challengeInfo.minionKills += heroInfoUiManager.killMinionCnt;
                    HQ.instance.challengeInfo.clearCount++;

                    //해금 처리 챌린지모드 클리어
                    if (HQ.instance.challengeInfo.clearCount == UIChallengeDatabase.MAX_CHALLENGE)
                    {
                        challengeSpentSeconds = HQ.instance.challengeInfo.totalPlaySeconds;

                        HQ.instance.challengeInfo.clearCount--;

                        HeroID heroId = ClHelper.GetRedHeroByCurrentSelected(Placement.CampType.HQ);

                        switch (heroId)
                        {
                            case HeroID.Grim:
                                HQ.instance.playerData.AddClanData(ClanID.DeamonTroop);
                                RewardAddHero(ref listRewardData, heroId);
                                RewardMinionForChallenge(ref listRewardData, ClanID.DeamonTroop);
                                break;
                            case HeroID.DrTerror:
                                HQ.instance.playerData.AddClanData(ClanID.NewCyborgs);
                                RewardAddHero(ref listRewardData, heroId);
                                RewardMinionForChallenge(ref listRewardData, ClanID.NewCyborgs);
                                break;
                            case HeroID.BovineCaptain:
                                HQ.instance.playerData.AddClanData(ClanID.CountDivision);
                                RewardAddHero(ref listRewardData, heroId);
                                RewardMinionForChallenge(ref listRewardData, ClanID.CountDivision);
                                break;
                            case HeroID.Elvira:
                                HQ.instance.playerData.AddClanData(ClanID.WitchTroops);
                                RewardAddHero(ref listRewardData, heroId);
                                RewardMinionForChallenge(ref listRewardData, ClanID.WitchTroops);
                                break;
                            case HeroID.OgreChamp:
                                HQ.instance.playerData.AddClanData(ClanID.Ogres);
                                RewardAddHero(ref listRewardData, heroId);
                                RewardMinionForChallenge(ref listRewardData, ClanID.Ogres);
                                break;
                            // BrokenDoll unlocks its clan and minions but adds no hero entry.
                            case HeroID.BrokenDoll:
                                HQ.instance.playerData.AddClanData(ClanID.AncientGuards);
                                RewardMinionForChallenge(ref listRewardData, ClanID.AncientGuards);
                                break;
                            case HeroID.DoomCaster:
                                HQ.instance.playerData.AddClanData(ClanID.Berserkers);
                                RewardAddHero(ref listRewardData, heroId);
                                RewardMinionForChallenge(ref listRewardData, ClanID.Berserkers);
                                break;
                            // Vagabond adds only the hero, with no clan or minions.
                            case HeroID.Vagabond:
                                RewardAddHero(ref listRewardData, heroId);
                                break;
                        }

                        HQ.instance.challengeInfo.totalClearCount++;
                        // Called after the unlock and the totalClearCount increment.
                        HQ.instance.challengeInfo.Create();


                        // Posts an achievement only on builds with the _isfacebook flag set, after
                        // a login attempt.
                        if (CustomBuild.instance._isfacebook == true)
                        {
                            FBManager.Instance.TryLogin();
                            FBManager.PostAchievement("Challenge Mode Completed!",
                                    "The best mobile AOS action game!",
                                    "http://www.game-studio.example/facebook_icons/challenge_mode_cleared.jpg");
                        }
                    }
                }
                else if (HQ.instance.gameMode != GameMode.PvP)	// Challenge_Pve모드는 gameMode 가 Challenge 입니다.
                {
                    // True when the finished mission is the last entry in missionDatabase. This is
                    // the campaign completion branch, and only this branch adds goldReward to the
                    // player's gold directly.
                    if (HQ.instance.missionDatabase.Count - 1 == HQ.instance.missionIndex)
                    {
                        HQ.instance.playerData.gold += goldReward;
                        ClHelper.AddRewardData(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.COMPLETE_CAMPAIGN, 0);

                        ClHelper.AddRewardData(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.HERO, (int)HQ.instance.campaignCompensationHeroID);
                        ClHelper.AddRewardData(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.TURRET, 0);

                        UIDatabase.Clan clan = HQ.instance.database.GetClan(HQ.instance.campaignCompensationClanID);

                        // For each owned minion that is the compensation clan's melee or ranged
                        // type, the extra text holds one " name:count" pair per TrainingType
                        // value.
                        foreach (MinionData mData in HQ.instance.playerData.GetMinionDatas())
                        {
                            if (mData.ID == clan.meleeID || mData.ID == clan.rangeID)
                            {

                                string extraMinion = "";
                                foreach (MinionData.TrainingType trainingType in System.Enum.GetValues(typeof(MinionData.TrainingType)))
                                {
                                    extraMinion += " " + trainingType.ToString() + ":" + mData.GetTrainingCount(trainingType);
                                }

                                ClHelper.AddRewardDataWithExtra(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.MINION, (int)mData.ID, extraMinion);
                            }
                        }

                        // Stays null when the player has no data for the clan's building, so that
                        // reward row carries no level text.
                        string extraBuilding = null;

                        BuildingData rewardBuildingData = HQ.instance.playerData.GetBuildingData(clan.buildingID);
                        if (rewardBuildingData != null)
                        {
                            extraBuilding = " Level:" + rewardBuildingData.level;
                        }

                        ClHelper.AddRewardDataWithExtra(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.BUILDING, (int)clan.buildingID, extraBuilding);
                        ClHelper.AddRewardData(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.STRATEGY, (int)HQ.instance.campaignCompensationStrategyID);
                        // The GOLD entry shows the player's total gold after the reward, not
                        // goldReward alone.
                        ClHelper.AddRewardData(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.GOLD, HQ.instance.playerData.gold);
                        ClHelper.AddRewardData(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.INVENTORY, 0);

                        //Ancient doll into camp early
                        if (HQ.instance.unlockAncientDoll == 1)
                        {
                            HQ.instance.unlockAncientDoll = 2;
                            ClHelper.AddRewardData(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.HIDDENHERO, (int)HeroID.BrokenDoll);
                        }

                        HQ.instance.CompleteCampaign();
                        // With -2 stored, the missionIndex == lastCampaignMission checks below and
                        // in later runs no longer match a real mission index.
                        HQ.instance.lastCampaignMission = -2;
                    }
                    else
                    {
                        // Missions other than the last one reward a treasure box; listTreasureBox
                        // is filled with items and gold based on goldReward.
                        CreateTreasureBoxReward();
                        ClHelper.AddRewardData(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.TREASUREBOX, 0);
                        ClHelper.AddTreasureBoxItemToInventory(ref listTreasureBox, goldReward);

                        yield return new WaitForEndOfFrame();

                        switch (missionInfo.type)
                        {
                            case MissionInfo.Type.RegularWar:
                                break;
                            case MissionInfo.Type.PvP:
                                break;
                            case MissionInfo.Type.ClanWar:
                                //Reward in missionMain
                                if (HQ.instance.lastCampaignMission == HQ.instance.missionIndex)
                                {
                                    AddHeroAndMinionInClanWar(Placement.CampType.HQ, ref listRewardData);
                                    AddHeroAndMinionInClanWar(Placement.CampType.Camp, ref listRewardData);
                                    RewardAddBuilding(ref listRewardData, missionInfo.placement.GetBuilding(Placement.CampType.HQ));
                                }
                                break;
                            case MissionInfo.Type.Dungeon:
                                break;
                            case MissionInfo.Type.TreasureHunt:
                                break;
                        }
                    }

                    // Adds one entry per achievement gathered in listAchievement during the match.
                    foreach (AchievementInfo.Type achivementType in listAchievement)
                    {
                        ClHelper.AddRewardData(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.ACHIVEMENT, (int)achivementType);
                    }


                    // Advances campaign progress only when this mission was the furthest one
                    // reached, so replaying an earlier mission does not move it.
                    if (HQ.instance.gameMode == GameMode.Campaign
                        && HQ.instance.missionIndex == HQ.instance.lastCampaignMission)
                    {
                        HQ.instance.lastCampaignMission += 1;
                    }
                }


                // Saves the updated progress and then reloads it.
                HQ.instance.Save();
                HQ.instance.Load();
            }
            else
            {
                //Debug. When there is no HQ
                ClHelper.AddRewardData(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.TREASUREBOX, 0);
            }
        }
        else if (winnerTeam == ETeamType.TT_RED)
        {
            if (HQ.instance)
            {
                // Dungeon and treasure hunt losses still save, and in campaign mode they still
                // advance progress from the furthest mission.
                if ((missionInfo.type == MissionInfo.Type.Dungeon) || (missionInfo.type == MissionInfo.Type.TreasureHunt))
                {
                    if (HQ.instance.gameMode == GameMode.Campaign
                    && HQ.instance.missionIndex == HQ.instance.lastCampaignMission)
                    {
                        HQ.instance.lastCampaignMission += 1;
                    }
                    HQ.instance.Save();
                }

                // Challenge and PvP losses both reset challengeInfo through Create().
                if (HQ.instance.gameMode == GameMode.Challenge)
                {
                    HQ.instance.challengeInfo.Create();
                }
                else if (HQ.instance.gameMode == GameMode.PvP)
                {
                    HQ.instance.challengeInfo.Create();
                }
            }

            bool _hasGoldReward = false;
            if (missionInfo.type == MissionInfo.Type.TreasureHunt)
            {
                // A treasure hunt that ends with the player still alive keeps its treasure boxes
                // and gold. A dead player gets nothing.
                if (currentControlUnit.unitState != EUnitState.US_DEAD)
                {
                    //Debug. 실패 웹로그 확인을 위해 강제 겟 보상
                    ClHelper.AddRewardData(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.TREASUREBOX, 0);

                    ClHelper.AddTreasureBoxItemToInventory(ref listTreasureBox, goldReward);
                    _hasGoldReward = true;
                }
            }
            else if (missionInfo.type == MissionInfo.Type.Dungeon)
            {
                ClHelper.AddRewardData(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.TREASUREBOX, 0);
            }

            // Every other loss logs and ranks no gold.
            if (!_hasGoldReward)
            {
                goldReward = 0;
            }
        }


        ClHelper.AddRewardData(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.COMPLETE_MISSION, 0);
        // Logging and ranking run right after the dialog starts, not after it closes.
        rewardWindow.Play(listRewardData.ToArray());

        NetworkSendRewardLog(goldReward, ref listRewardData);
        AppliedRankingData(goldReward, challengeSpentSeconds);

        // Polls the dialog every 0.01 seconds and leaves only through the isDone check.
        while (isWaitForReward)
        {
            yield return new WaitForSeconds(0.01f);

            if (rewardWindow.isDone)
            {
                break;
            }
        }

        if (SoundManager.Instance())
        {
            SoundManager.Instance().StopAudio(false);
        }

        if (HQ.instance)
        {
            // Saved again after the dialog, then 0.5 seconds pass in total before the scene
            // change.
            HQ.instance.Save();
        }
        yield return new WaitForSeconds(0.3f);

        System.GC.Collect();
        yield return new WaitForSeconds(0.2f);

        Application.LoadLevel(nextLevelName);
    }

    /// <summary>
    /// Rewards the hero placed at the camp unless its database state is still Enemy. It then
    /// rewards each minion type in HQ's enemy placement for that camp once. The hero comes from
    /// missionInfo.placement, but the minions come from HQ.instance.enemyPlacement.
    /// </summary>
    private void AddHeroAndMinionInClanWar(Placement.CampType campType, ref List<RewardDialog.RewardData> listRewardData)
    {
        if (missionInfo.placement.GetHero(campType) != null)
        {
            HeroID id = missionInfo.placement.GetHero(campType).ID;
            UIDatabase.Hero heroDB = HQ.instance.database.GetHero(id);
            if (heroDB.state != UIDatabase.Hero.State.Enemy)
            {
                RewardAddHero(ref listRewardData, id);
            }
        }

        MinionData[] minionDatas = HQ.instance.enemyPlacement.GetMinions(campType);

        List<MinionID> listID = new List<MinionID>();
        List<MinionData> listUniqueMinionData = new List<MinionData>();
        // Keeps the first MinionData for each ID. For example, IDs [A, A, B] give two rewards, A
        // and B.
        foreach (MinionData minionData in minionDatas)
        {
            if (!listID.Contains(minionData.ID))
            {
                listID.Add(minionData.ID);
                listUniqueMinionData.Add(minionData);
            }
        }

        foreach (MinionData minionData in listUniqueMinionData)
        {
            RewardAddMinion(ref listRewardData, minionData);
        }
    }

    /// <summary>
    /// Sends one "reward" request per displayable entry, tagged with the stage ID, plus one request
    /// per treasure box. Gold gets its own request when it is above 0.
    /// </summary>
    private void NetworkSendRewardLog(int goldReward, ref List<RewardDialog.RewardData> listRewardData)
    {
        string stageLogPressfix = "StageID:" + stageID;

        if (goldReward > 0)
        {
            ClNetwork.Instance().WebRequestAction("reward", (int)AddCollectionManager.CURRENTWINDOWSTYLE.GOLD, goldReward, stageLogPressfix + " STAGE_GOLD");
        }

        foreach (RewardDialog.RewardData rd in listRewardData)
        {
            // Entries with a negative style are not sent. TREASUREBOX rows are skipped here
            // because the boxes are logged one by one from listTreasureBox below.
            if ((int)rd.windowStyle < 0)
            {
                continue;
            }
            else if (rd.windowStyle == AddCollectionManager.CURRENTWINDOWSTYLE.TREASUREBOX)
            {
                continue;
            }


            string log = stageLogPressfix + " " + rd.windowStyle.ToString();
            if (rd.extra != null && rd.extra.Length > 0)
            {
                // Extra text is appended with no separator; the extras built in ShowRewardProcess
                // begin with a space.
                log += rd.extra;
            }

            ClNetwork.Instance().WebRequestAction("reward", (int)rd.windowStyle, rd.value, log);
        }

        foreach (TreasureBoxData td in listTreasureBox)
        {
            string log = stageLogPressfix + " " + td.boxType.ToString();
            // Gold boxes send the gold amount and then the box type. Item boxes send the item ID
            // and the box type, with rank and amount in the text.
            if (td.gold > 0)
            {
                ClNetwork.Instance().WebRequestAction("treasure_gold", td.gold, (int)td.boxType, log);
            }
            else
            {
                log += " " + td.itemData.ID.ToString() + " Rank:" + td.itemData.rank + " Amount:" + td.itemData.amount;
                ClNetwork.Instance().WebRequestAction("treasure_item", (int)td.itemData.ID, (int)td.boxType, log);
            }
        }
    }

    /// <summary>
    /// Adds this match's results to HQ's ranking totals and sends each changed total. It does not
    /// check the winner, so it also runs after losses.
    /// </summary>
    private void AppliedRankingData(int goldReward, int challengeSpentSeconds)
    {
        if (HQ.instance == null)
        {
            return;
        }





        if (goldReward > 0)
        {
            HQ.instance.rankingInfo.totalGainGoldCount += (int)goldReward;
            ClNetwork.Instance().WebRequestRankAddTotal(HQ.instance.rankingInfo.totalGainGoldCount);
        }

        // The && is evaluated before the ||, so kill score counts for any mission that is neither
        // a dungeon nor a treasure hunt, or for any challenge game. Heroes are worth 50 and
        // minions 1, so 3 hero kills and 40 minion kills add 190.
        if (missionInfo.type != MissionInfo.Type.Dungeon && missionInfo.type != MissionInfo.Type.TreasureHunt || HQ.instance.gameMode == GameMode.Challenge)
        {
            HQ.instance.rankingInfo.totalKillScore += heroInfoUiManager.killHeroCnt * 50;
            HQ.instance.rankingInfo.totalKillScore += heroInfoUiManager.killMinionCnt * 1;
            ClNetwork.Instance().WebRequestRankAddHero(HQ.instance.rankingInfo.totalKillScore);
        }

        if (HQ.instance.gameMode == GameMode.Challenge)
        {
            // A positive value means ShowRewardProcess just completed the full challenge run.
            if (challengeSpentSeconds > 0)  //Clear
            {

                HeroData playerPlentyredHeroData = HQ.instance.playerData.placement.GetHero(Placement.CampType.HQ);
                MinionData[] playerPlentyredMinionsDatas = HQ.instance.playerData.placement.GetMinions(Placement.CampType.HQ);

                // The request carries the HQ camp hero's ID and the IDs of its placed minions, in
                // placement order.
                int[] data = new int[playerPlentyredMinionsDatas.Length];

                int dataIdx = 0;
                foreach (MinionData mD in playerPlentyredMinionsDatas)
                {
                    data[dataIdx++] = (int)mD.ID;
                }

                ClNetwork.Instance().WebRequestRankAddChallenger(challengeSpentSeconds, (int)playerPlentyredHeroData.ID, data);
            }
        }

        if (missionInfo.type != MissionInfo.Type.TreasureHunt)// 결정하기 어렵네 이건 보물은 전직 몹이 아니라서 뺄 필요가 없을 지도...	
        {
            HQ.instance.rankingInfo.totalMinionKillCount += heroInfoUiManager.killMinionCnt;
            ClNetwork.Instance().WebRequestRankAddStrategist(HQ.instance.rankingInfo.totalMinionKillCount);
        }

        if (missionInfo.type == MissionInfo.Type.Dungeon)
        {
            int _dungeonClearScore = 0;
            // Score depends on the hundreds part of stageID. For example, stageID 812 gives 8,
            // which is worth 280. Any other group adds 0 but still sends the total.
            switch (stageID / 100)
            {
                case 3:
                    _dungeonClearScore = 150;
                    break;
                case 8:
                    _dungeonClearScore = 280;
                    break;
                case 14:
                    _dungeonClearScore = 350;
                    break;
                case 21:
                    _dungeonClearScore = 360;
                    break;
                case 29:
                    _dungeonClearScore = 380;
                    break;
                case 35:
                    _dungeonClearScore = 400;
                    break;
            }
            HQ.instance.rankingInfo.dungeonClearScore += _dungeonClearScore;
            ClNetwork.Instance().WebRequestRankAddDungeon(HQ.instance.rankingInfo.dungeonClearScore);
        }

        if (missionInfo.type == MissionInfo.Type.TreasureHunt)
        {
            int _goldBoxRankFactor = 1;
            // Each gold box counts by a stage factor that defaults to 1. For example, 5 boxes on
            // stage 1 add 5 * 40 = 200.
            switch (stageID)
            {
                case 4: //Easy
                    _goldBoxRankFactor = 30;
                    break;
                case 1: //Normal
                    _goldBoxRankFactor = 40;
                    break;
                case 20: //Hard
                case 33: //Hell
                    _goldBoxRankFactor = 50;
                    break;
            }
            HQ.instance.rankingInfo.totalGainGoldBoxCount += getGoldBoxCnt * _goldBoxRankFactor;
            ClNetwork.Instance().WebRequestRankAddTreasure(HQ.instance.rankingInfo.totalGainGoldBoxCount);
        }
    }

    /// <summary>
    /// Adds display rows for the clan's melee and ranged minions only. The challenge branch grants
    /// the clan itself through AddClanData.
    /// </summary>
    private void RewardMinionForChallenge(ref List<RewardDialog.RewardData> listRewardData, ClanID clanID)
    {
        UIDatabase.Clan clan = HQ.instance.database.GetClan(clanID);
        ClHelper.AddRewardData(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.MINION, (int)clan.meleeID);
        ClHelper.AddRewardData(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.MINION, (int)clan.rangeID);
    }

    /// <summary>
    /// The Reward* helpers both change HQ.instance.playerData and append the matching display row.
    /// They rely on HQ.instance being set.
    /// </summary>
    private void RewardAddHero(ref List<RewardDialog.RewardData> listRewardData, HeroID id)
    {
        HQ.instance.playerData.AddHeroData(id);
        ClHelper.AddRewardData(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.HERO, (int)id);
        
    }

    private void RewardAddMinion(ref List<RewardDialog.RewardData> listRewardData, MinionData minionData)
    {
        HQ.instance.playerData.AddMinionData(minionData);
        ClHelper.AddRewardData(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.MINION, (int)minionData.ID);
    }

    private void RewardAddBuilding(ref List<RewardDialog.RewardData> listRewardData, BuildingData buildingData)
    {
        HQ.instance.playerData.AddBuildingData(buildingData);
        ClHelper.AddRewardData(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.BUILDING, (int)buildingData.ID);
    }

    private void RewardAddGold(ref List<RewardDialog.RewardData> listRewardData,int gold)
    {
        HQ.instance.playerData.gold += (int)gold;
        ClHelper.AddRewardData(ref listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE.GOLD, (int)gold);
    }

    /// <summary>
    /// Plays the opening with the custom dialog-off setting. TT_ALL is the team value handed to the
    /// end callback.
    /// </summary>
    void ShowOpeningScriptProcess(ScriptEndProcess endProcess, float startDelay)
    {
        StartCoroutine(ShowScriptProcess(SCRIPTTYPE._Opening_, endProcess, ETeamType.TT_ALL, startDelay, true));
    }

    /// <summary>
    /// Plays one scene script and then calls endProcess with winnerTeam. Outside campaign mode,
    /// non-boss scripts are skipped when HQ exists; without HQ they always play. The target box UI
    /// is hidden during the dialog, and its show/hide button state is restored afterwards.
    /// </summary>
    IEnumerator ShowScriptProcess(SCRIPTTYPE scriptType, ScriptEndProcess endProcess, ETeamType winnerTeam, float startDelay, bool useCustomOffDialog)
    {
        // Waits one frame before doing anything.
        yield return null;

        if (SoundManager.Instance())
        {
            SoundManager.Instance().StopAudio(true);
        }

        bool skipAllEvent = false;
        if (scriptType != SCRIPTTYPE._BossLevel_ && HQ.instance)
        {
            if (HQ.instance.gameMode != GameMode.Campaign)
            {
                skipAllEvent = true;
            }
        }

        if (!skipAllEvent)
        {

            // Records whether the hide button was active before the whole target UI is turned off,
            // so the matching button can be restored later.
            bool targetWadShow = false;

            if (targetBoxUiManager != null)
            {
                Transform targetButtonHide = Utilities.Find(targetBoxUiManager.transform, "ButtonHide");


                if (targetButtonHide.gameObject.active)
                {
                    targetWadShow = true;
                }


                targetBoxUiManager.gameObject.SetActiveRecursively(false);
            }


            yield return new WaitForSeconds(startDelay);

            if (SceneScriptData.Instance())
            {
                if (scriptType == SCRIPTTYPE._Opening_)
                {
                    // For the opening, cutscene actors are spawned and parked out of view, and the
                    // camera looks at the map centre. For example, a 200 by 100 map gives (100, 0,
                    // 50).
                    AddedSceneActorUnitToList();
                    SpawnPlayerActor();
                    SpawnEnemyActor();
                    HidePlayerActor();
                    HideEnemyActor();
                    clCamera.lookAtTarget = ClCamera.LOOKAT.LOOKAT_SOMEPOSITION;
                    clCamera.lookAtSomePosition = new Vector3(GetWorldMapWidth() * 0.5f, 0, GetWorldMapHeight() * 0.5f);
                }

                // Set before the dialog starts. SafeStartMissionProcess clears it, and every
                // branch without a dialog clears it so the wait loop below is skipped.
                isWaitForStart = true;

                // The dialog root is looked up by the "_Dialog" object name once and reused
                // afterwards.
                if (uiDialogRoot == null)
                {
                    GameObject dialogRootObj = GameObject.Find("_Dialog");
                    uiDialogRoot = dialogRootObj.GetComponent<UIDialogRoot>();
                }

                if (uiDialogRoot != null)
                {
                    uiDialogRoot.useCustomOff = useCustomOffDialog;
                    UnShowAllGameUI();

                    SceneScriptData.Instance().CreateScript();

                    if (scriptType == SCRIPTTYPE._Opening_)
                    {
                        uiDialogRoot.Play(SceneScriptData.Instance().scriptOpeningData.ToArray());
                    }
                    else if (scriptType == SCRIPTTYPE._BossLevel_)
                    {
                        uiDialogRoot.Play(SceneScriptData.Instance().scriptBossLevelData.ToArray());
                    }
                    else
                    {
                        // Any script type other than opening or boss level plays the ending data.
                        uiDialogRoot.Play(SceneScriptData.Instance().scriptEndingData.ToArray());
                    }
                }
                else
                {
                    isWaitForStart = false;
                }
            }
            else
            {
                isWaitForStart = false;
            }


            while (isWaitForStart)
            {
                yield return new WaitForSeconds(.01f);

                if (uiDialogRoot.isDone)
                {
                    break;
                }
            }


            if (targetBoxUiManager != null)
            {
                // Re-enabling recursively turns both buttons on, so the one that was hidden before
                // is switched off again.
                targetBoxUiManager.gameObject.SetActiveRecursively(true);

                if (targetWadShow == true)
                {
                    Transform targetButtonShow = Utilities.Find(targetBoxUiManager.transform, "ButtonShow");

                    targetButtonShow.gameObject.active = false;
                }
                else
                {
                    Transform targetButtonShow = Utilities.Find(targetBoxUiManager.transform, "ButtonHide");

                    targetButtonShow.gameObject.active = false;
                }
            }


        }


        // Runs even when events were skipped.
        if (scriptType == SCRIPTTYPE._Opening_)
        {
            if (stageID == 40)
            {
                KaelHealerEffect.Instance().ShowEffect();
            }
        }

        // Ending scripts wait 1.5 seconds before the callback when skipped, and 0.5 seconds after
        // a dialog.
        if (scriptType == SCRIPTTYPE._Ending_)
        {
            if (skipAllEvent)
            {
                yield return new WaitForSeconds(1.5f);
            }
            else
            {
                yield return new WaitForSeconds(0.5f);
            }
        }
        endProcess(winnerTeam);
    }

    void SpawnPlayerActor()
    {
        SpawnStageHeros();
        SpawnStageActorMinions();
    }

    void SpawnEnemyActor()
    {
        SpawnStageEnemyActorMinions();
    }

    /// <summary>
    /// Places the player's champ at pos facing lookAt. The melee actor goes behind and to its
    /// right, the ranged actor behind and to its left. The offset right + back is not normalized,
    /// so each actor sits about 1.41 units from the champ.
    /// </summary>
    public void ShowPlayerActor(Vector3 pos, Vector3 lookAt)
    {
        currentControlUnit.myTransform.position = pos;
        currentControlUnit.myTransform.LookAt(lookAt);

        if (meleeActor)
        {
            meleeActor.myTransform.position = currentControlUnit.myTransform.position + (currentControlUnit.myTransform.right + (-currentControlUnit.myTransform.forward)) * 1.0f;
            meleeActor.myTransform.LookAt(lookAt);
        }
        if (rangedActor)
        {
            rangedActor.myTransform.position = currentControlUnit.myTransform.position + ((-currentControlUnit.myTransform.right) + (-currentControlUnit.myTransform.forward)) * 1.0f;
            rangedActor.myTransform.LookAt(lookAt);
        }
    }

    /// <summary>
    /// Arranges the enemy group around pos facing lookAt. pl points from pos toward lookAt, and pr
    /// is pl turned 90 degrees about the up axis. For example, pos (0,0,0) and lookAt (0,0,10) give
    /// pl (0,0,1) and pr (1,0,0). The melee actor then goes to (1,0,0), the ranged actor to
    /// (-1,0,0), and a Vagabond champ to (0,0,1.5).
    /// </summary>
    public void ShowEnemyActor(Vector3 pos, Vector3 lookAt)
    {
        Vector3 pl = lookAt - pos;
        pl.Normalize();

        Quaternion rot = Quaternion.AngleAxis(90.0f, Vector3.up);
        Vector3 pr = rot * pl;

        // Only a Vagabond enemy champ is moved and made visible here.
        if (enemyChamp && enemyChamp.unitID == EUnitID.UIDC_Vagabond)
        {
            enemyChamp.myTransform.position = pos + pl * 1.5f;
            enemyChamp.myTransform.LookAt(lookAt);
            enemyChamp.SetInsightState(true);
        }

        if (enemyMeleeActor)
        {
            enemyMeleeActor.myTransform.position = pos + pr * 1.0f;
            enemyMeleeActor.myTransform.LookAt(lookAt);
            enemyMeleeActor.SetInsightState(true);
        }
        if (enemyRangedActor)
        {
            enemyRangedActor.myTransform.position = pos + (-pr) * 1.0f;
            enemyRangedActor.myTransform.LookAt(lookAt);
            enemyRangedActor.SetInsightState(true);
        }
    }

    /// <summary>
    /// Parks the player champ at height 10000 and stacks the AI champ and both actors on the same
    /// point, out of camera view.
    /// </summary>
    public void HidePlayerActor()
    {
        currentControlUnit.myTransform.position = new Vector3(0.0f, 10000.0f, 0.0f);

        if (myTeamAiChamp)
        {
            myTeamAiChamp.myTransform.position = currentControlUnit.myTransform.position;
        }
        if (meleeActor)
        {
            meleeActor.myTransform.position = currentControlUnit.myTransform.position;
        }
        if (rangedActor)
        {
            rangedActor.myTransform.position = currentControlUnit.myTransform.position;
        }
    }
}
