/*
 * Sound settings popup with on/off checks and volume sliders for BGM, hero and minion sounds.
 * OnInit loads slider values from HQ and SettingsMan, defaulting to 1 when either is missing, and
 * Update mirrors the play flags into the check sprites every frame. The toggles and slider
 * handlers keep each play flag and its volume in step. OnClose saves both stores and pauses or
 * resumes the global AudioListener.
 */
using UnityEngine;

public class UIPageSetupSound : UIPage
{
	private Transform _transform;
	
	public UISprite _BGM_check;
	private UISlider _BGMvolume;	
	

	
	public UISprite _Hero_check;
	private UISlider _Herovolume;	
	

	
	public UISprite _Minion_check;
	private UISlider _Minionvolume;	
	
	public GameObject BgmVol_Obj;
	public GameObject HeroVol_Obj;
	public GameObject MinionVol_Obj;
	
	public bool canControl = true;
	
	public override void OnInit()
	{
		
		_transform = transform;
		
		_BGMvolume = Utilities.FindComponent<UISlider>(_transform, "Slider - BGM");
		_Herovolume = Utilities.FindComponent<UISlider>(_transform, "Slider - Hero");
		_Minionvolume = Utilities.FindComponent<UISlider>(_transform, "Slider - Minion");
	
		
		if(HQ.instance)
			_BGMvolume.sliderValue = HQ.instance.volume;
		else
			_BGMvolume.sliderValue = 1.0f;
		
		
		if(SettingsMan.Instance)
		{
			_Herovolume.sliderValue = SettingsMan.Instance.fHeroVolumeScale;
			_Minionvolume.sliderValue = SettingsMan.Instance.fMinionVolumeScale;			
		}
		else
		{
			_Herovolume.sliderValue = 1.0f;
			_Minionvolume.sliderValue = 1.0f;
		}
		
		// On one store build, all three volume rows are hidden.
		if(CustomBuild.instance.storeID == StoreID.TStoreLight)
		{
			BgmVol_Obj.SetActiveRecursively(false);
			HeroVol_Obj.SetActiveRecursively(false);
			MinionVol_Obj.SetActiveRecursively(false);			
		}
	
	}
	
	public void Update()
	{
		
		// While a sound is off, Update reapplies zero through that sound's slider handler every
		// frame, so its stored volume stays 0 until the toggle turns it back on.
		if(SettingsMan.Instance.bPlayBGM)
			_BGM_check.alpha = 1.0f;
		else
		{
			OnSliderChange_BGM(0.0f);//muting
			_BGM_check.alpha = 0.0f;
		}
		
			
		if(SettingsMan.Instance.bPlayHeroEffects)
			_Hero_check.alpha = 1.0f;
		else
		{
			OnSliderChange_Hero(0.0f);//muting
			_Hero_check.alpha = 0.0f;
		}

		if(SettingsMan.Instance.bPlayMinionEffects)
			_Minion_check.alpha = 1.0f;
		else
		{
			OnSliderChange_Minion(0.0f);//muting
			_Minion_check.alpha = 0.0f;
		}
	}


	

	
	void OnBGM()
	{
		// canControl gates all three toggles, but the slider handlers are not gated.
		if(canControl)
		{
			if(SettingsMan.Instance.bPlayBGM)
			{
				// Turning BGM off stops the audio and zeroes the volume, and turning it on
				// restarts BGM at full volume.
				SettingsMan.Instance.bPlayBGM = false;
				SoundManager.Instance().StopAudio(true);
				OnSliderChange_BGM(0.0f);
			}
			else
			{
				SettingsMan.Instance.bPlayBGM = true;
				SoundManager.Instance().PlayBGM();
				OnSliderChange_BGM(1.0f);
			}			
		}

	}
	
	void OnSliderChange_BGM(float volume)
	{
		// Zero or below clears the play flag, so dragging a slider to 0 acts like turning that
		// sound off. Raising a slider never sets the flag again; only the toggle does.
		if(volume > 0.0f)
		{
			
		}
		else
		{
			SettingsMan.Instance.bPlayBGM = false;
			SoundManager.Instance().StopAudio(true);
		}
		

		if(HQ.instance)
			HQ.instance.volume = volume;
	}
	

	
	
	void OnHero()
	{
		if(canControl)
		{
			if(SettingsMan.Instance.bPlayHeroEffects)
			{
				SettingsMan.Instance.bPlayHeroEffects = false;
				OnSliderChange_Hero(0.0f);
			}
			else
			{
				SettingsMan.Instance.bPlayHeroEffects = true;
				OnSliderChange_Hero(1.0f);
			}				
			
		}
	}
	
	void OnSliderChange_Hero(float volume)
	{
		if(volume > 0.0f)
		{
		}
		else
		{
			SettingsMan.Instance.bPlayHeroEffects = false;
		}
			
		if(SettingsMan.Instance)
			SettingsMan.Instance.fHeroVolumeScale = volume;
		
	}
	

	
	void OnMinion()
	{
		if(canControl)
		{
			if(SettingsMan.Instance.bPlayMinionEffects)
			{
				SettingsMan.Instance.bPlayMinionEffects = false;
				OnSliderChange_Minion(0.0f);
			}
			else
			{
				SettingsMan.Instance.bPlayMinionEffects = true;
				OnSliderChange_Minion(1.0f);
			}							
		}
	}
	
	void OnSliderChange_Minion(float volume)
	{
		if(volume > 0.0f)
		{
		}	
		else
		{
			SettingsMan.Instance.bPlayMinionEffects = false;
		}
			
		if(SettingsMan.Instance)
			SettingsMan.Instance.fMinionVolumeScale = volume;
		
	}
	

	
	
	void OnClose()
	{
		if(HQ.instance)
			HQ.instance.SaveDefault();
		
		if(SettingsMan.Instance)
			SettingsMan.Instance.SaveSettings();
		
		
		if(HQ.instance && SettingsMan.Instance)
		{
			// bSDKSound becomes true if any of the three sounds is enabled and false if all three
			// are off.
			if(SettingsMan.Instance.bPlayBGM || SettingsMan.Instance.bPlayHeroEffects || SettingsMan.Instance.bPlayMinionEffects)
			{
				HQ.instance.bSDKSound = true;
			}
			if(!SettingsMan.Instance.bPlayBGM && !SettingsMan.Instance.bPlayHeroEffects && !SettingsMan.Instance.bPlayMinionEffects)
			{
				HQ.instance.bSDKSound = false;			
			}
		}
		
		// Pausing the AudioListener and setting its volume to zero mutes every audio source at
		// once, and the reverse restores them.
		if(HQ.instance.bSDKSound)
		{
			AudioListener.pause = false; 
			AudioListener.volume = 1.0f;
		}
		else
		{
			AudioListener.pause = true;
			AudioListener.volume = 0.0f;
		}
		
	}
}
