/*
 * Opens _address through Application.OpenURL when the configured hover, press or click trigger
 * fires while the component is enabled.
 */
using UnityEngine;

public class UIButtonWebpage : MonoBehaviour
{
	public AnimationOrTween.Trigger _trigger;
	public string _address;
	
	void OnHover(bool isOver)
	{
		if (!enabled) return;
		
		// OnHover fires on both edges; the True and False variants fire only on entering or only
		// on leaving.
		if (_trigger == AnimationOrTween.Trigger.OnHover ||
			(_trigger == AnimationOrTween.Trigger.OnHoverTrue && isOver) ||
			(_trigger == AnimationOrTween.Trigger.OnHoverFalse && !isOver))
		{
			Play();
		}
	}
	
	void OnPress(bool isPress)
	{
		if (!enabled) return;
		
		if (_trigger == AnimationOrTween.Trigger.OnPress ||
			(_trigger == AnimationOrTween.Trigger.OnPressTrue && isPress) ||
			(_trigger == AnimationOrTween.Trigger.OnPressFalse && !isPress))
		{
			Play();
		}
	}
	
	void OnClick()
	{
		if (!enabled) return;
		
		if (_trigger == AnimationOrTween.Trigger.OnClick)
		{
			Play();
		}
	}
	
	void Play()
	{
		Application.OpenURL(_address);
	}
}
