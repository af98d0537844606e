/*
 * Limits a link button to global builds. OnEnable deactivates the object for the KR and other
 * regional store IDs and keeps it active for the three global ones. Each trigger handler calls
 * Play, which opens _linkAddress only for AppleGlobalPhone and AppleGlobalPad.
 */
using UnityEngine;

public class UIButtonURLpage_forGlobal : MonoBehaviour
{
	public AnimationOrTween.Trigger _trigger;
	
	public string _linkAddress=string.Empty;
	
	void OnEnable()
	{
		switch(CustomBuild.instance.storeID)
		{
			case StoreID.TStoreLight:
			case StoreID.TStorePremium:
			case StoreID.OllehMarketLight:
			case StoreID.OllehMarketPremium:
			case StoreID.LGUPlusLight:
			case StoreID.LGUPlusPremium:
			case StoreID.AppleKRPhone:
            case StoreID.AppleKRPad:
			case StoreID.GooglePlayKR:
				// Deactivating inside OnEnable hides the button as soon as it is enabled on these
				// builds; store IDs not listed keep their current state.
				gameObject.SetActiveRecursively(false);
				break;
			
			case StoreID.AppleGlobalPhone:
			case StoreID.AppleGlobalPad:
			case StoreID.GooglePlayGlobal:
				gameObject.SetActiveRecursively(true);
				break;
		}
	}

    void OnHover(bool isOver)
	{
		if (!enabled) return;
		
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
		switch(CustomBuild.instance.storeID)
		{
			case StoreID.TStoreLight:
			case StoreID.TStorePremium:
			case StoreID.OllehMarketLight:
			case StoreID.OllehMarketPremium:
			case StoreID.LGUPlusLight:
			case StoreID.LGUPlusPremium:
			case StoreID.AppleKRPhone:
            case StoreID.AppleKRPad:
			case StoreID.GooglePlayKR:
			// GooglePlayGlobal keeps the button visible, but clicking it opens nothing.
			case StoreID.GooglePlayGlobal:
				break;
			
			case StoreID.AppleGlobalPhone:
			case StoreID.AppleGlobalPad:
				// An empty or null address opens nothing.
				if (!string.IsNullOrEmpty(_linkAddress))
				{
					Application.OpenURL(_linkAddress);
				}
				break;
		}
	}
}
