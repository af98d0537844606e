/*
 * Background music volume popup. Its slider panel slides from the Start marker to the End marker
 * on show and back on OK, and the page hides once the return move finishes. The slider starts at
 * HQ's saved volume, or at full volume without HQ. Each change writes the volume to HQ and starts
 * BGM if it is not playing.
 */
using UnityEngine;
using System.Collections;

public class UIPageSetupBGM : UIPage
{
	private Transform _transform;

	private UISlider _volume;
	private Transform _slider;
	private Transform _start;
	private Transform _end;
	
	[SerializeField]
	private float _time = 1f;
	
	[SerializeField]
	private iTween.EaseType _enableType = iTween.EaseType.linear;
	[SerializeField]
	private iTween.EaseType _disableType = iTween.EaseType.linear;
	
	public override void OnInit()
	{
		_transform = transform;
		
		_volume = Utilities.FindComponent<UISlider>(_transform, "Slider - BGM");

		if(HQ.instance)
			_volume.sliderValue = HQ.instance.volume;
		else
			_volume.sliderValue = 1.0f;
		
		
		_slider = Utilities.Find(_transform, "Slider");
		_start = Utilities.Find(_transform, "Start");
		_end = Utilities.Find(_transform, "End");
		
		// Placing the panel at Start during OnInit gives the show tween its starting point.
		_slider.position = _start.position;
	}

	void OnEnablePage()
	{
		Hashtable args = new Hashtable();
		args.Add("position", _end);
		args.Add("time", _time);
		args.Add("easetype", _enableType);
		args.Add("loop", iTween.LoopType.none);
		// Ignoring the time scale keeps the slide running even while the game is paused.
		args.Add("ignoretimescale", true);
		iTween.MoveTo(_slider.gameObject, args);
	}
	
	void OnDisablePage()
	{
		if(HQ.instance)
			HQ.instance.SaveDefault();
	}
	
	void OnSliderChange(float volume)
	{
		if(HQ.instance)
			HQ.instance.volume = volume;
		
		if(SettingsMan.Instance)
		{
			SettingsMan.Instance.bPlayBGM = true;
			
			if(!SoundManager.Instance().audio.isPlaying)
				SoundManager.Instance().PlayBGM();
		}
	}	
	
	void OnOK()
	{	
		// Stopping the show tween first keeps it from competing with the return move if OK is
		// pressed mid-slide.
		iTween.Stop(_slider.gameObject);
		
		Hashtable args = new Hashtable();
		args.Add("position", _start);
		args.Add("time", _time);
		args.Add("easetype", _disableType);
		args.Add("loop", iTween.LoopType.none);
		// The completion callback targets this page, so it hides only after the slide-out
		// finishes.
		args.Add("oncompletetarget", gameObject);
		args.Add("oncomplete", "OnComplete");
		args.Add("ignoretimescale", true);
		iTween.MoveTo(_slider.gameObject, args);
	}
	
	void OnComplete()
	{
		Show(UIPageRoot.ActivateOption.Hide);
	}
	
	public float GetTime()
	{
		return _time;
	}
}
