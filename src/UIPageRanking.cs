/*
 * Shows six ranking tables and pages through them nine entries at a time. A category checkbox or a
 * page button calls ChangeRankPage, which hides every table, shows a loading message and sends a
 * rank request. The reply arrives through one of six callbacks registered in OnEnablePage; that
 * callback shows its table, fills it and records whether a further page exists. _rankingType,
 * _page and _hasNext carry the current state between these calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ranking
{
    public string name;
}

public class UIPageRanking : UIPage
{
    /// <summary>
    /// Values start at 1 and are sent to the server as integers, so Total is 1 and TreasureHunter
    /// is 6.
    /// </summary>
    public enum RankingType
    {
        Total = 1,
        Hero,
        Challenger,
        Strategist,
        DungeonMaster,
        TreasureHunter
    }
    
    [SerializeField] private UICheckbox _default = null;
    private Transform _transform = null;

    private int _page = 0;
    /// <summary>
    /// Set from the last reply and checked by OnPageNext; it stays false until a reply arrives.
    /// </summary>
    private bool _hasNext = false;
    private UILabel _name = null;

    private UIDefaultRankTable _totalTable = null;
    private UIDefaultRankTable _heroTable = null;
    private UIChallengerRankTable _challengerTable = null;
    private UIDefaultRankTable _strategistTable = null;
    private UIDefaultRankTable _dungeonMasterTable = null;
    private UIDefaultRankTable _treasureHunterTable = null;
    
    /// <summary>
    /// The category the page buttons use, so Prev and Next stay within the last chosen category.
    /// </summary>
    private RankingType _rankingType = RankingType.Total;
    
    public override void OnInit()
    {
        _transform = transform;

        _name = Utilities.FindComponent<UILabel>(_transform, "Label - Name");

        Transform list = Utilities.Find(_transform, "List");

        // Tables are found by name under the "List" child. Each one is initialised right away, so
        // a missing one throws here.
        _totalTable = Utilities.FindComponent<UIDefaultRankTable>(list, "01 Total");
        _heroTable = Utilities.FindComponent<UIDefaultRankTable>(list, "02 Hero");
        _challengerTable = Utilities.FindComponent<UIChallengerRankTable>(list, "03 Challenger");
        _strategistTable = Utilities.FindComponent<UIDefaultRankTable>(list, "04 Strategist");
        _dungeonMasterTable = Utilities.FindComponent<UIDefaultRankTable>(list, "05 Dungeon Master");
        _treasureHunterTable = Utilities.FindComponent<UIDefaultRankTable>(list, "06 Treasure Hunter");

        _totalTable.Init();
        _heroTable.Init();
        _challengerTable.Init();
        _strategistTable.Init();
        _dungeonMasterTable.Init();
        _treasureHunterTable.Init();
    }

    void OnEnablePage()
    {
        ClNetwork.Instance().RankTotal = SetRankTotalList;
        ClNetwork.Instance().RankHero = SetRankHeroList;
        ClNetwork.Instance().RankChallenge = SetRankChallengeList;
        ClNetwork.Instance().RankStrategist = SetRankStrategistList;
        ClNetwork.Instance().RankDungeonMaster = SetRankDungeonMasterList;
        ClNetwork.Instance().RankTreasureHunter = SetRankTreasureHunterList;

        HQ.instance.Login();

        _default.isChecked = true;
    }

    void OnDisablePage()
    {
        if (_default != null)
        {
            _default.isChecked = true;
        }
    }

    public void SetRankTotalList(List<ClNetwork.DefaultRankDisplay> list, bool hasNext)
    {
        // Clearing the name label removes the loading message set by ChangeRankPage. Only this
        // table is re-shown and the others stay hidden.
        _name.text = string.Empty;
        
        Utilities.SetActive(_totalTable.transform, true);
        _totalTable.Set(list);

        _hasNext = hasNext;
    }

    public void SetRankHeroList(List<ClNetwork.DefaultRankDisplay> list, bool hasNext)
    {
        _name.text = string.Empty;
        
        Utilities.SetActive(_heroTable.transform, true);
        _heroTable.Set(list);

        _hasNext = hasNext;
    }

    public void SetRankChallengeList(List<ClNetwork.ChallengeRankDisplay> list, bool hasNext)
    {
        _name.text = string.Empty;
        
        Utilities.SetActive(_challengerTable.transform, true);
        _challengerTable.Set(list);

        _hasNext = hasNext;
    }

    public void SetRankStrategistList(List<ClNetwork.DefaultRankDisplay> list, bool hasNext)
    {
        _name.text = string.Empty;

        Utilities.SetActive(_strategistTable.transform, true);
        _strategistTable.Set(list);

        _hasNext = hasNext;
    }

    public void SetRankDungeonMasterList(List<ClNetwork.DefaultRankDisplay> list, bool hasNext)
    {
        _name.text = string.Empty;
        
        Utilities.SetActive(_dungeonMasterTable.transform, true);
        _dungeonMasterTable.Set(list);

        _hasNext = hasNext;
    }

    public void SetRankTreasureHunterList(List<ClNetwork.DefaultRankDisplay> list, bool hasNext)
    {
        _name.text = string.Empty;
        
        Utilities.SetActive(_treasureHunterTable.transform, true);
        _treasureHunterTable.Set(list);

        _hasNext = hasNext;
    }

    void OnPagePrev()
    {
        // Stops at page 0, the first page.
        if (_page > 0)
        {
            ChangeRankPage(_rankingType, _page - 1);
        }
    }

    void OnPageNext()
    {
        // Only moves forward when the last reply reported another page.
        if (_hasNext)
        {
            ChangeRankPage(_rankingType, _page + 1);
        }
    }

    /// <summary>
    /// Every table stays hidden until a reply shows one, so only the replying category is visible.
    /// </summary>
    private void ChangeRankPage(RankingType rankingType, int page)
    {
        _rankingType = rankingType;
        _page = page;
        _name.text = Localization.instance.Get("Loading_Message");

        Utilities.SetActive(_totalTable.transform, false);
        Utilities.SetActive(_heroTable.transform, false);
        Utilities.SetActive(_challengerTable.transform, false);
        Utilities.SetActive(_strategistTable.transform, false);
        Utilities.SetActive(_dungeonMasterTable.transform, false);
        Utilities.SetActive(_treasureHunterTable.transform, false);

        bool isCampaignRank = true;

        // Nine rows per page, starting at rank page * 9 + 1: page 0 asks for ranks 1 to 9 and page
        // 2 for ranks 19 to 27.
        int count = 9;

        ClNetwork.Instance().WebRequestRankDisplay((int)_rankingType, isCampaignRank, _page * count + 1, count);
    }

    void OnActivateTotal(bool isActive)
    {
        // Only the newly checked box acts, and the deactivation call for the previous box is
        // ignored. A category change always restarts at page 0.
        if (isActive)
        {
            ChangeRankPage(RankingType.Total, 0);
        }
    }

    void OnActivateHero(bool isActive)
    {
        if (isActive)
        {
            ChangeRankPage(RankingType.Hero, 0);
        }
    }

    void OnActivateChallenger(bool isActive)
    {
        if (isActive)
        {
            ChangeRankPage(RankingType.Challenger, 0);
        }
    }

    void OnActivateStrategist(bool isActive)
    {
        if (isActive)
        {
            ChangeRankPage(RankingType.Strategist, 0);
        }
    }

    void OnActivateDungeonMaster(bool isActive)
    {
        if (isActive)
        {
            ChangeRankPage(RankingType.DungeonMaster, 0);
        }
    }

    void OnActivateTreasureHunter(bool isActive)
    {
        if (isActive)
        {
            ChangeRankPage(RankingType.TreasureHunter, 0);
        }
    }
}
