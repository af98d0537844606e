/*
 * A button that shows the building placed in one camp of the player's placement: its illustration,
 * localized name, level and description, plus the minion buttons under it. Set stores the camp and
 * calls Rebuild. Rebuild finds the child widgets on its first run, reads the building from
 * HQ.instance.playerData.placement, and shows or hides the illustration. It then fills the texts
 * through OnLocalize and rebuilds each minion button. A click passes this button to the building
 * selection page and opens that page as a popup; the page's OK handler writes the new building and
 * calls back Rebuild.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIButtonQuickMatchBuilding : MonoBehaviour
{
    /// <summary>
    /// Selection page opened on click; it is given this button so it knows which camp to change and
    /// which button to refresh.
    /// </summary>
    [SerializeField] private UIPageQuickMatchBuilding _buildingsPage = null;
    /// <summary>
    /// Optional root of the minion buttons; when null, no minion buttons are collected or rebuilt.
    /// </summary>
    [SerializeField] private Transform _minionUIRoot = null;

    /// <summary>
    /// Null until the first Rebuild, so it also marks whether the widget lookups have run.
    /// </summary>
    private Transform _transform = null;
    private UILabel _name = null;
    private UILabel _level = null;
    private UISprite _illustration = null;
    private UILabel _desc = null;

    /// <summary>
    /// Camp whose building is shown; keeps the enum default until Set is called.
    /// </summary>
    private Placement.CampType _camp;

    /// <summary>
    /// Filled once, inside the first-run block of Rebuild, so repeated rebuilds do not add
    /// duplicates.
    /// </summary>
    private List<UIButtonPlacementMinion> _minionUIs = new List<UIButtonPlacementMinion>();


    public void Set(Placement.CampType camp)
    {
        _camp = camp;

        Rebuild();
    }
    
    public Placement.CampType camp
    {
        get{ return _camp;}
    }

    public void Rebuild()
    {
        // Lookups run only on the first Rebuild; later calls reuse the cached widgets and minion
        // list.
        if (_transform == null)
        {
            _transform = transform;
            _name = Utilities.FindComponent<UILabel>(_transform, "Label - Name");
            _level = Utilities.FindComponent<UILabel>(_transform, "Label - Level");
            _illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");
            _desc = Utilities.FindComponent<UILabel>(_transform, "Label - Desc");

            if( _minionUIRoot != null)
            {
                _minionUIs.AddRange(_minionUIRoot.GetComponentsInChildren<UIButtonPlacementMinion>());
            }
        }
        
        // A null result means no building is placed in this camp, and the illustration is hidden
        // instead.
        BuildingData buildingData = HQ.instance.playerData.placement.GetBuilding(_camp);
        if(buildingData != null)
        {            
            string buildingID = buildingData.ID.ToString();
            _illustration.alpha = 1.0f;
            // CheckSpriteName is given "no_illustrations" as the fallback sprite name for this
            // building ID.
            _illustration.spriteName = Utilities.CheckSpriteName(_illustration, buildingID, "no_illustrations");
        }
        else
        {
            // Hiding through alpha leaves the previous sprite name in place.
            _illustration.alpha = 0.0f;
        }

        // Texts are refreshed now, so they match the building that was just looked up.
        OnLocalize(Localization.instance);

        foreach (UIButtonPlacementMinion minionUI in _minionUIs)
        {
            minionUI.Rebuild();
        }
    }

    /// <summary>
    /// Does nothing before the first Rebuild, because _transform is still null. It looks the
    /// building up again and uses its ID as the localization key. The "Level" entry is used as a
    /// format string: an entry of "Lv.{0}" with level 3 gives "Lv.3".
    /// </summary>
    private void OnLocalize(Localization localization)
    {
        if (_transform != null)
        {
            BuildingData buildingData = HQ.instance.playerData.placement.GetBuilding(_camp);
            if (buildingData != null)
            {
                string buildingID = buildingData.ID.ToString();

                if (_name != null)
                {
                    _name.text = localization.Get(buildingID);
                }

                if (_level != null)
                {
                    _level.text = string.Format(localization.Get("Level"), buildingData.level);
                }

                if (_desc != null)
                {
                    // The description key is the ID with "_Desc" appended.
                    _desc.text = localization.Get(buildingID + "_Desc");
                }

            }
            else
            {
                // With no building placed, all three labels are cleared.
                if (_name != null)
                {
                    _name.text = string.Empty; ;
                }

                if (_level != null)
                {
                    _level.text = string.Empty; ;
                }

                if (_desc != null)
                {
                    _desc.text = string.Empty;
                }
            }
        }
    }

    public void OnClick()
    {
        // Set must come before Show, because the page reads this button's camp while it builds its
        // list on enable.
        _buildingsPage.Set(this);
        _buildingsPage.Show(UIPageRoot.ActivateOption.ShowPopup);
    }
}
