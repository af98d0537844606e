/*
 * Builds a grid of UIStoreItem clones, one per buy price, for each item type in the serialized
 * _itemTypes array in array order, counting only items marked isAble.
 */
using UnityEngine;


public class UIPageStoreItemCategory : UIPage
{
	[SerializeField] private UIDraggablePanel _draggablePanel	= null;
	[SerializeField] private GameObject _template				= null;
	
	[SerializeField] private ItemType[] _itemTypes				= null;
	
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
		if( _template == null)	return;
		if( _template.GetComponent<UIStoreItem>() == null)	return;
		if( _template.GetComponent<UIDragPanelContents>() == null)	return;
		
		UIGrid grid = GetComponentInChildren<UIGrid>();
		StoreID storeID		= CustomBuild.instance.storeID;
		int i = 0;

		// Types are the outer loop, so entries are grouped in the array's type order, and a type
		// listed twice adds its items twice.
		for (int j = 0 ; j < _itemTypes.Length ; j++)
		{
		foreach(ItemID iType in System.Enum.GetValues(typeof(ItemID)))
		{
			UIDatabase.Item item = HQ.instance.database.GetItem(iType);
			if( item == null)	continue;
			if( ItemData.GetItemType (iType) != _itemTypes[j])	continue;
				if (item.isAble == false)		continue;
			
			for (int k = 0 ; k < item.buyPrices.Count ; k++)
			{
				UIDatabase.Price price = item.buyPrices[k];
				if( price.currency == Currency.Cash)
				{
					// Cash prices here need only a product ID at the store's index, not an app ID.
					if((int)storeID >= price.PID.Count || string.IsNullOrEmpty(price.PID[(int)storeID]) == true)	continue;
				}
				
				GameObject go					= NGUITools.AddChild( grid.gameObject, _template);
				go.name							= string.Format("{0:D2} - {1}", i, item.ID);
				
				go.transform.localScale			= Vector3.one;
				go.transform.localPosition		= Vector3.zero;
				
				UIStoreItem ui					= go.GetComponent<UIStoreItem>();
				// k tells the entry which of the item's prices it shows.
				ui.Init(item, k);
				
				UIDragPanelContents panelContents	= go.GetComponent<UIDragPanelContents>();
				panelContents.draggablePanel		= _draggablePanel;
				
				++i;
			}
		}
		}
	}
}
