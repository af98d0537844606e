/*
 * Shows the player's inventory. On enable it clears the item description, resets the scroll and
 * binds the player inventory. On disable it saves the inventory.
 */
using UnityEngine;

public class UIPageInventory : UIPage
{
	public UIPageInventory()
	{
	}
    private Transform			_transform;
    private UIItemDesc 			_description;
    private UIInventory 		_inventory;
    private UIDraggablePanel	_draggablePanel;

    public override void OnInit()
	{
        // Widgets are looked up only once, on the first OnInit.
        if (_transform == null)
        {
            _transform 			= transform;
            _description 		= Utilities.FindComponent<UIItemDesc>(_transform				, "Inventory Item Desc");
            _draggablePanel 	= Utilities.FindComponent<UIDraggablePanel>(_transform			, "Item Root");
            _inventory 			= Utilities.FindComponent<UIInventory>(_transform				, "Player Inventory");
        }
    }
    private void OnEnablePage()
    {
        if (_transform)
        {
            // Nulls clear the description panel when the page opens.
            _description.SetItemData(null, null, null, null, null);
            _draggablePanel.ResetPosition();
            _inventory.inventory = HQ.instance.playerData.inventory;
        }
    }

    private void OnDisablePage()
    {
        HQ.instance.playerData.SaveInventory();
    }
}
