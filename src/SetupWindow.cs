/*
 * Settings window that Start hides at once and ShowSettingWindow reopens with the language page
 * hidden and the main page shown. Picking English or Korean writes that language to Localization
 * and, when present, to HQ, clears SceneScriptData's wasCreate flag, then hides the language page.
 */
using UnityEngine;

//설정 창
public class SetupWindow : MonoBehaviour
{
	//설정창
	
	public UIPageSetup uiPageSetup;

	//언어 선택창
	public UIPageSetupLanguage uiPageSetupLanguage;
	
	//초기화
	public void Init()
	{
	}
	
	// Use this for initialization
	void Start () 
	{
		OnClose();
	}
	
	#region Language
	
	//영어 선택
	void OnEnglish()
	{
		Localization.instance.currentLanguage="English";	
		
		if(HQ.instance)
			HQ.instance.language="English";	
		
		if(SceneScriptData.Instance())
			SceneScriptData.Instance().wasCreate=false;	
		
		HideLanguage();
	}
	
	//한국어 선택
	void OnKorean()
	{
		Localization.instance.currentLanguage="Korean";		
		
		if(HQ.instance)
			HQ.instance.language="Korean";
		
		if(SceneScriptData.Instance())
			SceneScriptData.Instance().wasCreate=false;
		
		HideLanguage();
	}
	
	//언어 설정창 켜기
	void TouchLanguage()
	{
		uiPageSetupLanguage.OnInit();
		uiPageSetupLanguage.gameObject.SetActiveRecursively(true);
	}
	
	//언어 설정창 끄기
	void HideLanguage()
	{
		uiPageSetupLanguage.gameObject.SetActiveRecursively(false);
	}
	#endregion
	
	//설정창 닫기
	public void OnClose()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void ShowSettingWindow()
	{
		gameObject.SetActiveRecursively(true);
		
		// The language page is hidden after the recursive activation, so it ends hidden even if
		// that activation reached it.
		HideLanguage();
		uiPageSetup.gameObject.SetActiveRecursively(true);
		
	}
}
