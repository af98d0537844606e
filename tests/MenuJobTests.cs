// One test per out-of-battle job (M1, M6, M8-M16), through the game's own scripts on GameObjects as a scene would
// hold them. The scene content (pages, widgets, UIDatabase tables, prefabs) is supplied here: only what each job's
// code reads, named as the scripts look it up, inspector fields set before the objects wake.
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test boots the persistent managers through GameTest.Boot, builds only the page objects a
/// job's scripts look up by name, and drives them with SendMessage the way NGUI delivers clicks and
/// drags. It then checks both the live state on HQ and what a fresh PlayerData("Collection").Load()
/// reads back from PlayerPrefs. Because the base class joins the "Game" collection, xUnit hands the
/// constructor that collection's ServerFixture.
/// </summary>
public class MenuJobTests : GameTest
{
	/// <summary>
	/// This is the collection-wide game-server host. M1 and M11 set GAME_SERVER_ADDRESS to its
	/// Prefix before booting, and base.Dispose clears that variable again.
	/// </summary>
	readonly ServerFixture _server;

	public MenuJobTests(ServerFixture server) { _server = server; }

	public override void Dispose()
	{
		// UseLanguage points the resources folder inside the per-test PlayerPrefs folder, which
		// base.Dispose deletes. Clearing it first keeps the next test from looking up text assets
		// in a folder that no longer exists.
		Host.ResourcesFolder = null;
		base.Dispose();
	}

	/// <summary>Switches to a language whose text asset ("KEY = value" lines) this test writes into its resources.</summary>
	static void UseLanguage(string language, params string[] lines)
	{
		// The folder sits under this test's PlayerPrefs folder, so the recursive delete in
		// GameTest.Dispose removes it too. For example, UseLanguage("English", "Price_Gold = {0}
		// gold") writes a one-line English.txt there.
		string resources = Path.Combine(Host.PlayerPrefsFolder, "Resources");
		Directory.CreateDirectory(resources);
		File.WriteAllLines(Path.Combine(resources, language + ".txt"), lines);
		Host.ResourcesFolder = resources;
		// The language is set last, after the file is written and the folder registered. M13
		// expects a label on an already open page to change at once, so the asset has to be
		// readable by the time this assignment is made.
		Localization.instance.currentLanguage = language;
	}

	// ---- scene content ----

	static T Add<T>(GameObject parent, string name) where T : Component
	{
		// This creates a named child (a root object when parent is null) and attaches T. Any
		// UISprite also gets the shared atlas, so its sprite lookups have an atlas to search.
		T c = Child(parent, name).AddComponent<T>();
		UISprite sprite = c as UISprite;
		if (sprite != null) sprite.atlas = Atlas;
		return c;
	}

	/// <summary>
	/// The atlas is static, so it outlives a single test. The getter rebuilds it whenever it
	/// compares equal to null, which for a UnityEngine.Object also covers one that has been
	/// destroyed.
	/// </summary>
	static UIAtlas s_Atlas;

	/// <summary>The scene's atlas, holding only the fallback sprites the scripts name.</summary>
	static UIAtlas Atlas
	{
		get
		{
			if (s_Atlas == null)
			{
				GameObject go = new GameObject("Atlas");
				// DontDestroyOnLoad keeps the atlas through Application.LoadLevel, such as the
				// "Boot" scene load every test makes.
				UnityEngine.Object.DontDestroyOnLoad(go);
				s_Atlas = go.AddComponent<UIAtlas>();
				// Only these two sprite names exist in the atlas, so any other name a script asks
				// for finds no sprite.
				foreach (string name in new string[] { "no_icon", "no_illustrations" })
				{
					UIAtlas.Sprite sprite = new UIAtlas.Sprite();
					sprite.name = name;
					s_Atlas.spriteList.Add(sprite);
				}
			}
			return s_Atlas;
		}
	}

	/// <summary>
	/// The item gets a single buy price in the given currency. Charge defaults to 1. For example,
	/// M9's Gold_Pack_1 is Item(..., Currency.CEL, 50, 1000): buying it takes 50 CEL (60 to 10) and
	/// adds 1000 gold (200 to 1200).
	/// </summary>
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

	/// <summary>The shop's pages: the item description with its buttons, and the popups it shows.</summary>
	sealed class Store
	{
		public UIStoreDescription desc;
		public UIItemDesc itemDesc;
		/// <summary>
		/// The shop writes each formatted price into price. With "Price_Gold = {0} gold" a 300-gold
		/// sword reads "300 gold", and an item the shop won't buy reads "Unavailable". warningText
		/// and successText are the popups' message labels the tests compare against text keys.
		/// </summary>
		public UILabel price, warningText, successText;
		public UIPageWarningAndStore warning;
		public UIPageBuySuccess success;
		public UIPageBuyConfirm confirm;
		public UIPageInputEditor editor;
		public UIInventory inventory;
		/// <summary>
		/// These are plain objects with no script. Tests read their active flag to see which action
		/// the description currently offers: buy for a store item, sale for an owned one.
		/// </summary>
		public GameObject buyButton, saleButton;
	}

	/// <summary>
	/// This builds the warning popup with its message label and yes/no/close buttons, named as its
	/// script finds them. The label is handed back through out so callers can read refusal keys
	/// such as "Store_Buy_Failed_not_enough_Gold". The shop and the enhancement page both use it.
	/// </summary>
	static UIPageWarningAndStore WarningAndStore(GameObject pages, out UILabel message)
	{
		UIPageWarningAndStore warning = Add<UIPageWarningAndStore>(pages, "Warning And Store");
		message = Add<UILabel>(warning.gameObject, "Label - Message");
		warning._yes = Add<UIButtonPressedButton>(warning.gameObject, "Button - Yes");
		warning._no = Add<UIButtonPressedButton>(warning.gameObject, "Button - No");
		warning._close = Add<UIButtonPressedButton>(warning.gameObject, "Button - Close");
		return warning;
	}

	/// <summary>An item description panel with the widgets UIItemDesc fills.</summary>
	static UIItemDesc ItemDesc(GameObject parent, string name)
	{
		UIItemDesc desc = Add<UIItemDesc>(parent, name);
		foreach (string sprite in new string[] { "Icon", "Icon - Hero", "Enchantment" })
			Add<UISprite>(desc.gameObject, sprite);
		foreach (string label in new string[] { "Label - Name", "Label - Desc", "Label - Amount" })
			Add<UILabel>(desc.gameObject, label);
		// The hero-info button is kept on a public field. M10 reads its active flag to see that a
		// hero item offers its details.
		desc._hero_info = Add<UIButtonMessage>(desc.gameObject, "Button - Hero Info");
		return desc;
	}

	static Store BuildStore()
	{
		// The store is built under an inactive root, so no script under it wakes until every page,
		// label and wired field is in place. The root is switched on near the end.
		Store s = new Store();
		GameObject pages = Child(null, "Shop Pages");
		pages.active = false;
		pages.AddComponent<UIPageRoot>();
		Add<UIPage>(pages, "Main");
		GameObject shop = Add<UIPage>(pages, "Shop").gameObject;
		s.warning = WarningAndStore(pages, out s.warningText);
		s.success = Add<UIPageBuySuccess>(pages, "Buy Success");
		s.successText = Add<UILabel>(s.success.gameObject, "Label - Message");
		s.confirm = Add<UIPageBuyConfirm>(pages, "Buy Confirm");
		Add<UILabel>(s.confirm.gameObject, "Label - Message");
		s.editor = Add<UIPageInputEditor>(pages, "Input Editor");
		foreach (string label in new string[] { "Label - Hundred", "Label - Decimal", "Label - Final" })
			Add<UILabel>(s.editor.gameObject, label);

		// The description's widgets are created under "Store Item Desc" before UIStoreDescription
		// is added to that object, so its lookups by child name find them.
		GameObject d = Child(shop, "Store Item Desc");
		s.itemDesc = ItemDesc(d, "Desc");
		s.price = Add<UILabel>(d, "Label - Price");
		s.buyButton = Child(d, "Button - Buy");
		s.saleButton = Child(d, "Button - Sale");
		s.inventory = InventoryView<UIStoreInventorySlot>(shop, "Inventory", StoreSlotParts);
		s.desc = d.AddComponent<UIStoreDescription>();
		// Scenes.Wire fills a private serialized field by name, as the inspector would.
		// UIPageBuyConfirm's _storeDesc is public, so it is assigned directly below.
		Scenes.Wire(s.desc, "_warningPage", s.warning);
		Scenes.Wire(s.desc, "_buySuccessPage", s.success);
		Scenes.Wire(s.desc, "_buyConfirmPage", s.confirm);
		Scenes.Wire(s.desc, "_inputEditor", s.editor);
		Scenes.Wire(s.desc, "_inventory", s.inventory);
		s.confirm._storeDesc = s.desc;
		// Activating the root wakes every object under it in one go, with all references already
		// set.
		pages.active = true;
		// The view points at HQ's live player inventory, so its slots follow PlayerData.
		// StoreSlotAt then finds a slot by the place number that inventory.AddItem returned.
		s.inventory.inventory = HQ.instance.playerData.inventory;   // as the shop page does when it opens
		return s;
	}

	static T Slot<T>(GameObject parent, string name) where T : UIInventorySlot
	{
		// The slot's icon and amount label are made before the slot script is added, so that
		// script finds them by name.
		GameObject go = Child(parent, name);
		Add<UISprite>(go, "Icon");
		Add<UILabel>(go, "Label - Amount");
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Store slots need a highlight sprite and a UIBlink on top of the plain slot parts. This is
	/// passed as the template's maker, so every slot copied from the template carries them.
	/// </summary>
	static void StoreSlotParts(UIStoreInventorySlot slot)
	{
		Add<UISprite>(slot.gameObject, "hightlight");
		slot._blink = Add<UIBlink>(slot.gameObject, "Blink");
	}

	static UIStoreInventorySlot StoreSlotAt(Store store, int slot)
	{
		return StoreSlotAt(store.inventory, slot);
	}

	static UIStoreInventorySlot StoreSlotAt(UIInventory inventory, int slot)
	{
		// This is a linear search over the view's slots for the one whose slot index equals the
		// inventory place. It returns null when none matches, and the cast assumes the view was
		// built with store slots.
		foreach (UIInventorySlot s in inventory._slots)
			if (s.slot == slot) return (UIStoreInventorySlot)s;
		return null;
	}

	static void ClickStoreItem(Store store, UIDatabase.Item item)
	{
		// Each call makes a new store-item button outside any page and wires it to this store's
		// description. Init and OnClick then make the description show that item, just as a click
		// in the shop list would.
		UIStoreItem button = Add<UIStoreItem>(null, "Store Item " + item.ID);
		Scenes.Wire(button, "_storeDescription", store.desc);
		button.Init(item, 0);
		button.SendMessage("OnClick");
	}

	/// <summary>An inventory view whose slot template (made by the given maker) sits beside its grid.</summary>
	static UIInventory InventoryView<T>(GameObject parent, string name, Action<T> extra = null) where T : UIInventorySlot
	{
		// The grid and the slot template sit side by side under one object, and UIInventory is
		// added after both so _template can point at the template. M15 relies on the view filling
		// the grid with one copy per inventory place.
		GameObject go = Child(parent, name);
		Add<UIGrid>(go, "Grid");
		T template = Slot<T>(go, "Slot Template");
		if (extra != null) extra(template);
		UIInventory view = go.AddComponent<UIInventory>();
		Scenes.Wire(view, "_template", template);
		return view;
	}

	static UIHeroStats Stats(GameObject parent)
	{
		// This makes seven stat rows, each with based and added labels and a progress bar.
		// StatLabel reads a row's "Label - Based", for example "534" for a prefab whose HPMax is
		// 534.
		UIHeroStats stats = Add<UIHeroStats>(parent, "Stats");
		foreach (string row in new string[] { "HP", "Mana", "Attack Damage", "Ability Power", "Attack Speed", "Armor", "Magic Resist" })
		{
			GameObject r = Child(stats.gameObject, row);
			Add<UILabel>(r, "Label - Based");
			Add<UILabel>(r, "Label - Added");
			Add<UISlider>(r, "Progress Bar");
		}
		return stats;
	}

	static UILabel StatLabel(Component page, string row)
	{
		// The row is looked up under the page first and its "Label - Based" second, so the same
		// row name resolves separately on the info page and the equipment page.
		return Utilities.FindComponent<UILabel>(Utilities.Find(page.transform, row), "Label - Based");
	}

	/// <summary>The heroes pages: the owned-hero list with its card template, hero details, skills and equipment.</summary>
	sealed class HeroPages
	{
		public UIPageRoot root;
		public UIPageHeroes list;
		public UIPageHeroInformations info;
		public UIPageSkillInformations skillInfo;
		public UIPageHeroEquipments equip;
		public UILabel infoName, equipName;
		public UISkills skills;
		/// <summary>
		/// The list's grid holds one card per owned hero. Cards are named by place and hero: "00 -
		/// DragonKnight", then "01 - Sirena" for the second hero added.
		/// </summary>
		public GameObject grid;
	}

	static HeroPages BuildHeroPages()
	{
		HeroPages h = new HeroPages();
		GameObject pages = Child(null, "Hero Pages");
		// As with the store, the root stays inactive until the card template and every wired
		// reference exist.
		pages.active = false;
		h.root = pages.AddComponent<UIPageRoot>();
		Add<UIPage>(pages, "Main");
		h.list = Add<UIPageHeroes>(pages, "Heroes");
		Add<UIDraggablePanel>(h.list.gameObject, "Heroes Root");
		h.grid = Add<UIGrid>(h.list.gameObject, "Grid").gameObject;

		h.skillInfo = Add<UIPageSkillInformations>(pages, "Skill Informations");
		foreach (string label in new string[] { "Label - Title", "Label - Name", "Label - Desc" })
			Add<UILabel>(h.skillInfo.gameObject, label);
		Add<UISprite>(h.skillInfo.gameObject, "Icon");

		h.info = Add<UIPageHeroInformations>(pages, "Hero Informations");
		h.infoName = Add<UILabel>(h.info.gameObject, "Label - Name");
		Add<UISprite>(h.info.gameObject, "Illustration");
		Add<UILabel>(h.info.gameObject, "Label - Desc");
		Stats(h.info.gameObject);
		GameObject skills = Child(h.info.gameObject, "Skills");
		Add<UISprite>(skills, "Attribute");
		Add<UISprite>(skills, "Skill_1");
		h.skills = skills.AddComponent<UISkills>();
		// The skill icons open this page. M13 later sees it at z -20, nearer than the hero details
		// at -10.
		h.skills._skillInformationsPage = h.skillInfo;
		Add<UIDraggablePanel>(h.info.gameObject, "Text");
		InventoryView<UIInventorySlot>(h.info.gameObject, "Hero Inventory");

		h.equip = Add<UIPageHeroEquipments>(pages, "Hero Equipments");
		h.equipName = Add<UILabel>(h.equip.gameObject, "Label - Name");
		Add<UISprite>(h.equip.gameObject, "Illustration");
		Stats(h.equip.gameObject);
		// The equipment views' slots get SphereColliders because DragTo reports a drop through the
		// target's Collider. The information page's view gets none, since nothing is dropped
		// there.
		InventoryView<UIInventorySlot>(h.equip.gameObject, "Hero Inventory", slot => slot.gameObject.AddComponent<SphereCollider>());
		InventoryView<UIInventorySlot>(h.equip.gameObject, "Inventory", slot => slot.gameObject.AddComponent<SphereCollider>());
		Scenes.Wire(h.equip, "_Dismiss_Button", Add<UIButtonPressedButton>(h.equip.gameObject, "Button - Dismiss"));
		h.equip._heroInformationsPage = h.info;
		h.equip._heroPage = h.list;

		// The hero card template the list copies.
		GameObject card = Child(null, "Hero Card");
		Add<UISprite>(card, "Illustration");
		Child(card, "Button - Informations");
		Child(card, "Button - Equipments");
		InventoryView<UIInventorySlot>(card, "Inventory");
		UIHero hero = card.AddComponent<UIHero>();
		Scenes.Wire(hero, "_heroInformationsPage", h.info);
		Scenes.Wire(hero, "_heroEquipmentsPage", h.equip);
		Scenes.Wire(h.list, "_template", hero);
		pages.active = true;
		return h;
	}

	static UIHero Card(HeroPages h, string name)
	{
		// This looks the card up by its grid name and returns null when no card has that name, for
		// example after the hero was sold.
		Transform card = h.grid.transform.Find(name);
		return card != null ? card.GetComponent<UIHero>() : null;
	}

	static UIInventorySlot SlotOf(Component page, string view, int slot)
	{
		// Null entries in the view's slot list are skipped. The method returns null when no slot
		// has that index.
		foreach (UIInventorySlot s in Utilities.FindComponent<UIInventory>(page.transform, view)._slots)
			if (s != null && s.slot == slot) return s;
		return null;
	}

	// ---- jobs ----

	[Fact]
	public void M1_Boot()
	{
		Environment.SetEnvironmentVariable("GAME_SERVER_ADDRESS", _server.Server.Prefix);
		// The 800x480 size is read back only after HQ's delayed screen-size caching runs, at the
		// end of this test.
		Host.SetScreenSize(800, 480);
		PlayerPrefs.SetString("CEC nickname", "Booter");
		PlayerPrefs.SetFloat("CEC volume", 0.4f);
		PlayerPrefs.SetString("CEC language", "English");
		PlayerPrefs.SetInt("CEC CEL", 900);
		PlayerPrefs.SetInt("CEC CELKey", 1000);
		PlayerPrefs.SetInt("CEC CELVerify", 1500);     // not key + CEL: the stored currency was edited

		// The SK_Light build decides the config name, the store ID and the billing component
		// checked below. Its web server prefix comes from the GAME_SERVER_ADDRESS set above.
		Boot(CustomBuild.BuildConfigType.SK_Light);
		HQ hq = HQ.instance;

		Assert.Equal("SK_Light", CustomBuild.instance.buildConfigName);
		Assert.Equal(StoreID.TStoreLight, CustomBuild.instance.storeID);
		Assert.Equal(_server.Server.Prefix, CustomBuild.instance.webServerAddressPrefix);
		Assert.NotNull(CustomBuild.instance.GetComponent<CmBillingAndroidDemo>());
		Assert.Equal("Booter", hq.nickname);
		Assert.Equal(0.4f, SoundManager.Instance().volumeBGM);    // the settings reach the managers
		Assert.Equal("English", Localization.instance.currentLanguage);
		Assert.Equal(0, hq.CEL);                          // HackCheck zeroed the edited CEL
		Assert.False(hq.HackCheck());
		Assert.Equal(32, PlayerPrefs.GetString("net guid", "").Length);   // first run saved at once

		// First run: a challenge set drawn from the tables, player heroes on even slots, enemies on odd.
		Assert.Equal(UIChallengeDatabase.MAX_CHALLENGE, hq.challengeInfo.challengeDatas.Count);
		// Even challenge slots must hold a playable hero and odd ones an enemy hero. Slot 3, for
		// example, is checked against the enemy list.
		for (int i = 0; i < UIChallengeDatabase.MAX_CHALLENGE; i++)
			Assert.Contains(hq.challengeInfo.challengeDatas[i].heroID, hq.database.GetHeroIDs(i % 2 == 0 ? UIDatabase.Hero.State.Playable : UIDatabase.Hero.State.Enemy));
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
		Boot(CustomBuild.BuildConfigType.Default);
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
		// Save writes CEL and the collection data to PlayerPrefs. The restart below reads them
		// back from the same per-test folder, which ResetWorld leaves in place.
		hq.Save();

		// A restart loads it all back through HQ.Load.
		Host.ResetWorld();
		Boot(CustomBuild.BuildConfigType.Default);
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
		// CEL is written without changing the matching verify entry, so the stored pair no longer
		// agrees.
		PlayerPrefs.SetInt("CEC CEL", 99999);
		hq.Load();
		// The event registry is static, so the listener is removed at once. Otherwise later loads
		// in this process would keep raising the counter.
		HQ.RemoveEvent(HQ.EventType.IllegalInputDetected, listener);
		Assert.Equal(1, warned);
		Assert.Equal(0, hq.CEL);
		Assert.Equal(0, hq.collectionPlayerData.gold);

		// Reset from the setup page wipes the roster.
		hq.CEL = 50;
		// The setup page is only a new object carrying UIPageSetup, and OnReset is sent to it the
		// way its button would send it.
		Child(null, "Setup").AddComponent<UIPageSetup>().SendMessage("OnReset");
		Assert.Empty(hq.collectionPlayerData.GetClanDatas());
		Assert.False(hq.collectionPlayerData.HasHero(HeroID.DragonKnight));
		// Loading again after the reset shows the reset was saved and not only applied in memory.
		hq.Load();
		Assert.Empty(hq.collectionPlayerData.GetBuildingDatas());
		Assert.Equal(50, hq.CEL);                         // CEL survives a reset

		// FileHelper: an encrypted XML save of the game's data, and back.
		ChallengeData challenge = hq.challengeInfo.challengeDatas[1];
		// The save is written with a key string. The next check finds no '<' in the file, so it is
		// not readable as plain XML.
		Assert.True(FileHelper.SaveToXML("challenge.sav", typeof(ChallengeData), challenge, "a secret key"));
		Assert.DoesNotContain("<", File.ReadAllText(FileHelper.MakeFullPath("challenge.sav")));
		ChallengeData back = (ChallengeData)FileHelper.LoadFromXML("challenge.sav", typeof(ChallengeData), "a secret key");
		Assert.Equal(challenge.heroID, back.heroID);
		Assert.Equal(challenge.minionIDs, back.minionIDs);
		// A file that does not exist loads as null, not as an exception.
		Assert.Null(FileHelper.LoadFromXML("missing.sav", typeof(ChallengeData), "a secret key"));
	}
	[Fact]
	public void M6_MainMenuAndPageNavigation()
	{
		Boot(CustomBuild.BuildConfigType.Default);
		HQ hq = HQ.instance;
		hq.nickname = "Menu";
		// The trial starts 30 days before today and lasts 10 days, so it ran out 20 days ago and
		// the menu must show the end-of-trial warning on waking.
		DateTime start = DateTime.Now.Date.AddDays(-30);
		hq.Trial_ver = true;
		hq.Trial_year = start.Year;
		hq.Trial_month = start.Month;
		hq.Trial_day = start.Day;
		hq.Trial_howmanyday = 10;                        // ended twenty days ago

		GameObject pages = Child(null, "Main Pages");
		pages.active = false;
		UIPageRoot root = pages.AddComponent<UIPageRoot>();
		UIPage dummy = Add<UIPage>(pages, "Main Dummy");
		UIPage ranking = Add<UIPage>(pages, "Ranking");
		UIPageWarning warning = Add<UIPageWarning>(pages, "Warning");
		Add<UILabel>(Child(warning.gameObject, "Title"), "Label");
		UILabel message = Add<UILabel>(warning.gameObject, "Label - Message");
		GameObject close = Child(warning.gameObject, "Button - Close");
		UIPage iphone = Add<UIPage>(pages, "Device iPhone");
		UIPage notice = Add<UIPage>(pages, "Setup Notice");
		pages.active = true;

		// The menu is built inactive and UIMain added last. Activating it runs UIMain's wake-up,
		// which fills the "Player" label from HQ.nickname and shows the trial warning.
		GameObject menu = Child(null, "_UI Main Menu");
		menu.active = false;
		UILabel player = Add<UILabel>(Child(menu, "Buttons 00 - System"), "Player");
		foreach (string name in new string[] { "Main Menu Camera", "Buttons 01 - Campaign", "Buttons 02 - Main", "Buttons 03 - Collection", "Buttons 04 - Multiplay" })
			Child(menu, name);
		UIMain main = menu.AddComponent<UIMain>();
		Scenes.Wire(main, "_warning", warning);
		Scenes.Wire(main, "_device_iphone", iphone);
		Scenes.Wire(main, "_uipagesetupnotic", notice);
		menu.active = true;

		// The expired trial shows its warning with no way to close it.
		Assert.Equal("Menu", player.text);
		Assert.Equal("End_Trial_ver", message.text);
		Assert.False(close.active);

		// A button pushes the ranking page over the main page; its back button pops it again.
		UIButtonPage open = Add<UIButtonPage>(menu, "Button - Ranking");
		open._page = ranking;
		// ShowPopup brings the page forward over the current one. The checks below find the
		// ranking page at z -10 while the dummy main page stays at the origin.
		open._activateOption = UIPageRoot.ActivateOption.ShowPopup;
		open.SendMessage("OnClick");
		Assert.True(ranking.isActive);
		Assert.Equal(new Vector3(0, 0, -10), ranking.transform.localPosition);
		Assert.Equal(Vector3.zero, dummy.transform.localPosition);
		root.ShowPage("Rankings", UIPageRoot.ActivateOption.ShowOnly);   // no such page: ignored
		Assert.Equal(new Vector3(0, 0, -10), ranking.transform.localPosition);
		UIButtonPage back = Add<UIButtonPage>(ranking.gameObject, "Button - Back");
		// The back button hides the page that holds it. Hidden pages are parked at z 1000, which
		// is why the ranking page's z is compared with 1000.
		back._activateOption = UIPageRoot.ActivateOption.Hide;
		back.SendMessage("OnClick");
		Assert.Equal(1000f, ranking.transform.localPosition.z);
		Assert.Equal(Vector3.zero, dummy.transform.localPosition);

		// The low-graphics answer runs as a coroutine: the quality changes a frame later, then it is saved.
		main.OnYes_foriPhone();
		// Right after the call the graphic setting is still 1 and the notice is showing. The
		// change lands after one frame, once the coroutine resumes.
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
		Boot(CustomBuild.BuildConfigType.Default, splash: false);
		GameObject pages = Child(null, "Splash");
		pages.active = false;
		pages.AddComponent<UIPageRoot>();
		// The logo page fades the sprite under its "Child" object. _nextPage is wired so that page
		// is shown when the fade ends.
		UIPageLogo logo = Add<UIPageLogo>(pages, "Company");
		UISprite art = Add<UISprite>(Child(logo.gameObject, "Child"), "Logo");
		UIPage next = Add<UIPage>(pages, "Next");
		Scenes.Wire(logo, "_nextPage", next);
		pages.active = true;

		Host.Step(15);                                   // half-way through the one-second fade in
		Assert.InRange(art.alpha, 0.3f, 0.7f);
		// 45 frames is one and a half seconds: the fade-in finished at one second and the hold
		// lasts until two, so the next page is still parked at 1000.
		Host.Step(30);                                   // faded in, held for a second
		Assert.Equal(1f, art.alpha);
		Assert.Equal(1000f, next.transform.localPosition.z);
		// After 105 frames (three and a half seconds) the fade-out is over. The next page has come
		// to the origin and the logo page is parked.
		Host.Step(60);                                   // faded out: the next page shows alone
		Assert.Equal(0f, art.alpha);
		Assert.Equal(Vector3.zero, next.transform.localPosition);
		Assert.Equal(1000f, logo.transform.localPosition.z);
	}
	[Fact]
	public void M9_BuyItemsWithGoldOrCel()
	{
		Boot(CustomBuild.BuildConfigType.Default, db =>
		{
			// The callback gets UIDatabase before the boot finishes. The base tables are filled
			// first, then the test's own priced items are appended.
			Scenes.Tables(db);
			db._items.Add(Item(ItemID.Sword, Currency.Gold, 300));
			db._items.Add(Item(ItemID.Gold_Pack_1, Currency.CEL, 50, 1000));
		});
		HQ hq = HQ.instance;
		hq.collectionPlayerData.gold = 500;
		hq.CEL = 60;
		// The language file holds both price formats, so the shop shows "300 gold" and the success
		// message fills in the same number.
		UseLanguage("English", "Price_Gold = {0} gold", "Item_Buy_Success_Message_Gold = Bought for {0} gold.");
		Store store = BuildStore();

		ClickStoreItem(store, hq.database.GetItem(ItemID.Sword));
		Assert.True(store.buyButton.active);
		Assert.Equal("300 gold", store.price.text);
		// The sword costs 300 of the 500 gold, leaving 200. The success popup comes forward to z
		// -10.
		store.desc.SendMessage("OnBuy");
		Assert.Equal(200, hq.collectionPlayerData.gold);
		Assert.Single(hq.collectionPlayerData.inventory.FindItems(ItemID.Sword));
		Assert.Equal(new Vector3(0, 0, -10), store.success.transform.localPosition);
		Assert.Equal("Bought for 300 gold.", store.successText.text);

		// A second sword costs more than is left: refused with a warning, nothing changes.
		store.desc.SendMessage("OnBuy");
		Assert.Equal("Store_Buy_Failed_not_enough_Gold", store.warningText.text);
		Assert.True(store.warning.isActive);
		Assert.Equal(200, hq.collectionPlayerData.gold);
		Assert.Single(hq.collectionPlayerData.inventory.FindItems(ItemID.Sword));

		// A gold pack bought with CEL.
		ClickStoreItem(store, hq.database.GetItem(ItemID.Gold_Pack_1));
		store.desc.SendMessage("OnBuy");
		Assert.Equal(10, hq.CEL);
		Assert.Equal(1200, hq.collectionPlayerData.gold);

		// Each purchase was saved.
		PlayerData saved = new PlayerData("Collection");
		saved.Load();
		Assert.Equal(1200, saved.gold);
		Assert.NotNull(saved.inventory.GetItem(ItemID.Sword));
		Assert.Equal(10, PlayerPrefs.GetInt("CEC CEL"));
	}

	[Fact]
	public void M10_BuyAHero()
	{
		Boot(CustomBuild.BuildConfigType.Default, db =>
		{
			Scenes.Tables(db);
			db._items.Add(Item(ItemID.Griffin, Currency.Gold, 800));
			db._items.Add(Item(ItemID.DragonKnight, Currency.CEL, 40));
		});
		HQ hq = HQ.instance;
		hq.collectionPlayerData.gold = 1000;
		hq.CEL = 100;
		// DragonKnight is already owned here so the second purchase hits the duplicate check.
		hq.collectionPlayerData.AddHeroData(HeroID.DragonKnight);
		Store store = BuildStore();

		ClickStoreItem(store, hq.database.GetItem(ItemID.Griffin));
		Assert.True(store.itemDesc._hero_info.gameObject.active);      // hero details offered
		// Griffin costs 800 of the 1000 gold, leaving 200. The database entry also turns Playable.
		store.desc.SendMessage("OnBuy");
		Assert.True(hq.collectionPlayerData.HasHero(HeroID.Griffin));
		Assert.Equal(UIDatabase.Hero.State.Playable, hq.database.GetHero(HeroID.Griffin).state);
		Assert.Equal(200, hq.collectionPlayerData.gold);
		Assert.Equal("Buy_Hero_Notice", store.warningText.text);

		// A hero already owned is refused and costs nothing.
		ClickStoreItem(store, hq.database.GetItem(ItemID.DragonKnight));
		store.desc.SendMessage("OnBuy");
		Assert.Equal("Duplicate_Hero", store.warningText.text);
		Assert.Equal(100, hq.CEL);
		// The refused purchase adds no hero: DragonKnight plus the bought Griffin makes two.
		Assert.Equal(2, hq.collectionPlayerData.GetHeroDatas().Length);
		PlayerData saved = new PlayerData("Collection");
		saved.Load();
		Assert.True(saved.HasHero(HeroID.Griffin));
	}

	[Fact]
	public void M11_BuyWithRealMoney()
	{
		Environment.SetEnvironmentVariable("GAME_SERVER_ADDRESS", _server.Server.Prefix);
		Boot(CustomBuild.BuildConfigType.SK_Light, db =>
		{
			Scenes.Tables(db);
			UIDatabase.Item pack = Item(ItemID.CEL_Pack_1, Currency.Cash, 1000, 100);
			pack.buyPrices[0].PID.AddRange(new string[] { "", "sk.cel.100" });   // indexed by StoreID
			db._items.Add(pack);
		});
		HQ hq = HQ.instance;
		hq.CEL = 20;
		hq.collectionPlayerData.gold = 70;
		Store store = BuildStore();

		ClickStoreItem(store, hq.database.GetItem(ItemID.CEL_Pack_1));
		store.desc.SendMessage("OnBuy");
		// A cash item does not buy at once. The confirm page comes forward first, and only its own
		// OnBuy goes on to billing.
		Assert.Equal(new Vector3(0, 0, -10), store.confirm.transform.localPosition);   // asks first
		store.confirm.SendMessage("OnBuy");                       // carrier billing answers: not paid
		// After the unpaid answer the confirm page is parked again and CEL stays at 20 and gold at
		// 70.
		Assert.Equal(1000f, store.confirm.transform.localPosition.z);
		Assert.Equal(20, hq.CEL);
		Assert.Equal(70, hq.collectionPlayerData.gold);
		Assert.Equal(1000f, store.success.transform.localPosition.z);   // no success shown
	}

	[Fact]
	public void M12_SellItemsAndHeroes()
	{
		Boot(CustomBuild.BuildConfigType.Default, db =>
		{
			Scenes.Tables(db);
			UIDatabase.Item sword = Item(ItemID.Sword, Currency.Gold, 300);
			// Sell prices are indexed by rank. Rank 1 sells for 100, and rank 2 for 200, which is
			// what the rank-2 sword below gets.
			sword.sellPrice = new int[] { 100, 200, 300, 400 };
			db._items.Add(sword);
			UIDatabase.Item potion = Item(ItemID.HealthPotion, Currency.Gold, 20);
			potion.sellCurrency = Currency.CEL;
			potion.sellPrice[0] = 10;
			db._items.Add(potion);
			UIDatabase.Item tome = Item(ItemID.Tome, Currency.Gold, 500);
			// isSale false marks the tome as an item the shop won't buy, which leads to the
			// "Unavailable" price below.
			tome.isSale = false;
			db._items.Add(tome);
			UIDatabase.Item hero = Item(ItemID.Sirena, Currency.Gold, 2000);
			hero.sellPrice[0] = 700;
			db._items.Add(hero);
		});
		HQ hq = HQ.instance;
		PlayerData player = hq.collectionPlayerData;
		player.gold = 5;
		ItemData sword2 = new ItemData(ItemID.Sword);
		sword2.rank = 2;
		int swordSlot = player.inventory.AddItem(sword2);
		ItemData potions = new ItemData(ItemID.HealthPotion);
		potions.amount = 5;
		int potionSlot = player.inventory.AddItem(potions);
		int tomeSlot = player.inventory.AddItem(new ItemData(ItemID.Tome));
		Store store = BuildStore();

		// A rank-2 sword sells at its rank's price, in gold.
		StoreSlotAt(store, swordSlot).SendMessage("OnClick");
		Assert.True(store.saleButton.active);
		store.desc.SendMessage("OnCheckSale");
		store.desc.SendMessage("OnSale");
		// 5 gold plus the rank-2 price of 200 gives 205, and the sword's place is emptied.
		Assert.Equal(205, player.gold);
		Assert.Null(player.inventory.GetItem(swordSlot));

		// Two of five potions, the amount picked in the input editor, sell for CEL.
		StoreSlotAt(store, potionSlot).SendMessage("OnClick");
		store.desc.SendMessage("OnCheckSale");
		// Three decreases bring the editor's amount down to 2 of the five potions. At 10 CEL each
		// that is the 20 CEL checked below, and 3 potions stay in their place.
		for (int i = 0; i < 3; i++) store.editor.SendMessage("OnDecrease1");
		store.editor.SendMessage("OnOK");
		store.desc.SendMessage("OnSale");
		Assert.Equal(20, hq.CEL);
		Assert.Equal(3, player.inventory.GetItem(potionSlot).amount);

		// An item the shop doesn't buy offers no sale.
		StoreSlotAt(store, tomeSlot).SendMessage("OnClick");
		Assert.False(store.saleButton.active);
		Assert.Equal("Unavailable", store.price.text);
		Assert.NotNull(player.inventory.GetItem(tomeSlot));

		// A hero is sold from its equipment page: gone from the roster and the list, its price credited.
		player.AddHeroData(HeroID.DragonKnight);
		player.AddHeroData(HeroID.Sirena);
		player.AddHeroData(HeroID.Atlas);
		HeroPages h = BuildHeroPages();
		h.root.ShowPage("Heroes", UIPageRoot.ActivateOption.ShowOnly);
		// Sirena was added second, so her card is "01 - Sirena". OnEquipment opens the equipment
		// page for her, and that page's OnSale sells her.
		Card(h, "01 - Sirena").SendMessage("OnEquipment");
		h.equip.SendMessage("OnSale");
		// A frame passes before the grid is counted, so card objects removed with Unity's
		// end-of-frame Destroy are gone by then.
		Host.Frame();
		// 205 gold plus Sirena's sell price of 700 gives 905. Atlas moves up to place 01 in the
		// rebuilt list.
		Assert.Equal(905, player.gold);
		Assert.False(player.HasHero(HeroID.Sirena));
		Assert.Equal(2, h.grid.transform.GetChildCount());
		Assert.NotNull(Card(h, "01 - Atlas"));

		PlayerData saved = new PlayerData("Collection");
		saved.Load();
		Assert.Equal(905, saved.gold);
		Assert.Null(saved.inventory.GetItem(ItemID.Sword));
		Assert.Equal(3, saved.inventory.GetItem(ItemID.HealthPotion).amount);
		Assert.False(saved.HasHero(HeroID.Sirena));
		Assert.True(saved.HasHero(HeroID.DragonKnight) && saved.HasHero(HeroID.Atlas));
	}
	[Fact]
	public void M13_HeroesDetailsAndSkills()
	{
		Boot(CustomBuild.BuildConfigType.Default);
		HQ hq = HQ.instance;
		hq.collectionPlayerData.AddHeroData(HeroID.DragonKnight);
		hq.collectionPlayerData.AddHeroData(HeroID.Sirena);
		hq.collectionPlayerData.AddHeroData(HeroID.Frosty);        // owned, but not in the tables (no prefab)
		// Setting the prefab's HPMax is what the information page shows in its HP row, as "534".
		hq.database.GetHero(HeroID.Sirena).prefab.HPMax = 534;
		HeroPages h = BuildHeroPages();

		h.root.ShowPage("Heroes", UIPageRoot.ActivateOption.ShowOnly);
		// All three owned heroes get a card, including Frosty, whose hero has no prefab.
		Assert.Equal(3, h.grid.transform.GetChildCount());
		Assert.NotNull(Card(h, "00 - DragonKnight"));
		Assert.NotNull(Card(h, "02 - Frosty"));

		Card(h, "01 - Sirena").SendMessage("OnInformation");
		Assert.Equal(new Vector3(0, 0, -10), h.info.transform.localPosition);
		Assert.Equal("Sirena", h.infoName.text);
		Assert.Equal("534", StatLabel(h.info, "HP").text);        // the prefab's HPMax

		// The language changes while the page is open: its OnLocalize renames the hero.
		UseLanguage("English", "Sirena = Sirena of the Deep");
		Assert.Equal("Sirena of the Deep", h.infoName.text);

		// A skill icon opens that skill's details.
		h.skills.SendMessage("ShowSkillInformations", Utilities.Find(h.skills.transform, "Skill_1").gameObject);
		Assert.Equal("Sirena_Skill_1_Name", Utilities.FindComponent<UILabel>(h.skillInfo.transform, "Label - Name").text);
		Assert.Equal(new Vector3(0, 0, -20), h.skillInfo.transform.localPosition);

		// A hero with no prefab shows its name and leaves the stats alone.
		Card(h, "02 - Frosty").SendMessage("OnInformation");
		Assert.Equal("Frosty", h.infoName.text);
		// Frosty has no prefab to read stats from, so the HP row keeps Sirena's 534 from before.
		Assert.Equal("534", StatLabel(h.info, "HP").text);

		h.root.ShowPage("Main", UIPageRoot.ActivateOption.ShowOnly);
		Host.Frame();
		Assert.Equal(0, h.grid.transform.GetChildCount());              // cards go when the list closes
	}

	[Fact]
	public void M14_EquipHeroItems()
	{
		Boot(CustomBuild.BuildConfigType.Default);
		HQ hq = HQ.instance;
		// An AD of 50 on the prefab is the base the Attack Damage row shows before and after the
		// sword is equipped.
		hq.database.GetHero(HeroID.DragonKnight).prefab.AD = 50;
		PlayerData player = hq.collectionPlayerData;
		player.AddHeroData(HeroID.DragonKnight);
		int swordSlot = player.inventory.AddItem(new ItemData(ItemID.Sword));
		ItemData potions = new ItemData(ItemID.HealthPotion);
		potions.amount = 2;
		int potionSlot = player.inventory.AddItem(potions);
		// The drag cursor has to exist before any drag starts, since DragTo's item follows it.
		Cursor();
		HeroPages h = BuildHeroPages();
		// One frame lets the new pages and cursor finish waking before the list is shown.
		Host.Frame();

		h.root.ShowPage("Heroes", UIPageRoot.ActivateOption.ShowOnly);
		Card(h, "00 - DragonKnight").SendMessage("OnEquipment");
		Assert.Equal("DragonKnight", h.equipName.text);
		Assert.Equal("50", StatLabel(h.equip, "Attack Damage").text);

		// The sword is dragged from the player's inventory onto the hero's first slot.
		UIInventorySlot heroSlot = SlotOf(h.equip, "Hero Inventory", 0);
		DragTo(SlotOf(h.equip, "Inventory", swordSlot), heroSlot);
		HeroData hero = player.GetHeroDatas()[0];
		Assert.Equal(ItemID.Sword, hero.inventory.GetItem(0).ID);
		Assert.Null(player.inventory.GetItem(swordSlot));
		// The row now shows the prefab's 50 plus a rank-1 sword's damage from
		// ClItemBonus.GetSwordDamage(1).
		Assert.Equal((50 + ClItemBonus.GetSwordDamage(1)).ToString(), StatLabel(h.equip, "Attack Damage").text);

		// A potion is no hero item: the drop is refused and it goes back to the player's inventory.
		DragTo(SlotOf(h.equip, "Inventory", potionSlot), SlotOf(h.equip, "Hero Inventory", 1));
		Assert.Null(hero.inventory.GetItem(1));
		Assert.Equal(2, player.inventory.GetItem(ItemID.HealthPotion).amount);

		// Closing the page saves the hero's items.
		h.root.ShowPage("Hero Equipments", UIPageRoot.ActivateOption.Hide);
		PlayerData saved = new PlayerData("Collection");
		saved.Load();
		Assert.Equal(ItemID.Sword, saved.GetHeroDatas()[0].inventory.GetItem(0).ID);
		Assert.Null(saved.inventory.GetItem(ItemID.Sword));
	}

	/// <summary>The drag cursor an item follows while it is dragged.</summary>
	static void Cursor()
	{
		GameObject cursor = Child(null, "Cursor");
		Add<UISprite>(cursor, "Icon");
		Add<UISprite>(cursor, "Enchantment");
		Add<UILabel>(cursor, "Label - Amount");
		// UICursor is added after its icon, enchantment and amount widgets, so it finds them by
		// name.
		cursor.AddComponent<UICursor>();
	}

	/// <summary>A drag as NGUI delivers it: OnDrag on the slot pressed, then its release over the target's collider.</summary>
	static void DragTo(UIItemSlot from, UIItemSlot to)
	{
		// A drag as NGUI delivers it: OnDrag with a non-zero delta starts the drag on the source
		// slot. UICamera.lastHit names the target's collider as the object under the pointer, and
		// OnPress(false) is the release that drops there. A target without a Collider gives a hit
		// with no collider.
		from.SendMessage("OnDrag", new Vector2(1, 1));
		RaycastHit hit = new RaycastHit();
		hit.collider = to.GetComponent<Collider>();
		UICamera.lastHit = hit;
		from.SendMessage("OnPress", false);
	}

	[Fact]
	public void M15_Inventory()
	{
		Boot(CustomBuild.BuildConfigType.Default);
		PlayerData player = HQ.instance.collectionPlayerData;
		player.inventory.AddItem(new ItemData(ItemID.Sword));
		ItemData potions = new ItemData(ItemID.HealthPotion);
		potions.amount = 3;
		int potionSlot = player.inventory.AddItem(potions);

		GameObject pages = Child(null, "Pages");
		pages.active = false;
		UIPageRoot root = pages.AddComponent<UIPageRoot>();
		Add<UIPage>(pages, "Main");
		UIPageInventory page = Add<UIPageInventory>(pages, "Inventory");
		UIItemDesc desc = ItemDesc(page.gameObject, "Inventory Item Desc");
		UILabel name = Utilities.FindComponent<UILabel>(desc.transform, "Label - Name");
		UILabel amount = Utilities.FindComponent<UILabel>(desc.transform, "Label - Amount");
		Add<UIDraggablePanel>(page.gameObject, "Item Root");
		InventoryView<UIInventoryPageSlot>(page.gameObject, "Player Inventory");
		pages.active = true;

		root.ShowPage("Inventory", UIPageRoot.ActivateOption.ShowOnly);
		Host.Frame();
		GameObject grid = Utilities.Find(page.transform, "Grid").gameObject;
		// The grid is rebuilt with one slot per inventory place, named by five-digit place number
		// starting at "Slot 00000".
		Assert.Equal(player.inventory.maxSize, grid.transform.GetChildCount());   // one slot per inventory place
		Assert.NotNull(grid.transform.Find("Slot 00000"));

		SlotOf(page, "Player Inventory", potionSlot).SendMessage("OnClick");
		Assert.Equal(player.inventory.GetItem(potionSlot).GetIconName(), name.text);
		Assert.Equal("3", amount.text);

		// An empty place clears the description.
		SlotOf(page, "Player Inventory", player.inventory.maxSize - 1).SendMessage("OnClick");
		Assert.Equal(string.Empty, name.text);

		// Growing the inventory by four places and reopening the page rebuilds the grid to the new
		// size. Closing it then saves the new size too.
		player.inventory.ChangeSize(player.inventory.maxSize + 4);
		root.ShowPage("Inventory", UIPageRoot.ActivateOption.ShowOnly);
		Assert.Equal(player.inventory.maxSize, grid.transform.GetChildCount());
		root.ShowPage("Main", UIPageRoot.ActivateOption.ShowOnly);     // closing saves the inventory
		PlayerData saved = new PlayerData("Collection");
		saved.Load();
		Assert.Equal(player.inventory.maxSize, saved.inventory.maxSize);
		Assert.Equal(3, saved.inventory.GetItem(ItemID.HealthPotion).amount);
	}
	static T EnhancementSlot<T>(GameObject page, string name, params string[] labels) where T : UIItemSlot
	{
		// Each enhancement slot has an icon, the given labels, and a blink sprite carrying
		// UIBlink. It gets a SphereCollider so DragTo can drop onto it, and the slot script is
		// added last so it finds all of these.
		GameObject go = Child(page, name);
		Add<UISprite>(go, "Icon");
		foreach (string label in labels)
			Add<UILabel>(go, label);
		Add<UISprite>(go, "Blink").gameObject.AddComponent<UIBlink>();
		go.AddComponent<SphereCollider>();
		return go.AddComponent<T>();
	}

	/// <summary>The enhancement page with its slots, tooltip and popups, beside the shop's inventory.</summary>
	sealed class Enhancement
	{
		public UIPageRoot root;
		public UIPageEnhancement page;
		public UIPageTooltip tooltip;
		public UIInventory inventory;
		public UIHeroItemSlot targetSlot;
		public UIEnhancementStoneSlot stoneSlot;
		public UIPowerScrollSlot scrollSlot;
		public UIPageItemUpgradeConfirm confirm;
		public GameObject button, result;
		public UILabel requiredGold, warningText;
	}

	static Enhancement BuildEnhancement(PlayerData player)
	{
		Enhancement e = new Enhancement();
		// The slots wake (and find their blinkers) before the page root first shows its pages.
		GameObject pages = Child(null, "Shop Pages");
		// The store's inventory view sits under a "Main" page with store slots. Unlike BuildStore,
		// this tree stays active, so each script wakes the moment it is added.
		e.inventory = InventoryView<UIStoreInventorySlot>(Child(pages, "Main"), "Inventory", StoreSlotParts);
		e.page = Add<UIPageEnhancement>(pages, "Enhancement");
		e.requiredGold = Add<UILabel>(e.page.gameObject, "Label - Required Price");
		e.targetSlot = EnhancementSlot<UIHeroItemSlot>(e.page.gameObject, "Slot - Hero Item");
		e.stoneSlot = EnhancementSlot<UIEnhancementStoneSlot>(e.page.gameObject, "Slot - Enhancement Stone", "Label - Required Amount");
		e.scrollSlot = EnhancementSlot<UIPowerScrollSlot>(e.page.gameObject, "Slot - Power Scroll");
		e.button = Child(e.page.gameObject, "Button - Enhancement");
		e.result = Child(e.page.gameObject, "Enhancement Result");
		foreach (string sprite in new string[] { "Icon", "Enchantment", "Effect" })
			Add<UISprite>(e.result, sprite);
		e.result.AddComponent<UIEnhancementResult>();

		e.tooltip = Add<UIPageTooltip>(pages, "Tooltip");
		// Children whose names start with "Label" get UILabels and the rest get UISprites, named
		// as the tooltip looks them up.
		foreach (string child in new string[] { "Title", "Icon", "Enchantment", "Label - Name", "Label - Desc", "Label - Description" })
			if (child.StartsWith("Label")) Add<UILabel>(e.tooltip.gameObject, child); else Add<UISprite>(e.tooltip.gameObject, child);
		foreach (string b in new string[] { "Button - Attach", "Button - Detach", "Button - No" })
			Add<UIButtonPressedButton>(e.tooltip.gameObject, b);
		// The tooltip is given the description label, the player's inventory view, the page and
		// all three slots, so its attach and detach can move items between them.
		e.tooltip._desc = Utilities.FindComponent<UILabel>(e.tooltip.transform, "Label - Description");
		e.tooltip.uiinv = e.inventory;
		e.tooltip.uipageEnhancement = e.page;
		e.tooltip._heroItemSlot = e.targetSlot;
		e.tooltip._enhancementStoneSlot = e.stoneSlot;
		e.tooltip._powerScrollSlot = e.scrollSlot;

		UIPageWarningAndStore warning = WarningAndStore(pages, out e.warningText);
		e.confirm = Add<UIPageItemUpgradeConfirm>(pages, "Upgrade Confirm");
		ItemDesc(e.confirm.gameObject, "Preview Item Desc");
		UIPageDialog dialog = Add<UIPageDialog>(pages, "Dialog");
		Add<UIDialog>(dialog.gameObject, "Left");
		Scenes.Wire(dialog, "_camera", Add<Camera>(dialog.gameObject, "Camera"));
		Scenes.Wire(e.page, "_warningAndStorePage", warning);
		Scenes.Wire(e.page, "_upgradeConfirmPage", e.confirm);
		Scenes.Wire(e.page, "_dialogPage", dialog);
		e.page._playerInventory = e.inventory;
		// The page root is added last, after every slot has woken and found its blinker, as the
		// note above requires. The frame below then lets Start run on everything.
		e.root = pages.AddComponent<UIPageRoot>();
		e.inventory.inventory = player.inventory;                  // as the shop does when it opens
		Host.Frame();
		return e;
	}

	[Fact]
	public void M16_EnhanceItemsPowerScrollsAncientDoll()
	{
		Boot(CustomBuild.BuildConfigType.Default, db =>
		{
			Scenes.Tables(db);
			for (int i = 0; i < 3; i++)
			{
				// Enhancement rank i needs 2 + i stones and 100 × (i + 1) gold. A rank-1 sword
				// takes 2 stones and 100 gold; at rank 2 it needs 3 stones and 200 gold.
				db._itemEnhancementTable[i] = new UIDatabase.ItemEnhancement();
				db._itemEnhancementTable[i].requireEnhancementStone = 2 + i;
				db._itemEnhancementTable[i].requireGold = 100 * (i + 1);
			}
		});
		HQ hq = HQ.instance;
		PlayerData player = hq.collectionPlayerData;
		player.gold = 150;
		int swordSlot = player.inventory.AddItem(new ItemData(ItemID.Sword));
		ItemData stones = new ItemData(ItemID.EnhancementStone);
		stones.amount = 5;
		player.inventory.AddItem(stones);
		int[] parts = new int[3];
		// The three parts are the consecutive item IDs from part A, so parts[0..2] hold the places
		// of A, B and C.
		for (int i = 0; i < 3; i++) parts[i] = player.inventory.AddItem(new ItemData(ItemID.AncientDoll_AI_Parts_A + i));

		Cursor();

		Enhancement e = BuildEnhancement(player);
		UseLanguage("English", "Price_Gold = {0} gold");

		try
		{
			e.root.ShowPage("Enhancement", UIPageRoot.ActivateOption.ShowPopup);
			// Pick the sword: the e.tooltip offers to attach it, and its stones come along.
			StoreSlotAt(e.inventory, swordSlot).SendMessage("OnClick");
			e.tooltip.OnAttach();
			Assert.Equal("100 gold", e.requiredGold.text);
			Assert.True(e.button.active);
			e.page.SendMessage("OnUpgrade");
			Assert.Equal(new Vector3(0, 0, -20), e.confirm.transform.localPosition);
			// Enhancing takes the rank-1 sword to rank 2. Gold goes from 150 to 50 and the stones
			// from 5 to 3, and the result panel shows.
			e.page.SendMessage("OnEnhancement");
			ItemData sword = player.inventory.GetItem(ItemID.Sword);
			Assert.Equal(2, sword.rank);
			Assert.Equal(50, player.gold);
			Assert.Equal(3, hq.GetEnhancementStoneCount());
			Assert.True(e.result.active);

			// The next rank costs more gold than is left: refused, the sword goes back unchanged.
			StoreSlotAt(e.inventory, player.inventory.FindSlot(ItemID.Sword)).SendMessage("OnClick");
			e.tooltip.OnAttach();
			// Rank 2 needs 200 gold but 50 is left, so attaching it brings the not-enough-gold
			// warning and the sword's rank and the gold stay as they were.
			Assert.Equal("Enhancement_Warning_not_enough_Gold", e.warningText.text);
			Assert.Equal(2, player.inventory.GetItem(ItemID.Sword).rank);
			Assert.Equal(50, player.gold);

			// Stones refused by part C's stone slot go back to the inventory; closing the page gives back
			// no second copy.
			DragTo(StoreSlotAt(e.inventory, parts[2]), e.targetSlot);
			DragTo(StoreSlotAt(e.inventory, player.inventory.FindSlot(ItemID.EnhancementStone)), e.stoneSlot);
			// Hiding the page hands back what its slots hold. The stone count staying at 3 shows
			// the refused stones were not returned a second time.
			e.root.ShowPage("Enhancement", UIPageRoot.ActivateOption.Hide);
			Assert.Equal(3, hq.GetEnhancementStoneCount());
			e.root.ShowPage("Enhancement", UIPageRoot.ActivateOption.ShowPopup);

			// The Ancient Doll: part C as the target, B where the stones go, A where the scroll goes.
			DragTo(StoreSlotAt(e.inventory, player.inventory.FindSlot(ItemID.AncientDoll_AI_Parts_C)), e.targetSlot);
			DragTo(StoreSlotAt(e.inventory, parts[1]), e.stoneSlot);
			// Stones dropped on part B are turned back: the slot keeps the part, the stones stay in the inventory.
			DragTo(StoreSlotAt(e.inventory, player.inventory.FindSlot(ItemID.EnhancementStone)), e.stoneSlot);
			Assert.Equal(3, hq.GetEnhancementStoneCount());
			DragTo(StoreSlotAt(e.inventory, parts[0]), e.scrollSlot);
			Assert.True(e.button.active);
			e.page.SendMessage("OnUpgrade");
			e.page.SendMessage("OnEnhancement");
			// Enhancing the three parts sets the unlock flag, grants the AncientDoll hero, clears
			// achievement 10 and uses up every quest item.
			Assert.Equal(1, hq.unlockAncientDoll);
			Assert.True(hq.collectionPlayerData.HasHero(HeroID.AncientDoll));
			Assert.True(hq.achievementInfos[10].isClear);
			Assert.Empty(player.inventory.FindItems(ItemType.Quest));
			// All of it saved: a reload finds the doll unlocked and owned, its parts gone.
			hq.Load();
			Assert.Equal(1, hq.unlockAncientDoll);
			Assert.True(hq.collectionPlayerData.HasHero(HeroID.AncientDoll));
			Assert.Empty(hq.collectionPlayerData.inventory.FindItems(ItemType.Quest));
		}
		finally
		{
			// The flag is static, so it would carry into later tests in this process. The finally
			// block clears it even when an assertion above fails.
			UIStoreInventorySlot.isEnhancement = false;
		}
	}
}
