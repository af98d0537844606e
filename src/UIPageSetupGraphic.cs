/*
 * Graphics options popup. Update mirrors each setting into check sprites every frame, and the
 * handlers flip SettingsMan flags or change the quality level. HQ.graphic stores 1 for Fast and 0
 * for Fastest, and OnClose saves SettingsMan's settings.
 */
using UnityEngine;
using System.Collections;

public class UIPageSetupGraphic : UIPage
{
	private Transform _transform;
	public UIPage _uipagesetupnotic;
	
	public UISprite _fast_button;
	public UISprite _fastest_button;
	public UISprite _TextEffect_check;
	public UISprite _HeroEffect_check;
	public UISprite _MinionEffect_check;
		
	public void Update()
	{
		// Any other graphic value leaves both button sprites as they were.
		if(HQ.instance.graphic == 1.0f)
		{
			_fast_button.alpha = 1.0f;
			_fastest_button.alpha = 0.0f;
		}
		
		if(HQ.instance.graphic == 0.0f)
		{
			_fast_button.alpha = 0.0f;
			_fastest_button.alpha = 1.0f;
		}
		
		if(SettingsMan.Instance.ingameText)
			_TextEffect_check.alpha = 1f;
		else
			_TextEffect_check.alpha = 0f;
		
		
		if(SettingsMan.Instance.bDrawHeroEffects)
			_HeroEffect_check.alpha = 1f;
		else
			_HeroEffect_check.alpha = 0f;
		
		if(SettingsMan.Instance.bDrawMinionEffects)
			_MinionEffect_check.alpha = 1f;
		else
			_MinionEffect_check.alpha = 0f;
		
	}

	public void OnInit()
	{
		_transform = transform;
	}
	
	/// <summary>
	/// Running as a coroutine gives the notice popup one frame to show before the quality level
	/// switches, after which the popup is hidden.
	/// </summary>
	IEnumerator OnFast()
	{						
		_uipagesetupnotic.Show(UIPageRoot.ActivateOption.ShowPopup);

		yield return null;
		QualitySettings.currentLevel = QualityLevel.Fast;

		if(HQ.instance)
			HQ.instance.graphic = 1.0f;

		_uipagesetupnotic.Show(UIPageRoot.ActivateOption.Hide);		
	}
	
	IEnumerator OnFastest()
	{
		_uipagesetupnotic.Show(UIPageRoot.ActivateOption.ShowPopup);

		yield return null;
		QualitySettings.currentLevel = QualityLevel.Fastest;
		
		if(HQ.instance)
			HQ.instance.graphic = 0.0f;	
		
		_uipagesetupnotic.Show(UIPageRoot.ActivateOption.Hide);
	}
	
	/// <summary>
	/// Each toggle only flips its flag, and Update redraws the matching check sprite on the next
	/// frame.
	/// </summary>
	public void OnTextEffect()
	{
		if(SettingsMan.Instance.ingameText)
			SettingsMan.Instance.ingameText= false;
		else
			SettingsMan.Instance.ingameText = true;
		
		
	}
	
	public void OnHeroEffect()
	{
		if(SettingsMan.Instance.bDrawHeroEffects)
			SettingsMan.Instance.bDrawHeroEffects = false;
		else
			SettingsMan.Instance.bDrawHeroEffects = true;
		
		
	}
	
	public void OnMinionEffect()
	{
		if(SettingsMan.Instance.bDrawMinionEffects)
			SettingsMan.Instance.bDrawMinionEffects = false;
		else
			SettingsMan.Instance.bDrawMinionEffects = true;
		
		
	}
	
	/// <summary>
	/// No check sprite in Update mirrors this flag.
	/// </summary>
	public void OnStraightPathing()
	{
		if(SettingsMan.Instance.bUseStraightLinePathing)
			SettingsMan.Instance.bUseStraightLinePathing = false;
		else 
			SettingsMan.Instance.bUseStraightLinePathing = true;
		
		
	}
	
	void OnClose()
	{
		SettingsMan.Instance.SaveSettings();
	}
}
