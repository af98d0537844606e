/*
 * Inventory slot in the store with two modes, chosen by the static isEnhancement that all slots
 * share. In enhancement mode, Update highlights and blinks each frame the slots that fit the
 * current UIPageTooltip step, and clicks hand the item to UIPageTooltip. Otherwise, a click loads
 * the slot into the store description for sale.
 */
using UnityEngine;

public class UIStoreInventorySlot : UIInventorySlot
{
	public static bool				isEnhancement = false;
	
	public UISprite					_hightlight;
	public UIBlink					_blink;
	
	UIStoreDescription				_storeDescription;

	public override void Init()
	{
		base.Init();

		_hightlight = Utilities.FindComponent<UISprite>(transform, "hightlight");

		_hightlight.gameObject.SetActiveRecursively (false);

		// The description panel is found by object name; if it is missing, _storeDescription stays
		// null.
		var obj_Store_Item_Desc = GameObject.Find ("Store Item Desc");

		if ( obj_Store_Item_Desc != null )
		{
			_storeDescription = obj_Store_Item_Desc.GetComponent<UIStoreDescription>();
		}
	}

	public ItemData GetItemData_inStoreInventory()
	{
		return GetItemData();
	}

	void Update()
	{
		if ( isEnhancement )
		{
			ItemData itemData = GetItemData();
			
			if ( itemData != null )
			{
				// Upgrades below rank 4 light up only while neither step flag is set. The
				// enhancement stone lights up while step_isstone is set, and power scrolls while
				// step_ispowerscroll is set without step_isstone.
				if ( (int)itemData.GetItemType() == (int)ItemType.Upgrade && (int)itemData.rank < 4 &&
				    UIPageTooltip.step_ispowerscroll == false && UIPageTooltip.step_isstone == false)
				{
					_hightlight.gameObject.SetActiveRecursively (true);
					_blink.Play();
				}
				else if( itemData.ID == ItemID.EnhancementStone && UIPageTooltip.step_isstone == true)
				{
					_hightlight.gameObject.SetActiveRecursively (true);
					_blink.Play();
				}
				else if( itemData.GetItemType() == ItemType.PowerScroll && UIPageTooltip.step_isstone == false && UIPageTooltip.step_ispowerscroll == true)
				{
					_hightlight.gameObject.SetActiveRecursively (true);
					_blink.Play();
				}
				else
				{
					_hightlight.gameObject.SetActiveRecursively (false);
					_blink.Stop();
				}
			}
		}
		else
		{
			_blink.Stop();
		}
	}

	void OnClick()
	{
		if ( isEnhancement )
		{
			ItemData itemData = GetItemData();

			if ( itemData != null )
			{
				// Unlike Update, upgrades below rank 4 go to the upgrade tooltip whatever the step
				// flags are. Unmatched items get the plain tooltip.
				if ( (int)itemData.GetItemType() == (int)ItemType.Upgrade && (int)itemData.rank < 4)
				{
					UIPageTooltip.Set_case_Upgrade( itemData, this);
				}
				else if( itemData.ID == ItemID.EnhancementStone && UIPageTooltip.step_isstone == true)
				{
					UIPageTooltip.Set_case_Upgrade( itemData, this);
				}
				else if( itemData.GetItemType() == ItemType.PowerScroll && UIPageTooltip.step_ispowerscroll == true)
				{
					UIPageTooltip.Set_case_Enhancement( itemData, this);
				}
				else
				{
					UIPageTooltip.Set( itemData);
				}
			}
		}
		else
		{
			ItemData itemData = GetItemData();

			if ( itemData != null)
			{
				// Stackable items are offered for sale at their whole amount, and others with 0.
				_storeDescription.SetSaleItemData( slot, ItemData.IsStackableItem( itemData.ID) ? itemData.amount : 0);
			}
		}
	}

	void AmountCheck( int value)
	{
		_storeDescription.SetSaleItemData( slot, value);
	}
}
