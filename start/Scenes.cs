// Scene builders: what a Unity scene file would hold, reduced to the root objects the game's scripts hang on and the
// children they look up by name. They add the game's own scripts and set no game values; the tests use them too.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The boot scene: the persistent managers, then the splash and first-run pages. The game's tables (UIDatabase) are
	/// scene data that is not in the tree: a test may fill them before HQ wakes, as the scene's inspector values would,
	/// and may leave the splash out.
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
		Child(hq, "SoundManager").AddComponent<SoundManager>();
		hq.active = false;
		HQ hqScript = hq.AddComponent<HQ>();
		hqScript._database = hq.AddComponent<UIDatabase>();
		if (database != null)
			database(hqScript._database);
		hq.active = true;
		FBManager fb = FBManager.Instance;
		if (!splash)
			return;

		GameObject root = new GameObject("_UI Logo");
		root.active = false;
		root.AddComponent<UIPageRoot>();
		foreach (string logo in new string[] { "_FirstLogoSelector", "Nooby", "Publisher" })
			Child(Page<UIPageLogo>(root, logo), "Child");
		GameObject box = Page<UIPageMessageBox>(root, "MessageBox");
		Child(box, "Label - Title - MessageBox").AddComponent<UILabel>();
		Child(box, "Label - MessageBox").AddComponent<UILabel>();
		Child(Page<UIPageStartNotice>(root, "StartNotice"), "Label - Notice").AddComponent<UILabel>();
		Page<UIPage>(root, "Last_Loading");
		root.active = true;
	}

	/// <summary>The main menu scene ("UI Main"): the menu root and the page root the returning HQ routes through.</summary>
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

		new GameObject("Title Network").AddComponent<UITitleNetwork>();
	}

	/// <summary>The loading scene, which loads the chosen mission.</summary>
	public static void Loading()
	{
		new GameObject("_UI Loading").AddComponent<UILoading>();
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
