/*
 * Purchase success popup. Set records the currency and price, then builds the message through
 * OnLocalize.
 */
using UnityEngine;

public class UIPageBuySuccess : UIPage
{
	private Transform _transform;
	
	private UILabel _message;
	
	[System.NonSerialized] public Currency _currency;
	private int _price;
	
	public override void OnInit()
	{
		_transform = transform;
		
		_message = Utilities.FindComponent<UILabel>(_transform, "Label - Message");
	}
	
	public void Set(Currency currency, int price)
	{
		_currency = currency;
		_price = price;
		
		OnLocalize(Localization.instance);
	}

	void OnLocalize(Localization localization)
	{
		// _transform is assigned in OnInit, so this skips text updates before the page is
		// initialised.
		if (_transform != null)
		{
			// Cash purchases use the item stored by the confirm page and its own _Buy_Desc string,
			// while other currencies show the amount.
			if(_currency == Currency.Cash)
			{
				Debug.Log(UIStoreItem._item.ID);
				_message.text = string.Format(localization.Get(ItemData.GetIconName(UIStoreItem._item.ID,1)+"_Buy_Desc"));
			}
			else
			{
				// Non-positive prices print "0" because the "#,#" format yields an empty string
				// for zero, while 12345 shows as 12,345.
				_message.text = string.Format(localization.Get("Item_Buy_Success_Message_" + _currency), (_price > 0) ? _price.ToString("#,#") : "0");
			}
		}
	}
}
