/*
 * Popup listing spell items from the player's inventory for one HQ spell slot. Set must pass the
 * slot's button before the page is shown or hidden, because hiding calls its Rebuild. Tapping an
 * item calls SelectSpell, which stores the spell in that slot and hides the page. Hiding destroys
 * the generated items. The resurrection spell is never listed.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPagePlacementSpells : UIPage {

    [SerializeField]
    UIPlacementSpell _template;

    Transform _transform;
    UIGrid _grid;

    UIButtonPlacementSpell _placementSpellUI;

    public override void OnInit()
    {
        _transform = transform;
        _grid = Utilities.FindComponent<UIGrid>(_transform, "Grid");
    }

    void OnEnablePage()
    {
        // This page checks _template rather than _transform. Rebuild also finds the grid itself if
        // OnInit has not run yet.
        if (_template != null)
        {
            Rebuild();
        }
    }

    void OnDisablePage()
    {
        _placementSpellUI.Rebuild();
        // Destroy icons
        foreach (Transform child in _grid.transform)
        {
            Destroy(child.gameObject);
        }
    }

    public void Set(UIButtonPlacementSpell placementSpellUI)
    {
        _placementSpellUI = placementSpellUI;
    }

    void Rebuild()
    {
        if (_template != null)
        {
            if (_grid == null)
            {
                _grid = Utilities.FindComponent<UIGrid>(transform, "Grid");
            }
            List<ItemData> spellItems = new List<ItemData>();
            // The spells already placed in HQ; they are used only to filter the list in Challenge
            // mode.
            ItemData[] selectedBattleSpells = HQ.instance.playerData.placement.GetSpells(Placement.CampType.HQ);
            foreach (ItemData itemData in HQ.instance.playerData.inventory.FindItems(ItemType.Spell))
            {
                if (itemData.ID == ItemID.Spell_Resurrection)
                {
                    // skip resurrection spell
                    continue;
                }

                // Check Overlap
                bool isOverlap = false;
                // Example: if HQ already holds a spell with ID X, an inventory item with ID X is
                // left out in Challenge mode but listed in all other modes.
                if (HQ.instance.gameMode == GameMode.Challenge)
                {
                    foreach (ItemData selectedItemData in selectedBattleSpells)
                    {
                        if (selectedItemData.ID == itemData.ID)
                        {
                            isOverlap = true;
                            break;
                        }
                    }
                }
                if (isOverlap == false)
                {
                    spellItems.Add(itemData);
                }
            }

            for (int i = 0; i < spellItems.Count; ++i)
            {
                GameObject child = NGUITools.AddChild(_grid.gameObject, _template.gameObject);
                child.name = string.Format("Spell {0:D2} - {1}", i, spellItems[i].ID);
                // Items are placed at zero depth, unlike the hero, building and minion lists,
                // which use z = -10.
                child.transform.localPosition = Vector3.zero;
                child.transform.localScale = Vector3.one;

                UIPlacementSpell placementSpell = child.GetComponent<UIPlacementSpell>();
                placementSpell.Init(spellItems[i], this);
            }
            _grid.Reposition();
        }
    }

    public void SelectSpell(ItemData itemData)
    {
        // The slot value is cast to int for SetSpell. Hiding the page then runs OnDisablePage,
        // which redraws the spell button.
        HQ.instance.playerData.placement.SetSpell(Placement.CampType.HQ, (int)_placementSpellUI.slot, itemData);
        Show(ActivateOption.Hide);
    }
}
