/*
 * Controls the main menu: it caches the camera and button groups, shows one button group per Open
 * method and keeps the player name label in step with HQ. Every Open method calls Init first. Init
 * does the one-time lookups, and while HQ's first-graphic flag is false it also runs a
 * first-launch flow that may show a social permission popup and then an iPhone low-graphics
 * prompt. Awake checks the trial period and, once the trial has ended, shows a warning that cannot
 * be closed.
 */
using System;
using UnityEngine;
using System.Collections;

public class UIMain : MonoBehaviour
{
	private Transform _transform;
		
	private Transform _camera;
		
	private Transform _system;
		
	private Transform _main;
	
	private Transform _campaign;
	
	private Transform _collection;
	
	private Transform _multiplay;
	
	[SerializeField]
	private Transform _friend;
	
	[SerializeField]
	private UIPage _device_iphone;
	
	[SerializeField]
	private UIPage _uipagesetupnotic;
	
	[SerializeField]
	private UIPage _facebook_desc;
	
	[SerializeField]
	private UIPageWarning		_warning;
	
	public UILabel _PlayerNamelabel;

	private void Awake()
	{
		Init();
		
		// TrialCheck returns true only after the trial has ended; while the trial is still running
		// it shows its own closable warning with the days left and returns false.
		if(TrialCheck())
		{
			_warning.gameObject.SetActiveRecursively(true);
			_warning.Set_notclose(Localization.instance.Get("End_Trial_ver"));
		}
	}
	
	public void Init()
	{
		if(_transform == null)
		{
			_transform = transform;
			
			_camera		= Utilities.Find(_transform, "Main Menu Camera");
			_system		= Utilities.Find(_transform, "Buttons 00 - System");
			_campaign	= Utilities.Find(_transform, "Buttons 01 - Campaign");
			_main		= Utilities.Find(_transform, "Buttons 02 - Main");
			_collection	= Utilities.Find(_transform, "Buttons 03 - Collection");
			_multiplay	= Utilities.Find(_transform, "Buttons 04 - Multiplay");
			_PlayerNamelabel	= Utilities.FindComponent<UILabel>(_system, "Player");
			_PlayerNamelabel.text = HQ.instance.nickname;
			
			hd();
			buff();
			
			if(CustomBuild.instance.storeID == StoreID.TStoreLight)
			{
					Debug.Log ("SettingsMan Check_CMBillingMusic");
					SettingsMan.Instance.Check_CMBillingMusic();
			}
		}

		// This block runs on every Init call, so it is retried on each menu change until a path
		// below sets issetting_firstgraphic.
		if( HQ.instance.issetting_firstgraphic == false ){
			if( CustomBuild.instance.storeID == StoreID.AppleGlobalPhone || CustomBuild.instance.storeID == StoreID.AppleGlobalPad || CustomBuild.instance.storeID == StoreID.GooglePlayGlobal || CustomBuild.instance.storeID == StoreID.GooglePlayKR ){
				// With use_facebook the choice is left to the popup. Its Yes and No handlers set
				// the flag, store the _isfacebook answer and, on AppleGlobalPhone, continue to the
				// graphics prompt.
				if( HQ.instance.use_facebook ){
					_facebook_desc.gameObject.SetActiveRecursively(true);
					_facebook_desc.Show(UIPageRoot.ActivateOption.ShowPopup);
				}else{
					if( CustomBuild.instance.storeID == StoreID.AppleGlobalPhone ){
						HQ.instance.issetting_firstgraphic = true;
						CustomBuild.instance._isfacebook = false;
						Show_iphoneGraphicSetting();
					}
				}
			}else{
				if( CustomBuild.instance.storeID == StoreID.AppleGlobalPhone ){
					HQ.instance.issetting_firstgraphic = true;
					CustomBuild.instance._isfacebook = false;
					Show_iphoneGraphicSetting();
				}
			}
		}
	}
	void Yes_facebookdesc(){
		_facebook_desc.Show(UIPageRoot.ActivateOption.Hide);
		_facebook_desc.gameObject.SetActiveRecursively(false);
		HQ.instance.issetting_firstgraphic = true;
		CustomBuild.instance._isfacebook = true;
		HQ.instance.SaveFacebookCan();
		if( CustomBuild.instance.storeID == StoreID.AppleGlobalPhone ){
			Show_iphoneGraphicSetting();
		}
	}
	
	void No_facebookdesc(){
		_facebook_desc.Show(UIPageRoot.ActivateOption.Hide);
		_facebook_desc.gameObject.SetActiveRecursively(false);
		HQ.instance.issetting_firstgraphic = true;
		CustomBuild.instance._isfacebook = false;
		HQ.instance.SaveFacebookCan();
		if( CustomBuild.instance.storeID == StoreID.AppleGlobalPhone  ){
			Show_iphoneGraphicSetting();
		}
	}
	
	void Show_iphoneGraphicSetting(){
		if( CustomBuild.instance.storeID == StoreID.AppleGlobalPhone ){
			_device_iphone.gameObject.SetActiveRecursively(true);
			_device_iphone.Show(UIPageRoot.ActivateOption.ShowPopup);
		}else if( CustomBuild.instance.storeID == StoreID.AppleGlobalPad )
		{
			// AppleGlobalPad skips the prompt and only saves.
			HQ.instance.Save();
		}
	}
	
	public bool TrialCheck()
	{
		if(HQ.instance.Trial_ver)
		{
			// Example: with Trial_howmanyday 7 and today three days after the trial date, endTime
			// is four days ahead and the warning shows 4. On the end day itself it shows 0 and the
			// trial still counts as running.
			DateTime now = DateTime.Now.Date;
			DateTime endTime = new DateTime(HQ.instance.Trial_year, HQ.instance.Trial_month, HQ.instance.Trial_day);
			
			Debug.Log ("before : " + endTime + " + " + HQ.instance.Trial_howmanyday);
			
			endTime = endTime.AddDays(HQ.instance.Trial_howmanyday);
			
			Debug.Log ("after : " + endTime);
			
			if(endTime >= now)
			{
				TimeSpan limit = endTime - now;
				
				_warning.gameObject.SetActiveRecursively(true);
				_warning.Set(string.Format(Localization.instance.Get("Trial_ver"), limit.Days ));
				Debug.Log ("Limit : " + limit);
				
				return false;
			}
			else
			{
				return true;
			}
		}
		
		return false;
	}
	
	public void Close()
	{
		Init();
		
		// Close only hides the menu camera; the button groups keep their active states.
		Utilities.SetActive(_camera, false);
	}
	
	public void OpenMain()
	{
		Init();
		
		Utilities.SetActive(_camera, true);
		Utilities.SetActive(_main, true);
		Utilities.SetActive(_campaign, false);
		Utilities.SetActive(_collection, false);
		Utilities.SetActive(_multiplay, false);
		Utilities.SetActive(_friend, false);
		_PlayerNamelabel.text = HQ.instance.nickname;
		hd();
		buff();
	}
	
	public void OpenFriend()
	{
		Init ();
		
		// The friend view keeps the main group visible and then runs the friend page's Show,
		// OnEnable and OnBack in that order.
		Utilities.SetActive(_camera, true);
		Utilities.SetActive(_main, true);
		Utilities.SetActive(_campaign, false);
		Utilities.SetActive(_collection, false);
		Utilities.SetActive(_multiplay, false);
		Utilities.SetActive(_friend, true);
		
		_PlayerNamelabel.text = HQ.instance.nickname;
		
		_friend.GetComponent<UIPageFriend>().Show(UIPageRoot.ActivateOption.ShowOnly);
		_friend.GetComponent<UIPageFriend>().OnEnable();
		_friend.GetComponent<UIPageFriend>().OnBack();
		
		// Only the friend and campaign views ready FBManager, and only when _isfacebook is set.
		if(CustomBuild.instance._isfacebook == true){
			FBManager.Instance.OnReady();
		}
		
		hd();
		buff();
	}
		
	public void OpenCampaign()
	{
		Init ();
		
		Utilities.SetActive(_camera, true);
		Utilities.SetActive(_main, false);
		Utilities.SetActive(_campaign, true);
		Utilities.SetActive(_collection, false);
		Utilities.SetActive(_multiplay, false);
		Utilities.SetActive(_friend, false);
		_PlayerNamelabel.text = HQ.instance.nickname;
		
		if(CustomBuild.instance._isfacebook == true){
			FBManager.Instance.OnReady();
		}
		
		hd();
		buff();
	}
	
	public void OpenCollection()
	{
		Init ();
		
		Utilities.SetActive(_camera, true);
		Utilities.SetActive(_main, false);
		Utilities.SetActive(_campaign, false);
		Utilities.SetActive(_collection, true);
		Utilities.SetActive(_multiplay, false);
		Utilities.SetActive(_friend, false);
		_PlayerNamelabel.text = HQ.instance.nickname;
		hd();
		buff();
	}
	
	public void OpenMultiplay()
	{
		Init ();
		
		Utilities.SetActive(_camera, true);
		Utilities.SetActive(_main, false);
		Utilities.SetActive(_campaign, false);
		Utilities.SetActive(_collection, false);
		Utilities.SetActive(_multiplay, true);
		Utilities.SetActive(_friend, false);
		_PlayerNamelabel.text = HQ.instance.nickname;
		hd();
		buff();
	}
	
	private void hd()
	{
			Transform hd = Utilities.Find (_transform, "HD");
			// The HD button is only ever hidden here and the Buff object is only ever activated.
			if(hd && !CustomBuild.instance.isDisplayButtonHD)
			{
				Utilities.SetActive(hd, false);
			}
	}
	
	private void buff()
	{
		Transform buff = Utilities.Find (_transform, "Buff");
		if(buff)
		{
			Utilities.SetActive(buff, true);
		}
	}
	
	/// <summary>
	/// Yes on the prompt lowers the graphics through the coroutine below; No just saves the current
	/// settings.
	/// </summary>
	public void OnYes_foriPhone()
	{
		_device_iphone.transform.position = Vector3.one * 1000f;
		_device_iphone.gameObject.SetActiveRecursively(false);
		StartCoroutine(setting_low());
	}
	
	private IEnumerator setting_low()
	{
		SettingsMan.Instance.bDrawMinionEffects = false;
		SettingsMan.Instance.bPlayMinionEffects = false;
		_uipagesetupnotic.gameObject.SetActiveRecursively(true);
		// Waiting one frame lets the setup notice appear before the quality level switches to
		// Fastest.
		yield return null;
		UnityEngine.QualitySettings.currentLevel = QualityLevel.Fastest;
		if(HQ.instance){
			HQ.instance.graphic = 0;
		}
		_uipagesetupnotic.gameObject.SetActiveRecursively(false);
		HQ.instance.Save();
	}
	
	public void OnNo_foriPhone()
	{
		_device_iphone.gameObject.SetActiveRecursively(false);
		HQ.instance.Save();
	}
}
