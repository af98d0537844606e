/*
 * Loops a widget's alpha between 0 and 1 with an iTween ping-pong value tween while the object or
 * its page is enabled, and drops the alpha to 0 when stopped.
 */
using UnityEngine;
using System.Collections;

public class UIBlink : MonoBehaviour
{
	public UIWidget _target;
	public iTween.EaseType _easeType = iTween.EaseType.linear;
	public float _time = 1.0f;
	
	/// <summary>
	/// Guards Play and Stop, so repeated enable or disable events neither restart the tween nor
	/// reset it twice.
	/// </summary>
	private bool _nowPlay;
	
	private void Awake()
	{
		if (_target == null)
		{
			_target = GetComponent<UIWidget>();
		}
		
		if (_target != null)
		{
			_target.alpha = 0;
		}
	}
	
	private void OnEnable()
	{
		Play();
	}
	
	private void OnDisable()
	{
		Stop();
	}
	
	private void OnEnablePage()
	{
		Play();
	}
	
	private void OnDisablePage()
	{
		Stop();
	}

	private void OnUpdate(float delta)
	{
		// iTween passes the current tweened value from 0 to 1 here, not a time delta.
		_target.alpha = delta;
	}
	
	public void Play()
	{
		if (_target == null || _nowPlay)
		{
			return;
		}
		
		iTween.Stop(gameObject);
		
		Hashtable args = new Hashtable();
		args.Add("from", 0.0f);
		args.Add("to", 1.0f);
		args.Add("time", _time);
		args.Add("easetype", _easeType);
		args.Add("looptype", iTween.LoopType.pingPong);
		args.Add("onupdate", "OnUpdate");
		iTween.ValueTo(gameObject, args);
		
		_nowPlay = true;
	}
	
	public void Stop()
	{
		if (_target == null || !_nowPlay)
		{
			return;
		}
		
		iTween.Stop(gameObject);
		_target.alpha = 0;
		
		_nowPlay = false;
	}
}
