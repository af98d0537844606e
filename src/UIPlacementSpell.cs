/*
 * One spell slot. Its icon's sprite is named by the item ID and its label shows the charge count,
 * or the slot is blanked when there is no item. A click hands the item to the owning page, even
 * when it is null.
 */
using UnityEngine;

public class UIPlacementSpell : MonoBehaviour
{
    private Transform _transform = null;
    private UISprite _icon = null;
    private UILabel _charge = null;

    private UIPagePlacementSpells _owner = null;
    private ItemData _itemData;

    public void Init(ItemData itemData, UIPagePlacementSpells owner)
    {
        if (_transform == null)
        {
            _transform = transform;
            _icon = Utilities.FindComponent<UISprite>(_transform, "Icon");
            _charge = Utilities.FindComponent<UILabel>(_transform, "Label - Charge");            
        }

        _owner = owner;
        _itemData = itemData;

        if (_transform != null)
        {
            // A null item hides the icon and clears the count, giving an empty slot.
            if( _itemData != null)
            {
                _icon.alpha = 1f;
                _icon.spriteName = _itemData.ID.ToString();
                _charge.text = _itemData.amount.ToString();
            }
            else
            {
                _icon.alpha = 0f;
                _charge.text = string.Empty;
            }

            
        }
    }

    void OnClick()
    {
        // Forwards the stored item, null included; Init must have set the owner first.
        _owner.SelectSpell(_itemData);
    }

    
}
