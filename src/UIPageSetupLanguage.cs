/*
 * Language buttons set both the localization's current language and HQ's stored language to
 * English or Chinese.
 */
using UnityEngine;

public class UIPageSetupLanguage : UIPage
{
	private Transform _transform;
	
	public override void OnInit()
	{
		_transform = transform;
	}
	
	void OnEnglish()
	{
		Localization.instance.currentLanguage = "English";
		HQ.instance.language = "English";
	}
	
	void OnChinese()
	{
		Localization.instance.currentLanguage = "Chinese";
		HQ.instance.language = "Chinese";
	}
}
