using System;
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
		// The boot scene's logo pages carry no art: the company logo gets the widget it fades, and the splash restarts.
		GameObject logo = GameObject.Find("Nooby");
		UIWidget art = Child(logo, "Child").AddComponent<UISprite>();
		logo.GetComponent<UIPageLogo>().OnInit();
		GameObject.Find("_FirstLogoSelector").GetComponent<UIPage>().Show(UIPageRoot.ActivateOption.ShowOnly);
		Host.Step(45);
		Assert.True(art.alpha > 0.9f);
		Assert.Equal("Boot", Application.loadedLevelName);
		Until(() => Application.loadedLevelName == "UI Main");
		Assert.NotNull(GameObject.Find("_UI Main Menu"));

		// A saved nickname the server gave to someone else: the login is answered "duplicated", the player is sent to
		// pick another, not into the game, and the new one is assigned.
		Host.ResetWorld();
		BootNetworked();
		string taken = Unique("Bo");
		Register(taken);
		Register(taken);
		HQ.instance.collectionPlayerData.gold = 777;
		HQ.instance.Save();
		Host.ResetWorld();
		BootNetworked();
		UILabel typed = NicknamePage(out UIPageNick nick);
		// The company logo's fade ends (iTween calls its oncomplete).
		GameObject.Find("Nooby").SendMessage("OnCompleteOut");
		UIPageMessageBox box = GameObject.Find("MessageBox").GetComponent<UIPageMessageBox>();
		Until(() => box.isActive);
		Host.Step(30);
		Assert.Equal("Boot", Application.loadedLevelName);
		box.SendMessage("OnSubmit");
		Assert.True(nick.isActive);
		string mine = Unique("Bo");
		typed.text = mine;
		nick.SendMessage("OnSubmit");
		Until(() => Application.loadedLevelName == "UI Main");
		Assert.Equal(mine, HQ.instance.nickname);
		Assert.Equal(777, HQ.instance.collectionPlayerData.gold);      // a returning player keeps what they had
	}

	[Fact]
	public void LoginOfAnUnknownPlayerShowsTheNicknamePage()
	{
		// A saved nickname and a guid the server doesn't know: once the logos fade, the login is answered "player not
		// found" and the player picks a nickname, on the company-logo build and on a publisher-splash build.
		foreach (CustomBuild.BuildConfigType build in new[] { CustomBuild.BuildConfigType.GoogleGlobal, CustomBuild.BuildConfigType.SK_Light })
		{
			Host.ResetWorld();
			PlayerPrefs.SetString("CEC nickname", Unique("Lu"));
			PlayerPrefs.SetString("net guid", Guid.NewGuid().ToString("N"));
			Boot(build);
			NicknamePage(out UIPageNick nick);
			Until(() => nick.isActive, 600);
			Assert.Equal("Boot", Application.loadedLevelName);
		}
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
		UILabel typed = NicknamePage(out UIPageNick nick);
		UIPageTerms terms = Child<UIPageTerms>(root, "Terms");
		Child(terms.gameObject, "Button - OK");
		Scenes.Wire(terms, "_nickUI", nick);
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
		Player me = Register(Unique("Fay"));
		int gold = HQ.instance.playerData.gold;
		int cel = HQ.instance.CEL;
		int goldGift = _fixture.Server.AddGift(me.Nickname, true, false, 0, "collection", 500);
		_fixture.Server.AddGift(me.Nickname, false, false, (int)ItemID.HealthPotion, "collection", 4);
		_fixture.Server.AddGift(me.Nickname, false, true, 0, string.Empty, 30);

		Host.RegisterScene("UI Main", Scenes.MainMenu);
		Application.LoadLevel("UI Main");
		Host.Frame();
		GameObject root = GameObject.Find("Main Pages");
		UIButtonGift button = Child<UIButtonGift>(root, "Button - Gift");
		UISprite badge = Child<UISprite>(button.gameObject, "Gift Box On");
		Scenes.Wire(button, "_giftBoxOn", badge);

		HQ.instance.Login();
		Until(() => HQ.instance.giftList.Length == 3);
		Host.Frame();
		Assert.True(badge.gameObject.active);

		OpenCollectionHq();
		Host.Frame();
		UILabel title = Utilities.FindComponent<UILabel>(root.transform.FindChild("HQ"), "Label - Title");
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

	[Fact]
	public void M31_Rankings()
	{
		BootNetworked();
		int added = 0;
		ClNetwork.Instance().AddRank = () => added++;
		Player second = Register(Unique("Gil"));
		int[] minions = { (int)MinionID.SteelKnight, (int)MinionID.SteelKnight, (int)MinionID.SteelKnight, (int)MinionID.Archer, (int)MinionID.Archer, (int)MinionID.Archer };
		ClNetwork.Instance().WebRequestRankAddTotal(1200);
		ClNetwork.Instance().WebRequestRankAddChallenger(3725, (int)HeroID.Sirena, minions);
		Player first = Register(Unique("Gus"));
		ClNetwork.Instance().WebRequestRankAddTotal(3400);
		ClNetwork.Instance().WebRequestRankAddChallenger(3000, (int)HeroID.DragonKnight, minions);
		Player me = Register(Unique("Gwen"));
		ClNetwork.Instance().WebRequestRankAddTotal(800);
		ClNetwork.Instance().WebRequestRankAddTotal(500);
		Until(() => added == 6);

		GameObject root = Root("Main Pages");
		UIPageRanking page = Child<UIPageRanking>(root, "Ranking");
		UILabel loading = Child<UILabel>(page.gameObject, "Label - Name");
		GameObject list = Child(page.gameObject, "List");
		UIDefaultRankTable total = RankTable<UIDefaultRankTable>(list, "01 Total");
		RankTable<UIDefaultRankTable>(list, "02 Hero");
		UIChallengerRankTable challenger = RankTable<UIChallengerRankTable>(list, "03 Challenger");
		RankTable<UIDefaultRankTable>(list, "04 Strategist");
		RankTable<UIDefaultRankTable>(list, "05 Dungeon Master");
		RankTable<UIDefaultRankTable>(list, "06 Treasure Hunter");
		UICheckbox totalTab = Child<UICheckbox>(page.gameObject, "Tab - Total");
		totalTab.eventReceiver = page.gameObject;
		totalTab.functionName = "OnActivateTotal";
		Scenes.Wire(page, "_default", totalTab);
		root.active = true;
		page.Show(UIPageRoot.ActivateOption.ShowOnly);
		Until(() => Cell(total, 1, "Label - Name") != string.Empty);

		Assert.Equal(first.Nickname, Cell(total, 1, "Label - Name"));
		Assert.Equal("3,400", Cell(total, 1, "Label - Score"));
		Assert.Equal(second.Nickname, Cell(total, 2, "Label - Name"));
		Assert.Equal(me.Nickname, Cell(total, 3, "Label - Name"));
		Assert.Equal("800", Cell(total, 3, "Label - Score"));
		// The player's own line is pinned to the last row.
		Assert.Equal(me.Nickname, Cell(total, 10, "Label - Name"));
		Assert.Equal("3", Cell(total, 10, "Label - Rank"));
		Assert.Equal(string.Empty, loading.text);

		// No next page to go to: nothing is requested.
		page.SendMessage("OnPageNext");
		Assert.Equal(string.Empty, loading.text);

		// The challenger tab: the fastest first, with the time, hero and minions of the run.
		page.SendMessage("OnActivateChallenger", true);
		Assert.Equal("Loading_Message", loading.text);
		Assert.False(total.gameObject.active);
		Until(() => challenger.gameObject.active);
		Assert.Equal(first.Nickname, Cell(challenger, 1, "Label - Name"));
		Assert.Equal("00:50:00", Cell(challenger, 1, "Label - Time"));
		Assert.Equal("DragonKnight", Icon(challenger, 1, "Icon - H"));
		Assert.Equal(second.Nickname, Cell(challenger, 2, "Label - Name"));
		Assert.Equal("01:02:05", Cell(challenger, 2, "Label - Time"));
		Assert.Equal("Sirena", Icon(challenger, 2, "Icon - H"));
		Assert.Equal("Archer", Icon(challenger, 2, "Icon - M4"));
	}

	[Fact]
	public void M33_FriendsSearchAndInvitations()
	{
		BootNetworked();
		Player host = Register(Unique("Hal"));
		Player guest = Register(Unique("Ida"));
		FriendScene scene = BuildFriendScene();

		// The guest searches: an empty box is refused, the host's nickname is found and invited.
		scene.Page.OnSearch();
		scene.SearchBox.SendMessage("OnSearch");
		Assert.Equal("Search_input_null", scene.NotExist.text);
		scene.Input.text = host.Nickname;
		scene.SearchBox.SendMessage("OnSearch");
		Until(() => scene.Search.FriendList_6th.Count == 1);
		UIFriendList found = scene.Search.FriendList_6th[0].GetComponent<UIFriendList>();
		Assert.Equal(host.Nickname, found._friend.nickname);
		found.OnAdd();
		scene.Search.OnSendInvitations();
		Assert.Equal(0, found._friend._isAlreadyInvite);

		// The host sees the invitation when the friends screen opens, and accepts it.
		LoginAs(host);
		scene.Page.OnBack();
		scene.Page.OnEnable();
		Until(() => scene.Invitation.isActive);
		Assert.Equal(guest.Nickname, scene.Invitation.listInvitations[0].nickname);
		scene.Invitation.SendMessage("OnAccept");
		Host.Frame();
		Assert.False(scene.Invitation.isActive);

		// The friend list (as UITitle.OnFriend asks for it) now holds the guest.
		ClNetwork.Instance().WebRequestGetFriendList();
		Until(() => scene.Friends.FriendList_6th.Count == 1);
		UIFriendList row = scene.Friends.FriendList_6th[0].GetComponent<UIFriendList>();
		Host.Frame();
		Assert.Equal(guest.Nickname, row._name.text);
		Assert.True(row._BuffPic.gameObject.active);
	}

	[Fact]
	public void FriendListPagesPastSixFriends()
	{
		Boot(CustomBuild.BuildConfigType.GoogleGlobal, splash: false);    // no splash login midway
		Player me = Register(Unique("Jo"));
		for (int i = 0; i < 7; i++)
			MakeFriends(me, Register(Unique("Kit")));
		LoginAs(me);
		FriendScene scene = BuildFriendScene();

		// Each friend the list brings rebuilds the page: six rows show, the seventh on the next page.
		ClNetwork.Instance().WebRequestGetFriendList();
		Until(() => HQ.instance._friendDatas.Count == 7);
		Assert.Equal(6, scene.Friends.FriendList_6th.Count);
		scene.Friends.OnDown();
		Assert.Single(scene.Friends.FriendList_6th);
		scene.Friends.OnUp();
		Assert.Equal(6, scene.Friends.FriendList_6th.Count);
	}

	[Fact]
	public void M34_FriendBuffs()
	{
		BootNetworked();
		Player giver = Register(Unique("Jo"));
		Player taker = Register(Unique("Kim"));
		MakeFriends(taker, giver);
		FriendScene scene = BuildFriendScene();
		ClNetwork.Instance().WebRequestGetFriendList();
		Until(() => scene.Friends.FriendList_6th.Count == 1);
		UIFriendList row = scene.Friends.FriendList_6th[0].GetComponent<UIFriendList>();

		row.SendMessage("OnBuff");
		Assert.Equal(4, HQ.instance.Sbuffcount);
		Assert.Equal(4, PlayerPrefs.GetInt("CEC FRIENDSbuff"));
		Assert.Equal("Sended_Buff", Utilities.FindComponent<UILabel>(scene.Warning.transform, "Label - Message").text);
		// One buff a friend a day.
		row.SendMessage("OnBuff");
		Assert.Equal(4, HQ.instance.Sbuffcount);

		int buffs = HQ.instance.Countbuff();
		LoginAs(taker);
		scene.Page.OnEnable();
		Until(() => scene.Buff.isActive);
		Assert.Equal(giver.Nickname, scene.Buff.listBuffs[0].nickname);
		scene.Buff.SendMessage("OnFriendBuff");
		Host.Frame();
		Assert.False(scene.Buff.isActive);
		Assert.Equal(buffs + 1, HQ.instance.Countbuff());
	}

	[Fact]
	public void M35_FriendGiftChests()
	{
		BootNetworked();
		Player giver = Register(Unique("Lou"));
		Player taker = Register(Unique("Max"));
		MakeFriends(taker, giver);
		FriendScene scene = BuildFriendScene();
		ClNetwork.Instance().WebRequestGetFriendList();
		Until(() => scene.Friends.FriendList_6th.Count == 1);
		UIFriendList row = scene.Friends.FriendList_6th[0].GetComponent<UIFriendList>();
		row.SendMessage("OnChest");
		Assert.Equal(4, HQ.instance.Schestcount);

		LoginAs(taker);
		scene.Page.OnEnable();
		Until(() => scene.Chest._ChestClosed_Page.enabled);
		Assert.Equal(giver.Nickname, scene.Chest.listChests[0].nickname);
		scene.Chest.SendMessage("OnOpenChest");
		ItemID prize = scene.Chest._ChestOpened_Page.itemID;
		Assert.True(prize == ItemID.RejuvenationPotion || prize == ItemID.Spell_Resurrection || prize == ItemID.EnhancementStone
			|| ((int)prize > 20000 && (int)prize <= 20010));

		// No campaign yet: the campaign inventory is refused and the chest waits.
		scene.Chest.SendMessage("OnFriendChestCampaign");
		Assert.Single(scene.Chest.listChests);
		scene.Chest.SendMessage("OnFriendChestCollection");
		Assert.Empty(scene.Chest.listChests);
		Assert.NotEmpty(HQ.instance.collectionPlayerData.inventory.FindSlots(prize));
	}

	[Fact]
	public void M36_FacebookLinkPostsAndLikeReward()
	{
		BootNetworked();
		CustomBuild.instance._isfacebook = true;
		string fbId = "1" + DateTime.UtcNow.Ticks % 1000000000;
		Player linked = Register(Unique("Ned"));
		ClNetwork.Instance().WebRequestAttachFacebookID(fbId);
		Register(Unique("Ola"));
		// A Facebook friend known by id only; the title screen has come and gone, as on the way to the menu.
		FriendData friend = new FriendData(fbId, string.Empty, FriendsType.Facebook);
		HQ.instance._friendDatas.Add(fbId, friend);
		GameObject title = new GameObject("Title Network");
		title.AddComponent<UITitleNetwork>();
		Host.Frame();
		UnityEngine.Object.Destroy(title);
		Host.Frame();
		ClNetwork.Instance().WebRequestGetNicknameFromFBid(fbId);
		Until(() => friend.nickname == linked.Nickname);

		// The like button: shown while unclaimed, the reward goes to the campaign's gifts once.
		GameObject like = new GameObject("Button - Like");
		like.AddComponent<UIButtonLike>();
		Assert.True(like.active);
		int gifts = HQ.instance.giftList.Length;
		like.SendMessage("OnClick");
		Assert.False(like.active);
		Assert.Equal(1, PlayerPrefs.GetInt("FacebookPageLike"));
		GiftData reward = HQ.instance.giftList[gifts];
		Assert.Equal(GiftData.Target.Campaign, reward.target);
		Assert.Equal(ItemID.PowerScroll_Thunder, reward.items[0].ID);
		like.SendMessage("OnClick");
		Assert.Equal(gifts + 1, HQ.instance.giftList.Length);
	}

	[Fact]
	public void NetworkFailures_QueueKeepsGoingAndAnAccountReloadsTheMenu()
	{
		BootNetworked();
		Host.RegisterScene("UI Main", Scenes.MainMenu);
		new GameObject("Title Network").AddComponent<UITitleNetwork>();
		Host.Frame();
		Player me = Register(Unique("Pia"));
		Register(Unique("Quin"));
		ClNetwork.Instance().WebRequestSendFriendInvite(me.Nickname);
		LoginAs(me);

		// A reply that nobody waits for (the friends page is closed) doesn't hold up the requests behind it.
		ClNetwork.Instance().WebRequestGetFriendInvites();
		string notice = null;
		ClNetwork.Instance().Notice = text => notice = text;
		ClNetwork.Instance().WebRequestNotice();
		Until(() => notice != null);

		// Once the account is on the server, a failed request takes the player back to the menu scene.
		HQ.instance.netInfoCreatedByServer = true;
		TcpProbe(out int deadPort);
		Environment.SetEnvironmentVariable("GAME_SERVER_ADDRESS", "http://127.0.0.1:" + deadPort + "/");
		ClNetwork.Instance().WebRequestNotice();
		Until(() => Application.loadedLevelName == "UI Main");
	}

	sealed class FriendScene
	{
		public UIPageFriend Page;
		public UIPageFriendCategory Friends, Search;
		public UISearch SearchBox;
		public UIInput Input;
		public UILabel NotExist;
		public UIFriendInvitation Invitation;
		public UIFriendBuff Buff;
		public UIFriendChest Chest;
		public UIPageWarning Warning;
	}

	/// <summary>
	/// The friends screen: its popups (warning, invitation, buff), the gift chest, the friend and search tabs with a
	/// row prefab, the search box, and the friend page itself, which asks for invites, gifts and buffs as it opens.
	/// </summary>
	static FriendScene BuildFriendScene()
	{
		FriendScene s = new FriendScene();
		GameObject popups = Root("Friend Popups");
		s.Warning = Child<UIPageWarning>(popups, "Warning");
		Child<UILabel>(s.Warning.gameObject, "Label - Message");
		Child<UILabel>(Child(s.Warning.gameObject, "Title"), "Label");
		Child(s.Warning.gameObject, "Button - Close");
		s.Invitation = Child<UIFriendInvitation>(popups, "Invitation");
		s.Invitation.msg = Child<UILabel>(s.Invitation.gameObject, "Label - Message");
		s.Buff = Child<UIFriendBuff>(popups, "Buff");
		s.Buff.msg = Child<UILabel>(s.Buff.gameObject, "Label - Message");
		s.Buff._Warning_Page = s.Warning;
		popups.active = true;

		s.Chest = new GameObject("Chest Manager").AddComponent<UIFriendChest>();
		s.Chest._Warning_Page = s.Warning;
		s.Chest._ChestClosed_Page = Child<UIFriendChest_Closed>(s.Chest.gameObject, "Chest Closed");
		s.Chest._ChestClosed_Page.msg = Child<UILabel>(s.Chest._ChestClosed_Page.gameObject, "Label - Message");
		s.Chest._ChestOpened_Page = Child<UIFriendChest_Open>(s.Chest.gameObject, "Chest Opened");
		s.Chest._ChestOpened_Page.chestContainsIcon = Child<UISprite>(s.Chest._ChestOpened_Page.gameObject, "Icon");
		s.Chest._ChestOpened_Page.chestContainsMsg = Child<UILabel>(s.Chest._ChestOpened_Page.gameObject, "Label - Contains");

		GameObject template = new GameObject("Friend Row");
		UnityEngine.Object.DontDestroyOnLoad(template);
		template.AddComponent<UIDragPanelContents>();
		UIFriendList row = template.AddComponent<UIFriendList>();
		row._profilePic = Child<MeshRenderer>(template, "Picture");
		row._BuffPic = Child<UISprite>(template, "Button - Buff");
		row._ChestPic = Child<UISprite>(template, "Button - Chest");
		row._NamePic = Child<UISprite>(template, "Name Plate");
		row._AddPic = Child<UISprite>(template, "Button - Add");
		row._SubPic = Child<UISprite>(template, "Button - Sub");
		row._AlreadyInvite = Child(template, "Already Invited").transform;
		row._name = Child<UILabel>(template, "Label - Name");
		row._Warning_Page = s.Warning;

		// The tabs find their grids as they wake: the root wakes them once the grids are in place.
		GameObject tabs = new GameObject("Friend Tabs");
		Child<UIPage>(tabs, "Blank");
		s.Friends = Tab(tabs, "Friends", FriendsType.Friends, template);
		s.Search = Tab(tabs, "Search", FriendsType.Search, template);
		tabs.AddComponent<UIPageRoot>();

		GameObject box = new GameObject("Search Box");
		box.active = false;
		Child(box, "01 - Search");
		s.Input = Child<UIInput>(box, "02 - NickInput");
		s.NotExist = Child<UILabel>(box, "Notexist-Label");
		s.SearchBox = box.AddComponent<UISearch>();
		Scenes.Wire(s.SearchBox, "searchcategory", s.Search);
		box.active = true;

		GameObject allies = Root("Allies");
		GameObject page = Child(allies, "Friend");
		page.active = false;
		s.Page = page.AddComponent<UIPageFriend>();
		s.Page._search = Child<UISprite>(page, "Search");
		s.Page._message = Child<UILabel>(page, "Label - Message");
		s.Page._friend_page = s.Friends;
		s.Page._search_page = s.Search;
		s.Page._Invitation_page = s.Invitation;
		s.Page._Buff_page = s.Buff;
		s.Page._ChestManager = s.Chest;
		page.active = true;
		allies.active = true;
		Host.Frame();
		return s;
	}

	static UIPageFriendCategory Tab(GameObject root, string name, FriendsType type, GameObject template)
	{
		UIPageFriendCategory tab = Child<UIPageFriendCategory>(root, name);
		Scenes.Wire(tab, "_FriendType", type);
		Scenes.Wire(tab, "_template", template);
		Child<UIGrid>(tab.gameObject, "Grid");
		return tab;
	}

	/// <summary>The inviter invites, the invited reads its invitations and accepts; the session ends logged in as the invited.</summary>
	static void MakeFriends(Player invited, Player inviter)
	{
		LoginAs(inviter);
		ClNetwork.Instance().WebRequestSendFriendInvite(invited.Nickname);
		LoginAs(invited);
		int pending = 0;
		ClNetwork.Instance().Rec_FriendInvite = (id, fbID, nickname) => pending = nickname == inviter.Nickname ? id : pending;
		ClNetwork.Instance().WebRequestGetFriendInvites();
		Until(() => pending != 0);
		ClNetwork.Instance().Rec_FriendInvite = null;
		bool accepted = false;
		ClNetwork.Callback_Res_FriendinvACKresult ack = id => accepted = id == pending;
		ClNetwork.Instance().Res_FriendinvACKresult += ack;
		ClNetwork.Instance().WebRequestSendFriendInviteACK(pending.ToString());
		Until(() => accepted);
		ClNetwork.Instance().Res_FriendinvACKresult -= ack;
		LoginAs(inviter);
	}

	static T RankTable<T>(GameObject list, string name) where T : Component
	{
		T table = Child<T>(list, name);
		for (int i = 1; i <= 10; i++)
		{
			GameObject row = Child(table.gameObject, string.Format("Rank {0:D2}", i));
			Child<UILabel>(row, "Label - Rank");
			Child<UILabel>(row, "Label - Name");
			Child<UILabel>(row, "Label - Score");
			Child<UILabel>(row, "Label - Time");
			Child<UISprite>(row, "Frame");
			Child<UISprite>(row, "Icon - H");
			for (int m = 1; m <= 6; m++)
				Child<UISprite>(row, "Icon - M" + m);
		}
		return table;
	}

	static string Cell(Component table, int row, string label)
	{
		return Utilities.FindComponent<UILabel>(Utilities.Find(table.transform, string.Format("Rank {0:D2}", row)), label).text;
	}

	static string Icon(Component table, int row, string sprite)
	{
		return Utilities.FindComponent<UISprite>(Utilities.Find(table.transform, string.Format("Rank {0:D2}", row)), sprite).spriteName;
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
		Boot(CustomBuild.BuildConfigType.GoogleGlobal);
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

	/// <summary>The boot scene's nickname page and its typed label.</summary>
	static UILabel NicknamePage(out UIPageNick nick)
	{
		nick = GameObject.Find("Nickname").GetComponent<UIPageNick>();
		return Utilities.FindComponent<UILabel>(nick.transform, "Label - Typed");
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

	/// <summary>An inactive page root whose first (default) page is blank; activate it once its pages are set.</summary>
	static GameObject Root(string name)
	{
		GameObject root = new GameObject(name);
		root.active = false;
		root.AddComponent<UIPageRoot>();
		Child<UIPage>(root, "Blank");
		return root;
	}
}
