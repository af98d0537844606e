/*
 * Binds an item slot to one index of the Inventory behind a UIInventory, and supplies the lookup,
 * containment check and replacement used by UIItemSlot. Clicking a filled slot opens the tooltip
 * for its item.
 */
using UnityEngine;

public class UIInventorySlot : UIItemSlot 
{
    private UIInventory _inventory;
    private int _slot;

    void OnClick()
    {
        var itemData = GetItemData();
        if (itemData != null)
        {
            UIPageTooltip.Set(GetItemData());
        }
    }

    /// <summary>
    /// Rebuilds at once using the slot index already set; UIInventory sets the index right
    /// afterwards and rebuilds again.
    /// </summary>
    public UIInventory inventory
    {
        set
        {
            _inventory = value;
            Rebuild();
        }
    }

    public int slot
    {
        get
        {
            return _slot;
        }

        set
        {
            _slot = value;
        }
    }

    protected override ItemData GetItemData()
    {
        if (_inventory != null && _inventory.inventory != null)
        {
            return _inventory.inventory.GetItem(_slot);
        }

        return null;
    }

    /// <summary>
    /// With no inventory attached, nothing can be placed in the slot.
    /// </summary>
    protected override bool IsContainable(ItemData itemData)
    {
        if (_inventory != null && _inventory.inventory != null)
        {
            return _inventory.inventory.IsContainable(itemData.ID);
        }

        return false;
    }

    /// <summary>
    /// Returns what ReplaceItem hands back and redraws this slot; returns null when no inventory is
    /// attached.
    /// </summary>
    protected override ItemData Replace(ItemData itemData)
    {
        if (_inventory != null && _inventory.inventory != null)
        {
            var replaceItem = _inventory.inventory.ReplaceItem(_slot, itemData);

            Rebuild();

            return replaceItem;
        }

        return null;
    }
}
