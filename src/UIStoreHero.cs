/*
 * Shows one hero entry in the store list. Init caches the child widgets once, stores the item and
 * its price index, and draws the entry; a click sends the item to the shared description panel.
 * Init also writes the static _item, so it holds whichever entry was initialized last.
 */
using UnityEngine;

public class UIStoreHero : MonoBehaviour
{
	[SerializeField] UIStoreDescription		_storeDescription;

	Transform								_transform;
	UISprite								_icon;
	UILabel									_charge;
	UILabel									_price;
	UISprite								_discountTag;
	UILabel									_discount;
	UILabel									_name;

	public UIDatabase.Item					m_item;
	public static UIDatabase.Item			_item;
	int										_buyPriceIndex;

	public void Init( UIDatabase.Item item, int buyPriceIndex)
	{
		if ( _transform == null)
		{
			_transform			= transform;

			_icon				= Utilities.FindComponent<UISprite>( _transform, "Icon");
			_charge				= Utilities.FindComponent<UILabel>( _transform, "Label - Charge");
			_price				= Utilities.FindComponent<UILabel>( _transform, "Label - Price");
			_discountTag		= Utilities.FindComponent<UISprite>( _transform, "Discount");
			_discount			= Utilities.FindComponent<UILabel>( _transform, "Label - Discount");
			_name				= Utilities.FindComponent<UILabel>( _transform, "Label - Name");
		}

		_item					= item;
		m_item					= item;
		_buyPriceIndex			= buyPriceIndex;

		OnLocalize ( Localization.instance);
	}

	void OnClick()
	{
		_storeDescription.SetBuyItemInfo( m_item, _buyPriceIndex);
	}

	void OnLocalize( Localization localization)
	{
		// Nothing is drawn until Init has cached the widgets. The enum name serves as the sprite
		// name, with "no_icon" passed as fallback, and as the localization key. The discount badge
		// shows only for a positive percent; for example, 20 shows "20%".
		if ( m_item!=null && _icon!=null)
		{
			string name = m_item.ID.ToString();

			
			_icon.spriteName = Utilities.CheckSpriteName( _icon, name, "no_icon");

			_name.text = localization.Get( name);
			
			// A charge of 1 shows no count.
			_charge.text = m_item.charge > 1 ? m_item.charge.ToString() : string.Empty;

			int buyPrice = HQ.instance.GetItemDiscountedBuyPrice( m_item.ID, m_item.buyPrices[ _buyPriceIndex].currency);
			_price.text = Utilities.ConvertToPrice( m_item.buyPrices[ _buyPriceIndex].currency, buyPrice);

			int discountPercent = HQ.instance.GetDiscountedBuyPricePercent( m_item.ID, m_item.buyPrices[ _buyPriceIndex].currency);
			if ( discountPercent > 0)
			{
				_discountTag.alpha = 1.0f;
				_discount.text = discountPercent + "%";
			}
			else
			{
				_discountTag.alpha = 0.0f;
				_discount.text = string.Empty;
			}
		}
	}
}
