/*
 * Fills a scrolling grid with one clone of _template for each buy price of each hero listed in the
 * database. The grid is built only from OnInit; leaving the page just scrolls the panel back to
 * the start.
 */
using UnityEngine;
using System;


public class UIPageStoreHeroCategory : UIPage
{
	[SerializeField] private UIDraggablePanel _draggablePanel	= null;
	[SerializeField] private GameObject _template				= null;
	[NonSerialized]
	private ItemType _itemTypes = ItemType.Hero;	
	public override void OnInit()
	{
		_draggablePanel	= GetComponentInChildren<UIDraggablePanel>();
		
		Rebuild();
	}
	
	private void OnDisablePage()
	{
		_draggablePanel.ResetPosition();
	}
	
	private void Rebuild()
	{
		// The template must carry both UIStoreHero and UIDragPanelContents, or nothing is built.
		if( _template == null)	return;
		if( _template.GetComponent<UIStoreHero>() == null)	return;
		if( _template.GetComponent<UIDragPanelContents>() == null)	return;
		
		UIGrid grid = GetComponentInChildren<UIGrid>();
		StoreID storeID		= CustomBuild.instance.storeID;
		int i = 0;
		
		foreach(ItemID iType in System.Enum.GetValues(typeof(ItemID)))
		{
			UIDatabase.Item item = HQ.instance.database.GetBuyHero(iType);
			if( item == null)	continue;

			if( ItemData.GetItemType (iType) != _itemTypes)	continue;

			for (int j = 0 ; j < item.buyPrices.Count ; j++)
			{
				UIDatabase.Price price = item.buyPrices[j];
				// Cash prices are listed only when this build's store has an app ID and a
				// non-empty product ID at the store's index in PID; for example, a store index of
				// 2 with only 2 PID entries is skipped.
				if( price.currency == Currency.Cash)
				{
					if((string.IsNullOrEmpty(HQ.instance.database.GetAppID(storeID)) == true) || 
					   (int)storeID >= price.PID.Count || string.IsNullOrEmpty(price.PID[(int)storeID]) == true)	continue;
				}
				
				GameObject go					= NGUITools.AddChild( grid.gameObject, _template);
				// i runs across all heroes and prices, so each clone gets a distinct two-digit
				// prefix.
				go.name							= string.Format("{0:D2} - {1}", i, item.ID);
				
				go.transform.localScale			= Vector3.one;
				go.transform.localPosition		= Vector3.zero;
				
				UIStoreHero ui					= go.GetComponent<UIStoreHero>();
				ui.Init(item, j);
				
				UIDragPanelContents panelContents	= go.GetComponent<UIDragPanelContents>();
				panelContents.draggablePanel		= _draggablePanel;
				
				++i;
			}

		}
	}
}
