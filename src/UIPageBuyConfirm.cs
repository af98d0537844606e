/*
 * Purchase confirmation popup. Set stores the chosen store item and price index and fills the
 * localized confirmation message by item type; OnBuy then acts on that stored choice. Cash
 * purchases start a billing call for the current store build, record the item in UIStoreItem._item
 * and hide the page. Gold and CEL purchases compare the discounted price with the player's balance
 * before hiding.
 */
using UnityEngine;

public class UIPageBuyConfirm : UIPage
{
	public UIStoreDescription _storeDesc;
	public UIPageWarning _warningpage;
	
	private Transform _transform;
	
	private UILabel _message;
	
	private UIDatabase.Item _item;
	private int _priceIndex;
	
	public override void OnInit()
	{
		_transform = transform;
		
		_message = Utilities.FindComponent<UILabel>(_transform, "Label - Message");
	}
	
	public void Set(UIDatabase.Item item, int priceIndex, int buyPrice)
	{
		_item = item;
		_priceIndex = priceIndex;
		
		string message = Localization.instance.Get("Store_Buy_Confirm");
		// The message format takes the price first and the purchase second: cash for CEL packs,
		// and CEL for gold packs and everything else.
		switch (ItemData.GetItemType(item.ID))
		{
		case ItemType.CELPack:
			_message.text = string.Format(message, Utilities.ConvertToPrice(Currency.Cash, buyPrice), Utilities.ConvertToPrice(Currency.CEL, item.charge));
			break;
		case ItemType.GoldPack:
			_message.text = string.Format(message, Utilities.ConvertToPrice(Currency.CEL, buyPrice), Utilities.ConvertToPrice(Currency.Gold, item.charge));
			break;
		case ItemType.ItemPack:
			// Item packs map to their base item by integer-dividing the ID by 10, so an ID of 1234
			// names item 123, with the pack's charge shown in parentheses.
			string itemName = Localization.instance.Get(ItemData.GetIconName((ItemID)((int)item.ID/10), 1)) + "(" + item.charge + ")";
			_message.text = string.Format(message, Utilities.ConvertToPrice(Currency.CEL, buyPrice), itemName);
			break;
		default:
			string name = Localization.instance.Get(ItemData.GetIconName(item.ID, 1));
			_message.text = string.Format(message, Utilities.ConvertToPrice(Currency.CEL, buyPrice), name);
			break;
		}
	}
	
	void OnBuy()
	{
		if (_item != null)
		{
			// The price is read again from HQ using the stored currency, so it need not equal the
			// buyPrice passed to Set.
			int buyPrice = HQ.instance.GetItemDiscountedBuyPrice(_item.ID, _item.buyPrices[_priceIndex].currency);

			bool isSucceed = false;
			switch (_item.buyPrices[_priceIndex].currency)
			{
			case Currency.Cash:
				// Only two specific store IDs trigger a billing call, and the product ID is picked
				// from PID by casting the store ID to an index.
				if(CustomBuild.instance.storeID == StoreID.TStoreLight)
				{
					CmBillingAndroidDemo.Billing(_item.buyPrices[_priceIndex].PID[(int)CustomBuild.instance.storeID]);
				}
				if(CustomBuild.instance.storeID == StoreID.OllehMarketLight)
				{
					mmbilling.Order(_item.buyPrices[_priceIndex].PID[(int)CustomBuild.instance.storeID]);
				}
				
				 // The item is stored statically so the success page can read it when the currency
				 // is Cash.
				 UIStoreItem._item = _item;
				
				Show(UIPageRoot.ActivateOption.Hide);
				
				// Returning here skips the hide at the end, because the page was already hidden
				// above.
				return;
			case Currency.Gold:
				isSucceed = buyPrice <= HQ.instance.playerData.gold;
				break;
			case Currency.CEL:
				isSucceed = buyPrice <= HQ.instance.CEL;
				break;
			}
			
			if (isSucceed)
			{
			}
		}
		
		Show(UIPageRoot.ActivateOption.Hide);
	}
}
