using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The network jobs against the running game-server stand-in: the game's pages and HQ talk to it through ClNetwork,
/// frames are driven until the replies arrive. Each test uses its own nicknames (the server is shared by the tests).
/// </summary>
public class NetworkJobTests : GameTest
{
	readonly ServerFixture _fixture;

	public NetworkJobTests(ServerFixture f)
	{
		_fixture = f;
		Environment.SetEnvironmentVariable("GAME_SERVER_ADDRESS", f.Server.Prefix);
	}

	[Fact]
	public void M2_SplashLogosAndAutoLogin()
	{
		BootNetworked();
		Player me = Register(Unique("Ava"));
		HQ.instance.Save();
		Host.RegisterScene("UI Main", Scenes.MainMenu);

		// Restart: the saved guid and nickname log in by themselves once the company logo has faded in and out.
		Host.ResetWorld();
		BootNetworked();
		Assert.Equal(me.Guid, HQ.instance.netGuid);
		GameObject logo = GameObject.Find("Nooby");
		UIWidget art = Child(logo, "Child").AddComponent<UISprite>();
		logo.GetComponent<UIPageLogo>().OnInit();
		GameObject.Find("_FirstLogoSelector").GetComponent<UIPage>().Show(UIPageRoot.ActivateOption.ShowOnly);
		Host.Step(45);
		Assert.True(art.alpha > 0.9f);
		Assert.Equal("Boot", Application.loadedLevelName);
		Until(() => Application.loadedLevelName == "UI Main");
		Assert.NotNull(GameObject.Find("_UI Main Menu"));

		// A saved nickname the server gave to someone else: the login is answered "duplicated" and the player is sent
		// to pick another, not into the game.
		Host.ResetWorld();
		BootNetworked();
		string taken = Unique("Bo");
		Register(taken);
		HQ.instance.netGuid = string.Empty;
		HQ.instance.SaveNetPrefs();
		Register(taken, keepGuid: true);
		HQ.instance.Save();
		Host.ResetWorld();
		BootNetworked();
		logo = GameObject.Find("Nooby");
		logo.GetComponent<UIPageLogo>().SendMessage("OnCompleteOut");
		UIPageMessageBox box = GameObject.Find("MessageBox").GetComponent<UIPageMessageBox>();
		Until(() => box.isActive);
		Host.Step(30);
		Assert.Equal("Boot", Application.loadedLevelName);
	}

	[Fact]
	public void M3_FirstRunRegistration()
	{
		BootNetworked();
		_fixture.Server.SetNotice("goo_G", "Welcome aboard");
		string taken = Unique("Cy");
		Register(taken);
		// This device is new: the last logo page makes its guid.
		HQ.instance.netGuid = string.Empty;
		HQ.instance.nickname = string.Empty;
		HQ.instance.SaveNetPrefs();

		GameObject root = Root("Registration");
		UIPageNick nick = Child<UIPageNick>(root, "Nickname");
		UILabel typed = Child<UILabel>(nick.gameObject, "Label - Typed");
		Inspect(nick, "label", typed);
		nick.small_Char = Child(nick.gameObject, "Keys - Small");
		nick.big_Char = Child(nick.gameObject, "Keys - Big");
		Inspect(nick, "_noticePage", GameObject.Find("StartNotice").GetComponent<UIPageStartNotice>());
		UIPageTerms terms = Child<UIPageTerms>(root, "Terms");
		Child(terms.gameObject, "Button - OK");
		Inspect(terms, "_nickUI", nick);
		root.active = true;

		terms.SendMessage("OnActivate", true);
		terms.SendMessage("OnOK");
		Assert.True(nick.isActive);
		typed.text = taken;
		nick.SendMessage("OnSubmit");
		UIPageMessageBox box = GameObject.Find("MessageBox").GetComponent<UIPageMessageBox>();
		Until(() => box.isActive);
		Assert.Equal("NicknameDuplicated_Title", Utilities.FindComponent<UILabel>(box.transform, "Label - Title - MessageBox").text);
		box.SendMessage("OnSubmit");
		Assert.True(nick.isActive);

		string mine = Unique("Cy");
		typed.text = mine;
		nick.SendMessage("OnSubmit");
		UILabel notice = Utilities.FindComponent<UILabel>(GameObject.Find("StartNotice").transform, "Label - Notice");
		Until(() => notice.text == "Welcome aboard");
		Assert.True(HQ.instance.netInfoCreatedByServer);
		Assert.Equal(1, PlayerPrefs.GetInt("net info created by server"));
		Assert.Equal(1, PlayerPrefs.GetInt("CEC accept terms"));
		Assert.Equal(mine, PlayerPrefs.GetString("CEC nickname", null));
		Assert.Equal("Default@player.example", PlayerPrefs.GetString("CEC email", null));
	}

	[Fact]
	public void M4_ServerNotices()
	{
		BootNetworked();
		Host.RegisterScene("UI Main", Scenes.MainMenu);
		_fixture.Server.SetNotice("goo_G", "<b>Patch 1.2</b> is out");
		_fixture.Server.SetNotice("sk", "Store event");
		Register(Unique("Dee"));

		GameObject root = Root("Main Pages");
		UIPageNotice page = Child<UIPageNotice>(root, "Notice");
		UILabel text = Child<UILabel>(page.gameObject, "Label - Text");
		root.active = true;
		page.Show(UIPageRoot.ActivateOption.ShowOnly);
		Until(() => text.text == "<b>Patch 1.2</b> is out");

		// The start notice of a player the server doesn't know: the login fails and the game goes on to the menu.
		HQ.instance.netGuid = Guid.NewGuid().ToString("N");
		UILabel startText = Utilities.FindComponent<UILabel>(GameObject.Find("StartNotice").transform, "Label - Notice");
		GameObject.Find("StartNotice").GetComponent<UIPage>().Show(UIPageRoot.ActivateOption.ShowOnly);
		Until(() => Application.loadedLevelName == "UI Main");
		Assert.NotEqual("<b>Patch 1.2</b> is out", startText.text);
	}

	[Fact]
	public void M5_NetworkClient()
	{
		BootNetworked();
		Player me = Register(Unique("Eli"));
		HQ.instance.Save();
		_fixture.Server.AddGift(me.Nickname, false, false, (int)ItemID.HealthPotion, "collection", 3);

		// Restart without the session cookie: a request that needs a session is answered "login required", the
		// title's handler logs in again, the login reply brings the waiting gift, and the gift is opened in the new
		// session (the cookie from the login reply goes with it).
		Host.ResetWorld();
		BootNetworked();
		new GameObject("Title Network").AddComponent<UITitleNetwork>();
		Host.Frame();
		ClNetwork.Instance().WebRequestRankAddTotal(500);
		Until(() => HQ.instance.giftList.Length == 1);
		Assert.Equal(ItemID.HealthPotion, HQ.instance.giftList[0].items[0].ID);
		Assert.Equal(3, HQ.instance.giftList[0].items[0].amount);

		// The server can't be reached: the failure reaches the title's handler, which asks for the network.
		TcpProbe(out int deadPort);
		Environment.SetEnvironmentVariable("GAME_SERVER_ADDRESS", "http://127.0.0.1:" + deadPort + "/");
		ClNetwork.Instance().WebRequestNotice();
		UIPageMessageBox box = GameObject.Find("MessageBox").GetComponent<UIPageMessageBox>();
		Until(() => box.isActive);
		Assert.Equal("NetworkRequired_Title", Utilities.FindComponent<UILabel>(box.transform, "Label - Title - MessageBox").text);

		// The queue goes on after a failure.
		Environment.SetEnvironmentVariable("GAME_SERVER_ADDRESS", _fixture.Server.Prefix);
		UILabel notice = Utilities.FindComponent<UILabel>(GameObject.Find("StartNotice").transform, "Label - Notice");
		_fixture.Server.SetNotice("goo_G", "Back online");
		ClNetwork.Instance().Notice = text => notice.text = text;
		ClNetwork.Instance().WebRequestNotice();
		Until(() => notice.text == "Back online");
	}

	[Fact]
	public void M7_HqHubAndGifts()
	{
		BootNetworked();
		new GameObject("Title Network").AddComponent<UITitleNetwork>();
		Host.Frame();
		Player me = Register(Unique("Fay"));
		HQ.instance.gameMode = GameMode.Collection;
		int gold = HQ.instance.playerData.gold;
		int cel = HQ.instance.CEL;
		int goldGift = _fixture.Server.AddGift(me.Nickname, true, false, 0, "collection", 500);
		_fixture.Server.AddGift(me.Nickname, false, false, (int)ItemID.HealthPotion, "collection", 4);
		_fixture.Server.AddGift(me.Nickname, false, true, 0, string.Empty, 30);

		HQ.instance.Login();
		Until(() => HQ.instance.giftList.Length == 3);

		GameObject root = Root("Main Pages");
		UIPageHQ hq = Child<UIPageHQ>(root, "HQ");
		UILabel title = Child<UILabel>(hq.gameObject, "Label - Title");
		Child<UILabel>(hq.gameObject, "Label - Desc");
		Child(hq.gameObject, "Button - Next Mission");
		UIButtonGift button = Child<UIButtonGift>(root, "Button - Gift");
		UISprite badge = Child<UISprite>(button.gameObject, "Gift Box On");
		Inspect(button, "_giftBoxOn", badge);
		root.active = true;
		Host.Frame();
		Assert.True(badge.gameObject.active);

		hq.Show(UIPageRoot.ActivateOption.ShowOnly);
		Host.Frame();
		Assert.Equal("Collection", title.text);
		Assert.Empty(HQ.instance.giftList);
		Assert.False(badge.gameObject.active);
		Assert.Equal(gold + 500, HQ.instance.playerData.gold);
		Assert.Equal(cel + 30, HQ.instance.CEL);
		Assert.Equal(4, HQ.instance.playerData.inventory.GetItem(HQ.instance.playerData.inventory.FindSlots(ItemID.HealthPotion)[0]).amount);

		// A gift already opened can't be opened again.
		HQ.instance.CheckGiftInNetwork(goldGift);
		Host.Step(10);
		Assert.Empty(HQ.instance.giftList);
	}

	static void TcpProbe(out int port)
	{
		System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		probe.Start();
		port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
	}

	// === helpers ====================================================================================

	sealed class Player
	{
		public string Guid, Nickname;
	}

	static string Unique(string stem)
	{
		return stem + Guid.NewGuid().ToString("N").Substring(0, 8);
	}

	static void BootNetworked()
	{
		Boot(CustomBuild.BuildConfigType.GoogleGlobal, FillDatabase);
	}

	/// <summary>Runs frames until the condition holds (at most maxFrames), then asserts it.</summary>
	static void Until(Func<bool> done, int maxFrames = 300)
	{
		for (int i = 0; i < maxFrames && !done(); i++)
			Host.Frame();
		Assert.True(done());
	}

	/// <summary>
	/// Creates a player on the server with HQ's guid (made as the last logo page makes it) and the nickname, as the
	/// nickname page does once the nickname is free; HQ keeps the nickname, and the session is logged in.
	/// </summary>
	static Player Register(string nickname, bool keepGuid = false)
	{
		if (!keepGuid)
		{
			HQ.instance.netGuid = string.Empty;
			HQ.instance.SaveNetPrefs();
		}
		bool created = false;
		ClNetwork.Instance().CreatePlayerSuccess = () => created = true;
		ClNetwork.Instance().WebRequestPlayerCreate(HQ.instance.GetPhoneNumber(), HQ.instance.netGuid, nickname, string.Empty);
		Until(() => created);
		ClNetwork.Instance().CreatePlayerSuccess = null;
		HQ.instance.nickname = nickname;
		return new Player { Guid = HQ.instance.netGuid, Nickname = nickname };
	}

	/// <summary>Switches HQ to the given player and logs in as HQ.Login does.</summary>
	static void LoginAs(Player player)
	{
		HQ.instance.netGuid = player.Guid;
		HQ.instance.nickname = player.Nickname;
		bool ok = false;
		ClNetwork.Instance().LoginSuccess = () => ok = true;
		HQ.instance.Login();
		Until(() => ok);
		ClNetwork.Instance().LoginSuccess = null;
	}

	/// <summary>The tables HQ reads at boot (the challenge roster wants ten clans and heroes with prefabs).</summary>
	static void FillDatabase(UIDatabase db)
	{
		HeroID[] playable = { HeroID.DragonKnight, HeroID.ForestArcher, HeroID.Sirena, HeroID.Atlas, HeroID.Pele };
		HeroID[] enemies = { HeroID.Griffin, HeroID.Dahlia, HeroID.Frosty, HeroID.Harpooner, HeroID.BambooWarrior };
		for (int i = 0; i < playable.Length; i++)
		{
			db._heroes.Add(Hero(playable[i], UIDatabase.Hero.State.Playable));
			db._heroes.Add(Hero(enemies[i], UIDatabase.Hero.State.Enemy));
		}
		UIDatabase.Building castle = new UIDatabase.Building(BuildingID.EternianCastle);
		castle.prefab = Prefab<ClNexus>("Castle");
		db._buildings.Add(castle);
		foreach (MinionID id in new MinionID[] { MinionID.SteelKnight, MinionID.Archer })
		{
			UIDatabase.Minion minion = new UIDatabase.Minion(id);
			minion.prefab = Prefab<ClMinion>(id.ToString());
			db._minions.Add(minion);
		}
		for (int i = 0; i < 10; i++)
		{
			UIDatabase.Clan clan = new UIDatabase.Clan((ClanID)i);
			clan.state = UIDatabase.Clan.State.Playable;
			db._clans.Add(clan);
		}
	}

	static UIDatabase.Hero Hero(HeroID id, UIDatabase.Hero.State state)
	{
		UIDatabase.Hero hero = new UIDatabase.Hero(id);
		hero.state = state;
		hero.prefab = Prefab<ClChamp>(id.ToString());
		return hero;
	}

	static T Prefab<T>(string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.active = false;
		UnityEngine.Object.DontDestroyOnLoad(go);
		return go.AddComponent<T>();
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static T Child<T>(GameObject parent, string name) where T : Component
	{
		return Child(parent, name).AddComponent<T>();
	}

	/// <summary>An inactive page root whose first (default) page is blank; activate it once its pages are set.</summary>
	static GameObject Root(string name)
	{
		GameObject root = new GameObject(name);
		root.active = false;
		root.AddComponent<UIPageRoot>();
		Child<UIPage>(root, "Blank");
		return root;
	}

	/// <summary>Sets a serialized field as the scene's inspector would, private ones included.</summary>
	static void Inspect(object target, string field, object value)
	{
		Type type = target.GetType();
		FieldInfo info = null;
		while (info == null && type != null)
		{
			info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			type = type.BaseType;
		}
		info.SetValue(target, value);
	}
}
