// Rules the menu, save and dialogue jobs rest on (issue 12's slips): each test fails on the slip it covers.
using System.Collections;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuRuleTests : GameTest
{
	// --- Saves: removals keep the saved roster and the placements right (M12, M19) ---

	[Fact]
	public void SoldHeroStaysSoldAfterReloadAndLaterHeroesKeepTheirItems()
	{
		PlayerData saved = new PlayerData("Collection");
		HeroData knight = saved.AddHeroData(HeroID.DragonKnight);
		saved.AddHeroData(HeroID.ForestArcher);
		saved.AddHeroData(HeroID.Sirena).inventory.AddItem(new ItemData(ItemID.Sword));
		saved.Save();

		saved.RemoveHero(knight);
		saved.Save();

		PlayerData loaded = new PlayerData("Collection");
		loaded.Load();
		Assert.Equal(new[] { HeroID.ForestArcher, HeroID.Sirena }, System.Array.ConvertAll(loaded.GetHeroDatas(), h => h.ID));
		Assert.NotNull(loaded.GetHeroData(HeroID.Sirena).inventory.GetItem(ItemID.Sword));
	}

	[Fact]
	public void DismissedMinionLeavesPlacementsPointingAtTheSameMinions()
	{
		Boot();
		PlayerData player = HQ.instance.collectionPlayerData;
		MinionData first = new MinionData(MinionID.SteelKnight), second = new MinionData(MinionID.Archer), third = new MinionData(MinionID.SteelKnight);
		foreach (MinionData minion in new[] { first, second, third })
			player.AddMinionData(minion);
		player.placement.SetMinion(Placement.CampType.HQ, 0, third.index);
		player.placement.SetMinion(Placement.CampType.Camp, 2, second.index);
		player.placement.SetMinion(Placement.CampType.Camp, 3, first.index);
		HQ.instance.raidPlayerPlacement.SetMinion(Placement.CampType.HQ, 1, third.index);

		player.RemoveMinion(first);

		Assert.Same(third, player.placement.GetMinion(Placement.CampType.HQ, 0));
		Assert.Same(second, player.placement.GetMinion(Placement.CampType.Camp, 2));
		Assert.Null(player.placement.GetMinion(Placement.CampType.Camp, 3));
		Assert.Same(third, HQ.instance.raidPlayerPlacement.GetMinion(Placement.CampType.HQ, 1));
		Assert.Equal(1, third.index);
	}

	// --- Store listings: prices and cards shown as the player reads them (M9, M20) ---

	[Fact]
	public void StoreCardTagsTheSizeOfTheDiscount()
	{
		Boot(database: db => { db._items.Add(Priced(ItemID.Sword, 100)); db._items.Add(Priced(ItemID.Bow, 50)); });
		HQ.instance.SetItemDiscountedPrice(ItemID.Sword, Currency.Gold, 80);

		UIStoreItem sword = StoreCard(ItemID.Sword), bow = StoreCard(ItemID.Bow);

		Assert.Equal("20%", Utilities.FindComponent<UILabel>(sword.transform, "Label - Discount").text);
		Assert.Equal(1f, Utilities.FindComponent<UISprite>(sword.transform, "Discount").alpha);
		Assert.Equal(string.Empty, Utilities.FindComponent<UILabel>(bow.transform, "Label - Discount").text);
	}

	[Fact]
	public void OpenShopListsEveryBuildingAndOwnedOnesShowTheirDetail()
	{
		Boot(database: db => { foreach (BuildingID id in new[] { BuildingID.EternianCastle, BuildingID.RoninInn, BuildingID.Graveyard }) db._buildings.Add(new UIDatabase.Building(id)); });
		HQ.instance._shop_islock = false;
		HQ.instance.playerData.AddBuildingData(new BuildingData(BuildingID.Graveyard));

		GameObject template = Child(null, "Building");
		Sprite(template, "Illustration");
		Widget<UILabel>(template, "Label - Name");
		Widget<UIButtonPressedButton>(template, "Button - Building Buy");
		Widget<UIButtonPressedButton>(template, "Button - Building Detail");
		GameObject page = Child(null, "Buildings");
		UIPageBuildings buildings = page.AddComponent<UIPageBuildings>();
		Inspector(buildings, "_template", template.AddComponent<UIBuilding>());
		GameObject grid = Widget<UIDraggablePanel>(page, "Buildings Root").gameObject;
		Widget<UIGrid>(grid, "Grid");
		buildings.OnInit();
		page.SendMessage("OnEnablePage");

		UIBuilding[] cards = grid.GetComponentsInChildren<UIBuilding>();
		Assert.Equal(3, cards.Length);
		Assert.True(cards[2]._detail.gameObject.active);
		Assert.False(cards[2]._buy.gameObject.active);
		Assert.True(cards[0]._buy.gameObject.active);
	}

	static UIDatabase.Item Priced(ItemID id, int gold)
	{
		UIDatabase.Item item = new UIDatabase.Item(id);
		item.buyPrices.Add(new UIDatabase.Price { currency = Currency.Gold, value = gold });
		return item;
	}

	static UIStoreItem StoreCard(ItemID id)
	{
		GameObject card = Child(null, id.ToString());
		Sprite(card, "Icon");
		Sprite(card, "Background - Charge");
		Sprite(card, "Discount");
		foreach (string label in new[] { "Label - Charge", "Label - Price", "Label - Discount", "Label - Name" })
			Widget<UILabel>(card, label);
		UIStoreItem item = card.AddComponent<UIStoreItem>();
		item.Init(HQ.instance.database.GetItem(id), 0);
		return item;
	}

	static UISprite Sprite(GameObject parent, string name)
	{
		UISprite sprite = Widget<UISprite>(parent, name);
		sprite.atlas = Child(null, "Atlas").AddComponent<UIAtlas>();
		return sprite;
	}

	// --- Routing: leaving a battle lands on the page the mode names (B19, M6, M7) ---

	[Fact]
	public void LeavingBattleForHqOrMainMenuShowsThatPage()
	{
		Boot();
		UIMissionDatabase missions = Child(null, "Missions").AddComponent<UIMissionDatabase>();
		for (int i = 0; i < UIMissionDatabase.MAX_MISSION; i++)
			missions.missionInfos[i] = new MissionInfo { type = i == 4 ? MissionInfo.Type.TreasureHunt : MissionInfo.Type.RegularWar };
		Inspector(HQ.instance, "_missionDatabase", missions);
		Host.RegisterScene("UI Main", () => { Scenes.MainMenu(); Child(null, "_HQ").AddComponent<HQ>(); });

		HQ.instance.gameMode = GameMode.Collection;
		Battle(2).SendMessage("TouchHq");
		Host.Frame();
		Assert.Equal("HQ", PageOnTop());

		HQ.instance.gameMode = GameMode.Campaign;
		HQ.instance.missionIndex = 4;
		HQ.instance.lastCampaignMission = 3;
		Battle(4).SendMessage("TouchMainMenu");
		Host.Frame();
		Assert.Equal(4, HQ.instance.lastCampaignMission);
		Assert.Equal(GameMode.Main, HQ.instance.gameMode);
		Assert.Equal("Main Dummy", PageOnTop());
	}

	/// <summary>A battle scene's game object at the given stage, with its option window.</summary>
	static GameObject Battle(int stageID)
	{
		GameObject game = Child(null, "_Game");
		game.active = false;
		game.AddComponent<ClGame>().stageID = stageID;
		game.active = true;
		Host.Frame();
		return Child(null, "OptionWindow").AddComponent<OptionWindow>().gameObject;
	}

	/// <summary>The main menu page in front: pages are hidden far back, popups stack nearer.</summary>
	static string PageOnTop()
	{
		Transform top = null;
		foreach (Transform page in GameObject.Find("_UI Menues").transform.FindChild("Main Pages"))
			if (top == null || page.localPosition.z < top.localPosition.z)
				top = page;
		return top.name;
	}

	// --- helpers: what a scene holds, named as the scripts look it up ---

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	static T Widget<T>(GameObject parent, string name) where T : Component
	{
		return Child(parent, name).AddComponent<T>();
	}

	/// <summary>Sets an inspector field, as the scene file would before the script wakes.</summary>
	static void Inspector(object script, string field, object value)
	{
		script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
	}
}
