/*
 * Sale confirm popup: Set stores the currency and price, then builds the message from a localized
 * format chosen by currency name, inserting the price with thousands separators.
 */
using UnityEngine;

public class UIPageItemSaleConfirm : UIPage
{
	private Transform	_transform		= null;
	private UILabel _message			= null;
	private	Currency	_currency		= Currency.Cash;
	private	int			_price			= 0;
	
	
	public override void OnInit()
	{
		_transform		= transform;
		
		_message	= Utilities.FindComponent<UILabel>(_transform, "Label - Message");
	}
	
	public void Set(Currency currency, int price)
	{
		_currency	= currency;
		_price	= price;
		
		OnLocalize(Localization.instance);
	}
	
	private void OnLocalize(Localization localization)
	{
		// Skipped until OnInit has set _transform and found the label.
		if (_transform != null)
		{
			// "#,#" prints nothing for zero, so a price of 0 or below is shown as "0".
			_message.text	= string.Format(localization.Get("Store_Sale_Confirm_" + _currency), (_price > 0 ? _price.ToString("#,#") : "0"));
		}
	}
}
