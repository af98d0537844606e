/*
 * Routes title menu buttons to the main UI. Campaign, collection, multiplay and friend open their
 * own sections, while ranking, achievement and credit first return to the main view and then show
 * their page.
 */
using UnityEngine;

public class UITitle : MonoBehaviour
{
    [SerializeField] private Transform _campaignMenuRoot = null;
    [SerializeField] private Transform _collectionMenuRoot = null;
    [SerializeField] private Transform _multiplayMenuRoot = null;
    [SerializeField] private UIPageFriend _friendMenuRoot = null;
	[SerializeField] private Transform _EventFrame	= null;

    [SerializeField] private UIMain _mainUI = null;

    [SerializeField] private UIPageAchievement _achievementPage = null;
    [SerializeField] private UIPageRanking _rankingPage = null;
    [SerializeField] private UIPageCredit _creditPage = null;
    [SerializeField] private UIPageQuickMatch _pageQuickMatch = null;

    void OnCampaign()
    {
        _mainUI.OpenCampaign();
    }

    void OnCollection()
    {
        _mainUI.OpenCollection();
    }

    void OnMultiplay()
    {
        _mainUI.OpenMultiplay();
    }

    void OnPageQuickMatch()
    {
    }

    void OnFriend()
    {
        // The friend list request is sent before the friend section opens.
        ClNetwork.Instance().WebRequestGetFriendList();
        _mainUI.OpenFriend();
    }

    void OnRanking()
    {
        _mainUI.OpenMain();
        _rankingPage.Show(UIPageRoot.ActivateOption.ShowOnly);
    }

    void OnAchievement()
    {
        _mainUI.OpenMain();
        _achievementPage.Show(UIPageRoot.ActivateOption.ShowOnly);
    }

    void OnCredit()
    {
        _mainUI.OpenMain();
        // Credits are shown in non-ending mode when opened from the title menu.
        _creditPage.isEnding = false;
        _creditPage.Show(UIPageRoot.ActivateOption.ShowOnly);
    }
}
