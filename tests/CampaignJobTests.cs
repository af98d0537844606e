/*
 * Builds the main menu's pages out of plain GameObjects, then drives them with the messages their
 * buttons would send, and checks HQ, the saved PlayerData and PlayerPrefs. CampaignScene.Fill is
 * handed to Boot to fill the UI database with mission and challenge tables and wire them into HQ.
 * Each page class makes the child names and widgets its page scripts look up, sets their fields
 * with Scenes.Wire, and opens its page root. The tests boot first, put data into HQ and the player
 * data, then build pages and send messages. They read the results back from HQ, from a freshly
 * loaded PlayerData or from PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The campaign and mode tables HQ keeps beside UIDatabase (missions, challenges).
/// </summary>
static class CampaignScene
{
	/// <summary>
	/// MetaScene's tables plus 40 missions (scene "Stage N", an enemy Griffin with two minions in its HQ camp;
	/// mission 5 a dungeon, mission 6 a treasure hunt) and 10 challenges (scene "Challenge N").
	/// </summary>
	public static void Fill(UIDatabase db)
	{
		// MetaScene's tables come first; the mission and challenge components below are added to
		// the same GameObject.
		MetaScene.Fill(db);
		// The UIDatabase sits on HQ's own GameObject, so HQ is fetched from it to receive the
		// wired tables at the end.
		HQ hq = db.GetComponent<HQ>();
		UIMissionDatabase missions = db.gameObject.AddComponent<UIMissionDatabase>();
		// Fills every slot of the table's array. Index i is zero-based and its scene is "Stage
		// i+1": i = 2 gives "Stage 3", which M24 and M26 expect for mission index 2.
		for (int i = 0; i < missions.missionInfos.Length; i++)
		{
			MissionInfo mission = new MissionInfo();
			// The type is chosen by index. Index 5 is a dungeon (M25 selects it to launch), index
			// 6 a treasure hunt, and every other index a regular war.
			mission.type = i == 5 ? MissionInfo.Type.Dungeon : i == 6 ? MissionInfo.Type.TreasureHunt : MissionInfo.Type.RegularWar;
			mission.availablePlayerCamp = true;
			mission.scenes.Add("Stage " + (i + 1));
			mission.placement.camps[0].hero.ID = HeroID.Griffin;
			// Every inventory slot up to HeroData.MaxInventorySlot gets its own empty
			// EnemyPlacement.Item, so none of the enemy hero's slots is left null.
			for (int k = 0; k < HeroData.MaxInventorySlot; k++)
				mission.placement.camps[0].hero.inventory[k] = new EnemyPlacement.Item();
			// The order fixes the minion slots: Pazuzu is first and Azrael second, which is the
			// "Minion 2" sprite M26 expects on the enemy side.
			foreach (MinionID id in new MinionID[] { MinionID.Pazuzu, MinionID.Azrael })
			{
				EnemyPlacement.Minion minion = new EnemyPlacement.Minion();
				minion.ID = id;
				mission.placement.camps[0].minions.Add(minion);
			}
			missions.missionInfos[i] = mission;
		}
		UIChallengeDatabase challenges = db.gameObject.AddComponent<UIChallengeDatabase>();
		// Challenge i is given scene "Challenge i+1", so a run with no stage cleared loads
		// "Challenge 1", the scene M30 registers.
		for (int i = 0; i < challenges.missionInfos.Length; i++)
		{
			challenges.missionInfos[i] = new ChallengeMissionInfo();
			challenges.missionInfos[i].scene = "Challenge " + (i + 1);
		}
		// Wired only after both loops, so HQ's fields point at fully filled tables.
		Scenes.Wire(hq, "_missionDatabase", missions);
		Scenes.Wire(hq, "_challengeDatabase", challenges);
	}

	/// <summary>Named children each holding the named labels (a stats block's rows).</summary>
	public static void Rows(GameObject parent, string[] rows, params string[] labels)
	{
		// Every row gets every label.
		foreach (string row in rows)
		{
			GameObject go = GameTest.Child(parent, row);
			foreach (string label in labels)
			{
				// Only a label named "Progress Bar" becomes a UISlider; any other name becomes a
				// UILabel. The hero stats rows therefore get two labels ("Label - Based", "Label -
				// Added") and one slider.
				if (label == "Progress Bar")
					MetaScene.Widget<UISlider>(go, label);
				else
					MetaScene.Widget<UILabel>(go, label);
			}
		}
	}
}

/// <summary>The campaign map (missions 1 to 6 and the mission information) and the placement page it opens.</summary>
sealed class CampaignPages
{
	public readonly GameObject root;
	public readonly UIPageCampaign campaign;
	public readonly UIPage startConfirm;
	public readonly UIPagePlacement placement;
	public readonly UIPageWarning warning;
	public readonly UILabel description;

	/// <summary>
	/// Builds the targets before the pages that point at them: the warning, start confirm and
	/// placement pages exist before the campaign page is wired to them. The root is opened last.
	/// </summary>
	public CampaignPages()
	{
		root = MetaScene.Root("Main Pages");
		warning = MetaScene.Warning(root);
		startConfirm = MetaScene.Page<UIPage>(root, "Campaign Start Confirm");
		placement = MetaScene.Page<UIPagePlacement>(root, "Placement");
		// Two camp buttons with the same children. The button's name chooses the camp its "_camp"
		// field edits: "Button - HQ" edits the HQ camp, any other name the Camp.
		foreach (string button in new string[] { "Button - HQ", "Button - Camp" })
		{
			GameObject camp = GameTest.Child(placement.gameObject, button);
			MetaScene.Widget<UISprite>(camp, "Hero Illustration");
			MetaScene.Widget<UIInventory>(camp, "Hero Inventory");
			GameTest.Child(camp, "Minions");
			Scenes.Wire(camp.AddComponent<UIButtonPlacementCamp>(), "_camp", button == "Button - HQ" ? Placement.CampType.HQ : Placement.CampType.Camp);
		}
		Scenes.Wire(placement, "_warningPage", warning);

		campaign = MetaScene.Page<UIPageCampaign>(root, "Campaign");
		GameObject information = GameTest.Child(campaign.gameObject, "Information");
		description = MetaScene.Widget<UILabel>(information, "Label - Description");
		// One view for the enemy HQ and one for the enemy camp, each with a hero illustration, an
		// inventory and six minion sprites.
		foreach (string side in new string[] { "Enemy HQ", "Enemy Camp" })
		{
			GameObject view = GameTest.Child(information, side);
			MetaScene.Widget<UISprite>(view, "Frame");
			MetaScene.Widget<UILabel>(view, "Label - Slot Name");
			MetaScene.Widget<UISprite>(GameTest.Child(view, "Hero"), "Illustration");
			GameTest.Child(view, "Button - Informations");
			GameObject minions = GameTest.Child(view, "Minions");
			for (int i = 0; i < 6; i++)
				MetaScene.Widget<UISprite>(minions, "Minion " + i);
			MetaScene.Widget<UIInventory>(view, "Hero Inventory");
			view.AddComponent<UIEnemyCampView>();
		}
		information.AddComponent<UIMissionInformation>();
		GameObject missions = GameTest.Child(campaign.gameObject, "Missions");
		// Six mission buttons named "Mission 00" to "Mission 05" by the {0:D2} format. Select
		// rebuilds the name with the same format, so the two must stay in step.
		for (int i = 0; i < 6; i++)
		{
			GameObject mission = GameTest.Child(missions, string.Format("Mission {0:D2}", i));
			MetaScene.Widget<UISprite>(mission, "Icon");
			MetaScene.Widget<UISprite>(mission, "Background");
			GameTest.Child(mission, "Marker");
			mission.AddComponent<UIMission>();
		}
		Scenes.Wire(campaign, "_campaignStartConfirmPage", startConfirm);
		Scenes.Wire(campaign, "_placementPage", placement);
		Scenes.Wire(campaign, "_warningPage", warning);
		MetaScene.Open(root);
	}

	/// <summary>
	/// Sends OnSelectMission with the button's GameObject, as a click on that mission would. The
	/// index is zero-based: Select(2) finds "Mission 02", which is mission 3.
	/// </summary>
	public void Select(int mission)
	{
		campaign.SendMessage("OnSelectMission", Utilities.Find(campaign.transform, string.Format("Mission {0:D2}", mission)).gameObject);
	}
}

/// <summary>The new-campaign pages (clans, clan popup, heroes, hero popup, strategy, intro) and the title's campaign buttons.</summary>
sealed class NewCampaignPages
{
	public readonly UIPage confirmNew;
	public readonly UITitleCampaign title;
	public readonly UIPage duplicate;
	public readonly UIPageClan clans;
	public readonly UIGrid clanGrid;
	public readonly UIPageClanSelect clanSelect;
	public readonly UIPageCampaignHeroes heroes;
	public readonly UIGrid heroGrid;
	public readonly UIPageCampaignHeroInformation heroInfo;
	public readonly UIPageCampaignStrategy strategyPage;
	public readonly UICampaignStrategy bootCamp;
	public readonly UIPageIntro intro;

	/// <summary>
	/// Builds the popups before the lists that open them, then links them: the clan cards point at
	/// the clan popup, the popup points at the heroes page, and the strategy page points at the
	/// intro.
	/// </summary>
	public NewCampaignPages()
	{
		GameObject root = MetaScene.Root("Main Pages");
		confirmNew = MetaScene.Page<UIPage>(root, "Confirm New Campaign");
		duplicate = MetaScene.Page<UIPage>(root, "Clan Duplicate");
		// The clan list and the clan popup.
		clanSelect = MetaScene.Page<UIPageClanSelect>(root, "Clan Select");
		GameObject clanDisplay = GameTest.Child(clanSelect.gameObject, "Clan");
		// The clan popup holds a clan description and a building description, each with its name
		// and description labels.
		MetaScene.Page<UIClanDescription>(clanDisplay, "Clan Description", "Label - Name", "Label - Desc");
		MetaScene.Widget<UISprite>(MetaScene.Page<UIClanBuildingDescription>(clanDisplay, "Building Description", "Label - Name", "Label - Desc").gameObject, "Illustration");
		clanDisplay.AddComponent<UIClanSelect>();
		// A melee and a ranged minion panel, each with a stats block of five rows holding one
		// value label each.
		foreach (string side in new string[] { "Minion - Melee", "Minion - Range" })
		{
			GameObject minion = GameTest.Child(clanSelect.gameObject, side);
			MetaScene.Widget<UISprite>(minion, "Illustration");
			MetaScene.Widget<UILabel>(minion, "Label - Name");
			GameObject stats = GameTest.Child(minion, "Stats");
			CampaignScene.Rows(stats, new string[] { "HP", "Attack Damage", "Ability Power", "Armor", "Magic Resist" }, "Label - Value");
			stats.AddComponent<UIClanMinionStats>();
			minion.AddComponent<UIClanMinion>();
		}
		clanSelect._clanbuilding_duplicate = duplicate;
		clans = MetaScene.Page<UIPageClan>(root, "Clan");
		clanGrid = MetaScene.List(clans.gameObject, "Clans Root");
		// The clan page is wired to a card template rather than to fixed cards; the card's
		// "_clanSelectPage" is the popup a chosen clan opens.
		UIClan clanTemplate = MetaScene.Template<UIClan>("Clan Card");
		MetaScene.Widget<UISprite>(clanTemplate.gameObject, "Illustration - Melee");
		MetaScene.Widget<UISprite>(clanTemplate.gameObject, "Illustration - Range");
		clanTemplate._clanSelectPage = clanSelect;
		Scenes.Wire(clans, "_template", clanTemplate);
		// The hero list and the hero popup.
		heroInfo = MetaScene.Page<UIPageCampaignHeroInformation>(root, "Campaign Hero Information", "Label - Name", "Label - Desc");
		MetaScene.Widget<UISprite>(heroInfo.gameObject, "Illustration");
		MetaScene.Widget<UIDraggablePanel>(heroInfo.gameObject, "Text");
		MetaScene.Widget<UISkills>(heroInfo.gameObject, "Skills");
		GameObject heroStats = GameTest.Child(heroInfo.gameObject, "Stats");
		CampaignScene.Rows(heroStats, new string[] { "HP", "Mana", "Attack Damage", "Ability Power", "Attack Speed", "Armor", "Magic Resist" }, "Label - Based", "Label - Added", "Progress Bar");
		heroStats.AddComponent<UIHeroStats>();
		heroes = MetaScene.Page<UIPageCampaignHeroes>(root, "Campaign Heroes");
		heroGrid = MetaScene.List(heroes.gameObject, "Heroes Root");
		// The hero card template opens the hero popup, and the clan popup's next page is the hero
		// list.
		heroes._template = MetaScene.Template<UICampaignHero>("Hero Card");
		GameTest.Child(heroes._template.gameObject, "Already Reserved Mark");
		heroes._template._selectPage = heroInfo;
		clanSelect._pageCampaignHeroes = heroes;
		// The strategy choice and the intro.
		intro = MetaScene.Page<UIPageIntro>(root, "Intro");
		Scenes.Wire(intro, "_cutScene", MetaScene.Widget<UICutScene>(intro.gameObject, "Cut Scene"));
		strategyPage = MetaScene.Page<UIPageCampaignStrategy>(root, "Campaign Strategy");
		GameObject desc = GameTest.Child(strategyPage.gameObject, "Description");
		MetaScene.Widget<UISprite>(desc, "Icon");
		foreach (string label in new string[] { "Label - Strategy Name", "Label - Desc", "Label - Not Owned", "Button - Select" })
			MetaScene.Widget<UILabel>(desc, label);
		// The only strategy button is BootCamp, the strategy M23 picks.
		bootCamp = MetaScene.Page<UICampaignStrategy>(strategyPage.gameObject, "Strategy - BootCamp");
		bootCamp._strategyID = StrategyID.BootCamp;
		Scenes.Wire(strategyPage, "_introPage", intro);
		MetaScene.Open(root);

		// The title menu's campaign buttons.
		GameObject menu = new GameObject("Buttons 01 - Campaign");
		// UITitleCampaign is added and wired while the menu is inactive. Switching the menu on and
		// running a frame lets its start-up run with the fields already set.
		// AStartedCampaignIsConfirmedBeforeStartingOver reads the Continue button's state right
		// after this.
		menu.active = false;
		GameTest.Child(menu, "02 - Continue");
		GameTest.Child(menu, "etc1 - MainMenu");
		title = menu.AddComponent<UITitleCampaign>();
		// Maps private field names to their values. "Not Continue" and "Continue" are new
		// transforms, separate from the "02 - Continue" button child.
		foreach (KeyValuePair<string, object> field in new Dictionary<string, object> { { "_confirmNewCampaignPage", confirmNew },
			{ "_newCampaignStartPage", clans }, { "_notContinueTran", GameTest.Child(menu, "Not Continue").transform }, { "_ContinueTran", GameTest.Child(menu, "Continue").transform } })
			Scenes.Wire(title, field.Key, field.Value);
		menu.active = true;
		Host.Frame();
	}
}

/// <summary>The quick-match page (building, hero and three minion buttons, start), the arena profile and the title's multiplay buttons.</summary>
sealed class QuickMatchPages
{
	public readonly UIPageArenaProfile arena;
	public readonly UIPageQuickMatch quickMatch;
	public readonly UILabel buildingName;
	public readonly UILabel buildingLevel;
	public readonly GameObject hero;
	public readonly GameObject[] slots;
	public readonly GameObject start;
	public readonly UITitleMultiplay title;

	public QuickMatchPages()
	{
		GameObject root = MetaScene.Root("Main Pages");
		arena = MetaScene.Page<UIPageArenaProfile>(root, "Arena Profile");
		quickMatch = MetaScene.Page<UIPageQuickMatch>(root, "QuickMatch");
		// The quick-match page gets a NetworkView. With no connection, its start request reaches
		// no peer, so M28's match never loads.
		quickMatch.gameObject.AddComponent<NetworkView>();
		MetaScene.Widget<UIInventory>(quickMatch.gameObject, "Inventory");
		MetaScene.Widget<UISprite>(quickMatch.gameObject, "Enemy");
		GameObject building = GameTest.Child(quickMatch.gameObject, "Button - Building");
		MetaScene.Widget<UISprite>(building, "Illustration");
		buildingName = MetaScene.Widget<UILabel>(building, "Label - Name");
		buildingLevel = MetaScene.Widget<UILabel>(building, "Label - Level");
		building.AddComponent<UIButtonQuickMatchBuilding>();
		hero = GameTest.Child(quickMatch.gameObject, "Button - Hero");
		MetaScene.Widget<UISprite>(GameTest.Child(hero, "View"), "Illustration");
		hero.AddComponent<UIButtonQuickMatchHero>();
		GameObject minions = GameTest.Child(quickMatch.gameObject, "Minions");
		slots = new GameObject[3];
		// Three minion slots. Each slot's illustration atlas gets sprites named "SteelKnight" and
		// "Archer", the minions M28 places, so a slot can show those sprite names.
		for (int i = 0; i < slots.Length; i++)
		{
			slots[i] = GameTest.Child(minions, "Minion " + (i + 1));
			UIAtlas art = MetaScene.Widget<UISprite>(slots[i], "Illustration").atlas;
			foreach (string name in new string[] { "SteelKnight", "Archer" })
			{
				UIAtlas.Sprite sprite = new UIAtlas.Sprite();
				sprite.name = name;
				art.spriteList.Add(sprite);
			}
			MetaScene.Widget<UISprite>(slots[i], "Background");
			MetaScene.Widget<UILabel>(slots[i], "Label - Rank");
			GameTest.Child(slots[i], "Button - Information");
			slots[i].AddComponent<UIButtonPlacementMinion>();
		}
		// The start button is kept so M28 can check that it hides after a start request.
		start = GameTest.Child(quickMatch.gameObject, "Button - Start");
		GameTest.Child(quickMatch.gameObject, "Button - Give Up");
		MetaScene.Open(root);

		GameObject menu = new GameObject("Buttons 04 - Multiplay");
		// The multiplay menu is wired while inactive and then switched on, like the campaign menu,
		// but no frame is run here.
		menu.active = false;
		title = menu.AddComponent<UITitleMultiplay>();
		Scenes.Wire(title, "_QuickMatchPage", quickMatch);
		Scenes.Wire(title, "_ProfilePage", arena);
		menu.active = true;
	}
}

/// <summary>The raid page with a treasure-hunt button (mission 7), the raid placement popup and the hero choice it opens.</summary>
sealed class RaidPages
{
	public readonly UIPageRaid raid;
	public readonly UIButtonRaid treasureHunt;
	public readonly UIPageRaidPlacement placement;
	public readonly UISprite portrait;
	public readonly GameObject start;
	public readonly GameObject heroButton;
	public readonly UIPagePlacementHeroes heroes;
	public readonly UIGrid heroGrid;

	public RaidPages()
	{
		GameObject root = MetaScene.Root("Main Pages");
		raid = MetaScene.Page<UIPageRaid>(root, "Raid - Default");
		// The treasure-hunt raid button with its label. Its background sprite name "raid_treasure"
		// is what M29 expects to reach the placement portrait.
		treasureHunt = MetaScene.Page<UIButtonRaid>(GameTest.Child(raid.gameObject, "Buttons"), "Raid 07", "Label");
		MetaScene.Widget<UISprite>(treasureHunt.gameObject, "Background").spriteName = "raid_treasure";
		Scenes.Wire(treasureHunt, "_missionIndex", 7);
		Scenes.Wire(treasureHunt, "_raidPage", raid);
		placement = MetaScene.Page<UIPageRaidPlacement>(root, "Raid Placement", "Label - Name", "Label - Raid Map", "Label - Desc");
		portrait = MetaScene.Widget<UISprite>(placement.gameObject, "Portrait");
		start = GameTest.Child(placement.gameObject, "Button - Start");
		GameObject minions = GameTest.Child(placement.gameObject, "Minions");
		// Two minion slots, "Minion 1" and "Minion 2", each with illustration, background and rank
		// widgets.
		for (int i = 1; i <= 2; i++)
		{
			GameObject slot = GameTest.Child(minions, "Minion " + i);
			MetaScene.Widget<UISprite>(slot, "Illustration");
			MetaScene.Widget<UISprite>(slot, "Background");
			MetaScene.Widget<UILabel>(slot, "Label - Rank");
			slot.AddComponent<UIButtonPlacementMinion>();
		}
		heroButton = GameTest.Child(placement.gameObject, "Button - Hero");
		MetaScene.Widget<UISprite>(GameTest.Child(heroButton, "View"), "Illustration");
		MetaScene.Widget<UIInventory>(heroButton, "Inventory");
		heroes = MetaScene.Page<UIPagePlacementHeroes>(root, "Placement Heroes");
		GameTest.Child(heroes.gameObject, "Button - OK");
		GameTest.Child(heroes.gameObject, "Button - Back");
		heroGrid = MetaScene.Widget<UIGrid>(heroes.gameObject, "Grid");
		// The hero list clones this template for each hero; the hero button on the placement popup
		// opens that list.
		UIPlacementHero heroTemplate = MetaScene.Template<UIPlacementHero>("Placement Hero", "Label - Slot");
		MetaScene.Widget<UIInventory>(heroTemplate.gameObject, "Inventory");
		Scenes.Wire(heroes, "_template", heroTemplate);
		Scenes.Wire(heroButton.AddComponent<UIButtonPlacementHero>(), "_heroesPage", heroes);
		Scenes.Wire(raid, "_placementPage", placement);
		MetaScene.Open(root);
	}
}

/// <summary>The challenge page (building, hero, six minion buttons, three stage markers, start, give up, play time) and its confirm popup.</summary>
sealed class ChallengePages
{
	public readonly UIPageConfirm confirm;
	public readonly UIPageChallenge page;
	public readonly UISprite[] cleared;
	public readonly GameObject start;
	public readonly GameObject giveUp;
	public readonly UILabel time;

	public ChallengePages()
	{
		GameObject root = MetaScene.Root("Main Pages");
		confirm = MetaScene.Page<UIPageConfirm>(root, "Confirm", "Label - Title", "Label - Message");
		page = MetaScene.Page<UIPageChallenge>(root, "Challenge");
		MetaScene.Widget<UIInventory>(page.gameObject, "Inventory");
		MetaScene.Widget<UISprite>(page.gameObject, "Enemy");
		GameObject building = GameTest.Child(page.gameObject, "Button - Building");
		MetaScene.Widget<UISprite>(building, "Illustration");
		building.AddComponent<UIButtonPlacementBuilding>();
		GameObject hero = GameTest.Child(page.gameObject, "Button - Hero");
		MetaScene.Widget<UISprite>(GameTest.Child(hero, "View"), "Illustration");
		hero.AddComponent<UIButtonPlacementHero>();
		GameObject minions = GameTest.Child(page.gameObject, "Minions");
		// Six minion slots, numbered 1 to 6. M30 needs all six filled before its start button
		// shows.
		for (int i = 1; i <= 6; i++)
		{
			GameObject slot = GameTest.Child(minions, "Minion " + i);
			MetaScene.Widget<UISprite>(slot, "Illustration");
			MetaScene.Widget<UISprite>(slot, "Background");
			MetaScene.Widget<UILabel>(slot, "Label - Rank");
			slot.AddComponent<UIButtonPlacementMinion>();
		}
		GameObject markers = GameTest.Child(GameTest.Child(page.gameObject, "Stages"), "Grid");
		cleared = new UISprite[3];
		// Three stage markers, each wired with its own index. Their "Complete" sprites are kept in
		// cleared so M30 can read their alphas: with two stages cleared they read 1, 1, 0.
		for (int i = 0; i < 3; i++)
		{
			GameObject marker = GameTest.Child(markers, "Stage " + i);
			MetaScene.Widget<UISprite>(marker, "Background");
			cleared[i] = MetaScene.Widget<UISprite>(marker, "Complete");
			GameTest.Child(marker, "Marker");
			Scenes.Wire(marker.AddComponent<UIChallengeMarker>(), "_index", i);
		}
		start = GameTest.Child(page.gameObject, "Button - Start");
		giveUp = GameTest.Child(page.gameObject, "Button - Give Up");
		time = MetaScene.Widget<UILabel>(page.gameObject, "Label - Time");
		// Both the play-time value and its title label are wired, so the page can write the
		// formatted clock.
		Scenes.Wire(page, "_time", time);
		Scenes.Wire(page, "_time_label", MetaScene.Widget<UILabel>(page.gameObject, "Label - Time Title"));
		Scenes.Wire(page, "_confirmPage", confirm);
		MetaScene.Open(root);
	}
}

/// <summary>
/// The main menu scene as the game returns to it: the menu root, the page root with the main dummy page, the campaign
/// ending (a one-second cut scene) and the credits (two backgrounds, a scroll 2000 units long), and the scene's own HQ.
/// </summary>
sealed class MainScene
{
	public readonly UIPage dummy;
	public readonly UIPageEnding ending;
	public readonly UIPageCredit credit;
	public readonly UISprite[] backgrounds;

	public MainScene()
	{
		// The menu root is built while inactive, with the system button group holding the player
		// label and the four menu button groups. It is switched on only after UIMain is added.
		GameObject menu = new GameObject("_UI Main Menu");
		menu.active = false;
		MetaScene.Widget<UILabel>(GameTest.Child(menu, "Buttons 00 - System"), "Player");
		foreach (string name in new string[] { "Main Menu Camera", "Buttons 01 - Campaign", "Buttons 02 - Main", "Buttons 03 - Collection", "Buttons 04 - Multiplay" })
			GameTest.Child(menu, name);
		menu.AddComponent<UIMain>();
		menu.active = true;
		GameObject pages = MetaScene.Root("Main Pages");
		// The page root is put under "_UI Menues" before its pages are made.
		pages.transform.parent = new GameObject("_UI Menues").transform;
		dummy = MetaScene.Page<UIPageMainDummy>(pages, "Main Dummy");
		ending = MetaScene.Page<UIPageEnding>(pages, "Campaign Ending");
		UICutScene cutScene = MetaScene.Widget<UICutScene>(ending.gameObject, "Cut Scene");
		// A single cut-scene event of one second is the whole ending. M27 steps 40 frames before
		// the tap that returns to the main page.
		UICutScene.SceneEvent wait = new UICutScene.SceneEvent();
		wait.timeSec = 1f;
		cutScene.events.Add(wait);
		Scenes.Wire(ending, "_cutScene", cutScene);
		Scenes.Wire(ending, "_mainPage", dummy);
		credit = MetaScene.Page<UIPageCredit>(pages, "Credit");
		GameObject scroll = GameTest.Child(credit.gameObject, "Scroll");
		backgrounds = new UISprite[] { MetaScene.Widget<UISprite>(credit.gameObject, "Background 1"), MetaScene.Widget<UISprite>(credit.gameObject, "Background 2") };
		Scenes.Wire(credit, "_sprites", backgrounds);
		Scenes.Wire(credit, "_root", scroll.transform);
		Scenes.Wire(credit, "_begin", GameTest.Child(credit.gameObject, "Begin").transform);
		// "End" sits 2000 units below "Begin"; the credits scroll runs between the two.
		GameObject end = GameTest.Child(credit.gameObject, "End");
		end.transform.localPosition = new Vector3(0f, -2000f, 0f);
		Scenes.Wire(credit, "_end", end.transform);
		MetaScene.Open(pages);
		// The scene makes its own HQ, as the main menu scene holds one. M27 then checks that
		// HQ.instance is still the one booted first.
		new GameObject("_HQ").AddComponent<HQ>();
	}
}

/// <summary>
/// Each test boots with CampaignScene.Fill, builds the pages it needs, and sends the messages the
/// UI handlers take, in the order a player would trigger them.
/// </summary>
public class CampaignJobTests : GameTest
{
	[Fact]
	public void M23_StartANewCampaign()
	{
		// Saved before Boot so the booted collection already owns the Graveyard. That is why
		// picking the undead clan later opens the duplicate page.
		PlayerData collection = new PlayerData("Collection");
		collection.AddBuildingData(new BuildingData(BuildingID.Graveyard));
		collection.Save();
		Boot(CustomBuild.BuildConfigType.Default, CampaignScene.Fill);
		HQ hq = HQ.instance;
		NewCampaignPages pages = new NewCampaignPages();

		// No campaign yet: straight to the clans. The undead clan's graveyard is owned already.
		pages.title.SendMessage("OnStartCampaign");
		Assert.True(pages.clans.isActive);
		// The undead clan is refused because its building is owned: the duplicate page opens and
		// the hero list does not.
		Utilities.Find(pages.clanGrid.transform, "02 - Undeads").SendMessage("OnClick");
		pages.clanSelect.SendMessage("OnSelectClan");
		Assert.True(pages.duplicate.isActive);
		Assert.False(pages.heroes.isActive);
		Utilities.Find(pages.clanGrid.transform, "01 - SwordOfInvincibility").SendMessage("OnClick");
		pages.clanSelect.SendMessage("OnSelectClan");
		Assert.True(pages.heroes.isActive);
		Utilities.Find(pages.heroGrid.transform, "01 - Sirena").SendMessage("OnClick");
		pages.heroInfo.SendMessage("OnSelect");
		// The strategy page is shown directly rather than through the hero popup's chain.
		pages.strategyPage.Show(UIPageRoot.ActivateOption.ShowOnly);
		pages.strategyPage.SendMessage("OnSelectStrategy", pages.bootCamp.gameObject);
		pages.strategyPage.SendMessage("OnNextPage");

		Assert.True(pages.intro.isActive);
		Assert.Equal(GameMode.Campaign, hq.gameMode);
		// Mission 0 is the campaign's first mission.
		Assert.Equal(0, hq.lastCampaignMission);
		// The campaign hero list holds four heroes and leaves out the one chosen as the player's
		// own.
		Assert.Equal(4, hq.campaignHeroList.Length);
		Assert.DoesNotContain(HeroID.Sirena, hq.campaignHeroList);
		// A fresh PlayerData loaded from storage proves the campaign was saved, not only kept in
		// memory.
		PlayerData campaign = new PlayerData("Campaign");
		campaign.Load();
		Assert.NotNull(campaign.GetClanData(ClanID.SwordOfInvincibility));
		Assert.NotNull(campaign.GetBuildingData(BuildingID.RoninInn));
		Assert.Equal(2, campaign.GetMinionDatas().Length);
		Assert.True(campaign.HasHero(HeroID.Sirena));
		Assert.True(campaign.HasStrategy(StrategyID.BootCamp));
		Assert.Equal(HeroID.Sirena, campaign.placement.GetHero(Placement.CampType.HQ).ID);
		// The chosen hero and the mission counter are also written to PlayerPrefs under these
		// keys.
		Assert.Equal((int)HeroID.Sirena, PlayerPrefs.GetInt("campaign compensation hero ID"));
		Assert.Equal(0, PlayerPrefs.GetInt("campaign current mission"));
	}
	[Fact]
	public void M24_ChooseAMission()
	{
		Boot(CustomBuild.BuildConfigType.Default, CampaignScene.Fill);
		HQ hq = HQ.instance;
		hq.gameMode = GameMode.Campaign;
		// The last mission reached is index 4, so showing the page describes mission 5 (index 4),
		// and indices 0 to 4 are the selectable ones.
		hq.lastCampaignMission = 4;
		CampaignPages pages = new CampaignPages();

		pages.campaign.Show(UIPageRoot.ActivateOption.ShowOnly);
		Assert.Equal("Mission_5_Title\nMission_5_Desc", pages.description.text);
		Assert.Equal("icon_campaign_background_RegularWar_clear", Utilities.FindComponent<UISprite>(pages.campaign.transform, "Background").spriteName);

		// The first tutorial can't be replayed; mission 6 isn't reached yet.
		pages.Select(0);
		Assert.True(pages.warning.isActive);
		pages.Select(5);
		Assert.False(pages.startConfirm.isActive);
		pages.Select(2);
		Assert.True(pages.startConfirm.isActive);
		Assert.Equal("Mission_3_Title\nMission_3_Desc", pages.description.text);
		// Going to placement stores the mission index and its scene, and fills the enemy placement
		// from the table's first camp, the Griffin.
		pages.campaign.SendMessage("OnPlacement");

		Assert.True(pages.placement.isActive);
		Assert.Equal(2, hq.missionIndex);
		Assert.Equal("Stage 3", hq.missionScene);
		Assert.Equal(HeroID.Griffin, hq.enemyPlacement.GetHero(Placement.CampType.HQ).ID);
	}

	[Fact]
	public void M25_DeployAndLaunch()
	{
		Boot(CustomBuild.BuildConfigType.Default, CampaignScene.Fill);
		Host.RegisterScene("UI Loading", Scenes.Loading);
		HQ hq = HQ.instance;
		// The reward clan and hero must be set before StartNewCampaign, which builds the campaign
		// data from them.
		hq.campaignCompensationClanID = ClanID.Eternian;
		hq.campaignCompensationHeroID = HeroID.Atlas;
		hq.StartNewCampaign();
		hq.gameMode = GameMode.Campaign;
		// Reaching index 5 makes the dungeon selectable.
		hq.lastCampaignMission = 5;
		// An extra Archer in the campaign data. The dungeon start saves only the first two minion
		// indices, 0 and 1.
		hq.campaignPlayerData.AddMinionData(new MinionData(MinionID.Archer));
		CampaignPages pages = new CampaignPages();
		pages.campaign.Show(UIPageRoot.ActivateOption.ShowOnly);

		// A regular war needs a camp hero: the start is refused with the deployment warning.
		pages.Select(2);
		pages.campaign.SendMessage("OnPlacement");
		pages.placement.SendMessage("OnStart");
		// A frame runs so a requested level load would take effect. The loaded level is still
		// "Boot", so nothing launched.
		Host.Frame();
		Assert.True(pages.warning.isActive);
		Assert.Equal("Boot", Application.loadedLevelName);

		// The dungeon places the reward hero and the first two minions itself, and launches.
		pages.campaign.Show(UIPageRoot.ActivateOption.ShowOnly);
		pages.Select(5);
		pages.campaign.SendMessage("OnPlacement");
		pages.placement.SendMessage("OnStart");
		Host.Frame();

		Assert.Equal("UI Loading", Application.loadedLevelName);
		PlayerData saved = new PlayerData("Campaign");
		saved.Load();
		Assert.Equal(HeroID.Atlas, saved.placement.GetHero(Placement.CampType.HQ).ID);
		// Six HQ minion slots: the first two hold minions 0 and 1, and -1 marks each empty slot.
		Assert.Equal(new int[] { 0, 1, -1, -1, -1, -1 }, saved.placement.GetMinionIndices(Placement.CampType.HQ));
	}
	[Fact]
	public void M26_LoadingScene()
	{
		Boot(CustomBuild.BuildConfigType.Default, CampaignScene.Fill);
		bool missionBuilt = false;
		Host.RegisterScene("UI Loading", Scenes.Loading);
		// The stage's builder only raises a flag, so the test can see when the loading scene hands
		// over to the mission.
		Host.RegisterScene("Stage 3", () => missionBuilt = true);
		HQ hq = HQ.instance;
		hq.campaignCompensationClanID = ClanID.Eternian;
		hq.campaignCompensationHeroID = HeroID.Atlas;
		hq.StartNewCampaign();
		hq.gameMode = GameMode.Campaign;
		// Chooses mission index 2 (scene "Stage 3") before the loading scene reads the placements.
		hq.SelectMissionIndex(2, 0);

		Application.LoadLevel("UI Loading");
		Host.Frame();
		Transform layout = Utilities.Find(GameObject.Find("_UI Loading").transform, "Default");
		Transform player = Utilities.Find(layout, "Player"), enemy = Utilities.Find(layout, "Enemy");
		Assert.Equal("Atlas", Sprite(player, "HQ", "Hero").spriteName);
		Assert.Equal(new string[] { "SteelKnight", "Archer" }, new string[] { Sprite(player, "HQ", "Minion 1").spriteName, Sprite(player, "HQ", "Minion 2").spriteName });
		// An unused slot is hidden by alpha 0 rather than left showing an empty sprite.
		Assert.Equal(0f, Sprite(player, "HQ", "Minion 3").alpha);
		// No camp hero placed: its slot stays hidden.
		Assert.Equal(0f, Sprite(player, "Camp", "Hero").alpha);
		Assert.Equal("Griffin", Sprite(enemy, "HQ", "Hero").spriteName);
		Assert.Equal("Azrael", Sprite(enemy, "HQ", "Minion 2").spriteName);
		// One frame builds the loading screen but does not yet load the mission; ten more frames
		// do.
		Assert.False(missionBuilt);

		Host.Step(10);
		Assert.True(missionBuilt);
		Assert.Equal("Stage 3", Application.loadedLevelName);
	}

	[Fact]
	public void M27_CampaignEndRewardsEndingAndCredits()
	{
		PlayerData collection = new PlayerData("Collection");
		// The collection has 100 gold and a level-3 castle, and the quick-match data has 50 gold.
		// Both are saved before Boot loads them.
		collection.gold = 100;
		BuildingData castle = new BuildingData(BuildingID.EternianCastle);
		castle.level = 3;
		collection.AddBuildingData(castle);
		collection.Save();
		PlayerData storedQuickMatch = new PlayerData("QuickMatch");
		storedQuickMatch.gold = 50;
		storedQuickMatch.Save();
		Boot(CustomBuild.BuildConfigType.Default, CampaignScene.Fill);
		HQ hq = HQ.instance;
		hq.campaignCompensationClanID = ClanID.Eternian;
		hq.campaignCompensationHeroID = HeroID.Atlas;
		hq.campaignCompensationStrategyID = StrategyID.BootCamp;
		hq.StartNewCampaign();
		hq.gameMode = GameMode.Campaign;
		// Campaign gold of 700 is added on completion: the collection reaches 100 + 700 = 800 and
		// the quick-match data 50 + 700 = 750.
		hq.campaignPlayerData.gold = 700;
		hq.campaignPlayerData.GetTurretData(TurretID.StandardTurret).Upgrade(TurretData.UpgradePart.Offense, 2);
		hq.campaignPlayerData.AddTurretData(TurretID.PoisonTurret);
		hq.campaignPlayerData.GetTurretData(TurretID.PoisonTurret).Upgrade(TurretData.UpgradePart.Offense, 3);

		// The last battle won: rewards move to the collection, and the battle marks the campaign finished.
		hq.CompleteCampaign();
		// Set by the test in place of the finished battle; the main scene reads it as the campaign
		// having ended.
		hq.lastCampaignMission = -2;
		PlayerData rewarded = new PlayerData("Collection");
		rewarded.Load();
		Assert.Equal(800, rewarded.gold);
		Assert.NotNull(rewarded.GetClanData(ClanID.Eternian));
		// Still one building: the castle the collection already had, at its own level 3.
		Assert.Single(rewarded.GetBuildingDatas());
		Assert.Equal(3, rewarded.GetBuildingData(BuildingID.EternianCastle).level);
		Assert.True(rewarded.HasHero(HeroID.Atlas));
		Assert.True(rewarded.HasStrategy(StrategyID.BootCamp));
		Assert.Equal(2, rewarded.GetMinionDatas().Length);
		Assert.Equal(4, rewarded.GetTurretDatas().Length);
		Assert.Equal(5, rewarded.inventory.GetItem(rewarded.inventory.FindSlot(ItemID.Amplifier)).amount);
		Assert.Equal(10, rewarded.inventory.GetItem(rewarded.inventory.FindSlot(ItemID.HealthPotion)).amount);
		// The quick-match data, loaded at boot with its stored gold, gets the same rewards, counted once.
		PlayerData quickMatch = new PlayerData("QuickMatch");
		quickMatch.Load();
		Assert.Equal(750, quickMatch.gold);
		Assert.Equal(5, quickMatch.inventory.GetItem(quickMatch.inventory.FindSlot(ItemID.Amplifier)).amount);
		Assert.Equal(10, quickMatch.inventory.GetItem(quickMatch.inventory.FindSlot(ItemID.HealthPotion)).amount);
		// The completed count rises to 1, and the campaign's heroes are cleared.
		Assert.Equal(1, hq.complatedCampaignCount);
		Assert.Empty(hq.campaignPlayerData.GetHeroDatas());

		// Back in the main menu the scene's own HQ routes to the ending; the credits follow from the menu.
		MainScene scene = null;
		Host.RegisterScene("UI Main", () => scene = new MainScene());
		// Loading the main menu runs the scene builder. Its own HQ routes to the ending, and the
		// booted HQ returns to collection mode.
		Application.LoadLevel("UI Main");
		Host.Frame();

		Assert.True(scene.ending.isActive);
		Assert.Equal(GameMode.Collection, hq.gameMode);
		// The stored mission counter is reset to -1 once the ending is taken.
		Assert.Equal(-1, PlayerPrefs.GetInt("campaign current mission"));
		Assert.Same(hq, HQ.instance);
		// The first tap lands while the ending plays; once it is over a tap returns to the main page.
		scene.ending.SendMessage("OnNext");
		Assert.False(scene.dummy.isActive);
		Host.Step(40);
		scene.ending.SendMessage("OnNext");
		Assert.True(scene.dummy.isActive);

		scene.credit.Show(UIPageRoot.ActivateOption.ShowOnly);
		// After 45 frames the first background is part way through its fade, the second is still
		// hidden, and the scroll has moved up more than 50 units.
		Host.Step(45);
		Assert.InRange(scene.backgrounds[0].alpha, 0.3f, 0.7f);
		Assert.Equal(0f, scene.backgrounds[1].alpha);
		Assert.True(scene.credit.transform.Find("Scroll").localPosition.y > 50f);
	}

	[Fact]
	public void M28_QuickMatchAndProfiles()
	{
		Boot(CustomBuild.BuildConfigType.Default, CampaignScene.Fill);
		HQ hq = HQ.instance;
		// The nickname the arena profile shows.
		hq.nickname = "Tester";
		PlayerData collection = hq.collectionPlayerData;
		BuildingData inn = new BuildingData(BuildingID.RoninInn);
		collection.AddBuildingData(inn);
		collection.placement.SetBuilding(Placement.CampType.HQ, inn);
		collection.placement.SetHero(Placement.CampType.HQ, collection.AddHeroData(HeroID.Sirena));
		// Each minion is added and then placed at the index of the last minion, so the three land
		// in slots 0, 1 and 2.
		foreach (MinionID id in new MinionID[] { MinionID.SteelKnight, MinionID.Archer, MinionID.SteelKnight })
			collection.placement.SetMinion(Placement.CampType.HQ, collection.AddMinionData(new MinionData(id)), collection.GetMinionDatas().Length - 1);

		QuickMatchPages pages = new QuickMatchPages();
		// Building the multiplay pages puts HQ in PvP mode.
		Assert.Equal(GameMode.PvP, hq.gameMode);

		// The match edits the collection's placement: its building, hero and the minions the inn can hold (2 of 3).
		pages.title.SendMessage("OnQuickMatch");
		Assert.Equal("RoninInn", pages.buildingName.text);
		Assert.Equal("Level", pages.buildingLevel.text);
		Assert.Equal("Sirena", pages.hero.GetComponent<UIButtonQuickMatchHero>().heroID.ToString());
		Assert.Equal(new bool[] { true, true, false }, new bool[] { pages.slots[0].active, pages.slots[1].active, pages.slots[2].active });
		Assert.Equal("Archer", Utilities.FindComponent<UISprite>(pages.slots[1].transform, "Illustration").spriteName);

		// Disconnected: the start request reaches no peer, so the match never loads.
		pages.quickMatch.SendMessage("OnStart");
		Assert.False(pages.start.active);
		Host.Step(5);
		Assert.Equal("Boot", Application.loadedLevelName);
		// Start stays hidden while the page refreshes, so one player cannot press it twice.
		Assert.False(pages.start.active);

		// The profile reads the player's own name; no peer sends the records.
		pages.title.SendMessage("OnProfile");
		Assert.True(pages.arena.isActive);
		Assert.Equal("Tester", pages.arena.nickname);
		// The profile fills the nickname itself, while the win count stays null because records
		// come only from a peer.
		Assert.Null(pages.arena.wincount);
	}

	[Fact]
	public void M29_Raid()
	{
		Boot(CustomBuild.BuildConfigType.Default, CampaignScene.Fill);
		bool missionBuilt = false;
		Host.RegisterScene("UI Loading", Scenes.Loading);
		Host.RegisterScene("Stage 7", () => missionBuilt = true);
		HQ hq = HQ.instance;
		// The collection owns two heroes; M29 picks the second from the list.
		hq.collectionPlayerData.AddHeroData(HeroID.DragonKnight);
		hq.collectionPlayerData.AddHeroData(HeroID.Sirena);

		RaidPages pages = new RaidPages();

		pages.raid.Show(UIPageRoot.ActivateOption.ShowOnly);
		// Showing the raid page switches HQ to raid mode.
		Assert.Equal(GameMode.Raid, hq.gameMode);
		// Activating the treasure-hunt button and asking for placement fills the popup with that
		// raid's name and portrait.
		pages.treasureHunt.SendMessage("OnActivate", true);
		pages.raid.SendMessage("OnSelectPlacement");
		Assert.Equal("TreasureHunt_Raid", Utilities.FindComponent<UILabel>(pages.placement.transform, "Label - Name").text);
		Assert.Equal("raid_treasure", pages.portrait.spriteName);
		// No hero placed yet: no start.
		Assert.False(pages.start.active);

		// Opening the hero list, activating Sirena's card, confirming and hiding the list places
		// the hero. One frame later the start button appears.
		pages.heroButton.SendMessage("OnClick");
		Utilities.Find(pages.heroGrid.transform, "Hero 01 - Sirena").SendMessage("OnActivate", true);
		pages.heroes.SendMessage("OnOK");
		pages.heroes.Show(UIPageRoot.ActivateOption.Hide);
		Host.Frame();
		Assert.True(pages.start.active);
		Assert.Equal(HeroID.Sirena, hq.raidPlayerPlacement.GetHero(Placement.CampType.HQ).ID);

		// Starting loads the loading scene, which shows the treasure-hunt layout with the chosen
		// hero. Ten frames later the raid scene is built.
		pages.placement.SendMessage("OnStart");
		Host.Frame();
		Assert.Equal("UI Loading", Application.loadedLevelName);
		Assert.Equal("Sirena", Utilities.FindComponent<UISprite>(Utilities.Find(GameObject.Find("_UI Loading").transform, "Treasure Hunt"), "Hero").spriteName);
		Host.Step(10);
		Assert.True(missionBuilt);
	}

	[Fact]
	public void M30_Challenge()
	{
		Boot(CustomBuild.BuildConfigType.Default, CampaignScene.Fill);
		bool missionBuilt = false;
		Host.RegisterScene("UI Loading", Scenes.Loading);
		Host.RegisterScene("Challenge 1", () => missionBuilt = true);
		HQ hq = HQ.instance;
		PlayerData collection = hq.collectionPlayerData;
		BuildingData inn = new BuildingData(BuildingID.RoninInn);
		// A level-5 inn, holding the turret and five minions placed in slots 0 to 4.
		inn.level = 5;
		collection.AddBuildingData(inn);
		collection.placement.SetBuilding(Placement.CampType.HQ, inn);
		collection.placement.SetHero(Placement.CampType.HQ, collection.AddHeroData(HeroID.Sirena));
		collection.placement.SetTurret(collection.AddTurretData(TurretID.StandardTurret));
		for (int i = 0; i < 5; i++)
			collection.placement.SetMinion(Placement.CampType.HQ, i, collection.AddMinionData(new MinionData(MinionID.SteelKnight)));
		hq.challengeInfo.clearCount = 2;
		// 3725 seconds is 1 hour, 2 minutes and 5 seconds (3600 + 120 + 5), shown as "1 : 02 :
		// 05".
		hq.challengeInfo.totalPlaySeconds = 3725;

		ChallengePages pages = new ChallengePages();

		// Two stages cleared, an hour in: the enemy is the third challenge's hero.
		pages.page.Show(UIPageRoot.ActivateOption.ShowOnly);
		Assert.Equal(GameMode.Challenge, hq.gameMode);
		Assert.Equal("1 : 02 : 05", pages.time.text);
		Assert.True(pages.giveUp.active);
		Assert.Equal(new float[] { 1f, 1f, 0f }, new float[] { pages.cleared[0].alpha, pages.cleared[1].alpha, pages.cleared[2].alpha });
		// With two stages cleared, the enemy is the hero of challenge data index 2.
		Assert.Equal(hq.challengeInfo.challengeDatas[2].heroID, hq.enemyPlacement.GetHero(Placement.CampType.HQ).ID);

		// Given up: a fresh challenge from the first stage, the clock reset and saved.
		pages.page.SendMessage("OnConfirmGiveUp");
		pages.confirm.OnYes();
		Assert.Equal(0, hq.challengeInfo.clearCount);
		Assert.Equal("0 : 00 : 00", pages.time.text);
		Assert.Equal(0f, pages.cleared[0].alpha);
		Assert.Equal(0, PlayerPrefs.GetInt("challenge clear count", -1));

		// Five minions are too few to start; a sixth lets the first challenge mission load.
		Host.Frame();
		Assert.False(pages.start.active);
		pages.page.SendMessage("OnStart");
		Host.Frame();
		Assert.Equal("Boot", Application.loadedLevelName);
		// A sixth minion fills slot 5. After one frame start shows, and the first challenge's
		// scene loads.
		collection.placement.SetMinion(Placement.CampType.HQ, 5, collection.AddMinionData(new MinionData(MinionID.Archer)));
		Host.Frame();
		Assert.True(pages.start.active);
		pages.page.SendMessage("OnStart");
		Host.Step(10);
		Assert.True(missionBuilt);
		Assert.Equal("Challenge 1", Application.loadedLevelName);
	}

	[Fact]
	public void AStartedCampaignIsConfirmedBeforeStartingOver()
	{
		// A stored mission of 3 marks a campaign in progress before Boot reads it, so Continue is
		// shown.
		PlayerPrefs.SetInt("campaign current mission", 3);
		Boot(CustomBuild.BuildConfigType.Default, CampaignScene.Fill);
		NewCampaignPages pages = new NewCampaignPages();
		Transform continueButton = Utilities.Find(pages.title.transform, "02 - Continue");
		Assert.True(continueButton.gameObject.active);

		// With a campaign in progress, the title asks for confirmation first instead of opening
		// the clans.
		pages.title.SendMessage("OnStartCampaign");
		Assert.True(pages.confirmNew.isActive);
		Assert.False(pages.clans.isActive);
		Assert.Equal(3, HQ.instance.lastCampaignMission);

		// Confirmed: the campaign in progress is dropped and the clan choice opens; Continue goes away.
		pages.title.SendMessage("OnRestartCampaign");
		Host.Frame();
		Assert.True(pages.clans.isActive);
		Assert.Equal(-1, HQ.instance.lastCampaignMission);
		Assert.False(continueButton.gameObject.active);
	}

	/// <summary>
	/// Finds the camp's child under a loading-screen side, then the sprite with the given name
	/// beneath it.
	/// </summary>
	static UISprite Sprite(Transform side, string camp, string name)
	{
		return Utilities.FindComponent<UISprite>(Utilities.Find(side, camp), name);
	}
}
