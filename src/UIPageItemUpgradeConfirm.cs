/*
 * Preview popup for an upgrade. Set localizes the item's name and description by its icon name and
 * passes them to the item description widget. For items of type All at rank 4, the name uses the
 * EnchantedItem format with the enchantment and base name, and the description adds the
 * enchantment's text and a confirm message. Stackable and charge items also show their amount.
 */
using UnityEngine;

public class UIPageItemUpgradeConfirm : UIPage 
{
	private Transform	_transform	= null;
	private UIItemDesc _desc			= null;

	public override void OnInit()
	{
		_transform		= transform;
		_desc				= Utilities.FindComponent<UIItemDesc>(_transform, "Preview Item Desc");


	}

	public void Set(ItemData itemData)
	{
		string iconName = itemData.GetIconName();
		string temp = string.Empty;
		string strnumber = string.Empty;
		string strCurrentItemName = Localization.instance.Get(iconName);
		string strCurrentItemDesc = Localization.instance.Get(iconName + "_Desc");
		
		if (itemData.GetItemType() == ItemType.All)
		{
			if (itemData.rank == 4)
			{
				temp = "Enchantment_" + itemData.enchantment;
				strCurrentItemName = string.Format(Localization.instance.Get("EnchantedItem"), Localization.instance.Get(temp), Localization.instance.Get(iconName));
				strCurrentItemDesc = Localization.instance.Get(iconName + "_Desc") + "\n" + Localization.instance.Get(temp + "_Desc") + "\n\n" + Localization.instance.Get("Item_Upgrade_Confirm_Message");
			}
		}
		
		if (ItemData.IsStackableItem(itemData.ID) || ItemData.IsChargeItem(itemData.ID))
		{
			strnumber = itemData.amount.ToString();
		}
		
		_desc.SetItemData(iconName, temp, strnumber, strCurrentItemName, strCurrentItemDesc);
	}
}
