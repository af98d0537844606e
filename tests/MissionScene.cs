// Test helper: a battle (mission) scene and the battle prefabs the scripts load from Resources, as a scene and its prefabs
// would hold them: the root objects and the named children and scripts the battle scripts look up, with the inspector
// values a test chooses. Scene and prefab content is not in the tree, so it lives with the tests.
using UnityEngine;

public static class MissionScene
{
	/// <summary>
	/// A mission scene: its own copies of the build and settings managers (the first ones loaded are kept), the battle
	/// camera, and the object the battle scripts find by name "ClGame" and by tag "GameManager", with the stage's
	/// inspector values (the map's size in tiles among them: the stages' tables place their buildings within 120).
	/// </summary>
	public static void Mission(int stageID, MissionInfo.Type missionType, bool editorMode = false, int mapTiles = 120)
	{
		BattlePrefabs();
		new GameObject("CustomBuild").AddComponent<CustomBuild>();
		new GameObject("SettingsMan").AddComponent<SettingsMan>();

		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<ClCamera>();

		GameObject root = new GameObject("ClGame");
		root.tag = "GameManager";
		root.active = false;
		ClGame game = root.AddComponent<ClGame>();
		game.stageID = stageID;
		game.missionType = missionType;
		game.isEditorMode = editorMode;
		game.tileWidthNum = mapTiles;
		game.tileHeightNum = mapTiles;
		// The fog draws on the scene's terrain patches, which are art and not built here.
		game.fogUseOn = false;
		root.AddComponent<ClGameUI>();
		root.AddComponent<ClGameControl>();

		// The heroes' spawn points stand on the unit spawn tile of each side's first base in the stage's table.
		StageInfo stage = game.GetStageTableInfo(stageID);
		foreach (NexusInfo nexus in stage != null ? stage.listNexusInfo : new System.Collections.Generic.List<NexusInfo>())
		{
			string team = nexus.teamType == ETeamType.TT_BLUE ? "Blue" : "Red";
			if (GameObject.Find("Spawn point " + team) != null)
				continue;
			GameObject spawn = new GameObject("Spawn point " + team);
			spawn.tag = team + "HeroSpawnArea";
			spawn.transform.position = new Vector3(nexus.spawnX * game.smallTileSize + game.halfSmallTileSize, 0f, nexus.spawnZ * game.smallTileSize + game.halfSmallTileSize);
		}
		root.active = true;
	}

	/// <summary>
	/// The battle's prefabs as Resources holds them (the engine stand-in gives a blank asset for each path): the in-game
	/// UI root and HUD sets, the skill cursors and the HP bars, with the children and scripts the battle scripts find.
	/// </summary>
	public static void BattlePrefabs()
	{
		GameObject ui = Asset("_InGameUiRoot");
		if (ui.transform.GetChildCount() > 0)
			return;
		AssetChild(ui, "_InfoPanel");
		AssetChild(ui, "_HpBarPanel");
		AssetChild(AssetChild(ui, "_EtcPanel"), "_ExitUiWindow").AddComponent<ExitUiWindow>();

		GameObject minimap = Asset("Minimap/MinimapAnchor");
		GameObject minimapImage = AssetChild(minimap, "MinimapImg");
		Sprite(minimapImage);
		minimapImage.AddComponent<MinimapImgPosition>();
		AssetChild(minimap, "Pivot").AddComponent<MinimapPivot>()._3dObject = minimapImage;
		foreach (string icon in new string[] { "Hero_Blue", "Hero_Red", "Minion_Blue", "Minion_Red", "Minion_Neutral", "Nexus_Blue", "Nexus_Red", "Turret_Blue", "Turret_Red" })
			Asset("Minimap/Minimap" + icon).AddComponent<PositionToMinimapPos>();

		GameObject heroInfo = Asset("HeroInfoUI");
		HeroInfoUiManager heroInfoUi = heroInfo.AddComponent<HeroInfoUiManager>();
		ShowHide(heroInfo);
		heroInfoUi.expSliderBar = AssetChild(heroInfo, "ExpBar").AddComponent<UISlider>();
		heroInfoUi.killDeathText = AssetChild(heroInfo, "KillDeath").AddComponent<UILabel>();
		heroInfoUi.heroImgSprite = Sprite(AssetChild(heroInfo, "HeroImg"));

		GameObject itemBox = Asset("ItemBoxUiAnchor");
		ItemBoxUiAnchorManager itemBoxUi = itemBox.AddComponent<ItemBoxUiAnchorManager>();
		itemBoxUi.uiShowHideManager = ShowHide(itemBox);
		itemBoxUi.heroAttribute = Sprite(AssetChild(itemBox, "HeroAttribute"));
		itemBoxUi.showButton = itemBoxUi.uiShowHideManager.showButton;
		GameObject attribute = AssetChild(itemBox, "AttributeDesc");
		itemBoxUi.attributeDesc = attribute.AddComponent<UiAttributeDesc>();
		itemBoxUi.attributeDesc.label = AssetChild(attribute, "Label").AddComponent<UILabel>();
		itemBoxUi.attributeDesc.sliceSprite = AssetChild(attribute, "Sprite").AddComponent<UISlicedSprite>();
		itemBoxUi.hpLabel = AssetChild(itemBox, "HpLabel").AddComponent<UILabel>();
		itemBoxUi.spLabel = AssetChild(itemBox, "SpLabel").AddComponent<UILabel>();
		ItemBoxItemIconManager icons = itemBox.AddComponent<ItemBoxItemIconManager>();
		icons.itemIcons = new ItemBoxIconProcess[5];
		for (int i = 0; i < icons.itemIcons.Length; i++)
		{
			GameObject icon = AssetChild(itemBox, "Item " + i);
			Sprite(icon);
			icons.itemIcons[i] = icon.AddComponent<ItemBoxIconProcess>();
			icons.itemIcons[i].itemBoxItem = (ITEMBOX_ITEM)i;
			icons.itemIcons[i].uiSlider = AssetChild(icon, "Progress").AddComponent<UISlider>();
			icons.itemIcons[i].cntLabel = AssetChild(icon, "Count").AddComponent<UILabel>();
		}
		itemBoxUi.hpSliderProcess = Slider(AssetChild(itemBox, "HpSlider"));
		itemBoxUi.spSliderProcess = Slider(AssetChild(itemBox, "SpSlider"));

		GameObject targetHero = Asset("SimpleTargetHero");
		UiSimpleTargetHero targetHeroUi = targetHero.AddComponent<UiSimpleTargetHero>();
		GameObject gold = AssetChild(targetHero, "InGameGold");
		targetHeroUi.uiIngameGold = gold.AddComponent<UiIngameGold>();
		targetHeroUi.uiIngameGold.goldLabel = AssetChild(gold, "GoldLabel").AddComponent<UILabel>();

		GameObject skillArea = Asset("effect/etc/SkillAreaCircle");
		skillArea.AddComponent<MeshFilter>();
		skillArea.AddComponent<MeshRenderer>();
		skillArea.AddComponent<SkillAreaMesh>();
		GameObject editArea = Asset("effect/etc/EditAreaCircle");
		editArea.AddComponent<MeshFilter>();
		editArea.AddComponent<MeshRenderer>();
		editArea.AddComponent<EditAreaMesh>();
		foreach (string cursor in new string[] { "target cursor", "area cursor", "box cursor", "cone cursor", "directional cursor" })
		{
			GameObject cursorObject = Asset("effect/etc/cursors/" + cursor);
			cursorObject.AddComponent<MeshRenderer>();
			cursorObject.AddComponent<ScaleEaseOutExpo>();
		}
		Asset("Script/_CelUnitDB").AddComponent<CelUnitDB>();

		GameObject skillAnchor = Asset("SkillAnchor");
		skillAnchor.AddComponent<UIAnchor>();
		skillAnchor.AddComponent<SkillUiManager>().skillUiProcess = new SkillUiProcess[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject skill = AssetChild(skillAnchor, "Skill_" + (i + 1));
			SkillUiProcess process = skill.AddComponent<SkillUiProcess>();
			process.skillIdx = (SkillUiProcess.SKILLIDX)i;
			process.toggleButton = Sprite(AssetChild(skill, "Toggle"));
			foreach (string part in new string[] { "skill", "skill_Block", "level" })
				Sprite(AssetChild(skill, part));
			AssetChild(skill, "Progress Bar").AddComponent<UISlider>();
			AssetChild(skill, "AddSkill").AddComponent<AddSkillMove>();
		}

		GameObject targetBox = Asset("TargetBoxUi");
		TargetBoxUiManager targetBoxUi = targetBox.AddComponent<TargetBoxUiManager>();
		ShowHide(targetBox);
		targetBoxUi.targetImgSprite = Sprite(AssetChild(targetBox, "TargetImg"));
		targetBoxUi.targetHpSliderBar = AssetChild(targetBox, "TargetHp").AddComponent<UISlider>();
		targetBoxUi.targetHpText = AssetChild(targetBox, "TargetHpText").AddComponent<UILabel>();
		targetBoxUi.attackDamageText = AssetChild(targetBox, "AD").AddComponent<UILabel>();
		targetBoxUi.abilityPowerText = AssetChild(targetBox, "AP").AddComponent<UILabel>();
		targetBoxUi.armorText = AssetChild(targetBox, "Armor").AddComponent<UILabel>();
		targetBoxUi.magicResistText = AssetChild(targetBox, "MR").AddComponent<UILabel>();
		GameObject optionButton = AssetChild(targetBox, "OptionButton");
		optionButton.AddComponent<OptionButton>().settingButton = AssetChild(optionButton, "SettingButton");
		AssetChild(targetBox, "BattleInfoButton").AddComponent<BattleInfo>();
		AssetChild(targetBox, "_OptionButtonPos");
		AssetChild(targetBox, "_BattleInfoButtonPos");
		Asset("OptionWindow").AddComponent<OptionWindow>();
		// The battle statistics window: its widgets, and the four players' item, enchantment and miracle slots.
		BattleInfoWindow battleInfo = Asset("BattleInfoWindow").AddComponent<BattleInfoWindow>();
		Widgets(battleInfo);
		GameObject battleInfoMain = AssetChild(battleInfo.gameObject, "MainWindowGroup");
		for (int p = 1; p <= 4; p++)
		{
			GameObject player = AssetChild(battleInfoMain, "Player" + p);
			for (int i = 1; i <= 6; i++)
			{
				AssetChild(player, "Item " + i).AddComponent<UISprite>();
				AssetChild(player, "Enchantment " + i).AddComponent<UISprite>();
			}
			for (int i = 1; i <= 2; i++)
				AssetChild(player, "Miracel " + i).AddComponent<UISprite>();
		}
		AssetChild(Asset("_SetupUI"), "SetupWindow").AddComponent<SetupWindow_ingame>();

		foreach (string timer in new string[] { "SpawnBlueTimer", "SpawnRedTimer" })
		{
			GameObject timerObject = Asset(timer);
			timerObject.AddComponent<UiSpawnTimer>().timerText = AssetChild(timerObject, "Label").AddComponent<UILabel>();
			Sprite(AssetChild(timerObject, "UnitSpawnIcon"));
		}
		GameObject heroKill = Asset("HeroKillUi");
		HeroKillUi heroKillUi = heroKill.AddComponent<HeroKillUi>();
		heroKillUi.group = AssetChild(heroKill, "Group").transform;
		heroKillUi.killer = Sprite(AssetChild(heroKillUi.group.gameObject, "Killer"));
		heroKillUi.victim = Sprite(AssetChild(heroKillUi.group.gameObject, "Victim"));

		// Floating texts, one prefab per kind ("text_" and the kind's name).
		foreach (UITEXTTYPE kind in System.Enum.GetValues(typeof(UITEXTTYPE)))
		{
			GameObject text = Asset("text_" + kind);
			if (text.GetComponent<UiTextShowProcess>() != null)
				continue;
			text.AddComponent<UILabel>();
			text.AddComponent<UiTextShowProcess>().uiTextType = kind;
		}

		Sprite(Asset("SeparateLine"));
		foreach (string team in new string[] { "Blue", "Red" })
		{
			GameObject heroBar = Asset("HeroHpBar_" + team);
			heroBar.AddComponent<HeroHpBarManager>();
			Sprite(AssetChild(heroBar, "Level"));
			AssetChild(heroBar, "SpBar").AddComponent<UISlider>();
			HpBar(AssetChild(heroBar, "HpBarProcess")).AddComponent<HeroHpBarProcess>();
			foreach (string kind in new string[] { "MinionHpBar_", "TurretHpBar_" })
				HpBar(Asset(kind + team)).AddComponent<MiniHpBarManager>();
		}
	}

	// A window's widgets (its sprite, label, slider and group fields), one child each, as the window's prefab or scene
	// object holds them.
	public static void Widgets(MonoBehaviour window, bool inScene = false)
	{
		foreach (System.Reflection.FieldInfo field in window.GetType().GetFields())
		{
			if (field.GetValue(window) != null || !(typeof(UIWidget).IsAssignableFrom(field.FieldType) || field.FieldType == typeof(UISlider) || field.FieldType == typeof(GameObject)))
				continue;
			GameObject child = inScene ? new GameObject(field.Name) : AssetChild(window.gameObject, field.Name);
			child.transform.parent = window.transform;
			field.SetValue(window, field.FieldType == typeof(GameObject) ? (object)child : child.AddComponent(field.FieldType));
		}
	}

	// A sprite of the in-game atlas (an atlas prefab: the sprite names it holds are art, not in the tree).
	static UISprite Sprite(GameObject go)
	{
		UISprite sprite = go.AddComponent<UISprite>();
		GameObject atlas = Asset("Atlas/InGame");
		sprite.atlas = atlas.GetComponent<UIAtlas>() ?? atlas.AddComponent<UIAtlas>();
		return sprite;
	}

	// A panel that slides between two spots, with its show and hide buttons.
	static UiShowHideManager ShowHide(GameObject panel)
	{
		UiShowHideManager showHide = panel.AddComponent<UiShowHideManager>();
		showHide.moveObject = panel;
		showHide.showTransform = AssetChild(panel, "ShowSpot").transform;
		showHide.hideTransform = AssetChild(panel, "HideSpot").transform;
		showHide.showButton = Sprite(AssetChild(panel, "ShowButton"));
		showHide.hideButton = Sprite(AssetChild(panel, "HideButton"));
		return showHide;
	}

	static ItemBoxSlideProcess Slider(GameObject slider)
	{
		ItemBoxSlideProcess process = slider.AddComponent<ItemBoxSlideProcess>();
		process.sliderBar = slider.AddComponent<UISlider>();
		return process;
	}

	static GameObject HpBar(GameObject bar)
	{
		bar.AddComponent<UISlider>();
		Sprite(AssetChild(bar, "HpBar"));
		AssetChild(AssetChild(bar, "HP"), "Sprite").AddComponent<UISlicedSprite>();
		AssetChild(bar, "HP").AddComponent<UISlider>();
		AssetChild(bar, "Damage").AddComponent<UISlider>();
		AssetChild(bar, "SeparateGroup");
		return bar;
	}

	// The asset Resources gives for a path.
	static GameObject Asset(string path)
	{
		return (GameObject)Resources.Load(path);
	}

	static int s_AssetParts;

	// A child of a prefab: an asset too, so that it wakes only in the prefab's instances.
	static GameObject AssetChild(GameObject parent, string name)
	{
		foreach (Transform child in parent.transform)
			if (child.name == name)
				return child.gameObject;
		GameObject go = Asset("prefab part " + (++s_AssetParts) + "/" + name);
		go.transform.parent = parent.transform;
		return go;
	}
}
