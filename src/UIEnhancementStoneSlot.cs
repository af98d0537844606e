/*
 * Item slot that accepts only enhancement stones or one doll part and tracks whether a required
 * amount is present. Replace merges incoming stacks of the same ID and keeps up to _requiredAmount
 * in the slot. It returns any surplus or the previous item. The blink and the required-amount
 * label stay visible while the slot is short.
 */
using UnityEngine;

public class UIEnhancementStoneSlot : UIItemSlot
{
	public int _requiredAmount = 0;
	
	private ItemData _itemData = null;
	private UIBlink _blink;
	private UILabel _requiredAmountLabel;
	
	void OnEnable()
	{
		if (_blink == null)
		{
			_blink = GetComponentInChildren<UIBlink>();
		}
		// Enabling empties the slot: Replace(null) sets _itemData to null and starts the blink.
		Replace(null);
		
		if (_requiredAmountLabel == null)
		{
			_requiredAmountLabel = Utilities.FindComponent<UILabel>(transform, "Label - Required Amount");
		}
		_requiredAmountLabel.text = _requiredAmount.ToString();
	}
	
	void OnClick()
	{
		UIPageTooltip.Set_case_Detach(GetItemData());
	}
	
	protected override ItemData GetItemData()
	{
		return _itemData;
	}
	
	protected override bool IsContainable(ItemData itemData)
	{
		return itemData.ID == ItemID.EnhancementStone || itemData.ID == ItemID.AncientDoll_AI_Parts_B;
	}
	
	protected override ItemData Replace(ItemData itemData)
	{
		// An item whose ID differs from the held one is rejected by returning it unchanged.
		if (itemData != null && _itemData != null && _itemData.ID != itemData.ID)
		{
			return itemData;
		}
		
		if (itemData != null)
		{
			int totalAmount = itemData.amount;
			if (_itemData != null)
			{
				totalAmount += _itemData.amount;
			}
			else
			{
				_itemData = new ItemData(itemData.ID);
			}
			
			// For example, with 5 required, 3 held and 4 added, the total is 7. The slot keeps 5,
			// and the surplus 2 stays in _itemData and is returned as the old item.
			if (totalAmount > _requiredAmount)
			{
				_itemData.amount = totalAmount - _requiredAmount;
				itemData.amount = _requiredAmount;
			}
			else
			{
				_itemData = null;
				itemData.amount = totalAmount;
			}
		}
		
		ItemData oldItemData = _itemData;
		_itemData = itemData;
		
		Rebuild();

		if (_itemData != null && _itemData.amount >= _requiredAmount)
		{
			_blink.Stop();

			// This null check is needed because OnEnable calls Replace before it looks the label
			// up.
			if (_requiredAmountLabel != null)
			{
				Utilities.SetActive(_requiredAmountLabel.transform, false);
			}
		}
		else
		{
			_blink.Play();

			if (_requiredAmountLabel != null)
			{
				Utilities.SetActive(_requiredAmountLabel.transform, true);
			}
		}
		
		return oldItemData;
	}
}
