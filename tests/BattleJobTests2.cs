// Battle jobs B14-B26: one test a job, through the game's own battle scripts on a mission scene (BattleTest).
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BattleJobTests2 : BattleTest
{
	public BattleJobTests2(ServerFixture server)
	{
		Environment.SetEnvironmentVariable("GAME_SERVER_ADDRESS", server.Server.Prefix);
	}

	// A floor of the Ogre Cave dungeon (stage 301: no bases, no minion waves): the player's Pele starts at the floor's
	// spawn point, given as the scene's inspector value.
	ClChamp Floor(Vector3 spawn, MissionInfo.Type type = MissionInfo.Type.Dungeon, Action<ClGame> scene = null)
	{
		return Battle(301, spawn, type, scene);
	}

	// A stage's mission scene with the battle's prefabs (BattleTest's stage prefabs, and the hero's victory pose, windows,
	// floating texts and minimap marks these jobs use), the scene's inspector values and objects given by scene.
	ClChamp Battle(int stageID, Vector3 spawn, MissionInfo.Type type, Action<ClGame> scene)
	{
		Mission(stageID, () =>
		{
			StagePrefabs();
			ClPele pele = (ClPele)Asset(ClGlobal.GetUnitInfo(EUnitID.UIDC_Pele).prefabName).GetComponent<ClChamp>();
			Clips(pele, "idle2", 1f);
			TextPrefabs();
			// The minimap's marks for things that are not units (shrine buffs, treasure boxes).
			GameObject icon = Asset("Minimap/MinimapIconNotForUnit");
			icon.AddComponent<UISprite>();
			icon.AddComponent<PositionToMinimapPos>();
			ClGame stage = GameObject.Find("ClGame").GetComponent<ClGame>();
			stage.dungeonSpawnPos = spawn;
			if (scene != null)
				scene(stage);
		}, type);
		return (ClChamp)game.currentControlUnit;
	}

	// The asset Resources gives for a path (a prefab the test fills in, as MissionScene.BattlePrefabs does).
	static GameObject Asset(string path)
	{
		return (GameObject)Resources.Load(path);
	}

	static int parts;

	// A named child of a prefab (an asset too, so it wakes only in the prefab's instances), with a script.
	static T Part<T>(GameObject parent, string name) where T : Component
	{
		Transform found = parent.transform.FindChild(name);
		GameObject go = found != null ? found.gameObject : Asset("battle test part " + (++parts) + "/" + name);
		go.transform.parent = parent.transform;
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	// The reward dialog the mission scene holds ("_Reward"): its collection window with its panels and atlases.
	static void RewardScene()
	{
		GameObject reward = new GameObject("_Reward");
		reward.active = false;
		GameObject collection = new GameObject("Collection");
		collection.transform.parent = reward.transform;
		AddCollectionManager manager = collection.AddComponent<AddCollectionManager>();
		MissionScene.Widgets(manager, true);
		manager.okButtons = new UILabel[0];
		manager._atlas = new List<UIAtlas>();
		for (int i = 0; i < 4; i++)
			manager._atlas.Add(Asset("Atlas/Reward " + i).AddComponent<UIAtlas>());
		UITreasureBoxManager boxes = manager.rewardTreasureBoxWindow.AddComponent<UITreasureBoxManager>();
		foreach (string part in new string[] { "Grid", "Label - Gold", "Button - OK" })
			new GameObject(part).transform.parent = boxes.transform;
		boxes.transform.FindChild("Grid").gameObject.AddComponent<UIGrid>();
		boxes.transform.FindChild("Label - Gold").gameObject.AddComponent<UILabel>();
		// A box of the treasure window: its box and reward icons and its amount.
		GameObject box = Asset("UI/TreasureBox");
		foreach (string part in new string[] { "Icon - Box", "Icon - Reward" })
			Part<UISprite>(box, part);
		Part<UILabel>(box, "Label - Amount");
		Scenes.Wire(boxes, "_template", box.AddComponent<UITreasureBox>());
		reward.AddComponent<RewardDialog>().manager = manager;
		reward.active = true;
		// The network client the boot scene left (the reward log and ranking requests go through it).
		if (ClNetwork.Instance() == null)
			new GameObject("ClNetwork").AddComponent<ClNetwork>();
	}

	// The dungeon's revival window.
	static void RevivalWindowPrefab()
	{
		GameObject revival = Asset("_GameResultUI/DungeonRevivalWindow");
		revival.AddComponent<DungeonRevivalWindow>().label = Part<UILabel>(revival, "Label");
	}

	// The floating texts (damage, gold, XP, level-up, ...), one prefab a kind.
	static void TextPrefabs()
	{
		foreach (UITEXTTYPE type in Enum.GetValues(typeof(UITEXTTYPE)))
		{
			GameObject text = Asset("text_" + type);
			if (text.GetComponent<UiTextShowProcess>() != null)
				continue;
			text.AddComponent<UILabel>();
			text.AddComponent<UiTextShowProcess>().uiTextType = type;
		}
	}

	[Fact]
	public void B14_PathfindingAndMovement()
	{
		ClChamp hero = Floor(new Vector3(20f, 0f, 20f));
		// A wall of blocked tiles across the way north; the unit must walk round one end of it.
		int wallZ = game.GetSmallTileZIndex(24f);
		for (int x = game.GetSmallTileXIndex(14f); x <= game.GetSmallTileXIndex(26f); x++)
			game.smallTileInfo[wallZ, x].pathType |= EPathType.PT_BLOCK_OBJ;

		// Ordering a move onto the tile it stands on is no path at all.
		Assert.Equal(REQUEST_PATH_RESULT.RPR_AT_DESTINATION, hero.RequestPathToPosition(hero.myTransform.position));

		Vector3 goal = new Vector3(20.2f, 0f, 28.2f);
		hero.controller.SendEvent(EEventType.EVT_CLICKED_GROUND, new PositionEventArgs(goal));
		float widest = 0f;
		for (int frame = 0; frame < 300; frame++)
		{
			Run(1);
			Assert.False(game.IsTileBlocked(hero.smallTileIndexX, hero.smallTileIndexZ, EPathType.PT_BLOCK_OBJ));
			widest = Mathf.Max(widest, Mathf.Abs(hero.myTransform.position.x - 20f));
		}
		Assert.True((hero.myTransform.position - goal).magnitude < 1f, "arrived at " + hero.myTransform.position);
		Assert.True(widest > 5f, "went round the wall: " + widest);
		NoErrors();
	}

	[Fact]
	public void B15_FogOfWar()
	{
		ClChamp hero = Floor(new Vector3(10f, 0f, 10f), MissionInfo.Type.Dungeon, stage => stage.fogUseOn = true);
		ClMinion near = Spawn<ClMinion>(EUnitID.UIDM_Ogre, ETeamType.TT_RED, new Vector3(13f, 0f, 10f));
		ClMinion far = Spawn<ClMinion>(EUnitID.UIDM_Ogre, ETeamType.TT_RED, new Vector3(34f, 0f, 34f));
		Run(2);
		Assert.True(near.insideFogReveal);
		Assert.False(far.insideFogReveal);
		Assert.True(game.fogTileCornerInfoCurrent[hero.smallTileIndexZ, hero.smallTileIndexX].targetAlpha < game.fogMaxAlpha);
		Assert.Equal(game.fogMaxAlpha, game.fogTileCornerInfoCurrent[far.smallTileIndexZ, far.smallTileIndexX].targetAlpha);
		Assert.Contains(hero, game.listSightTeamBlue);
		Assert.Contains(far, game.listSightTeamRed);

		// The fog follows the hero: across the map the far ogre comes into sight and the near one goes into the fog.
		hero.myTransform.position = new Vector3(31f, 0f, 34f);
		Run(2);
		Assert.True(far.insideFogReveal);
		Assert.False(near.insideFogReveal);
		Assert.True(game.fogTileCornerInfoCurrent[far.smallTileIndexZ, far.smallTileIndexX].currentAlpha < game.fogMaxAlpha);
		NoErrors();
	}

	[Fact]
	public void B17_SkillCastingAndSkillPoints()
	{
		ClChamp hero = Floor(new Vector3(10f, 0f, 10f));
		SkillUiProcess[] buttons = game.skillUiManager.skillUiProcess;
		RunSeconds(1f);
		Assert.Equal(1, hero.skillLevelUpPoint);
		Assert.True(buttons[0].addSkillMove.gameObject.active);

		// A touch on a skill not learned yet aims nothing.
		buttons[0].SendMessage("OnClick");
		Assert.Equal(ESkillUIStatus.ST_NONE, game.selectedSkillStatus);

		// The "+" spends the point on its skill.
		buttons[0].addSkillMove.SendMessage("OnClick");
		Assert.Equal(1, hero.arraySkillStatus[0].level);
		Assert.Equal(0, hero.skillLevelUpPoint);
		Assert.Equal("lev1", buttons[0].transform.FindChild("level").GetComponent<UISprite>().spriteName);
		Assert.False(buttons[1].addSkillMove.gameObject.active || buttons[3].addSkillMove.gameObject.active);

		// Touch the skill, then the ground: the fire blow is cast that way, its mana paid and its cooldown running.
		float sp = hero.SP;
		buttons[0].SendMessage("OnClick");
		Assert.Equal(ESkillUIStatus.ST_DIRECTION_SECTOR_READY, game.selectedSkillStatus);
		hero.controller.SendEvent(EEventType.EVT_CLICKED_GROUND, new PositionEventArgs(new Vector3(13f, 0f, 10f)));
		RunSeconds(1.5f);
		Assert.Equal(ESkillUIStatus.ST_NONE, game.selectedSkillStatus);
		Assert.True(hero.arraySkillStatus[0].isCoolDown);
		Assert.InRange(hero.SP, sp - 40f, sp - 35f);
		NoErrors();
	}

	[Fact]
	public void B19_BattleWindows()
	{
		ClChamp hero = Floor(new Vector3(10f, 0f, 10f));
		foreach (float z in new float[] { 12f, 14f })
		{
			ClMinion ogre = Spawn<ClMinion>(EUnitID.UIDM_Ogre, ETeamType.TT_RED, new Vector3(10f, 0f, z));
			ogre.ReduceHP(ogre.HP + 1f, hero);
		}
		OptionButton option = (OptionButton)UnityEngine.Object.FindObjectOfType(typeof(OptionButton));
		BattleInfo info = (BattleInfo)UnityEngine.Object.FindObjectOfType(typeof(BattleInfo));

		// The option window pauses the game.
		float time = Time.time;
		option.SendMessage("TouchOptionButton");
		Run(10);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(time, Time.time);
		Assert.True(option.optionWindow.gameObject.active);

		// The battle statistics open over it: the hero's kills, deaths and minion kills.
		info.SendMessage("OnClick");
		Assert.Equal("[ffffff]0 /  [ff0000]0 [ffffff] /  2", info.battleinfoWindow.Player1_KDA_Txt.text);
		// Closing one window keeps the pause while the other is open; closing both lets the game run again.
		option.optionWindow.SendMessage("TouchOptionCancel");
		Assert.Equal(0f, Time.timeScale);
		info.battleinfoWindow.SendMessage("TouchOptionCancel");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(option.optionWindow.gameObject.active || info.battleinfoWindow.gameObject.active);

		// Without HQ there is no menu to go back to: Main Menu only closes the window. Game End quits the program.
		option.SendMessage("TouchOptionButton");
		option.optionWindow.SendMessage("TouchMainMenu");
		Run(1);
		Assert.Equal("Mission", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		option.SendMessage("TouchOptionButton");
		option.optionWindow.SendMessage("TouchGameEnd");
		Assert.True(Host.QuitRequested);
		Assert.Equal(1f, Time.timeScale);
		NoErrors();
	}

	[Fact]
	public void B20_DeathRespawnAndRevival()
	{
		ClChamp hero = Floor(new Vector3(10f, 0f, 10f), MissionInfo.Type.Dungeon, stage =>
		{
			RevivalWindowPrefab();
		});
		ClMinion ogre = Spawn<ClMinion>(EUnitID.UIDM_Ogre, ETeamType.TT_RED, new Vector3(12f, 0f, 10f));
		ClMinion ogre2 = Spawn<ClMinion>(EUnitID.UIDM_Ogre, ETeamType.TT_RED, new Vector3(10f, 0f, 12f));
		float gold = hero.gold;
		float exp = hero.exp;
		ogre.ReduceHP(ogre.HP + 1f, hero);
		Assert.Equal(EUnitState.US_DEAD, ogre.unitState);
		Assert.Equal(gold + ogre.giveGold, hero.gold, 1);
		Assert.True(hero.exp > exp);
		// A blow on the dead ogre pays nothing more.
		ogre.ReduceHP(100f, hero);
		Assert.Equal(gold + ogre.giveGold, hero.gold, 1);

		// The hero falls; after a pause the revival window is offered, and OK brings the hero back at the floor's start.
		hero.myTransform.position = new Vector3(20f, 0f, 20f);
		hero.ReduceHP(hero.HP + 1f, ogre2);
		Assert.Equal(EUnitState.US_DEAD, hero.unitState);
		RunSeconds(1f);
		Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(DungeonRevivalWindow)));
		RunSeconds(3f);
		DungeonRevivalWindow window = (DungeonRevivalWindow)UnityEngine.Object.FindObjectOfType(typeof(DungeonRevivalWindow));
		Assert.NotNull(window);
		window.SendMessage("TouchedOK");
		Run(3);
		Assert.NotEqual(EUnitState.US_DEAD, hero.unitState);
		Assert.Equal(hero.HPMax, hero.HP);
		Assert.True((hero.myTransform.position - new Vector3(10f, 0f, 10f)).magnitude < 0.01f);
		Assert.True(window == null);
		NoErrors();
	}

	// The stage editor: the mission scene opened in editor mode, with the editor's unit spawn point.
	void Editor()
	{
		Host.RegisterScene("Mission", () =>
		{
			MissionScene.Mission(301, MissionInfo.Type.Dungeon, true, 16);
			ClGlobal.Start();
			StagePrefabs();
			new GameObject("Spawn1").transform.position = new Vector3(10f, 0f, 10f);
		});
		Application.LoadLevel("Mission");
		Run(3);
	}

	[Fact]
	public void B26_StageEditor()
	{
		string tileFile = Application.dataPath + "/scene file/RawData/Mission.TileInfo";
		try
		{
			Editor();
			Assert.Null(game.currentControlUnit);
			// The frame's GUI pass reaches the editor's panels: the camera toolbar (Front by default) takes the camera.
			Assert.Equal(ClCameraState.CLCAM_FRONT, ClCamera.Instance().cameraState);

			// The ETC mode, its small grid and Edit Block Mode, one click a frame; three taps on the ground (as
			// ClGameControl passes them): the second tile is tapped twice, which clears it again. Then Save Tile Info.
			foreach (string label in new string[] { "ETC", "Draw Small Line", "Edit Block Mode" })
			{
				Host.PressGUI(label);
				Run(1);
			}
			Vector3 a = new Vector3(5.2f, 0f, 5.2f), b = new Vector3(6.2f, 0f, 5.2f), c = new Vector3(5.2f, 0f, 9.2f);
			foreach (Vector3 tap in new Vector3[] { a, b, c, b })
				game.OnClickTerrainPosition(tap);
			Assert.True(game.IsBlockedAreaByObject(a) && game.IsBlockedAreaByObject(c));
			Assert.False(game.IsBlockedAreaByObject(b));
			Host.PressGUI("Save Tile Info");
			Run(1);

			// Opening the scene in the editor again loads the saved tiles; the unit menu's heroes spawn Pele.
			Editor();
			Assert.True(game.IsBlockedAreaByObject(a) && game.IsBlockedAreaByObject(c));
			Assert.False(game.IsBlockedAreaByObject(b));
			foreach (string label in new string[] { "Hero", "Pele" })
			{
				Host.PressGUI(label);
				Run(1);
			}
			Assert.IsType<ClPele>(game.currentControlUnit);
			NoErrors();
		}
		finally
		{
			System.IO.File.Delete(tileFile);
			System.IO.File.Delete(System.IO.Path.ChangeExtension(tileFile, ".txt"));
		}
	}

	// The program booted with HQ (the menus' hub: the player's save, the item and challenge tables, the campaign's
	// missions), the player's Pele placed as the HQ hero and the mission chosen, as the menus leave it before the
	// mission scene loads.
	static void Campaign(MissionInfo mission)
	{
		Boot(CustomBuild.BuildConfigType.Default, database =>
		{
			foreach (ItemID item in new ItemID[] { ItemID.HealthPotion, ItemID.ManaPotion })
				database._items.Add(new UIDatabase.Item(item));
			Scenes.Tables(database);
			UIDatabase.Building camp = new UIDatabase.Building(BuildingID.OgreCamp);
			camp.prefab = Asset("building/" + camp.ID).AddComponent<ClNexus>();
			database._buildings.Add(camp);
		});
		// The enemy placement's hero, with its authored (empty) item slots.
		mission.placement.camps[0].hero.ID = HeroID.Dahlia;
		for (int k = 0; k < HeroData.MaxInventorySlot; k++)
			mission.placement.camps[0].hero.inventory[k] = new EnemyPlacement.Item();
		HQ hq = HQ.instance;
		UIMissionDatabase missions = hq.gameObject.AddComponent<UIMissionDatabase>();
		missions.missionInfos[0] = mission;
		Scenes.Wire(hq, "_missionDatabase", missions);
		// The music table: the win and lose tunes.
		CelBgSoundDB music = hq.gameObject.AddComponent<CelBgSoundDB>();
		foreach (string tune in new string[] { "victory", "defeat" })
			music.listAudioClip.Add((AudioClip)Resources.Load("Sound/BGM/" + tune, typeof(AudioClip)));
		Scenes.Wire(hq, "_celBgSoundDB", music);
		hq.SelectMissionIndex(0, 0);
		hq.playerData.placement.SetHero(Placement.CampType.HQ, hq.playerData.AddHeroData(HeroID.Pele));
	}

	// A treasure hunt's scene and HUD: the rival Dahlia, the start countdown, the box counter, the time limit, and the
	// scene's box manager with a wooden and a silver box, each guarded by an ogre.
	static void TreasureHunt(ClGame stage)
	{
		ClDahlia dahlia = Prefab<ClDahlia>(EUnitID.UIDC_Dahlia, 500f, 20f, 10f, 4f);
		dahlia.gameObject.AddComponent<AudioSource>();
		Clips(dahlia, "idle", 1f, "idle2", 1f, "run", 1f, "attack", 1f, "dead", 1f);
		Skills(dahlia, new string[] { "", "", "", "" }, new SkillType[] { SkillType.ST_TARGET, SkillType.ST_TARGET, SkillType.ST_SELF_BUFF, SkillType.ST_TARGET },
			new float[] { 5f, 5f, 5f, 5f });
		GameObject targets = Asset("SimpleTargetHeroTreasure");
		targets.AddComponent<UIAnchor>();
		MissionScene.Widgets(targets.AddComponent<UiSimpleTargetHero>());
		Part<Transform>(targets, "EnemyChamp");
		stage.missionTime = 10;
		RewardScene();
		GameObject start = Asset("TreasureMapStartTimer");
		start.AddComponent<UiTreasureMapStartTimer>().timerLabel = Part<UILabel>(start, "Label");
		GameObject counter = Asset("TreasureBoxCounter");
		UiTreasureBoxCounter boxes = counter.AddComponent<UiTreasureBoxCounter>();
		boxes.woodBoxLabel = Part<UILabel>(counter, "Wood");
		boxes.silverBoxLabel = Part<UILabel>(counter, "Silver");
		boxes.goldBoxLabel = Part<UILabel>(counter, "Gold");
		GameObject limit = Asset("_GameResultUI/LimitTimer");
		limit.AddComponent<UIAnchor>();
		MissionScene.Widgets(limit.AddComponent<LimitTimer>());

		GameObject spawn = new GameObject("Spawn point Blue");
		spawn.tag = "BlueHeroSpawnArea";
		spawn.transform.position = new Vector3(10f, 0f, 10f);
		new GameObject("Shrine").AddComponent<ClShrine>().transform.position = new Vector3(10f, 0f, 20f);
		GameObject manager = new GameObject("TreasureBoxManager");
		foreach (string box in new string[] { "Tree", "Silver" })
		{
			GameObject chest = new GameObject(box + " box");
			chest.transform.parent = manager.transform;
			chest.transform.position = new Vector3(box == "Tree" ? 20f : 30f, 0f, 20f);
			chest.AddComponent<TreasureBox>();
			GameObject guard = new GameObject("guard");
			guard.transform.parent = chest.transform;
			guard.transform.localPosition = new Vector3(1f, 0f, 0f);
			guard.AddComponent<MeshRenderer>();
			guard.AddComponent<TreasureBoxMonster>().spawnMonsterId = EUnitID.UIDM_Ogre;
			GameObject model = new GameObject("model");
			model.transform.parent = chest.transform;
			foreach (string part in new string[] { "box_close", "box_open", "box_Small" })
				new GameObject(part).transform.parent = model.transform;
			model.transform.FindChild("box_open").gameObject.AddComponent<OpenTresureBox>();
		}
		manager.AddComponent<SpawnTreasureBoxManager>();
	}

	[Fact]
	public void B25_TreasureHunt()
	{
		MissionInfo hunt = new MissionInfo();
		hunt.type = MissionInfo.Type.TreasureHunt;
		hunt.seconds = 10;
		hunt.scenes.Add("Treasure Map");
		Campaign(hunt);
		ClChamp hero = Floor(new Vector3(10f, 0f, 10f), MissionInfo.Type.TreasureHunt, TreasureHunt);
		ClChamp dahlia = (ClChamp)game.myTeamAiChamp;
		UiTreasureBoxCounter counter = (UiTreasureBoxCounter)UnityEngine.Object.FindObjectOfType(typeof(UiTreasureBoxCounter));
		// The hunt waits for its start countdown: no limit timer, no box, the rival idle.
		Assert.True(game.isWaitForStart);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(UiTreasureMapStartTimer)));
		Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(LimitTimer)));
		Assert.Contains(dahlia, game.listChampTeamRed);

		// When the countdown ends the hunt starts (ClGame.FinishReadyTimer): the time limit runs and the rival hunts.
		RunSeconds(3.6f);
		Assert.False(game.isWaitForStart);
		Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(UiTreasureMapStartTimer)));
		LimitTimer limit = (LimitTimer)UnityEngine.Object.FindObjectOfType(typeof(LimitTimer));
		Assert.True(limit.isTimerStart);
		Assert.IsType<ClAIBehaviorTreasureMap>(dahlia.controller.currentBehavior);

		// The first box shows with its guard; the hero's blow takes it: a wooden box counted, one point, its loot kept.
		RunSeconds(1.1f);
		ClUnit guard = GameObject.Find("TreasureBoxManager").transform.FindChild("Tree box").FindChild("guard").GetComponent<TreasureBoxMonster>().unit;
		guard.ReduceHP(guard.HP + 1f, hero);
		Run(2);
		Assert.Equal("1", counter.woodBoxLabel.text);
		Assert.Equal("0", counter.silverBoxLabel.text);
		Assert.Equal(1, hero.treasureBoxPoint);
		Assert.Equal(0, game.dahliaGetBoxCount);
		Assert.Single(game.listTreasureBox);
		Assert.Contains(game.listTreasureBox[0].itemData.ID, new ItemID[] { ItemID.HealthPotion, ItemID.ManaPotion });

		// The time limit ends the hunt with the silver box untaken: the hero, ahead on points, wins.
		RunSeconds(10f);
		Assert.True(limit == null);
		Assert.True(game.isWaitForStart);
		Assert.NotNull(GameObject.Find("Victory(Clone)"));
		NoErrors();
	}

	[Fact]
	public void B21_WinLoseRewardsAndReturn()
	{
		// A placement mission of the collection: the player's castle and two soldiers against the ogre camp.
		MissionInfo war = new MissionInfo();
		war.scenes.Add("Mission");
		war.placement.camps[0].building.ID = BuildingID.OgreCamp;
		for (int i = 0; i < 3; i++)
			war.placement.camps[0].minions.Add(new EnemyPlacement.Minion { ID = MinionID.Ogre });
		Campaign(war);
		war.placement.camps[0].hero.enable = false;
		HQ hq = HQ.instance;
		Host.RegisterScene("UI Main", Scenes.MainMenu);
		Application.LoadLevel("UI Main");
		Host.Frame();
		OpenCollectionHq();
		BuildingData castle = new BuildingData(BuildingID.EternianCastle);
		hq.playerData.AddBuildingData(castle);
		hq.playerData.placement.SetBuilding(Placement.CampType.HQ, castle);
		for (int slot = 0; slot < 2; slot++)
			hq.playerData.placement.SetMinion(Placement.CampType.HQ, slot, hq.playerData.AddMinionData(new MinionData(MinionID.SteelKnight)));
		int savedGold = hq.playerData.gold;
		ClChamp hero = Battle(1, Vector3.zero, MissionInfo.Type.RegularWar, stage => RewardScene());
		ClNexus camp = game.redNexus;
		// A blow that leaves the ogre camp standing ends nothing.
		camp.ReduceHP(camp.HP - 1f, hero);
		Run(2);
		Assert.False(game.finishProcess);

		// The camp falls: the match ends, won, with the victory banner and the reward windows.
		camp.ReduceHP(10f, hero);
		RunSeconds(2f);
		Assert.True(game.finishProcess);
		Assert.False(game.redNexusLive);
		Assert.NotNull(GameObject.Find("Victory(Clone)"));
		Assert.Null(GameObject.Find("Defeat(Clone)"));
		int battleGold = (int)hero.gold;
		Assert.True(battleGold >= 400, "the camp's bounty: " + battleGold);
		RewardDialog rewards = GameObject.Find("_Reward").GetComponent<RewardDialog>();
		Assert.True(rewards.manager.rewardTreasureBoxWindow.active);
		Assert.False(rewards.isDone);

		// OK on each window: the treasure boxes, then mission complete; then the game goes back to the menus.
		rewards.SendMessage("NextWindow");
		RunSeconds(1f);
		Assert.True(rewards.manager.completeButton.active);
		Assert.Equal("Mission", Application.loadedLevelName);
		NoErrors();
		rewards.SendMessage("NextWindow");
		RunSeconds(2f);
		Assert.Equal("UI Main", Application.loadedLevelName);
		Assert.Equal("HQ", PageOnTop());                                // back to the collection's HQ
		// The gold won is the player's and is saved.
		Assert.Equal(savedGold + battleGold, hq.playerData.gold);
		Assert.Equal(hq.playerData.gold, PlayerPrefs.GetInt("Collection player gold"));
	}

	// A dungeon floor's portals: the spawn portal and the exit, as the floor's scene holds them.
	static void Portals(ClGame stage)
	{
		GameObject portals = new GameObject("Portals");
		foreach (float x in new float[] { 10f, 30f })
		{
			GameObject portal = new GameObject("portal");
			portal.transform.parent = portals.transform;
			portal.transform.position = new Vector3(x, 0f, 10f);
			ClDungeonPortalEffect effect = portal.AddComponent<ClDungeonPortalEffect>();
			MissionScene.Widgets(effect, true);
			new GameObject("dungeon portal").transform.parent = portal.transform;
		}
		portals.AddComponent<ClDungeonPortalManager>();
	}

	[Fact]
	public void B22_DungeonFloors()
	{
		MissionInfo cave = new MissionInfo();
		cave.type = MissionInfo.Type.Dungeon;
		cave.scenes.Add("Ogre Cave B1");
		cave.scenes.Add("Ogre Cave B2");
		Campaign(cave);
		ClChamp hero = Floor(new Vector3(10f, 0f, 10f), MissionInfo.Type.Dungeon, Portals);
		Assert.Equal(1, HQ.instance.missionLevelIndex);

		// The hero's progress on the first floor: levels, a skill learned, gold, wounds.
		hero.GetEXP(400f);
		hero.GetGold(150f);
		game.skillUiManager.skillUiProcess[0].addSkillMove.SendMessage("OnClick");
		hero.ReduceHP(100f, null);
		int level = hero.lev, points = hero.skillLevelUpPoint;
		float exp = hero.exp, hp = hero.HP, gold = hero.gold;
		Assert.True(level > 1);

		// The exit does not open in its first five seconds; then the hero's touch clears the floor.
		Collider body = hero.GetComponent<Collider>();
		ClDungeonPortalEffect exit = GameObject.Find("move portal").GetComponent<ClDungeonPortalEffect>();
		exit.SendMessage("OnTriggerEnter", body);
		Assert.Null(HQ.instance.midPlayData);
		RunSeconds(5f);
		exit.SendMessage("OnTriggerEnter", body);
		Run(1);
		Assert.Equal("UI Loading", Application.loadedLevelName);
		Assert.Equal(level, HQ.instance.midPlayData.heroLevel);

		// The loading scene opens the next floor (UILoading loads HQ.missionScene): the hero starts it as he left.
		Assert.Equal("Ogre Cave B2", HQ.instance.missionScene);
		hero = Floor(new Vector3(10f, 0f, 10f), MissionInfo.Type.Dungeon, Portals);
		Assert.Equal(level, hero.lev);
		Assert.Equal(exp, hero.exp);
		Assert.Equal(gold, hero.gold);
		Assert.Equal(points, hero.skillLevelUpPoint);
		Assert.Equal(1, hero.arraySkillStatus[0].level);
		Assert.InRange(hero.HP, hp, hp + 10f);
		// The last floor: nothing more to carry.
		Assert.Equal(2, HQ.instance.missionLevelIndex);
		Assert.Null(HQ.instance.midPlayData);
		NoErrors();
	}

	// The blue base's healing zone and laser (ClHeroSpawnManager), as the stage's scene holds them.
	static void Base(ClGame stage)
	{
		GameObject home = new GameObject("Blue base");
		home.active = false;
		home.transform.position = new Vector3(10f, 0f, 10f);
		home.AddComponent<SphereCollider>();
		home.AddComponent<ClHeroSpawnManager>();
		GameObject healing = new GameObject("healing");
		healing.transform.parent = home.transform;
		foreach (string part in new string[] { "AcidFlash", "HelixBase" })
		{
			GameObject model = new GameObject(part);
			model.transform.parent = healing.transform;
			model.AddComponent<MeshRenderer>();
		}
		GameObject zone = new GameObject("healing zone");
		zone.transform.parent = home.transform;
		zone.AddComponent<ClHeroSpawnHealing>();
		GameObject lasers = new GameObject("lasers");
		lasers.transform.parent = home.transform;
		lasers.AddComponent<AudioSource>();
		lasers.AddComponent<ClHeroSpawnLaserManager>();
		new GameObject("laser").AddComponent<ClHeroSpawnLaser>().transform.parent = lasers.transform;
		home.active = true;
		GameObject projectile = Asset("Material/HeroSpawnProjectile");
		projectile.AddComponent<TrailRenderer>().time = 0.3f;
		projectile.AddComponent<ClHeroSpawnProjectile>();
		new GameObject("Shrine").AddComponent<ClShrine>().transform.position = new Vector3(20f, 0f, 10f);
	}

	// The engine's trigger messages for a unit standing in a zone, each frame for the given time.
	static void Stay(GameObject zone, ClUnit unit, float seconds)
	{
		for (int frame = 0; frame < Mathf.CeilToInt(seconds / Host.FrameStep); frame++)
		{
			zone.SendMessage("OnTriggerStay", unit.GetComponent<Collider>());
			Run(1);
		}
	}

	[Fact]
	public void B24_ShrinesHealingZonesAndLasers()
	{
		ClChamp hero = Floor(new Vector3(10f, 0f, 10f), MissionInfo.Type.Dungeon, Base);
		GameObject home = GameObject.Find("Blue base");
		// The healing zone restores a wounded hero of its side, once a second.
		hero.ReduceHP(300f, null);
		hero.SP = 0f;
		float hp = hero.HP;
		Stay(home.transform.FindChild("healing zone").gameObject, hero, 1.2f);
		Assert.True(hero.HP >= Mathf.Min(hero.HPMax, hp + 400f) - 1f, "healed to " + hero.HP);
		Assert.True(hero.SP >= 250f, "SP " + hero.SP);

		// The base's laser strikes an enemy in range, but not its own side's hero, nor an enemy past its range.
		ClMinion near = Spawn<ClMinion>(EUnitID.UIDM_Ogre, ETeamType.TT_RED, new Vector3(12f, 0f, 10f));
		ClMinion edge = Spawn<ClMinion>(EUnitID.UIDM_Ogre, ETeamType.TT_RED, new Vector3(15f, 0f, 10f));
		float heroHp = hero.HP, edgeHp = edge.HP;
		Stay(home, hero, 1.2f);
		Stay(home, edge, 1.2f);
		Stay(home, near, 0.5f);
		Assert.NotNull(GameObject.Find("HeroSpawnProjectile(Clone)"));
		Assert.Equal(near.HPMax, near.HP);
		Stay(home, near, 0.6f);
		Assert.Equal(EUnitState.US_DEAD, near.unitState);
		Assert.Equal(edgeHp, edge.HP);
		Assert.Equal(heroHp, hero.HP, 0);

		// The shrine offers a buff after three seconds; the enemy's touch leaves it, the hero's takes it.
		GameObject shrine = GameObject.Find("Shrine");
		RunSeconds(3f);
		Assert.NotNull(shrine.GetComponent<ClShrine>().currentBuff);
		int buffs = hero.listBuff.Count;
		shrine.SendMessage("OnTriggerEnter", edge.GetComponent<Collider>());
		Assert.NotNull(shrine.GetComponent<ClShrine>().currentBuff);
		shrine.SendMessage("OnTriggerEnter", hero.GetComponent<Collider>());
		Assert.Null(shrine.GetComponent<ClShrine>().currentBuff);
		Assert.Equal(buffs + 1, hero.listBuff.Count);
		NoErrors();
	}

	[Fact]
	public void B18_Hud()
	{
		ClChamp hero = Floor(new Vector3(10f, 0f, 10f));
		HeroHpBarManager bar = (HeroHpBarManager)UnityEngine.Object.FindObjectOfType(typeof(HeroHpBarManager));
		UISlider hpBar = bar.transform.FindChild("HpBarProcess").FindChild("HP").GetComponent<UISlider>();
		ClMinion first = Spawn<ClMinion>(EUnitID.UIDM_Ogre, ETeamType.TT_RED, new Vector3(12f, 0f, 10f));
		ClMinion second = Spawn<ClMinion>(EUnitID.UIDM_Ogre, ETeamType.TT_RED, new Vector3(10f, 0f, 12f));

		// Two ogres fall to the hero: the gold display, the floating "+gold" and the kill count follow.
		first.ReduceHP(first.HP + 1f, hero);
		second.ReduceHP(second.HP + 1f, hero);
		Run(1);
		Assert.Equal(((int)hero.gold).ToString(), UiIngameGold.Instance().goldLabel.text);
		Assert.Equal("[ffffff]0 /  [ff0000]0 [ffffff] /  2", game.heroInfoUiManager.killDeathText.text);
		bool goldText = false;
		foreach (UiTextShowProcess text in UnityEngine.Object.FindObjectsOfType(typeof(UiTextShowProcess)))
			goldText |= text.uiTextType == UITEXTTYPE.GOLD && text.GetComponent<UILabel>().text == "+" + (int)first.giveGold + " g";
		Assert.True(goldText);

		// A wound shows on the hero's HP bar, and the bar follows the hero across the map.
		hero.ReduceHP(hero.HPMax * 0.5f, second);
		Run(1);
		Assert.Equal(hero.HP / hero.HPMax, hpBar.sliderValue, 2);
		Vector3 above = bar.transform.position;
		hero.myTransform.position += new Vector3(6f, 0f, 0f);
		Run(1);
		Assert.NotEqual(above, bar.transform.position);
		NoErrors();
	}

	static Touch Finger(int id, float x, TouchPhase phase)
	{
		Touch touch = new Touch();
		touch.fingerId = id;
		touch.position = new Vector2(x, 300f);
		touch.phase = phase;
		return touch;
	}

	[Fact]
	public void B16_TouchAndCamera()
	{
		ClChamp hero = Floor(new Vector3(10f, 0f, 10f));
		ClCamera cam = ClCamera.Instance();
		Transform eye = cam.transform;
		Run(5);
		Vector3 offset = eye.position - hero.myTransform.position;

		// The camera follows the hero across the map.
		hero.myTransform.position += new Vector3(8f, 0f, 4f);
		Run(30);
		Assert.True(((eye.position - hero.myTransform.position) - offset).magnitude < 0.5f, "camera at " + eye.position);

		// Two fingers spread apart zoom in; the mouse wheel zooms back out.
		float zoom = cam.zoom;
		Host.SetTouches(Finger(0, 400f, TouchPhase.Began), Finger(1, 500f, TouchPhase.Began));
		Run(1);
		Host.SetTouches(Finger(0, 100f, TouchPhase.Moved), Finger(1, 1000f, TouchPhase.Moved));
		Run(1);
		Host.SetTouches();
		Assert.True(cam.zoom < zoom, "zoom " + cam.zoom);
		zoom = cam.zoom;
		Host.SetAxis("Mouse ScrollWheel", -50f);
		Run(3);
		Host.SetAxis("Mouse ScrollWheel", 0f);
		Assert.True(cam.zoom > zoom, "zoom " + cam.zoom);

		// While the camera follows the hero, a one-finger drag does not scroll it away.
		Host.SetTouches(Finger(0, 300f, TouchPhase.Began));
		Run(1);
		Host.SetTouches(Finger(0, 600f, TouchPhase.Moved));
		Run(3);
		Host.SetTouches(Finger(0, 600f, TouchPhase.Ended));
		Run(1);
		Host.SetTouches();
		Run(1);
		Assert.True(((eye.position - hero.myTransform.position) - offset).magnitude < 0.5f, "camera at " + eye.position);
		NoErrors();
	}

	// A stage's opening as its scene holds it: the dialogue box ("_Dialog"), Kael hidden in the scene, and the scene
	// script: the hero speaks on the left, an ogre on the right, then a line without an actor calls Kael in.
	static void Opening(ClGame stage)
	{
		stage.showScript = true;
		GameObject dialog = new GameObject("_Dialog");
		dialog.active = false;
		UIDialogRoot root = dialog.AddComponent<UIDialogRoot>();
		MissionScene.Widgets(root, true);
		foreach (string side in new string[] { "Dialog - Left", "Dialog - Right" })
		{
			GameObject box = Child(dialog, side);
			box.AddComponent<UIDialog>();
			Child(Child(box, "Portrait"), "Sprite - Portrait").AddComponent<UISprite>();
			Child(Child(box, "Name"), "Label - Name").AddComponent<UILabel>();
			Child(Child(box, "Text"), "Label - Text").AddComponent<UILabel>();
			Child(box, "Label - Skip").AddComponent<UILabel>();
		}
		dialog.active = true;

		GameObject kael = new GameObject("Kael");
		kael.AddComponent<KaelSpawnEvent>();
		Child(kael, "model");

		GameObject data = new GameObject("SceneScriptData");
		data.active = false;
		SceneScriptData script = data.AddComponent<SceneScriptData>();
		script.scriptOpeningData = new List<UIDialogRoot.Script>();
		script.scriptBossLevelData = new List<UIDialogRoot.Script>();
		script.scriptEndingData = new List<UIDialogRoot.Script>();
		EventData hero = new EventData();
		hero.haveEvent = false;
		hero.useActor = true;
		hero.actor = EventData.SCRIPTACTOR.HERO;
		hero.actorSide = EventData.ACTOR_SIDE.LEFT;
		EventData ogre = new EventData();
		ogre.haveEvent = false;
		ogre.useActor = true;
		ogre.actor = EventData.SCRIPTACTOR.INPUT_ACTOR_MINION;
		ogre.minionId = MinionID.Ogre;
		ogre.actorSide = EventData.ACTOR_SIDE.RIGHT;
		EventData call = new EventData();
		call.eventType[0] = EventData.EVENTTYPE.CALL_FUNCTION;
		call.targetCallObject = kael;
		call.targetCallFunctionName = "SpawnKael";
		script.eventDatasOpening.AddRange(new EventData[] { hero, ogre, call });
		data.active = true;
	}

	[Fact]
	public void B23_DialogueCutScenesAndStageEvents()
	{
		Floor(new Vector3(10f, 0f, 10f), MissionInfo.Type.Dungeon, Opening);
		UIDialogRoot dialog = GameObject.Find("_Dialog").GetComponent<UIDialogRoot>();
		GameObject kael = GameObject.Find("Kael");
		Run(3);
		// The opening plays before the match: the game waits, the hero speaks on the left, Kael is not there yet.
		Assert.True(game.isWaitForStart);
		Assert.False(dialog.isDone);
		Transform left = dialog.transform.FindChild("Dialog - Left"), right = dialog.transform.FindChild("Dialog - Right");
		Assert.Equal("Pele", left.FindChild("Name").FindChild("Label - Name").GetComponent<UILabel>().text);
		Assert.False(right.FindChild("Name").gameObject.active);
		Assert.False(kael.transform.FindChild("model").gameObject.active);

		// Taps on the dialogue: the ogre answers on the right, then the last line calls Kael into the scene.
		dialog.SendMessage("NextLine");
		Assert.Equal("Ogre", right.FindChild("Name").FindChild("Label - Name").GetComponent<UILabel>().text);
		dialog.SendMessage("NextLine");
		Assert.True(kael.transform.FindChild("model").gameObject.active);
		Assert.True(game.isWaitForStart);

		// After the last line the dialogue closes and the match starts with the hero in play.
		dialog.SendMessage("NextLine");
		RunSeconds(0.5f);
		Assert.True(dialog.isDone);
		Assert.False(game.isWaitForStart);
		Assert.NotNull(game.currentControlUnit);

		// A band of units too wide to stand apart in the small circle around its goal still gets its places.
		GameObject band = new GameObject("Ogre Band");
		for (int i = 0; i < 3; i++)
		{
			ClMinion ogre = Spawn<ClMinion>(EUnitID.UIDM_Ogre, ETeamType.TT_RED, new Vector3(12f + i, 0f, 12f));
			ogre.unitRadius = 2f;
			ogre.transform.parent = band.transform;
		}
		UIDialogRoot.Script line = null;
		UIDialogRoot.ScriptEventValue move = new UIDialogRoot.ScriptEventValue();
		move.animationActor = EventData.ANIMATION_ACTOR.ACTOR_IN_ACTORGROUP;
		move.actorGroupObjectName = "Ogre Band";
		move.actorMoveToPos = new Vector3(12f, 0f, 14f);
		Assert.True(System.Threading.Tasks.Task.Run(() => SceneScriptData.Instance().PlayScriptAndEvent_ActorMove(ref line, move)).Wait(10000));
		NoErrors();
	}

	[Fact]
	public void PathRequests_ClearWayWallAndBlockedGoal()
	{
		ClChamp hero = Floor(new Vector3(10f, 0f, 10f));
		Vector3 east = new Vector3(14.2f, 0f, 10.2f);
		// A clear straight way needs no search; a blocked tile on it does.
		Assert.Equal(REQUEST_PATH_RESULT.RPR_STRAIGHT_PATH_IS_CLEAR, hero.RequestPathToPosition(east));
		game.smallTileInfo[game.GetSmallTileZIndex(10.2f), game.GetSmallTileXIndex(12.2f)].pathType |= EPathType.PT_BLOCK_OBJ;
		Assert.Equal(REQUEST_PATH_RESULT.RPR_REGISTERED, hero.RequestPathToPosition(east));

		// A ground click on a blocked tile (a forced move) finds no way: the hero stays where he is.
		game.smallTileInfo[game.GetSmallTileZIndex(east.z), game.GetSmallTileXIndex(east.x)].pathType |= EPathType.PT_BLOCK_OBJ;
		Run(5);
		Vector3 at = hero.myTransform.position;
		hero.controller.SendEvent(EEventType.EVT_CLICKED_GROUND, new PositionEventArgs(east));
		Run(60);
		Assert.True((hero.myTransform.position - at).magnitude < 0.01f);
		NoErrors();
	}

	[Fact]
	public void DungeonRevival_CancelLosesTheDungeon()
	{
		ClChamp hero = Floor(new Vector3(10f, 0f, 10f), MissionInfo.Type.Dungeon, stage =>
		{
			RevivalWindowPrefab();
			RewardScene();
		});
		hero.ReduceHP(hero.HP + 1f, null);
		RunSeconds(3.5f);
		Assert.False(game.finishProcess);
		((DungeonRevivalWindow)UnityEngine.Object.FindObjectOfType(typeof(DungeonRevivalWindow))).SendMessage("TouchedCancel");
		RunSeconds(2f);
		Assert.True(game.finishProcess);
		Assert.Equal(EUnitState.US_DEAD, hero.unitState);
		Assert.NotNull(GameObject.Find("Defeat(Clone)"));
		Assert.Equal(1f, Time.timeScale);
		NoErrors();
	}
}
