/*
 * Item slot base class for the NGUI inventory UI: subclasses supply the storage through
 * GetItemData, IsContainable and Replace, and this class runs drag and drop, the tooltip on click
 * and the icon display. A drag lifts the item into the static _draggedItem, which all slots share,
 * so only one item can be in flight at a time. On release the item is swapped into the slot under
 * the cursor or handed back. Each change runs the slot's replace listeners and then a Rebuild.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class UIItemSlot : MonoBehaviour
{
    public delegate void ReplaceEventListener(ItemData itemData);

    protected abstract ItemData GetItemData();
    protected abstract bool IsContainable(ItemData itemData);
    /// <summary>
    /// Stores itemData and returns the item held before; passing null empties the slot and returns
    /// its item, which is how a drag lifts it out.
    /// </summary>
    protected abstract ItemData Replace(ItemData itemData);

    private UISprite _icon = null;
    private UISprite _enchantment = null;
    private UILabel _amount = null;

    [SerializeField] private AudioClip _grabSound = null;
    [SerializeField] private AudioClip _placeSound = null;
    [SerializeField] private AudioClip _errorSound = null;

    private List<ReplaceEventListener> _replaceEventListeners = new List<ReplaceEventListener>();

    public bool isLock = false;

    protected static ItemData _draggedItem = null;
    protected static UIInventory _draggedItemInventory = null;

    private Transform _transform = null;

    public virtual void Init()
    {
        // Guarded so the child lookups run only once, even though Rebuild calls Init every time.
        // The Icon child must exist, as it is used without a check; Enchantment and the amount
        // label are optional.
        if (_transform == null)
        {
            _transform = transform;

            _icon = Utilities.FindComponent<UISprite>(_transform, "Icon");
            _icon.alpha = 0;

            _enchantment = Utilities.FindComponent<UISprite>(_transform, "Enchantment");

            if (_enchantment != null)
            {
                _enchantment.alpha = 0;
            }

            _amount = Utilities.FindComponent<UILabel>(_transform, "Label - Amount");

            if (_amount != null)
            {
                _amount.text = string.Empty;
            }
        }
    }

    // Mouse Up
    private void OnPress(bool isPressed)
    {
        if (!isPressed)
        {
            // if dragged
            if (_draggedItem != null)
            {
                Collider collider = UICamera.lastHit.collider;

                UIItemSlot targetItemSlot = collider != null ? collider.GetComponent<UIItemSlot>() : null;

                // The drop is refused when there is no slot under the cursor, the target is this
                // slot or is locked, or the target cannot take the dragged item. It is also
                // refused when the target holds an item that this slot could not take back in a
                // swap.
                if (targetItemSlot == null ||
                    targetItemSlot == this ||
                    targetItemSlot.isLock ||
                    targetItemSlot.IsContainable(_draggedItem) == false ||
                    targetItemSlot.GetItemData() != null && IsContainable(targetItemSlot.GetItemData()) == false)
                {
                    // On a refused drop the item is handed back to its own inventory. When it has
                    // no inventory it goes back into this source slot, which was emptied when the
                    // drag began.
                    if (_draggedItem.inventory != null)
                    {
                        _draggedItem.inventory.AddItem(_draggedItem);
                    }
                    else
                    {
                        Replace(_draggedItem);
                    }
                }
                else
                {
                    // Swap: the target stores the dragged item and returns what it held, which
                    // lands here. Example: dragging a sword from A onto B holding a shield leaves
                    // B with the sword and A with the shield; an empty B hands back null and A
                    // stays empty.
                    Replace(targetItemSlot.Replace(_draggedItem));

                    targetItemSlot.ExcuteListeners();

                    targetItemSlot.Rebuild();

                    NGUITools.PlaySound(_placeSound);
                }

                ExcuteListeners();

                UICursor.Clear();

                Rebuild();

                _draggedItem = null;
            }
        }
    }

    private void OnDrag(Vector2 delta)
    {
        if (isLock)
            return;

        ItemData slotItemData = GetItemData();

        if (_draggedItem == null && slotItemData != null)
        {
            // Lets NGUI judge from the drag distance whether the release still counts as a click.
            UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;

            // Lifts the item out, leaving this slot empty until OnPress puts something back.
            _draggedItem = Replace(null);

            ExcuteListeners();

            NGUITools.PlaySound(_grabSound);

            UpdateCursor();
        }
    }

    private void OnClick()
    {
        UIPageTooltip.Set(GetItemData());
    }

    private void UpdateCursor()
    {
        if (_draggedItem != null)
        {
            UICursor.Set(_icon.atlas, _draggedItem);
        }
        else
        {
            UICursor.Clear();
        }
    }

    public ItemData ReplaceItem(ItemData itemData)
    {
        // An item the slot cannot hold comes back unchanged; otherwise the displaced item is
        // returned, and null passes through to Replace to empty the slot.
        return itemData != null && IsContainable(itemData) == false ? itemData : Replace(itemData);
    }

    public void Rebuild()
    {
        Init();

        ItemData itemData = GetItemData();

        if (itemData != null)
        {
            _icon.alpha = 1;
            _icon.spriteName = Utilities.CheckSpriteName(_icon, itemData.GetIconName(), "no_icon");

            if (_enchantment != null)
            {
                // The enchantment overlay shows only at MaxRank; a missing sprite falls back to
                // no_icon drawn at half alpha.
                if (itemData.rank == ItemData.MaxRank)
                {
                    string spriteName = "Enchantment_" + itemData.enchantment;
                    _enchantment.spriteName = Utilities.CheckSpriteName(_enchantment, spriteName, "no_icon");
                    _enchantment.alpha = _enchantment.spriteName == "no_icon" ? 0.5f : 1;
                }
                else
                {
                    _enchantment.alpha = 0;
                }
            }

            if (_amount != null)
            {
                // Counts are shown only for stackable or charge items.
                if (ItemData.IsStackableItem(itemData.ID) || ItemData.IsChargeItem(itemData.ID))
                {
                    _amount.text = itemData.amount.ToString();
                }
                else
                {
                    _amount.text = string.Empty;
                }
            }
        }
        else
        {
            _icon.alpha = 0;

            if (_amount != null)
            {
                _amount.text = string.Empty;
            }

            if (_enchantment != null)
            {
                _enchantment.alpha = 0;
            }
        }
    }

    protected void ExcuteListeners()
    {
        // Each listener receives the slot's current item, which is null when the slot is empty.
        foreach (ReplaceEventListener listener in _replaceEventListeners)
        {
            if (listener != null)
            {
                listener(GetItemData());
            }
        }
    }

    public void AddReplaceEventListener(ReplaceEventListener listener)
    {
        // Duplicate delegates are ignored, so each listener runs once per change.
        if (_replaceEventListeners.Contains(listener) == false)
        {
            _replaceEventListeners.Add(listener);
        }
    }
}
