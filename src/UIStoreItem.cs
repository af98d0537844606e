/*
 * Shows one regular item entry in the store list. Init caches the child widgets on its first call,
 * keeps the item and which buyPrices entry to use, and draws it through OnLocalize. A click passes
 * the item to the shared UIStoreDescription, which shows the details and handles the purchase.
 */
using UnityEngine;

public class UIStoreItem : MonoBehaviour
{
	[SerializeField] UIStoreDescription		_storeDescription;

	Transform								_transform;
	UISprite								_icon;
	UILabel									_charge;
	UISprite								_charge_bg;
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
			_charge_bg			= Utilities.FindComponent<UISprite>( _transform, "Background - Charge");
			_price				= Utilities.FindComponent<UILabel>( _transform, "Label - Price");
			_discountTag		= Utilities.FindComponent<UISprite>( _transform, "Discount");
			_discount			= Utilities.FindComponent<UILabel>( _transform, "Label - Discount");
			_name				= Utilities.FindComponent<UILabel>( _transform, "Label - Name");
		}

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
		// Nothing is drawn until Init has cached the widgets and set an item.
		if ( m_item!=null && _icon!=null)
		{
			switch ( ItemData.GetItemType( m_item.ID))
			{
			// CEL and gold packs show their size as a formatted currency amount in the name and
			// show no count.
			case ItemType.CELPack:
				string celIcon = ItemData.GetIconName( m_item.ID, 1);

				_icon.spriteName = Utilities.CheckSpriteName( _icon, celIcon, "no_icon"); 

				_name.text = Utilities.ConvertToPrice( Currency.CEL, m_item.charge);
				_charge.text = string.Empty;
				break;
			
			case ItemType.GoldPack:
				string GoldIcon = ItemData.GetIconName( m_item.ID, 1);
				
				_icon.spriteName = Utilities.CheckSpriteName( _icon, GoldIcon, "no_icon");

				_name.text = Utilities.ConvertToPrice( Currency.Gold, m_item.charge);
				_charge.text = string.Empty;
				break;
				
			case ItemType.ItemPack:
				// Item packs use the contained item's icon, found by dividing the pack ID by ten.
				// They show the pack size after the name and as the count; for example, charge 5
				// gives "(5)" and "5".
				string itemIcon = ItemData.GetIconName( (ItemID)( (int)m_item.ID / 10), 1);

				_icon.spriteName = Utilities.CheckSpriteName( _icon, itemIcon, "no_icon");

				_name.text = localization.Get( itemIcon) + "(" + m_item.charge + ")";
				_charge.text = m_item.charge.ToString();
				break;

			default:
				string name = ItemData.GetIconName( m_item.ID, 1);

				_icon.spriteName = Utilities.CheckSpriteName( _icon, name, "no_icon");

				_name.text = localization.Get( name);
				// Other items show a count only above 1.
				_charge.text = m_item.charge > 1 ? m_item.charge.ToString() : string.Empty;
				break;
			}

			// The count background is hidden whenever no count text is shown.
			if ( _charge.text == string.Empty)
			{
				_charge_bg.alpha = 0.0f;
			}

			// The price is the discounted one for the chosen currency entry. The discount badge
			// appears only for a positive percent.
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
