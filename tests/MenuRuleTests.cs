// Rules the menu, save and dialogue jobs rest on: each test fails on the slip it covers.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds only the scene objects its rule needs, using the Boot, Child, Host and Scenes
/// helpers this class inherits from GameTest. Several tests leave a GameObject inactive while
/// adding or wiring components, so Unity defers Awake until the fields are set.
/// </summary>
public class MenuRuleTests : GameTest
{
	// --- Saves: removals keep the saved roster and the placements right (M12, M19) ---

	[Fact]
	public void SoldHeroStaysSoldAfterReloadAndLaterHeroesKeepTheirItems()
	{
		// Both PlayerData objects use the name "Collection", so the one created later reads back
		// what this one saved.
		PlayerData saved = new PlayerData("Collection");
		HeroData knight = saved.AddHeroData(HeroID.DragonKnight);
		saved.AddHeroData(HeroID.ForestArcher);
		saved.AddHeroData(HeroID.Sirena).inventory.AddItem(new ItemData(ItemID.Sword));
		saved.Save();

		// Saving again after the removal means the load must see the roster without the knight,
		// not the first save.
		saved.RemoveHero(knight);
		saved.Save();

		PlayerData loaded = new PlayerData("Collection");
		loaded.Load();
		// The expected order is the order of adding with the knight taken out: archer, then
		// Sirena.
		Assert.Equal(new[] { HeroID.ForestArcher, HeroID.Sirena }, System.Array.ConvertAll(loaded.GetHeroDatas(), h => h.ID));
		// Sirena was third before the removal and second after it. Her sword must still be found
		// on her.
		Assert.NotNull(loaded.GetHeroData(HeroID.Sirena).inventory.GetItem(ItemID.Sword));
	}

	[Fact]
	public void DismissedMinionLeavesPlacementsPointingAtTheSameMinions()
	{
		Boot();
		PlayerData player = HQ.instance.collectionPlayerData;
		// Two SteelKnights share one ID, so placements have to tell minions apart by index rather
		// than by ID.
		MinionData first = new MinionData(MinionID.SteelKnight), second = new MinionData(MinionID.Archer), third = new MinionData(MinionID.SteelKnight);
		foreach (MinionData minion in new[] { first, second, third })
			player.AddMinionData(minion);
		// The third minion sits in HQ slot 0, the second in camp slot 2 and the first in camp slot
		// 3. The raid placement holds the third in HQ slot 1.
		player.placement.SetMinion(Placement.CampType.HQ, 0, third.index);
		player.placement.SetMinion(Placement.CampType.Camp, 2, second.index);
		player.placement.SetMinion(Placement.CampType.Camp, 3, first.index);
		HQ.instance.raidPlayerPlacement.SetMinion(Placement.CampType.HQ, 1, third.index);

		player.RemoveMinion(first);

		Assert.Same(third, player.placement.GetMinion(Placement.CampType.HQ, 0));
		Assert.Same(second, player.placement.GetMinion(Placement.CampType.Camp, 2));
		// The slot that held the removed minion must come back empty.
		Assert.Null(player.placement.GetMinion(Placement.CampType.Camp, 3));
		Assert.Same(third, HQ.instance.raidPlayerPlacement.GetMinion(Placement.CampType.HQ, 1));
		// The third minion now has index 1, the second of the two minions left. The placement
		// checks above still have to resolve to it.
		Assert.Equal(1, third.index);
	}

	// --- Store listings: prices and cards shown as the player reads them (M9, M20) ---

	[Fact]
	public void StoreCardTagsTheSizeOfTheDiscount()
	{
		// The sword costs 100 gold and the bow 50. Only the sword gets a discounted price.
		Boot(database: db => { db._items.Add(Priced(ItemID.Sword, 100)); db._items.Add(Priced(ItemID.Bow, 50)); });
		// The price drops from 100 to 80, so 20 of 100 is off and the card should read "20%".
		HQ.instance.SetItemDiscountedPrice(ItemID.Sword, Currency.Gold, 80);

		UIStoreItem sword = StoreCard(ItemID.Sword), bow = StoreCard(ItemID.Bow);

		Assert.Equal("20%", Utilities.FindComponent<UILabel>(sword.transform, "Label - Discount").text);
		// The discount badge is fully visible on the discounted card.
		Assert.Equal(1f, Utilities.FindComponent<UISprite>(sword.transform, "Discount").alpha);
		// The undiscounted bow shows no discount text.
		Assert.Equal(string.Empty, Utilities.FindComponent<UILabel>(bow.transform, "Label - Discount").text);
	}

	[Fact]
	public void OpenShopListsEveryBuildingAndOwnedOnesShowTheirDetail()
	{
		// Three buildings in database order: castle, inn, graveyard. Only the graveyard is owned.
		Boot(database: db => { foreach (BuildingID id in new[] { BuildingID.EternianCastle, BuildingID.RoninInn, BuildingID.Graveyard }) db._buildings.Add(new UIDatabase.Building(id)); });
		HQ.instance._shop_islock = false;
		HQ.instance.playerData.AddBuildingData(new BuildingData(BuildingID.Graveyard));

		// The card template carries the named children a UIBuilding expects: illustration, name,
		// buy and detail buttons.
		GameObject template = Child(null, "Building");
		Sprite(template, "Illustration");
		Child<UILabel>(template, "Label - Name");
		Child<UIButtonPressedButton>(template, "Button - Building Buy");
		Child<UIButtonPressedButton>(template, "Button - Building Detail");
		GameObject page = Child(null, "Buildings");
		UIPageBuildings buildings = page.AddComponent<UIPageBuildings>();
		Scenes.Wire(buildings, "_template", template.AddComponent<UIBuilding>());
		GameObject grid = Child<UIDraggablePanel>(page, "Buildings Root").gameObject;
		Child<UIGrid>(grid, "Grid");
		// OnInit runs first, then the OnEnablePage message, as when the page is opened.
		buildings.OnInit();
		page.SendMessage("OnEnablePage");

		UIBuilding[] cards = grid.GetComponentsInChildren<UIBuilding>();
		Assert.Equal(3, cards.Length);
		// The third card is the graveyard, the owned building, so it shows detail and hides buy.
		Assert.True(cards[2]._detail.gameObject.active);
		Assert.False(cards[2]._buy.gameObject.active);
		// The castle is not owned, so its card offers the buy button.
		Assert.True(cards[0]._buy.gameObject.active);
	}

	/// <summary>
	/// Builds a database item with a single gold buy price.
	/// </summary>
	static UIDatabase.Item Priced(ItemID id, int gold)
	{
		UIDatabase.Item item = new UIDatabase.Item(id);
		item.buyPrices.Add(new UIDatabase.Price { currency = Currency.Gold, value = gold });
		return item;
	}

	/// <summary>
	/// Builds a store card with the children UIStoreItem looks up by name, then initialises it from
	/// the item's database entry.
	/// </summary>
	static UIStoreItem StoreCard(ItemID id)
	{
		GameObject card = Child(null, id.ToString());
		Sprite(card, "Icon");
		Sprite(card, "Background - Charge");
		Sprite(card, "Discount");
		foreach (string label in new[] { "Label - Charge", "Label - Price", "Label - Discount", "Label - Name" })
			Child<UILabel>(card, label);
		UIStoreItem item = card.AddComponent<UIStoreItem>();
		item.Init(HQ.instance.database.GetItem(id), 0);
		return item;
	}

	/// <summary>
	/// Each call creates its own "Atlas" object, so no two sprites share an atlas.
	/// </summary>
	static UISprite Sprite(GameObject parent, string name)
	{
		UISprite sprite = Child<UISprite>(parent, name);
		sprite.atlas = Child(null, "Atlas").AddComponent<UIAtlas>();
		return sprite;
	}

	// --- Routing: leaving a battle lands on the page the mode names (B19, M6, M7) ---

	[Fact]
	public void LeavingBattleForHqOrMainMenuShowsThatPage()
	{
		Boot();
		// Mission 4 is made a treasure hunt. The campaign part below plays that mission.
		Missions(4);
		Host.RegisterScene("UI Main", Scenes.MainMenu);

		// Loading the main menu scene and running a frame comes before the collection HQ is
		// opened.
		Application.LoadLevel("UI Main");
		Host.Frame();
		OpenCollectionHq();
		Game(2);
		// Leaving a stage-2 battle through the option window's HQ button must put the HQ page on
		// top.
		OptionWindow().SendMessage("TouchHq");
		Host.Frame();
		Assert.Equal("HQ", PageOnTop());

		// This is a campaign at mission 4 whose last recorded mission is 3.
		HQ.instance.gameMode = GameMode.Campaign;
		HQ.instance.missionIndex = 4;
		HQ.instance.lastCampaignMission = 3;
		Game(4);
		OptionWindow().SendMessage("TouchMainMenu");
		Host.Frame();
		// Leaving through the main menu records mission 4 and resets the mode to Main.
		Assert.Equal(4, HQ.instance.lastCampaignMission);
		Assert.Equal(GameMode.Main, HQ.instance.gameMode);
		Assert.Equal("Main Dummy", PageOnTop());
	}

	/// <summary>The campaign's mission table (a scene value of HQ's, serialized slots filled), mission treasureHunt a treasure hunt.</summary>
	static void Missions(int treasureHunt)
	{
		UIMissionDatabase missions = Child(null, "Missions").AddComponent<UIMissionDatabase>();
		// Every one of the MAX_MISSION slots is filled. The given index becomes a treasure hunt
		// and all others become regular wars, so -1 gives no treasure hunt.
		for (int i = 0; i < UIMissionDatabase.MAX_MISSION; i++)
		{
			missions.missionInfos[i] = new MissionInfo { type = i == treasureHunt ? MissionInfo.Type.TreasureHunt : MissionInfo.Type.RegularWar };
			// Each enemy hero inventory slot of the first camp gets an item object.
			EnemyPlacement.Hero enemy = missions.missionInfos[i].placement.camps[0].hero;
			for (int k = 0; k < enemy.inventory.Length; k++)
				enemy.inventory[k] = new EnemyPlacement.Item();
		}
		// The table goes into HQ's _missionDatabase field.
		Scenes.Wire(HQ.instance, "_missionDatabase", missions);
	}

	/// <summary>A battle's game object at the given stage, started: the battle scene's content past it is not built here.</summary>
	static ClGame Game(int stageID)
	{
		GameObject game = Child(null, "_Game");
		// ClGame is added while the object is inactive, so Awake waits until stageID is set.
		// Activating the object and running a frame starts the battle.
		game.active = false;
		ClGame clGame = game.AddComponent<ClGame>();
		clGame.stageID = stageID;
		game.active = true;
		Host.Frame();
		return clGame;
	}

	static GameObject OptionWindow()
	{
		// A fresh option window object is made for each call. The tests send it button messages by
		// name.
		return Child(null, "OptionWindow").AddComponent<OptionWindow>().gameObject;
	}

	// --- Dialogue and cut-scenes (B23, M27) ---

	[Fact]
	public void TapCompletesTheTypedLineBeforeMovingOn()
	{
		// The typewriter effect is on, so text appears gradually.
		UIDialogRoot dialog = DialogRoot(true);
		dialog.Play(new[] { Line(UIDialogRoot.Side.Left, "Hold the gate."), Line(UIDialogRoot.Side.Right, "Aye.") });
		Host.Step(3);
		// Three steps in, the first line is still only partly typed.
		Assert.NotEqual("Hold the gate.", DialogText(dialog, "Left"));

		// The first tap finishes typing the current line instead of advancing, and the right side
		// stays empty.
		dialog.SendMessage("NextLine");
		Assert.Equal("Hold the gate.", DialogText(dialog, "Left"));
		Assert.Equal(string.Empty, DialogText(dialog, "Right"));

		// The second tap advances. Ten steps are enough to type "Aye."
		dialog.SendMessage("NextLine");
		Host.Step(10);
		Assert.Equal("Aye.", DialogText(dialog, "Right"));
	}

	[Fact]
	public void AutoSkipTimesOnlyItsOwnLineAndPlainLinesShowTheirText()
	{
		// There is no typewriter, so each line shows whole at once, as the next check shows.
		UIDialogRoot dialog = DialogRoot(false);
		// Touch stays allowed during auto-skip, so the tap can advance the first line early.
		dialog.noTouchOnAutoSkip = false;
		UIDialogRoot.Script first = Line(UIDialogRoot.Side.Left, "One"), second = Line(UIDialogRoot.Side.Right, "Two");
		first.useAutoSkip = second.useAutoSkip = true;
		// The first line times out after 1 second and the second after 3.
		first.autoSkipTime = 1f;
		second.autoSkipTime = 3f;
		dialog.Play(new[] { first, second, Line(UIDialogRoot.Side.Left, "Three") });
		Assert.Equal("One", DialogText(dialog, "Left"));

		Host.Step(15);
		dialog.SendMessage("NextLine");
		Host.Step(30);
		Assert.Equal("Two", DialogText(dialog, "Right"));
		// Thirty steps after the tap must not end the second line. Its 3-second timer starts fresh
		// and does not inherit the first line's time.
		Assert.NotEqual("Three", DialogText(dialog, "Left"));

		Host.Step(75);
		// The third line has no auto-skip of its own but still shows its text once reached.
		Assert.Equal("Three", DialogText(dialog, "Left"));
	}

	/// <summary>A campaign battle at the stage, started from HQ with a hero placed, and its scene scripts with no lines yet.</summary>
	static SceneScriptData CampaignScripts(int stageID)
	{
		// The clan database holds Eternian. Missions(-1) makes every mission a regular war.
		Boot(database: db => db._clans.Add(new UIDatabase.Clan(ClanID.Eternian)));
		Missions(-1);
		HQ.instance.missionIndex = stageID;
		PlayerData player = HQ.instance.playerData;
		// A DragonKnight placed at HQ gives the battle a hero.
		player.placement.SetHero(Placement.CampType.HQ, player.AddHeroData(HeroID.DragonKnight));
		Game(stageID);
		SceneScriptData data = Child(null, "SceneScriptData").AddComponent<SceneScriptData>();
		// The script lists start empty, so CreateScript fills them only from the events.
		data.scriptOpeningData = new List<UIDialogRoot.Script>();
		data.scriptBossLevelData = new List<UIDialogRoot.Script>();
		data.scriptEndingData = new List<UIDialogRoot.Script>();
		return data;
	}

	[Fact]
	public void BossDialogueIsRebuiltNotDoubledAfterALanguageChange()
	{
		SceneScriptData data = CampaignScripts(5);
		// There are two boss events with actors: hero, then enemy hero.
		data.eventDatasBossLevelEvent.Add(new EventData { haveEvent = false, useActor = true, actor = EventData.SCRIPTACTOR.HERO });
		data.eventDatasBossLevelEvent.Add(new EventData { haveEvent = false, useActor = true, actor = EventData.SCRIPTACTOR.ENEMY_HERO });
		Host.Frame();
		SceneScriptData.Instance().CreateScript();
		Assert.Equal(2, data.scriptBossLevelData.Count);

		GameObject setup = Child(null, "SetupWindow");
		// The setup window stays inactive until its language page is assigned.
		setup.active = false;
		setup.AddComponent<SetupWindow_ingame>().uiPageSetupLanguage = Child(null, "Language").AddComponent<UIPageSetupLanguage>();
		setup.active = true;
		// Switching to English leads to a rebuild. The boss lines must be replaced, not appended,
		// so the count stays at 2 rather than 4.
		setup.SendMessage("OnEnglish");
		SceneScriptData.Instance().CreateScript();

		Assert.Equal(2, data.scriptBossLevelData.Count);
		// The hero speaks on the left and the enemy hero on the right.
		Assert.Equal(new[] { UIDialogRoot.Side.Left, UIDialogRoot.Side.Right }, data.scriptBossLevelData.ConvertAll(line => line.side));
	}

	[Fact]
	public void StageFourOpeningTakesTheFirstBossLinesInACampaignToo()
	{
		SceneScriptData data = CampaignScripts(4);
		// This sets one opening event, five boss events and one ending event.
		data.eventDatasOpening.Add(new EventData { haveEvent = false, useActor = true, actor = EventData.SCRIPTACTOR.HERO });
		for (int i = 0; i < 5; i++)
			data.eventDatasBossLevelEvent.Add(new EventData { haveEvent = false, useActor = true, actor = EventData.SCRIPTACTOR.HERO });
		data.eventDatasEnding.Add(new EventData { haveEvent = false, useActor = true, actor = EventData.SCRIPTACTOR.HERO });
		Host.Frame();
		SceneScriptData.Instance().CreateScript();

		// The opening gains the first three boss lines, the ending the rest in place of its last line.
		Assert.Equal(4, data.scriptOpeningData.Count);
		// Worked numbers: opening 1 + 3 = 4; ending 1 - 1 + (5 - 3) = 2.
		Assert.Equal(2, data.scriptEndingData.Count);
	}

	[Fact]
	public void CutSceneEventsReachTheirEndWhetherInstantOrSkipped()
	{
		GameObject banner = Child(null, "Banner"), logo = Child(null, "Logo");
		Transform mark = Child(null, "Mark").transform;
		mark.position = new Vector3(4f, 0f, 0f);
		UICutScene cutScene = Child(null, "Cut Scene").AddComponent<UICutScene>();
		// The banner event has no duration, so it applies at once. The logo scales over 2 seconds.
		cutScene.events.Add(new UICutScene.SceneEvent { type = UICutScene.EventType.ScaleTo, target = banner, scale = new Vector3(2f, 2f, 1f) });
		cutScene.events.Add(new UICutScene.SceneEvent { type = UICutScene.EventType.ScaleTo, target = logo, scale = new Vector3(3f, 3f, 1f), timeSec = 2f });
		// Events without a target move, turn and scale the cut scene's own object, skipped or not.
		cutScene.events.Add(new UICutScene.SceneEvent { type = UICutScene.EventType.MoveTo, destination = mark, timeSec = 2f });
		cutScene.events.Add(new UICutScene.SceneEvent { type = UICutScene.EventType.ScaleTo, scale = new Vector3(5f, 5f, 1f) });
		cutScene.Init();

		cutScene.Play();
		// The instant scale is already applied when Play returns.
		Assert.Equal(new Vector3(2f, 2f, 1f), banner.transform.localScale);
		Host.Step(5);
		// Skipping after five steps jumps every event, tweens included, to its end state.
		cutScene.Skip();
		Assert.Equal(new Vector3(3f, 3f, 1f), logo.transform.localScale);
		Assert.Equal(mark.position, cutScene.transform.position);
		Assert.Equal(new Vector3(5f, 5f, 1f), cutScene.transform.localScale);
		Assert.False(cutScene.isPlay);

		// Stopped in the middle of a tween, a scene stays stopped: it does not start over.
		UICutScene stopped = Child(null, "Stopped Cut Scene").AddComponent<UICutScene>();
		// This copies the instant banner event and the 2-second logo tween.
		stopped.events.AddRange(cutScene.events.GetRange(0, 2));
		stopped.Init();
		stopped.Play();
		Host.Step(5);
		stopped.Stop();
		// The banner scale is reset after Stop. A restarted scene would scale it to 2 again.
		banner.transform.localScale = Vector3.one;
		Host.Step(90);
		Assert.Equal(Vector3.one, banner.transform.localScale);
	}

	// --- Minion training preview (M18) ---

	[Fact]
	public void TrainingPreviewClearsTheRowsAPreviousPreviewFilled()
	{
		Boot(database: db =>
		{
			GameObject prefab = Child(null, "SteelKnight");
			// The prefab stays inactive so the minion does not wake; it only carries HPMax = 300.
			prefab.active = false;
			ClMinion knight = prefab.AddComponent<ClMinion>();
			knight.HPMax = 300f;
			db._minions.Add(new UIDatabase.Minion(MinionID.SteelKnight) { prefab = knight });
		});
		GameObject page = Child(null, "Training Confirm");
		Child<UILabel>(page, "Label - Description");
		// Each stat row has a name, a previous value, an arrow and a next value.
		foreach (string row in new[] { "1st", "2nd" })
		{
			Child<UILabel>(page, "Label - " + row + " Stat Name");
			Child<UILabel>(page, "Label - " + row + " Prev Stat");
			Child<UISprite>(page, row + " Arrow");
			Child<UILabel>(page, "Label - " + row + " Next Stat");
		}
		UIPageMinionTrainingConfirm confirm = page.AddComponent<UIPageMinionTrainingConfirm>();
		confirm.OnInit();
		MinionData minion = new MinionData(MinionID.SteelKnight);

		confirm.Set(MinionData.TrainingType.Offense, minion, 2);
		// Offense training fills the second row, naming AP.
		Assert.Equal("AP", Utilities.FindComponent<UILabel>(page.transform, "Label - 2nd Stat Name").text);
		confirm.Set(MinionData.TrainingType.HP, minion, 2);

		// HP training fills only the first row: HP from 300 to 320.
		Assert.Equal(new[] { "HP", "300", "320" }, new[] { "Stat Name", "Prev Stat", "Next Stat" }.Select(part => Utilities.FindComponent<UILabel>(page.transform, "Label - 1st " + part).text));
		// The second row left over from the offense preview has to be blanked, with its arrow
		// hidden.
		Assert.Equal(string.Empty, Utilities.FindComponent<UILabel>(page.transform, "Label - 2nd Stat Name").text);
		Assert.Equal(0f, Utilities.FindComponent<UISprite>(page.transform, "2nd Arrow").alpha);
	}

	/// <summary>The dialogue root as the battle scene holds it: a left and a right dialog with their parts.</summary>
	static UIDialogRoot DialogRoot(bool typewriter)
	{
		GameObject root = Child(null, "_Dialog");
		// The root stays inactive until the dialogs and the UIDialogRoot fields are in place.
		root.active = false;
		foreach (string side in new[] { "Left", "Right" })
		{
			GameObject dialog = Child(root, "Dialog - " + side);
			Child<UISprite>(Child(dialog, "Portrait"), "Sprite - Portrait");
			Child<UILabel>(Child(dialog, "Name"), "Label - Name");
			// Each text label gets its own font object.
			Child<UILabel>(Child(dialog, "Text"), "Label - Text").font = Child(null, "Font").AddComponent<UIFont>();
			Child<UILabel>(dialog, "Label - Skip");
			dialog.AddComponent<UIDialog>();
		}
		UIDialogRoot dialogRoot = root.AddComponent<UIDialogRoot>();
		dialogRoot._useTypewriterEffect = typewriter;
		dialogRoot._conversation = Child(root, "Conversation");
		dialogRoot._spriteBlackBg = Child<UISprite>(root, "Black");
		dialogRoot._spriteCutsceneBg = Child<UISprite>(root, "Cutscene");
		root.active = true;
		return dialogRoot;
	}

	static UIDialogRoot.Script Line(UIDialogRoot.Side side, string text)
	{
		// Every line uses the same left and right speaker names, so only side and text differ.
		return new UIDialogRoot.Script { side = side, text = text, leftName = "Knight", rightName = "Archer" };
	}

	static string DialogText(UIDialogRoot dialog, string side)
	{
		// Reads the text label under "Dialog - Left" or "Dialog - Right".
		return Utilities.FindComponent<UILabel>(dialog.transform.FindChild("Dialog - " + side), "Label - Text").text;
	}
}
