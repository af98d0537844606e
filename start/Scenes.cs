// Scene builders: what a Unity scene file would hold, reduced to the root objects the game's scripts hang on and the
// children they look up by name, the inspector links between them and the tables' IDs. They add the game's own scripts
// and set no game values; the tests use them too.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The boot scene: the persistent managers with the game's tables (UIDatabase; <see cref="Tables"/> unless a test
	/// gives its own, filled before HQ wakes as the scene's inspector values are), then the splash and first-run pages
	/// (a test may leave them out).
	/// </summary>
	public static void Boot(CustomBuild.BuildConfigType build, System.Action<UIDatabase> database = null, bool splash = true)
	{
		// The build's own choice, set before CustomBuild wakes as a scene's inspector value is.
		GameObject custom = new GameObject("CustomBuild");
		custom.active = false;
		custom.AddComponent<CustomBuild>()._activatedBuildConfig = build;
		custom.active = true;

		new GameObject("SettingsMan").AddComponent<SettingsMan>();
		new GameObject("ClNetwork").AddComponent<ClNetwork>();

		GameObject hq = new GameObject("_HQ");
		GameObject sound = Child(hq, "SoundManager");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundManager>();
		hq.active = false;
		HQ hqScript = hq.AddComponent<HQ>();
		hqScript._database = hq.AddComponent<UIDatabase>();
		(database ?? Tables)(hqScript._database);
		hq.active = true;
		FBManager fb = FBManager.Instance;
		if (!splash)
			return;

		GameObject root = new GameObject("_UI Logo");
		root.active = false;
		root.AddComponent<UIPageRoot>();
		UIPageLogo[] logos = new UIPageLogo[3];
		string[] names = { "_FirstLogoSelector", "Nooby", "Publisher" };
		for (int i = 0; i < logos.Length; i++)
		{
			logos[i] = Page<UIPageLogo>(root, names[i]).GetComponent<UIPageLogo>();
			Child(logos[i].gameObject, "Child");
		}
		GameObject box = Page<UIPageMessageBox>(root, "MessageBox");
		Child(box, "Label - Title - MessageBox").AddComponent<UILabel>();
		Child(box, "Label - MessageBox").AddComponent<UILabel>();
		GameObject notice = Page<UIPageStartNotice>(root, "StartNotice");
		Child(notice, "Label - Notice").AddComponent<UILabel>();
		Page<UIPage>(root, "Last_Loading");

		// The new player's nickname page: its typed label, its two keyboards and the notice shown once the player is made.
		UIPageNick nick = Page<UIPageNick>(root, "Nickname").GetComponent<UIPageNick>();
		UILabel typed = Child(nick.gameObject, "Label - Typed").AddComponent<UILabel>();
		Wire(nick, "label", typed);
		nick.small_Char = Child(nick.gameObject, "Keys - Small");
		nick.big_Char = Child(nick.gameObject, "Keys - Big");
		Wire(nick, "_noticePage", notice.GetComponent<UIPageStartNotice>());

		// The splash chain: the publisher's logo (where the build shows it) leads to the company's, the last one, after
		// which the player logs in or picks a nickname.
		Wire(logos[2], "_nextPage", logos[1]);
		Wire(logos[1], "_nextPage", nick);
		Wire(logos[1], "_isLast", true);
		root.active = true;
	}

	/// <summary>
	/// The boot scene's tables in their plainest form: the rows HQ reads when it first makes the save (the challenge set
	/// takes five player heroes, five enemy heroes and a clan each with its building and minions), as IDs with blank
	/// prefabs carrying the units' scripts.
	/// </summary>
	public static void Tables(UIDatabase db)
	{
		foreach (HeroID id in new HeroID[] { HeroID.DragonKnight, HeroID.Sirena, HeroID.ForestArcher, HeroID.Atlas, HeroID.Pele })
			db._heroes.Add(Hero(id, UIDatabase.Hero.State.Playable));
		foreach (HeroID id in new HeroID[] { HeroID.Griffin, HeroID.Dahlia, HeroID.OgreChamp, HeroID.Vagabond, HeroID.DrTerror })
			db._heroes.Add(Hero(id, UIDatabase.Hero.State.Enemy));
		UIDatabase.Building castle = new UIDatabase.Building(BuildingID.EternianCastle);
		castle.prefab = Prefab<ClNexus>(castle.ID.ToString());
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

	static UIDatabase.Hero Hero(HeroID id, UIDatabase.Hero.State state)
	{
		UIDatabase.Hero hero = new UIDatabase.Hero(id);
		hero.state = state;
		hero.prefab = Prefab<ClChamp>(id.ToString());
		return hero;
	}

	/// <summary>
	/// The main menu scene ("UI Main"): the menu root with the collection's buttons, the page root, and the scene's HQ
	/// that routes the returning game to its page.
	/// </summary>
	public static void MainMenu()
	{
		GameObject menu = new GameObject("_UI Main Menu");
		menu.active = false;
		Child(Child(menu, "Buttons 00 - System"), "Player").AddComponent<UILabel>();
		foreach (string name in new string[] { "Main Menu Camera", "Buttons 01 - Campaign", "Buttons 02 - Main", "Buttons 03 - Collection", "Buttons 04 - Multiplay" })
			Child(menu, name);
		menu.AddComponent<UIMain>();
		menu.active = true;

		GameObject menues = new GameObject("_UI Menues");
		GameObject pages = Child(menues, "Main Pages");
		pages.active = false;
		pages.AddComponent<UIPageRoot>();
		Page<UIPageMainDummy>(pages, "Main Dummy");
		GameObject hq = Page<UIPageHQ>(pages, "HQ");
		Child(hq, "Label - Title").AddComponent<UILabel>();
		Child(hq, "Label - Desc").AddComponent<UILabel>();
		Child(hq, "Button - Next Mission");
		pages.active = true;
		// The collection's buttons open its HQ page and close the menu.
		UITitleCollection collection = menu.transform.FindChild("Buttons 03 - Collection").gameObject.AddComponent<UITitleCollection>();
		Wire(collection, "_mainUI", menu.GetComponent<UIMain>());
		Wire(collection, "_HQPage", hq.GetComponent<UIPage>());

		new GameObject("Title Network").AddComponent<UITitleNetwork>();
		// The scene's own HQ: the one kept from the boot stays, this one shows the page the game mode returns to.
		new GameObject("_HQ").AddComponent<HQ>();
	}

	/// <summary>The loading scene, which loads the chosen mission: the three matchup layouts it fills, its progress bar and label.</summary>
	public static void Loading()
	{
		GameObject root = new GameObject("_UI Loading");
		root.active = false;
		GameObject layout = Child(root, "Default");
		Child(layout, "VS").AddComponent<UISprite>();
		foreach (string side in new string[] { "Player", "Enemy" })
		{
			GameObject sideObject = Child(layout, side);
			Camp(Child(sideObject, "HQ"), 6, false);
			Camp(Child(sideObject, "Camp"), 6, false);
		}
		GameObject treasure = Child(root, "Treasure Hunt");
		Camp(treasure, 3, false);
		Child(treasure, "VS").AddComponent<UISprite>();
		layout = Child(root, "PvP");
		Child(layout, "VS").AddComponent<UISprite>();
		Camp(Child(Child(layout, "Player"), "HQ"), 6, true);
		Camp(Child(Child(layout, "Enemy"), "HQ"), 6, true);
		Child(root, "Progress Bar").AddComponent<UISlider>();
		Child(root, "Label - Percent").AddComponent<UILabel>();
		root.AddComponent<UILoading>();
		root.active = true;
	}

	static void Camp(GameObject camp, int minions, bool pvp)
	{
		List<string> sprites = new List<string> { "Hero", "Frame" };
		for (int i = 1; i <= minions; i++)
			sprites.Add("Minion " + i);
		if (pvp)
		{
			for (int i = 1; i <= 6; i++)
			{
				sprites.Add("Item " + i);
				sprites.Add("Enchantment " + i);
			}
			sprites.Add("Miracel 1");
			sprites.Add("Miracel 2");
		}
		foreach (string sprite in sprites)
			Child(camp, sprite).AddComponent<UISprite>();
	}

	/// <summary>A prefab: an inactive object carrying the game's script, kept across scene loads (an asset, not a scene object).</summary>
	public static T Prefab<T>(string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.active = false;
		Object.DontDestroyOnLoad(go);
		return go.AddComponent<T>();
	}

	/// <summary>Sets an inspector field as the scene file would: public or private, declared by the class or a base.</summary>
	public static void Wire(object target, string field, object value)
	{
		for (System.Type t = target.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (f != null) { f.SetValue(target, value); return; }
		}
		throw new System.ArgumentException(field);
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Page<T>(GameObject root, string name) where T : UIPage
	{
		GameObject go = Child(root, name);
		go.AddComponent<T>();
		return go;
	}
}
