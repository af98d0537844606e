/*
 * Drives the store's detail panel for both buying and selling. SetBuyItemInfo and SetSaleItemData
 * each start from HideAll, then fill the description, the price and the matching Buy or Sale
 * button. The buy selection lives in the static _buyItem, _buyPriceIndex and _buyhero, which later
 * steps and the Google billing callbacks read. Buying runs from OnBuy, which checks funds and
 * duplicates, to BuyItem; cash buys instead open the confirm page and finish through SuccessCash
 * or a purchase callback. Selling runs from OnCheckSale to OnConfirmSale's confirm page and then
 * OnSale, which pays out, removes the goods and saves.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIStoreDescription : MonoBehaviour
{
	[SerializeField] UIPageWarningAndStore	_warningPage;
	[SerializeField] UIPageWarning _warningpage_notclose;

	[SerializeField] UIPageBuySuccess		_buySuccessPage;

	[SerializeField] UIPageItemSaleConfirm	_saleConfirmPage;
	[SerializeField] UIPageBuyConfirm		_buyConfirmPage;

	[SerializeField] UIPageInputEditor		_inputEditor;
	[SerializeField] UIPageHeroInformations _heroInformationsPage;

	[SerializeField] UIInventory			_inventory;

	[SerializeField] AudioClip				_buySound;

	Transform								_transform;

	UIItemDesc								_desc;
	UILabel									_price;

	/// <summary>
	/// Hero selected for purchase, parsed in SetBuyItemInfo. Being static, it is shared by all
	/// instances and is also read by the sale hero view and OnInformation.
	/// </summary>
	public static HeroID _buyhero;

	Transform								_buyButton;
	Transform								_saleButton;

	/// <summary>
	/// Index into the selected item's buyPrices, choosing which currency and price entry the
	/// purchase uses.
	/// </summary>
	public static int						_buyPriceIndex;

	/// <summary>
	/// Static, so the billing callbacks and BuyItem see it across instances; it must still point at
	/// the bought item when a store purchase completes.
	/// </summary>
	public static UIDatabase.Item			_buyItem = null;
	/// <summary>
	/// Inventory slot chosen for sale, or -1 when nothing is selected; HideAll resets it.
	/// </summary>
	int										_saleItemSlot = -1;
	/// <summary>
	/// Amount to sell. It is the chosen stack count, or 0 for non-stackable items, which OnSale
	/// treats as removing the whole slot.
	/// </summary>
	int _value;

	/// <summary>
	/// Caches child widgets by name and starts with the panel hidden; the other methods use these
	/// references.
	/// </summary>
	void Awake()
	{
		_transform		= transform;

		_desc			= Utilities.FindComponent<UIItemDesc>( _transform, "Desc");
		_price			= Utilities.FindComponent<UILabel>( _transform, "Label - Price");

		_buyButton		= Utilities.Find( _transform, "Button - Buy");
		_saleButton		= Utilities.Find( _transform, "Button - Sale");

		HideAll();
	}

	public void Update()
	{

	}

	/// <summary>
	/// Clears the panel and drops both selections. The Set methods call this first, so nothing from
	/// a previous buy or sale stays on screen.
	/// </summary>
	public void HideAll()
	{
		_desc.SetItemData( null, null, null, null, null);
		_price.text = string.Empty;

		Utilities.SetActive( _buyButton, false);
		Utilities.SetActive( _saleButton, false);

		_buyItem = null;
		_saleItemSlot = -1;
	}

	/// <summary>
	/// A null item leaves the panel cleared. The shown price is the discounted one for the chosen
	/// currency entry, the same value OnBuy and BuyItem later charge.
	/// </summary>
	public void SetBuyItemInfo( UIDatabase.Item item, int buyPriceIndex)
	{
		HideAll();

		if ( item!=null)
		{
			_buyItem = item;
			_buyPriceIndex = buyPriceIndex;

			int buyPrice = HQ.instance.GetItemDiscountedBuyPrice( item.ID, item.buyPrices[ _buyPriceIndex].currency);

			_price.text = Utilities.ConvertToPrice( item.buyPrices[ _buyPriceIndex].currency, buyPrice);

			string icon = string.Empty;
			string charge = string.Empty;
			string name = string.Empty;
			string desc = string.Empty;
			
			// Each item type builds the icon, title, description and count text differently; the
			// results feed one SetItemData or SetHeroData call below.
			switch ( ItemData.GetItemType( _buyItem.ID))
			{

			case ItemType.CELPack:
				icon = ItemData.GetIconName( _buyItem.ID, 1);

				// Currency packs show their size in the localized "Price_CEL" or "Price_Gold"
				// pattern, with thousands separators added by ConvertToStringAddComma.
				name = string.Format( Localization.instance.Get("Price_CEL"), Utilities.ConvertToStringAddComma( _buyItem.charge));
				desc = Localization.instance.Get( icon + "_Desc");
				break;
			
			case ItemType.GoldPack:
				icon = ItemData.GetIconName( _buyItem.ID, 1);
				
				name = string.Format( Localization.instance.Get("Price_Gold"), Utilities.ConvertToStringAddComma( _buyItem.charge));
				desc = Localization.instance.Get( icon + "_Desc");
				break;
				
			case ItemType.ItemPack:
				// Pack icons come from the contained item's ID, which is the pack ID divided by
				// ten with integer division; for example, 1234 gives 123.
				icon = ItemData.GetIconName( (ItemID)( (int)_buyItem.ID / 10), 1);

				name = Localization.instance.Get( icon) + "(" + _buyItem.charge + ")";
				desc = Localization.instance.Get( icon + "_Desc");
				charge = _buyItem.charge.ToString();
				break;

			case ItemType.Strategy:
				icon = _buyItem.ID.ToString();
				name = Localization.instance.Get( icon);
				desc = Localization.instance.Get( icon + "_Desc");
				charge = string.Empty;
				break;

			case ItemType.Hero:
				icon = _buyItem.ID.ToString();
				// Enum.Parse maps the item's enum name onto HeroID and throws if no hero has that
				// name.
				_buyhero = (HeroID)System.Enum.Parse( typeof( HeroID), _buyItem.ID.ToString());
				name = Localization.instance.Get( icon);
				desc = Localization.instance.Get( icon + "_Desc");
				charge = string.Empty;
				break;

			default:
				icon = ItemData.GetIconName( _buyItem.ID, 1);
				name = Localization.instance.Get( icon);
				desc = Localization.instance.Get( icon + "_Desc");
				// A charge of 1 shows no count.
				charge = _buyItem.charge > 1 ? _buyItem.charge.ToString() : string.Empty;
				break;
			}

			// Heroes use the hero layout, which is given no description text.
			if ( ItemData.GetItemType( _buyItem.ID) == ItemType.Hero)
			{
				_desc.SetHeroData( icon, null, charge, name, null, _buyhero);
			}
			else
			{
				_desc.SetItemData( icon, null, charge, name, desc);
			}
			// The Buy button appears only once a non-null item has been set.
			NGUITools.SetActive( _buyButton.gameObject, true);
		}
	}

	/// <summary>
	/// value is the amount to sell, or 0 for non-stackable items. It is stored in _value so the
	/// confirm and sale steps price the same amount.
	/// </summary>
	public void SetSaleItemData( int slot, int value)
	{
		HideAll();
		_value = value;

		ItemData itemData = HQ.instance.playerData.inventory.GetItem( slot);

		if ( itemData!=null)
		{
			UIDatabase.Item item = HQ.instance.database.GetItem( itemData.ID);

			if ( item!=null)
			{
				_saleItemSlot = slot;

				if ( item.isSale)
				{
					// sellPrice is indexed by rank starting at 1, so rank 1 reads entry 0.
					// Stackable items multiply by the amount; for example, a price of 5 for 12
					// units shows 60.
					int price = item.sellPrice[ itemData.rank - 1];
					if ( ItemData.IsStackableItem( itemData.ID))
					{
						price *= _value;
					}

					_price.text = Utilities.ConvertToPrice( item.sellCurrency, price);

					NGUITools.SetActive( _saleButton.gameObject, true);
				}
				else
				{
					// Unsellable items still get a description, but the Sale button stays hidden
					// and the price reads as unavailable.
					_price.text = Localization.instance.Get("Unavailable");
				}

				string icon = itemData.GetIconName();

				string prefix = string.Empty;
				string name = Localization.instance.Get( icon);
				string desc = Localization.instance.Get( icon + "_Desc");
				string amount = string.Empty;

				// Rank 4 upgrades carry an enchantment. The name is formatted from "EnchantedItem"
				// with the enchantment and item names, and the description adds the enchantment's
				// own text on a new line.
				if ( itemData.GetItemType() == ItemType.Upgrade && itemData.rank == 4)
				{
					prefix = "Enchantment_" + itemData.enchantment;

					name = string.Format( Localization.instance.Get("EnchantedItem"), Localization.instance.Get(prefix), Localization.instance.Get(icon));

					desc = Localization.instance.Get( icon + "_Desc") + "\n" + Localization.instance.Get( prefix + "_Desc");
				}

				// The count is shown only for amounts above 1.
				if (_value > 1)
				{
					amount =  _value.ToString();
				}

				if (itemData.GetItemType() == ItemType.Hero)
				{
					_desc.SetHeroData( icon, null, null, name, null, _buyhero);
				}
				else
				{
					_desc.SetItemData( icon, prefix, amount, name, desc);
				}
			}
		}
	}

	/// <summary>
	/// Stops at once when HQ.instance.HackCheck() returns true. Cash items only open the confirm
	/// page. Gold and CEL buys are checked against the balance here, and any other currency leaves
	/// enableBuy false and shows the not-enough warning.
	/// </summary>
	void OnBuy()
	{
		if (HQ.instance.HackCheck())
		{
			return;
		}

		if ( _buyItem != null)
		{
			int buyPrice = HQ.instance.GetItemDiscountedBuyPrice( _buyItem.ID, _buyItem.buyPrices[ _buyPriceIndex].currency);

			bool enableBuy = false;

			switch ( _buyItem.buyPrices[ _buyPriceIndex].currency)
			{
			case Currency.Cash:
				_buyConfirmPage.Set( _buyItem, _buyPriceIndex, buyPrice);
				_buyConfirmPage.Show( UIPageRoot.ActivateOption.ShowPopup);

				return;

			case Currency.Gold:
				enableBuy = buyPrice <= HQ.instance.playerData.gold;
				break;

			case Currency.CEL:
				enableBuy = buyPrice <= HQ.instance.CEL;
				break;
			}

			if (!enableBuy)
			{
				// The warning key ends with the currency name, for example
				// "Store_Buy_Failed_not_enough_Gold".
				_warningPage.Set( Localization.instance.Get( "Store_Buy_Failed_not_enough_" + _buyItem.buyPrices[ _buyPriceIndex].currency));
				_warningPage.Show( UIPageRoot.ActivateOption.ShowPopup);
				return;
			}

			// Strategy items are matched to database strategies by comparing enum names as
			// strings; the last matching entry decides isFound.
			if (ItemData.GetItemType( _buyItem.ID) == ItemType.Strategy)
			{
				bool isFound = false;

				var _instance_strategy = HQ.instance.database._strategies; 
				
				foreach ( var m_item in _instance_strategy )
				{
					if ( m_item.ID.ToString() == _buyItem.ID.ToString() )
					{
						isFound = HQ.instance.playerData.HasStrategy( m_item.ID );
					}
				}
				
				if ( isFound )
				{
					_warningPage.Set_close( Localization.instance.Get("Duplicate_Strategy"));
					_warningPage.Show( UIPageRoot.ActivateOption.ShowPopup);
					return;
				}
			}
			
			//영웅구매 중복구매 체크.
			if( ItemData.GetItemType( _buyItem.ID) == ItemType.Hero)
			{
				bool isFound = false;

				// Every owned hero is compared with _buyhero, and any match blocks the purchase.
				HeroData[] heroDatas = HQ.instance.playerData.GetHeroDatas();

				for ( int i = 0; i < heroDatas.Length; ++ i)
				{
					if (heroDatas[i].ID == _buyhero)
					{
						isFound = true;
					}
				}
				
				if ( isFound  )
				{
					_warningPage.Set_close( Localization.instance.Get("Duplicate_Hero"));
					_warningPage.Show( UIPageRoot.ActivateOption.ShowPopup);
					return;
				}
			}

			// Reached only for gold or CEL with enough balance and no duplicate strategy or hero.
			BuyItem();
		}
	}

	/// <summary>
	/// Grants the item, then takes the price. BuyItem is the common finish for gold and CEL buys
	/// from OnBuy, for SuccessCash and for the Google purchase-success callback. For that reason it
	/// re-reads the discounted price and repeats the duplicate checks itself.
	/// </summary>
	void BuyItem()
	{
		if ( _buyItem != null)
		{
			int buyPrice = HQ.instance.GetItemDiscountedBuyPrice( _buyItem.ID, _buyItem.buyPrices[ _buyPriceIndex].currency);

			Inventory inventory = HQ.instance.playerData.inventory;

			// A full inventory grows by 4 slots before anything is added.
			if ( inventory.isFull)
			{
				inventory.ChangeSize( inventory.maxSize + 4);
			}

			switch ( ItemData.GetItemType( _buyItem.ID))
			{
			case ItemType.CELPack:
				HQ.instance.CEL += _buyItem.charge;
				break;

			case ItemType.GoldPack:
				HQ.instance.playerData.gold += _buyItem.charge;
				break;
				
			case ItemType.ItemPack:
				// Pack IDs map to their contained item as (ID - 1) / 10 with integer division, so
				// (1234 - 1) / 10 gives 123. The stack amount is the pack's charge.
				ItemData itemData = new ItemData( (ItemID)( ( (int)_buyItem.ID - 1) / 10));
				itemData.amount = _buyItem.charge;
				inventory.AddItem( itemData);
				break;

			case ItemType.Hero:
				bool isFound = false;
				HeroData[] heroDatas = HQ.instance.playerData.GetHeroDatas();
				for ( int i = 0; i < heroDatas.Length; ++ i)
				{
					if (heroDatas[i].ID == _buyhero)
					{
						isFound = true;
					}
				}
				if ( isFound  )
				{
					_warningPage.Set_close( Localization.instance.Get("Duplicate_Hero"));
					_warningPage.Show( UIPageRoot.ActivateOption.ShowPopup);
				}
				else
				{
					HQ.instance.playerData.AddHeroData(_buyhero);
					// Besides recording the hero for the player, this marks the hero's database
					// entry Playable.
					HQ.instance.database.GetHero(_buyhero).state = UIDatabase.Hero.State.Playable;

					_warningPage.Set_close( Localization.instance.Get("Buy_Hero_Notice"));
					_warningPage.Show( UIPageRoot.ActivateOption.ShowPopup);
				}
				break;

			case ItemType.Strategy:
				
				bool hasStrategy = false;

				var _instance_strategy = HQ.instance.database._strategies; 
				
				foreach ( var m_item in _instance_strategy )
				{
					if ( m_item.ID.ToString() == _buyItem.ID.ToString() )
					{
						hasStrategy = HQ.instance.playerData.HasStrategy( m_item.ID );
					}
				}
				
				if ( hasStrategy )
				{
					_warningPage.Set_close( Localization.instance.Get("Duplicate_Strategy"));
					_warningPage.Show( UIPageRoot.ActivateOption.ShowPopup);
				}
				else
				{
					// Looks up the strategy again by enum name and adds each matching entry.
					foreach ( var m_item in _instance_strategy )
					{
						if ( m_item.ID.ToString() == _buyItem.ID.ToString() )
						{
							HQ.instance.playerData.AddStrategy( m_item.ID );
						}
					}
				}
				break;

			default:
				inventory.AddItem( new ItemData( _buyItem));
				break;
			}

			// Only gold and CEL balances are reduced here; cash is not deducted in this method.
			switch ( _buyItem.buyPrices[ _buyPriceIndex].currency)
			{
			case Currency.Gold:
				HQ.instance.playerData.gold -= buyPrice;
				break;

			case Currency.CEL:
				HQ.instance.CEL -= buyPrice;
				break;
			}

			_inventory.Rebuild();

			if(_buyButton != null)
			{
				NGUITools.PlaySound( _buySound);
			}

			string currency = _buyItem.buyPrices[ _buyPriceIndex].currency.ToString();
			// Reports the buy with the item's numeric ID and a message of currency, price and item
			// enum name, such as "Gold 300 " followed by that name.
			ClNetwork.Instance().WebRequestAction("buy", (int) _buyItem.ID, 0 ,currency + " " + buyPrice + " "+ _buyItem.ID.ToString());

			_buySuccessPage.Set( _buyItem.buyPrices[ _buyPriceIndex].currency, buyPrice);
			_buySuccessPage.Show( UIPageRoot.ActivateOption.ShowPopup);
			// Saving comes last, after balances, inventory and the success popup are updated.
			HQ.instance.Save();
		}
	}

	//android
	void GoogleKitInit()
	{
		string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init(key);

		if ( !HQ.instance.googlestoreKitCallbackSetDone)
		{
			GoogleIABManager.billingSupportedEvent					+= GooglebillingSupportedEvent;
			GoogleIABManager.billingNotSupportedEvent				+= GooglebillingNotSupportedEvent;
			GoogleIABManager.queryInventorySucceededEvent			+= GooglequeryInventorySucceededEvent;
			GoogleIABManager.queryInventoryFailedEvent				+= GooglequeryInventoryFailedEvent;
			GoogleIABManager.purchaseCompleteAwaitingVerificationEvent	+= GooglepurchaseCompleteAwaitingVerificationEvent;
			GoogleIABManager.purchaseSucceededEvent					+= GooglepurchaseSucceededEvent;
			GoogleIABManager.purchaseFailedEvent					+= GooglepurchaseFailedEvent;
			GoogleIABManager.consumePurchaseSucceededEvent			+= GoogleconsumePurchaseSucceededEvent;
			GoogleIABManager.consumePurchaseFailedEvent				+= GoogleconsumePurchaseFailedEvent;

			HQ.instance.googlestoreKitCallbackSetDone = true;
		}
	}

	//android 이벤트
	void GooglebillingSupportedEvent()
	{
		// The billing-support, inventory-query and awaiting-verification callbacks only log what
		// they receive.
		Debug.Log( "GooglebillingSupportedEvent");
	}
	
	void GooglebillingNotSupportedEvent( string error)
	{
		Debug.Log( "GooglebillingNotSupportedEvent : " + error);
	}
	
	void GooglequeryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		Debug.Log( string.Format( "GooglequeryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
		Prime31.Utils.logObject( purchases);
		Prime31.Utils.logObject( skus);
	}
	
	void GooglequeryInventoryFailedEvent( string error)
	{
		Debug.Log( "GooglequeryInventoryFailedEvent: " + error);
	}

	void GooglepurchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature)
	{
		Debug.Log( "GooglepurchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
	}

	/// <summary>
	/// The key is the selected price entry's product ID for the current store, so the static
	/// selection must still point at the bought item. The product is consumed before BuyItem grants
	/// it.
	/// </summary>
	void GooglepurchaseSucceededEvent( GooglePurchase purchase)
	{
		Debug.Log( "GooglepurchaseSucceededEvent: " + purchase);

		//break multibuy
		string key = _buyItem.buyPrices[ _buyPriceIndex].PID[(int)CustomBuild.instance.storeID];
		GoogleIAB.consumeProduct( key);

		//purchasing
		BuyItem();
	}
	
	/// <summary>
	/// A user cancel does nothing. An "Item Already Owned" error consumes the product so the next
	/// attempt can go through. Other errors are only logged.
	/// </summary>
	void GooglepurchaseFailedEvent( string error)
	{
		Debug.Log( "GooglepurchaseFailedEvent: " + error);
		
		if ( error == "User canceled. (response: -1005:User cancelled)" )
		{
		}
		else if ( error == "Unable to buy item (response: 7:Item Already Owned)" )
		{
			//break multibuy
			string key = _buyItem.buyPrices[ _buyPriceIndex].PID[(int)CustomBuild.instance.storeID];
			
			GoogleIAB.consumeProduct( key);
		}
	}

	void GoogleconsumePurchaseSucceededEvent( GooglePurchase purchase)
	{
		Debug.Log( "GoogleconsumePurchaseSucceededEvent: " + purchase);
	}
	
	/// <summary>
	/// This rebuilds the exact "not purchased or not queried" message with the current key. On a
	/// match, it queries the inventory for that key.
	/// </summary>
	void GoogleconsumePurchaseFailedEvent( string error)
	{
		Debug.Log( "GoogleconsumePurchaseFailedEvent: " + error);

		string key = _buyItem.buyPrices[ _buyPriceIndex].PID[(int)CustomBuild.instance.storeID];
		if ( error == string.Format( "{0}: you cannot consume a project that has not been purchased or if you have not first queried your inventory to retreive the purchases.", key))
		{
			GoogleIAB.queryInventory( new string[] { key});
		}
	}

	/// <summary>
	/// Reports success over the network, then grants the item through BuyItem, which needs the
	/// static _buyItem still set.
	/// </summary>
	public void SuccessCash()
	{
		// Send web request
		ClNetwork.Instance().WebRequestAction("purchase", 0, 0, "Purchase Ok.");
		
		BuyItem();
	}

	/// <summary>
	/// This and the next two methods only report purchase progress or failure; they change no store
	/// state.
	/// </summary>
	public void FailedCash()
	{
		ClNetwork.Instance().WebRequestAction("purchase", 0, 0, "Purchase Failed.");
	}

	void FailedCashWithReason(string reason)
	{
		ClNetwork.Instance().WebRequestAction("purchase", 0, 0, "Purchase Failed. " + reason);
	}

	void PurchasingCash(string desc)
	{
		ClNetwork.Instance().WebRequestAction("purchase", 0, 0, "Purchase Started. " + desc);
	}
	
	/// <summary>
	/// Stackable, sellable items first ask for an amount through the input editor, starting from
	/// the full stack, and continue in SaleAmountCheck. Everything else goes straight to
	/// confirmation with the amount set at selection.
	/// </summary>
	void OnCheckSale()
	{
		ItemData itemData = HQ.instance.playerData.inventory.GetItem( _saleItemSlot);

		if ( itemData!=null)
		{
			UIDatabase.Item item = HQ.instance.database.GetItem( itemData.ID);

			if ( ItemData.IsStackableItem( itemData.ID) && item.isSale)
			{
				_inputEditor.Set( itemData.amount, SaleAmountCheck);
				_inputEditor.Show( UIPageRoot.ActivateOption.ShowPopup);
			}
			else
			{
				OnConfirmSale();
			}
		}
	}

	/// <summary>
	/// Shows the confirm page with the same rank-indexed, amount-multiplied price as
	/// SetSaleItemData. Nothing happens when no confirm page is assigned.
	/// </summary>
	void OnConfirmSale()
	{
		ItemData itemData = HQ.instance.playerData.inventory.GetItem( _saleItemSlot);

		if ( itemData!=null)
		{
			UIDatabase.Item item = HQ.instance.database.GetItem( itemData.ID);
			if ( item != null)
			{
				if ( _saleConfirmPage != null)
				{
					int price = item.sellPrice[ itemData.rank - 1];
					if ( ItemData.IsStackableItem( itemData.ID))
					{
						price *= _value;
					}

					_saleConfirmPage.Set( item.sellCurrency, price);
					_saleConfirmPage.Show( UIPageRoot.ActivateOption.ShowPopup);
				}
			}
		}
	}

	/// <summary>
	/// Pays the seller in gold, or in CEL for any other sell currency. It then removes the sold
	/// goods, refreshes the inventory, clears the panel and saves.
	/// </summary>
	void OnSale()
	{
		ItemData itemData = HQ.instance.playerData.inventory.GetItem( _saleItemSlot);

		if ( itemData!=null)
		{
			UIDatabase.Item item = HQ.instance.database.GetItem( itemData.ID);
			if ( item != null)
			{
				int price = item.sellPrice[ itemData.rank - 1];
				if ( ItemData.IsStackableItem( itemData.ID))
				{
					price *= _value;
				}

				if ( item.sellCurrency == Currency.Gold)
				{
					HQ.instance.playerData.gold		+= price;
				}
				else
				{
					HQ.instance.CEL					+= price;
				}

				// A positive _value takes that many from the stack. A value of 0, the
				// non-stackable case, empties the slot.
				if ( _value > 0)
				{
					itemData.amount					-= _value;
				}
				else
				{
					HQ.instance.playerData.inventory.ReplaceItem( _saleItemSlot, null);
				}

				_inventory.Rebuild();

				HideAll();
				
				HQ.instance.Save();
			}
		}
	}

	/// <summary>
	/// Opens hero details for the static _buyhero.
	/// </summary>
	void OnInformation()
	{
		_heroInformationsPage.Set(_buyhero);
		_heroInformationsPage.Show( UIPageRoot.ActivateOption.ShowPopup);
	}

	void OnEnablePage()
	{
		HideAll();
	}

	/// <summary>
	/// Callback from the amount editor that stores the chosen amount and moves on to confirmation.
	/// </summary>
	void SaleAmountCheck(int value)
	{
		_value = value;
		OnConfirmSale();
	}
}
