/*
 * Title-screen multiplayer menu. Enabling it sets the game mode to PvP. Each handler either opens
 * one page or returns to the main menu through the main UI: the profile opens as a popup, while
 * quick match, arena and shop open as show-only pages.
 */
using UnityEngine;

public class UITitleMultiplay : MonoBehaviour
{
    [SerializeField] Transform _MultiplayMenuRoot;
    [SerializeField] UIMain _mainUI;
    
    [SerializeField] UIPage _ProfilePage;
    [SerializeField] UIPageQuickMatch _QuickMatchPage;
    [SerializeField] UIPage _ArenaPage;
	[SerializeField] UIPage _ShopPage;
	[SerializeField] UIPageWarning _WarningPage;
	[SerializeField] Transform _chat_setting;
    
    Transform _transform;
    [SerializeField]
    private bool _isLock = true;
   
    void OnEnable()
    {	
		HQ.instance.gameMode = GameMode.PvP;
    }
    
    void OnProfile()
    {
        _ProfilePage.Show(UIPageRoot.ActivateOption.ShowPopup);
    }
    
    void OnQuickMatch()
    {
		_QuickMatchPage.Show(UIPageRoot.ActivateOption.ShowOnly);
    }    
    
    void OnArena()
    {
        _ArenaPage.Show(UIPageRoot.ActivateOption.ShowOnly);
    }
        
    void OnMainMenu()
    {
        _mainUI.OpenMain();
    }
    
    void OnShop()
    {
        _ShopPage.Show(UIPageRoot.ActivateOption.ShowOnly);
    }
}
