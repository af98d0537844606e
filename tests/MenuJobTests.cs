// One test per out-of-battle job (M1, M6, M8-M16), through the game's own scripts on GameObjects as a scene would
// hold them. The scene content (pages, widgets, UIDatabase tables, prefabs) is supplied here: only what each job's
// code reads, named as the scripts look it up, inspector fields set before the objects wake.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuJobTests : GameTest
{
	readonly ServerFixture _server;

	public MenuJobTests(ServerFixture server) { _server = server; }

	// ---- scene content ----

	static GameObject Node(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static T Add<T>(GameObject parent, string name) where T : Component
	{
		return Node(parent, name).AddComponent<T>();
	}

	/// <summary>An inspector value, set as the scene file would set it (private serialized fields too).</summary>
	static void Wire(object target, string field, object value)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (f != null) { f.SetValue(target, value); return; }
		}
		throw new ArgumentException(field);
	}

	/// <summary>A prefab: an inactive object carrying the game's script, as an asset is.</summary>
	static T Prefab<T>(string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.active = false;
		return go.AddComponent<T>();
	}

	static readonly HeroID[] PlayableHeroes = { HeroID.DragonKnight, HeroID.Sirena, HeroID.ForestArcher, HeroID.Atlas, HeroID.Pele };
	static readonly HeroID[] EnemyHeroes = { HeroID.Griffin, HeroID.Dahlia, HeroID.OgreChamp, HeroID.Vagabond, HeroID.DrTerror };

	/// <summary>The UIDatabase tables the boot reads: heroes and clans with prefabs, enough for the challenge set.</summary>
	static void Tables(UIDatabase db)
	{
		foreach (HeroID id in PlayableHeroes)
		{
			UIDatabase.Hero hero = new UIDatabase.Hero(id);
			hero.state = UIDatabase.Hero.State.Playable;
			hero.prefab = Prefab<ClChamp>(id.ToString());
			hero.prefab.HPMax = 500 + (int)id;
			db._heroes.Add(hero);
		}
		foreach (HeroID id in EnemyHeroes)
		{
			UIDatabase.Hero hero = new UIDatabase.Hero(id);
			hero.prefab = Prefab<ClChamp>(id.ToString());
			db._heroes.Add(hero);
		}
		UIDatabase.Building castle = new UIDatabase.Building(BuildingID.EternianCastle);
		castle.prefab = Prefab<ClNexus>("EternianCastle");
		db._buildings.Add(castle);
		foreach (MinionID id in new MinionID[] { MinionID.SteelKnight, MinionID.Archer })
		{
			UIDatabase.Minion minion = new UIDatabase.Minion(id);
			minion.prefab = Prefab<ClMinion>(id.ToString());
			db._minions.Add(minion);
		}
		for (int i = 0; i < UIChallengeDatabase.MAX_CHALLENGE; i++)
			db._clans.Add(new UIDatabase.Clan((ClanID)i));
	}

	static UIDatabase.Item Item(ItemID id, Currency currency, int price, int charge = 1)
	{
		UIDatabase.Item item = new UIDatabase.Item(id);
		UIDatabase.Price p = new UIDatabase.Price();
		p.currency = currency;
		p.value = price;
		item.buyPrices.Add(p);
		item.charge = charge;
		return item;
	}

	// ---- jobs ----

	[Fact]
	public void M1_Boot()
	{
		Environment.SetEnvironmentVariable("GAME_SERVER_ADDRESS", _server.Server.Prefix);
		Host.SetScreenSize(800, 480);
		PlayerPrefs.SetString("CEC nickname", "Booter");
		PlayerPrefs.SetInt("CEC CEL", 900);
		PlayerPrefs.SetInt("CEC CELKey", 1000);
		PlayerPrefs.SetInt("CEC CELVerify", 1500);     // not key + CEL: the stored currency was edited

		Boot(CustomBuild.BuildConfigType.SK_Light, Tables);
		HQ hq = HQ.instance;

		Assert.Equal("SK_Light", CustomBuild.instance.buildConfigName);
		Assert.Equal(StoreID.TStoreLight, CustomBuild.instance.storeID);
		Assert.Equal(_server.Server.Prefix, CustomBuild.instance.webServerAddressPrefix);
		Assert.NotNull(CustomBuild.instance.GetComponent<CmBillingAndroidDemo>());
		Assert.Equal("Booter", hq.nickname);
		Assert.Equal(0, hq.CEL);                          // HackCheck zeroed the edited CEL
		Assert.False(hq.HackCheck());
		Assert.Equal(32, PlayerPrefs.GetString("net guid", "").Length);   // first run saved at once

		// First run: a challenge set drawn from the tables, player heroes on even slots, enemies on odd.
		Assert.Equal(UIChallengeDatabase.MAX_CHALLENGE, hq.challengeInfo.challengeDatas.Count);
		for (int i = 0; i < UIChallengeDatabase.MAX_CHALLENGE; i++)
			Assert.Contains(hq.challengeInfo.challengeDatas[i].heroID, i % 2 == 0 ? PlayableHeroes : EnemyHeroes);
		Assert.Equal(MinionID.Archer, hq.challengeInfo.challengeDatas[3].minionIDs[5]);

		// The screen size is cached by an Invoke three seconds after waking.
		Host.Step(60);
		Assert.Equal(0, hq.screenWidth);
		Host.Step(31);
		Assert.Equal(800, hq.screenWidth);
		Assert.Equal(480, hq.screenHeight);
	}

	[Fact]
	public void M8_SaveLoadIntegrityCheckReset()
	{
		Boot(CustomBuild.BuildConfigType.Default, Tables);
		HQ hq = HQ.instance;
		PlayerData saved = hq.collectionPlayerData;
		saved.gold = 1234;
		saved.AddClanData(ClanID.Pirates);
		saved.AddClanData(ClanID.Spartans);
		saved.AddBuildingData(new BuildingData(BuildingID.Schooner));
		saved.AddBuildingData(new BuildingData(BuildingID.EternianCastle));
		saved.AddHeroData(HeroID.DragonKnight);
		saved.AddHeroData(HeroID.Sirena);
		saved.AddMinionData(new MinionData(MinionID.SteelKnight));
		ItemData potion = new ItemData(ItemID.HealthPotion);
		potion.amount = 3;
		saved.inventory.AddItem(potion);
		hq.CEL = 300;
		hq.Save();

		// A restart loads it all back through HQ.Load.
		Host.ResetWorld();
		Boot(CustomBuild.BuildConfigType.Default, Tables);
		hq = HQ.instance;
		PlayerData loaded = hq.collectionPlayerData;
		Assert.Equal(300, hq.CEL);
		Assert.Equal(1234, loaded.gold);
		Assert.NotNull(loaded.GetClanData(ClanID.Pirates));
		Assert.NotNull(loaded.GetClanData(ClanID.Spartans));
		Assert.NotNull(loaded.GetBuildingData(BuildingID.Schooner));
		Assert.NotNull(loaded.GetBuildingData(BuildingID.EternianCastle));
		Assert.True(loaded.HasHero(HeroID.DragonKnight) && loaded.HasHero(HeroID.Sirena));
		Assert.Single(loaded.GetMinionDatas(MinionID.SteelKnight));
		Assert.Equal(3, loaded.inventory.GetItem(ItemID.HealthPotion).amount);

		// Edited currency in the save is caught on load: CEL and gold zeroed, listeners told.
		int warned = 0;
		HQ.EventListener listener = delegate { warned++; };
		HQ.RegistEvent(HQ.EventType.IllegalInputDetected, listener);
		PlayerPrefs.SetInt("CEC CEL", 99999);
		hq.Load();
		HQ.RemoveEvent(HQ.EventType.IllegalInputDetected, listener);
		Assert.Equal(1, warned);
		Assert.Equal(0, hq.CEL);
		Assert.Equal(0, hq.collectionPlayerData.gold);

		// Reset from the setup page wipes the roster.
		hq.CEL = 50;
		Node(null, "Setup").AddComponent<UIPageSetup>().SendMessage("OnReset");
		Assert.Empty(hq.collectionPlayerData.GetClanDatas());
		Assert.False(hq.collectionPlayerData.HasHero(HeroID.DragonKnight));
		hq.Load();
		Assert.Empty(hq.collectionPlayerData.GetBuildingDatas());
		Assert.Equal(50, hq.CEL);                         // CEL survives a reset

		// FileHelper: an encrypted XML save of the game's data, and back.
		ChallengeData challenge = hq.challengeInfo.challengeDatas[1];
		Assert.True(FileHelper.SaveToXML("challenge.sav", typeof(ChallengeData), challenge, "a secret key"));
		Assert.DoesNotContain("<", File.ReadAllText(FileHelper.MakeFullPath("challenge.sav")));
		ChallengeData back = (ChallengeData)FileHelper.LoadFromXML("challenge.sav", typeof(ChallengeData), "a secret key");
		Assert.Equal(challenge.heroID, back.heroID);
		Assert.Equal(challenge.minionIDs, back.minionIDs);
		Assert.Null(FileHelper.LoadFromXML("missing.sav", typeof(ChallengeData), "a secret key"));
	}
	[Fact]
	public void M6_MainMenuAndPageNavigation()
	{
		Boot(CustomBuild.BuildConfigType.Default, Tables);
		HQ hq = HQ.instance;
		hq.nickname = "Menu";
		DateTime start = DateTime.Now.Date.AddDays(-30);
		hq.Trial_ver = true;
		hq.Trial_year = start.Year;
		hq.Trial_month = start.Month;
		hq.Trial_day = start.Day;
		hq.Trial_howmanyday = 10;                        // ended twenty days ago

		GameObject pages = Node(null, "Main Pages");
		pages.active = false;
		UIPageRoot root = pages.AddComponent<UIPageRoot>();
		UIPage dummy = Add<UIPage>(pages, "Main Dummy");
		UIPage ranking = Add<UIPage>(pages, "Ranking");
		UIPageWarning warning = Add<UIPageWarning>(pages, "Warning");
		Add<UILabel>(Node(warning.gameObject, "Title"), "Label");
		UILabel message = Add<UILabel>(warning.gameObject, "Label - Message");
		GameObject close = Node(warning.gameObject, "Button - Close");
		UIPage iphone = Add<UIPage>(pages, "Device iPhone");
		UIPage notice = Add<UIPage>(pages, "Setup Notice");
		pages.active = true;

		GameObject menu = Node(null, "_UI Main Menu");
		menu.active = false;
		UILabel player = Add<UILabel>(Node(menu, "Buttons 00 - System"), "Player");
		foreach (string name in new string[] { "Main Menu Camera", "Buttons 01 - Campaign", "Buttons 02 - Main", "Buttons 03 - Collection", "Buttons 04 - Multiplay" })
			Node(menu, name);
		UIMain main = menu.AddComponent<UIMain>();
		Wire(main, "_warning", warning);
		Wire(main, "_device_iphone", iphone);
		Wire(main, "_uipagesetupnotic", notice);
		menu.active = true;

		// The expired trial shows its warning with no way to close it.
		Assert.Equal("Menu", player.text);
		Assert.Equal("End_Trial_ver", message.text);
		Assert.False(close.active);

		// A button pushes the ranking page over the main page; its back button pops it again.
		UIButtonPage open = Add<UIButtonPage>(menu, "Button - Ranking");
		open._page = ranking;
		open._activateOption = UIPageRoot.ActivateOption.ShowPopup;
		open.SendMessage("OnClick");
		Assert.True(ranking.isActive);
		Assert.Equal(new Vector3(0, 0, -10), ranking.transform.localPosition);
		Assert.Equal(Vector3.zero, dummy.transform.localPosition);
		root.ShowPage("Rankings", UIPageRoot.ActivateOption.ShowOnly);   // no such page: ignored
		Assert.Equal(new Vector3(0, 0, -10), ranking.transform.localPosition);
		UIButtonPage back = Add<UIButtonPage>(ranking.gameObject, "Button - Back");
		back._activateOption = UIPageRoot.ActivateOption.Hide;
		back.SendMessage("OnClick");
		Assert.Equal(1000f, ranking.transform.localPosition.z);
		Assert.Equal(Vector3.zero, dummy.transform.localPosition);

		// The low-graphics answer runs as a coroutine: the quality changes a frame later, then it is saved.
		main.OnYes_foriPhone();
		Assert.Equal(1f, hq.graphic);
		Assert.True(notice.gameObject.active);
		Host.Frame();
		Assert.Equal(0f, hq.graphic);
		Assert.Equal(QualityLevel.Fastest, QualitySettings.currentLevel);
		Assert.Equal(0f, PlayerPrefs.GetFloat("CEC graphic", 1f));
		Assert.False(notice.gameObject.active);
		Assert.False(SettingsMan.Instance.bDrawMinionEffects);
	}

	[Fact]
	public void LogoPageShowsItsNextPageWhenItsFadeCompletes()
	{
		Boot(CustomBuild.BuildConfigType.Default, Tables);
		GameObject pages = Node(null, "Splash");
		pages.active = false;
		pages.AddComponent<UIPageRoot>();
		UIPageLogo logo = Add<UIPageLogo>(pages, "Company");
		UISprite art = Add<UISprite>(Node(logo.gameObject, "Child"), "Logo");
		UIPage next = Add<UIPage>(pages, "Next");
		Wire(logo, "_nextPage", next);
		pages.active = true;

		Host.Step(15);                                   // half-way through the one-second fade in
		Assert.InRange(art.alpha, 0.3f, 0.7f);
		Host.Step(30);                                   // faded in, held for a second
		Assert.Equal(1f, art.alpha);
		Assert.Equal(1000f, next.transform.localPosition.z);
		Host.Step(60);                                   // faded out: the next page shows alone
		Assert.Equal(0f, art.alpha);
		Assert.Equal(Vector3.zero, next.transform.localPosition);
		Assert.Equal(1000f, logo.transform.localPosition.z);
	}
}
