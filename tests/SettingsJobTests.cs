// The settings and system jobs (M37-M40), through the setup, exit and tip pages as the menu scene holds them.
using System;
using UnityEngine;
using Xunit;

public class SettingsJobTests : GameTest
{
	readonly ServerFixture server;

	public SettingsJobTests(ServerFixture server) { this.server = server; }

	[Fact]
	public void M37_SoundAndBgmSettings()
	{
		Boot();
		AudioSource music = SoundManager.Instance().audio;
		music.clip = new AudioClip();
		music.loop = true;
		UIPageRoot root = PageRoot(Page<UIPageSetup>("Setup"), SoundPage(), BgmPage());
		GameObject sound = root.FindPage("Setup Sound").gameObject, bgm = root.FindPage("Setup BGM").gameObject;
		root.ShowPage("Setup Sound", UIPageRoot.ActivateOption.ShowPopup);

		sound.SendMessage("OnHero");
		sound.SendMessage("OnSliderChange_Minion", 0.4f);
		sound.SendMessage("OnSliderChange_Hero", 0.7f);
		Host.Frame();
		Assert.False(SettingsMan.Instance.bPlayHeroEffects);
		Assert.Equal(0f, SettingsMan.Instance.fHeroVolumeScale);

		root.ShowPage("Setup BGM", UIPageRoot.ActivateOption.ShowPopup);
		bgm.SendMessage("OnSliderChange", 0.6f);
		Assert.True(music.isPlaying);
		Assert.Equal(0.6f, music.volume, 3);
		bgm.SendMessage("OnOK");
		Host.Step(40);
		Assert.Equal("Setup Sound", PageOnTop(root));
		sound.SendMessage("OnClose");
		Assert.True(HQ.instance.bSDKSound);
		Assert.False(AudioListener.pause);

		Restart(CustomBuild.BuildConfigType.Default);
		Assert.Equal(0.6f, HQ.instance.volume, 3);
		Assert.False(SettingsMan.Instance.bPlayHeroEffects);
		Assert.True(SettingsMan.Instance.bPlayMinionEffects);
		Assert.Equal(0.4f, SettingsMan.Instance.fMinionVolumeScale, 3);
	}

	[Fact]
	public void M38_GraphicsAndLanguageSettings()
	{
		QualitySettings.currentLevel = QualityLevel.Good;
		Boot();
		UIPageRoot root = PageRoot(Page<UIPageSetup>("Setup"), GraphicPage(), Page<UIPage>("Setup Notice"), Page<UIPageSetupLanguage>("Setup Language"));
		GameObject graphic = root.FindPage("Setup Graphic").gameObject;
		graphic.GetComponent<UIPageSetupGraphic>()._uipagesetupnotic = root.FindPage("Setup Notice");
		root.ShowPage("Setup Graphic", UIPageRoot.ActivateOption.ShowPopup);

		graphic.SendMessage("OnFast");
		Assert.Equal("Setup Notice", PageOnTop(root));
		Host.Frame();
		Assert.Equal(QualityLevel.Fast, QualitySettings.currentLevel);
		graphic.SendMessage("OnFastest");
		Host.Step(2);
		Assert.Equal(QualityLevel.Fastest, QualitySettings.currentLevel);
		Assert.Equal("Setup Graphic", PageOnTop(root));
		Assert.Equal(1f, graphic.GetComponent<UIPageSetupGraphic>()._fastest_button.alpha);
		graphic.SendMessage("OnTextEffect");
		graphic.SendMessage("OnMinionEffect");
		graphic.SendMessage("OnClose");

		root.ShowPage("Setup Language", UIPageRoot.ActivateOption.ShowPopup);
		root.FindPage("Setup Language").SendMessage("OnChinese");
		Assert.Equal("Chinese", Localization.instance.currentLanguage);
		root.ShowPage("Setup", UIPageRoot.ActivateOption.Hide);

		QualitySettings.currentLevel = QualityLevel.Good;
		Restart(CustomBuild.BuildConfigType.Default);
		Assert.Equal(QualityLevel.Fastest, QualitySettings.currentLevel);
		Assert.Equal("Chinese", HQ.instance.language);
		Assert.Equal("Chinese", Localization.instance.currentLanguage);
		Assert.False(SettingsMan.Instance.ingameText);
		Assert.False(SettingsMan.Instance.bDrawMinionEffects);
		Assert.True(SettingsMan.Instance.bDrawHeroEffects);
	}

	[Fact]
	public void M39_Exit()
	{
		Boot();
		GameObject quit = new GameObject("Button - Quit");
		quit.AddComponent<UIButtonQuit>();
		quit.SendMessage("OnClick");
		Assert.False(Host.QuitRequested);
		UIPageRoot root = PageRoot(Page<UIPage>("Main Dummy"), Page<UIPageExit>("Exit"));
		Assert.Equal("Main Dummy", PageOnTop(root));

		Host.SetKey(KeyCode.Escape, true);
		Host.Frame();
		Host.SetKey(KeyCode.Escape, false);
		Assert.Equal("Exit", PageOnTop(root));
		Assert.False(Host.QuitRequested);

		root.ShowPage("Exit", UIPageRoot.ActivateOption.Hide);
		quit.SendMessage("OnClick");
		Assert.Equal("Exit", PageOnTop(root));
		root.FindPage("Exit").SendMessage("OnOK");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void M40_TipsAndExternalLinks()
	{
		Environment.SetEnvironmentVariable("GAME_SERVER_ADDRESS", server.Server.Prefix);
		Boot(CustomBuild.BuildConfigType.AppleGlobalPhone);
		GameObject tips = TipPage(out GameObject link);
		UIPageRoot root = PageRoot(Page<UIPage>("Main Dummy"), tips);
		root.ShowPage("Tip", UIPageRoot.ActivateOption.ShowPopup);
		Assert.Equal(new[] { "tip_0", "Tip_Desc_0" }, TipShown(tips));

		tips.SendMessage("OnNext");
		tips.SendMessage("OnNext");
		Assert.Equal(new[] { "tip_2", "Tip_Desc_2" }, TipShown(tips));
		tips.SendMessage("OnNext");
		tips.SendMessage("OnPrev");
		tips.SendMessage("OnPrev");
		Assert.Equal(new[] { "tip_1", "Tip_Desc_1" }, TipShown(tips));
		link.SendMessage("OnClick");
		Assert.True(link.active);

		Restart(CustomBuild.BuildConfigType.SK_Light);
		tips = TipPage(out link);
		root = PageRoot(Page<UIPage>("Main Dummy"), tips);
		root.ShowPage("Tip", UIPageRoot.ActivateOption.ShowPopup);
		Assert.False(link.active);
		Assert.False(tips.GetComponent<UIPageTip>().HomPageSlot.active);
	}

	// --- the pages as the menu scene holds them, with the parts they look up by name ---

	/// <summary>A page root holding the given pages, woken as the scene wakes it: the first page is the default.</summary>
	static UIPageRoot PageRoot(params GameObject[] pages)
	{
		GameObject root = new GameObject("Pages");
		root.active = false;
		foreach (GameObject page in pages)
			page.transform.parent = root.transform;
		UIPageRoot pageRoot = root.AddComponent<UIPageRoot>();
		root.active = true;
		return pageRoot;
	}

	static GameObject Page<T>(string name) where T : UIPage
	{
		GameObject page = new GameObject(name);
		page.AddComponent<T>();
		return page;
	}

	static GameObject SoundPage()
	{
		GameObject page = Page<UIPageSetupSound>("Setup Sound");
		UIPageSetupSound sound = page.GetComponent<UIPageSetupSound>();
		foreach (string slider in new[] { "Slider - BGM", "Slider - Hero", "Slider - Minion" })
			Child<UISlider>(page, slider);
		sound._BGM_check = Child<UISprite>(page, "BGM Check");
		sound._Hero_check = Child<UISprite>(page, "Hero Check");
		sound._Minion_check = Child<UISprite>(page, "Minion Check");
		return page;
	}

	static GameObject BgmPage()
	{
		GameObject page = Page<UIPageSetupBGM>("Setup BGM");
		GameObject slider = Child<Transform>(page, "Slider").gameObject;
		Child<UISlider>(slider, "Slider - BGM");
		Child<Transform>(page, "Start").localPosition = new Vector3(0f, -300f, 0f);
		Child<Transform>(page, "End");
		return page;
	}

	static GameObject GraphicPage()
	{
		GameObject page = Page<UIPageSetupGraphic>("Setup Graphic");
		UIPageSetupGraphic graphic = page.GetComponent<UIPageSetupGraphic>();
		graphic._fast_button = Child<UISprite>(page, "Fast");
		graphic._fastest_button = Child<UISprite>(page, "Fastest");
		graphic._TextEffect_check = Child<UISprite>(page, "Text Effect Check");
		graphic._HeroEffect_check = Child<UISprite>(page, "Hero Effect Check");
		graphic._MinionEffect_check = Child<UISprite>(page, "Minion Effect Check");
		return page;
	}

	/// <summary>The tip page with three tips, its home page slot and the global link button in it.</summary>
	static GameObject TipPage(out GameObject link)
	{
		GameObject page = Page<UIPageTip>("Tip");
		UIPageTip tip = page.GetComponent<UIPageTip>();
		Child<UISprite>(page, "Tip Image");
		Child<UILabel>(page, "Label - Desc");
		tip.HomPageSlot = Child<Transform>(page, "Home Page Slot").gameObject;
		UIPageTip.Page[] tips = new UIPageTip.Page[3];
		for (int i = 0; i < tips.Length; i++)
			tips[i] = new UIPageTip.Page { spriteName = "tip_" + i, key = "Tip_Desc_" + i };
		Scenes.Wire(tip, "_pages", tips);
		link = Child<Transform>(tip.HomPageSlot, "Button - Global Page").gameObject;
		link.active = false;
		UIButtonURLpage_forGlobal button = link.AddComponent<UIButtonURLpage_forGlobal>();
		button._trigger = AnimationOrTween.Trigger.OnClick;
		button._linkAddress = "https://www.example.com/tips";
		link.active = true;
		return page;
	}

	static string[] TipShown(GameObject tips)
	{
		return new[] { Utilities.FindComponent<UISprite>(tips.transform, "Tip Image").spriteName, Utilities.FindComponent<UILabel>(tips.transform, "Label - Desc").text };
	}

	/// <summary>The page in front: pages are hidden far back, popups stack nearer.</summary>
	static string PageOnTop(UIPageRoot root)
	{
		Transform top = null;
		foreach (Transform page in root.transform)
			if (top == null || page.localPosition.z < top.localPosition.z)
				top = page;
		return top.name;
	}

	/// <summary>The program run again on the same saved PlayerPrefs.</summary>
	static void Restart(CustomBuild.BuildConfigType build)
	{
		Host.ResetWorld();
		Boot(build);
	}
}
