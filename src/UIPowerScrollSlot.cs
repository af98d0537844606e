/*
 * Slot that holds one power scroll or AncientDoll_AI_Parts_A. When a stack is dropped in, one unit
 * is kept, and an item holding the rest is added back to the source inventory shortly afterwards,
 * followed by a second notification of the listeners.
 */
using UnityEngine;

public class UIPowerScrollSlot : UIItemSlot
{
	private ItemData _itemData			= null;
	
	private UIBlink _blink				= null;

	private Inventory _remainItemInventory	= null;
	private ItemData _remainItemData		= null;

	
	private void OnEnable()
	{
		if (_blink == null)
		{
			_blink	= GetComponentInChildren<UIBlink>();
		}

		// Each enable empties the slot and starts the blink.
		Replace(null);
	}
	
	private void OnClick()
	{
		{
			UIPageTooltip.Set_case_Detach(GetItemData());
		}
	}
	
	protected override ItemData GetItemData()
	{
		return _itemData;
	}
	
	
	protected override bool IsContainable(ItemData itemData)
	{
		return (itemData.GetItemType() == ItemType.PowerScroll ||
		        itemData.ID == ItemID.AncientDoll_AI_Parts_A);
	}

	protected override ItemData Replace(ItemData itemData)
	{
		if( itemData != null)
		{
			// Example: a stack of 3 keeps 1 here, and 0.1 s later a copy with amount 2 and the
			// same enchantment goes back to the stack's inventory.
			if(itemData.amount >1 )
			{
			_remainItemData = new ItemData(itemData.ID);
			_remainItemData.enchantment = itemData.enchantment;
			_remainItemData.amount = itemData.amount - 1;
			_remainItemInventory = itemData.inventory;
			// Invoke finds the method by name, so renaming AddRemainItem breaks it without a
			// compile error.
			Invoke("AddRemainItem", 0.1f);
			
			itemData.amount = 1;
		}
		}


		ItemData temp = _itemData;
		_itemData		= itemData;
		Rebuild();
		
		// The blink plays while the slot is empty and stops once it is filled.
		if (_itemData != null)
		{
			_blink.Stop();
		}
		else
		{
			_blink.Play();
		}
		
		HQ.ExecuteEvent(HQ.EventType.UpdateInventory);
		
		// The previous item is returned so the caller can hand it back to an inventory.
		return temp;
	}
	
	private void AddRemainItem()
	{
		_remainItemInventory.AddItem(_remainItemData);		
		ExcuteListeners();
	} 

}
