/*
 * Hero item slot that accepts items of type None or one doll part. Replace swaps the held item,
 * returns the previous one, and blinks the slot while it is empty.
 */
using UnityEngine;

public class UIHeroItemSlot : UIItemSlot
{
	private ItemData _itemData = null;
	private UIBlink _blink;
	
	void OnEnable()
	{
		if (_blink == null)
		{
			_blink = GetComponentInChildren<UIBlink>();
		}
		Rebuild();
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
		return itemData.GetItemType() == ItemType.None || itemData.ID == ItemID.AncientDoll_AI_Parts_C;
	}
	
	protected override ItemData Replace(ItemData itemData)
	{
		ItemData oldItemData = _itemData;
		_itemData = itemData;
		
		Rebuild();

		// The blink stops once something is held and restarts when the slot is cleared.
		if (_itemData != null)
		{
			_blink.Stop();
		}
		else
		{
			_blink.Play();
		}

		
		return oldItemData;
	}
}
