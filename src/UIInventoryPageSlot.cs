/*
 * Makes an inventory slot that, when clicked, fills a shared description panel with the player's
 * item in this slot. The panel is found by object name in Start. Rank-4 items of item type also
 * get an enchantment sprite and a combined name and description. Stackable and charge items show
 * their amount, and an empty slot clears the panel.
 */
using UnityEngine;

public class UIInventoryPageSlot : UIInventorySlot
{
    private UIItemDesc _description;

	public UIInventoryPageSlot()
	{
	}

    private void Start()
    {
        // GameObject.Find only returns active objects, so if the panel is inactive at Start the
        // slot's clicks do nothing.
        GameObject go = GameObject.Find("Inventory Item Desc");
        if (go)
        {
            _description = go.GetComponent<UIItemDesc>();
        }
    }
    private void OnClick()
    {
        if (_description != null)
        {
            // slot is the index from the base class, read against the player's inventory, not a
            // hero's.
            ItemData item = HQ.instance.playerData.inventory.GetItem(slot);
            if (item != null)
            {
                string iconSpriteName 			= item.GetIconName();
                string enchantmentSpriteName 	= string.Empty;
                string name 					= Localization.instance.Get(iconSpriteName);
                string description 				= Localization.instance.Get(iconSpriteName + "_Desc");
                string amount 					= string.Empty;
                if (item.GetItemType() == ItemType.Item && item.rank == 4)
                {
                    // The key joins "Enchantment_" with the enum name, e.g.
                    // "Enchantment_Destruction". Its "_Desc" key is then appended on a new line to
                    // the item's description.
                    enchantmentSpriteName 		= "Enchantment_" + item.enchantment;
                    name 						= string.Format(Localization.instance.Get("EnchantedItem"), Localization.instance.Get(enchantmentSpriteName), Localization.instance.Get(iconSpriteName));
                    description 				= Localization.instance.Get(iconSpriteName + "_Desc") + "\n" + Localization.instance.Get(enchantmentSpriteName + "_Desc");
                }
                if (ItemData.IsStackableItem(item.ID) || ItemData.IsChargeItem(item.ID))
                {
                    amount 						= item.amount.ToString();
                }
                _description.SetItemData(iconSpriteName, enchantmentSpriteName, amount, name, description);
            }
            else
            {
                _description.SetItemData(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            }
        }
    }
}
