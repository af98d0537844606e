/*
 * Opens a store-specific web address when the configured trigger fires. The hover, press and click
 * handlers all funnel into Play, which picks one of the five address fields by the build's store
 * ID.
 */
using UnityEngine;

public class UIButtonHdpage : MonoBehaviour
{
	public AnimationOrTween.Trigger _trigger;
	
    // links for HD PAGE

    public string _linkAddressGooglePlay;
    public string _linkAddressOllehMarket;
    public string _linkAddressLGUPlus;
    /// <summary>
    /// These are inspector defaults; clearing a field makes the button do nothing for its store
    /// IDs.
    /// </summary>
    public string _linkAddressTStore="http://m.tstore.co.kr/userpoc/mp.jsp?pid=TSTORE_PRODUCT_ID";
    public string _linkAddressApple="http://www.gamestudio.example/celestials/forum.html";

    void OnHover(bool isOver)
	{
		// Disabled components ignore events. OnHover fires on both edges, while the True and False
		// variants fire only on entering or only on leaving.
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
        string linkAddress = string.Empty;

	    // Store IDs not listed here leave the address empty, and an empty or null address opens
	    // nothing.
	    switch (CustomBuild.instance.storeID)
        {
		case StoreID.TStoreLight:
		case StoreID.TStorePremium:
			linkAddress = _linkAddressTStore;
            break;
		case StoreID.OllehMarketLight:
		case StoreID.OllehMarketPremium:
			linkAddress = _linkAddressOllehMarket;
            break;
		case StoreID.LGUPlusLight:
		case StoreID.LGUPlusPremium:
            linkAddress = _linkAddressLGUPlus;
            break;
		case StoreID.GooglePlayKR:
	    case StoreID.GooglePlayGlobal:
            linkAddress = _linkAddressGooglePlay;
            break;
		case StoreID.AppleKRPhone:
		case StoreID.AppleKRPad:
		case StoreID.AppleGlobalPhone:
		case StoreID.AppleGlobalPad:
            linkAddress = _linkAddressApple;
            break;
        }

        if (!string.IsNullOrEmpty(linkAddress))
        {
            Application.OpenURL(linkAddress);
        }
	}
}
