/*
 * Collection menu whose HQ, raid, challenge and shop entries open only after at least one
 * completed campaign and only while _isLock is false. Otherwise each entry shows a localized lock
 * warning popup.
 */
using UnityEngine;

public class UITitleCollection : MonoBehaviour
{
    [SerializeField] private Transform _CollectionMenuRoot = null;

    [SerializeField] private UIMain _mainUI = null;
    [SerializeField] private UIPage _HQPage = null;
    [SerializeField] private UIPage _ShopPage = null;
    [SerializeField] private UIPage _RaidPage = null;
    [SerializeField] private UIPage _ChallengePage = null;
    
    [SerializeField] private UIPageWarning _WarningPage = null;

    /// <summary>
    /// Defaults to true, so every gated entry shows the warning unless the serialized value is
    /// cleared.
    /// </summary>
    [SerializeField] private bool _isLock = true;
    
    private Transform _transform = null;
    
    void OnHQ()
    {
		// HQ also closes the main UI and sets the collection game mode before its page is shown;
		// the other entries only show their page.
		if (HQ.instance.complatedCampaignCount >0 && _isLock== false )  
		{
			_mainUI.Close();
			HQ.instance.gameMode = GameMode.Collection;
			_HQPage.Show(UIPageRoot.ActivateOption.ShowOnly);
        } else	{
            // The warning text is set before the popup is shown.
            _WarningPage.Set(Localization.instance.Get("Lock_Main_Menu_Message"));
            _WarningPage.Show(UIPageRoot.ActivateOption.ShowPopup);   
        }

    }
	
    void OnRaid()
    {

		if (HQ.instance.complatedCampaignCount >0 && _isLock== false )  
		{
            _RaidPage.Show(UIPageRoot.ActivateOption.ShowOnly);
        }
        else
        {
            _WarningPage.Set(Localization.instance.Get("Lock_Main_Menu_Message"));
            _WarningPage.Show(UIPageRoot.ActivateOption.ShowPopup);
        }
    }
    void OnChallenge()
    {
		if (HQ.instance.complatedCampaignCount >0 && _isLock== false )  
		{
            _ChallengePage.Show(UIPageRoot.ActivateOption.ShowOnly);
        }
        else
        {
            _WarningPage.Set(Localization.instance.Get("Lock_Main_Menu_Message"));
            _WarningPage.Show(UIPageRoot.ActivateOption.ShowPopup);
        }
    }
    
    void OnMainMenu()
    {
        _mainUI.OpenMain();
    }

    void OnShop()
    {
		if (HQ.instance.complatedCampaignCount >0 && _isLock== false )  
		{
            _ShopPage.Show(UIPageRoot.ActivateOption.ShowOnly);
        }
        else
        {
            _WarningPage.Set(Localization.instance.Get("Lock_Main_Menu_Message"));
            _WarningPage.Show(UIPageRoot.ActivateOption.ShowPopup);
        }
    }
}
