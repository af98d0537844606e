/*
 * Popup that edits one camp through its building, hero and minion buttons. OnInit gathers the
 * minion buttons under "Minions", sorts them by object name and gives each its list index as a
 * slot. Set binds the camp and the parent page, passes the camp to every child button and
 * refreshes the title. Closing redraws the parent page's camp buttons and saves HQ.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPagePlacementCamp : UIPage
{
    Transform _transform;
    UILabel _title;
    UIButtonPlacementBuilding _buildingUI;
    UIButtonPlacementHero _heroUI;
    List<UIButtonPlacementMinion> _minionUIs = new List<UIButtonPlacementMinion>();

    Placement.CampType _camp;
    UIPagePlacement _placementUI;

    public override void OnInit()
    {
        _transform = transform;
        _title = Utilities.FindComponent<UILabel>(_transform, "Label - Title");
        _buildingUI = Utilities.FindComponent<UIButtonPlacementBuilding>(_transform, "Button - Building");
        _heroUI = Utilities.FindComponent<UIButtonPlacementHero>(_transform, "Button - Hero");
        _minionUIs.AddRange(Utilities.Find(_transform, "Minions").GetComponentsInChildren<UIButtonPlacementMinion>());
        // Slot numbers follow the string order of the object names, not the hierarchy order. For
        // example, "Minion 0" to "Minion 5" sort to slots 0 to 5.
        _minionUIs.Sort((UIButtonPlacementMinion lhs, UIButtonPlacementMinion rhs) =>
            {
                return lhs.name.CompareTo(rhs.name);
            });
        for (int i = 0; i < _minionUIs.Count; ++i)
        {
            _minionUIs[i].Init(i);
        }
    }

    void OnDisablePage()
    {
        // _placementUI is assigned only in Set, so the page must be opened through Set first.
        _placementUI.Rebuild();
        HQ.instance.Save();
    }

    public void Set(Placement.CampType camp, UIPagePlacement placementUI)
    {
        _camp = camp;
        _placementUI = placementUI;

        _buildingUI.Set(_camp);
        _heroUI.Set(_camp);
        foreach (UIButtonPlacementMinion minionUI in _minionUIs)
        {
            minionUI.Set(_camp);
        }

        OnLocalize(Localization.instance);
    }

    void OnLocalize( Localization localization )
    {
        // UIPageRoot를 거쳐서 호출되므로 OnLocalize가 호출되더라도 초기화가 안되었을 수 있다고 판단
        if (_transform != null)
        {
            // The title key is "Placement_" plus the enum name; for example, CampType.HQ gives
            // "Placement_HQ".
            _title.text = localization.Get( "Placement_" + _camp );
        }
    }
}
