using UnityEngine;

//설정 창
public class SetupWindow_ingame : MonoBehaviour
{
	//설정창
	public UIPageSetup uiPageSetup;
	//배경음 볼륨 설정창
	public UIPageSetupBGM uiPageSetupBgm;
	//언어 선택창
	public UIPageSetupLanguage uiPageSetupLanguage;

	#region private Var..
	private bool useHideevent = false;	
	private float startTime, deltaTime;
	#endregion private Var
	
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
	#endregion
	
	#region bgm
	//BGM 볼륨 설정창 켜기
	void TouchBgm()
	{
		uiPageSetupBgm.OnInit();
		uiPageSetupBgm.gameObject.SetActiveRecursively(true);
		
		// OnEnablePage is sent after activation because SendMessage reaches only active objects.
		uiPageSetupBgm.SendMessage("OnEnablePage");
	}
	
	void Update()
	{
		//hideevent 모드일때 BgmControl-hideTime 만큼 시간이지난 후 메뉴 끄기
		if(useHideevent)
		{
			// Real time is used so the delay still runs when Time.timeScale is zero, e.g. while
			// the game is paused.
			deltaTime = Time.realtimeSinceStartup - startTime;
			
			if(deltaTime>uiPageSetupBgm.GetTime())// 시간이 다되면 
			{
				// The flag is cleared before hiding so the page is hidden only once per HideBgm
				// call.
				useHideevent = false; //발동끄기
				HideBgmProcess();  //설정창 끄기
			}
		}
	}
	
	//BGM 볼륨 설정창 끄기
	void HideBgm()
	{
		// The BGM page is not hidden at once; Update closes it after uiPageSetupBgm.GetTime()
		// seconds of real time.
		useHideevent = true;			//hideevent 발동
		startTime = Time.realtimeSinceStartup; //여기서 타이머 On
	}
	
	//실제로 숨기는 함수.
	void HideBgmProcess()
	{
		uiPageSetupBgm.gameObject.SetActiveRecursively(false);
	}
	#endregion

	#region lanugae
	
	//언어설정창 켜기
	void TouchLanguage()
	{
		uiPageSetupLanguage.OnInit();
		uiPageSetupLanguage.gameObject.SetActiveRecursively(true);
	}
	
	//언어설정창 끄기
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
	
	
	
	//설정창 켜기
	public void ShowSettingWindow()
	{
		gameObject.SetActiveRecursively(true);
		
		// Turning the BGM page off recursively and then back on for its root only leaves its
		// children hidden while the page object stays active.
		uiPageSetupBgm.gameObject.SetActiveRecursively(false);
		uiPageSetupBgm.gameObject.active=true;
		
		HideLanguage();
		uiPageSetup.gameObject.SetActiveRecursively(true);
	}
	
}
