/*
 * Settings page that saves default settings through HQ when hidden and resets HQ on request.
 */
using UnityEngine;

public class UIPageSetup : UIPage
{
	private Transform _transform;
	
	public UISprite _facebookCheck;

	public override void OnInit()
	{
		_transform = transform;
	}
	
	void OnDisablePage()
	{
		HQ.instance.SaveDefault();
	}
	
	void OnReset()
	{
		HQ.instance.Reset();
	}
	void Facebookcheck_Rebuild()
	{
	}
	
	void FacebookCheck()
	{
	}
}
