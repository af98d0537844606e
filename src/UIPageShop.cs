/*
 * Top-level shop page with a menu root and an item root of sub-pages. On enable it shows the item
 * shop page, shows or hides the buy-hero button according to HQ's shop lock, resets the scroll
 * panel, points the inventory view at the player's inventory and opens the consumable category. On
 * disable it saves and restores the previous music. The QuickMenu methods switch categories.
 */
using UnityEngine;


public class UIPageShop : UIPage
{
	[SerializeField] private AudioClip _BGM										= null;
	
	#region page private fields
	private Transform _transform											= null;
	
	private UIPageRoot _storeMenuRoot											= null;
	private UIPageRoot _itemRoot											= null;
	private UIDraggablePanel _draggablePanel									= null; 
	private UIInventory _inventory											= null;
	#endregion

	#region page public fields
	public UIButtonMessage _buy_hero_button										= null;
	public UIPageEnhancement _enhancementPage										= null;
	public UIPageItemShop _itemshopPage											= null;
	public UIPageStoreItemCategory _consumablePage									= null;
	public UIPageStoreItemCategory _equipmentPage									= null;
	public UIPageStoreItemCategory _otherPage										= null;
	public UIPageStoreHeroCategory _heroPage										= null;
	#endregion

	#region On/OffPage
	public override void OnInit()
	{
		_transform		= transform;
		_storeMenuRoot	= Utilities.FindComponent<UIPageRoot>(_transform, "Store Menu Root");
		_itemRoot		= Utilities.FindComponent<UIPageRoot>(_transform, "Items");
		
		_draggablePanel	= Utilities.FindComponent<UIDraggablePanel>(_transform, "Item Root");
		_inventory		= Utilities.FindComponent<UIInventory>(_transform, "Inventory");
	
	}

	private void OnEnablePage()
	{
		// _transform is set in OnInit, so the setup is skipped if the page is enabled before
		// OnInit runs, though the music still plays.
		if (_transform != null)
		{
			_storeMenuRoot.ShowPage("Item Shop Page", UIPageRoot.ActivateOption.ShowOnly);
		    // Both game-mode branches hide the button, so a locked shop hides it in every mode.
		    if( HQ.instance._shop_islock == true)
			{
				if(HQ.instance.gameMode == GameMode.Campaign)
				{
					_buy_hero_button.gameObject.SetActiveRecursively(false);
				}
				else
				{
					_buy_hero_button.gameObject.SetActiveRecursively(false);
				}
			}
			else
			{    
				_buy_hero_button.gameObject.SetActiveRecursively(true);

			}
			_draggablePanel.ResetPosition();
			_inventory.inventory	= HQ.instance.playerData.inventory;
			_consumablePage.Show(UIPageRoot.ActivateOption.ShowOnly);
			_equipmentPage.Show(UIPageRoot.ActivateOption.Hide);
			_otherPage.Show(UIPageRoot.ActivateOption.Hide);
			_heroPage.Show(UIPageRoot.ActivateOption.Hide);
		}

		// Music plays only when the BGM setting is on, and the disable handler restores
		// SoundManager's prevClip under the same setting.
		if (SettingsMan.Instance.bPlayBGM == true)
			SoundManager.Instance().PlayAudioProcess(_BGM, true);
	}

	private void OnDisablePage()
	{
		// Saves general data, player data and the inventory when leaving the shop.
		HQ.instance.SaveDefault();
		HQ.instance.playerData.SaveDefault();
		HQ.instance.playerData.SaveInventory();

		if (SettingsMan.Instance.bPlayBGM == true)
			SoundManager.Instance().PlayAudioProcess(SoundManager.Instance().prevClip, true);
	}

	#endregion
	
	public void SetItemPage(string itemPage)
	{
		// itemPage names a page under the Items root; the menu root is switched to the item shop
		// page first so that page is visible.
		_storeMenuRoot.ShowPage("Item Shop Page", UIPageRoot.ActivateOption.ShowOnly);
		_itemRoot.ShowPage(itemPage, UIPageRoot.ActivateOption.ShowOnly);
	}
	
	#region QuickMenu 

	public void hide_enhancementPage()
	{
		_enhancementPage.Show(UIPageRoot.ActivateOption.Hide);
	}

	public void show_itemshopPage()
	{
		_itemshopPage.Show(UIPageRoot.ActivateOption.ShowOnly);
	}

	public void show_consumablePage()
	{
		// Each QuickMenu entry hides the enhancement page and shows the item shop before showing
		// one category with ShowOnly.
		hide_enhancementPage();
		show_itemshopPage();
		_consumablePage.Show(UIPageRoot.ActivateOption.ShowOnly);
	}

	public void show_equipmentPage()
	{
		hide_enhancementPage();
		show_itemshopPage();
		_equipmentPage.Show(UIPageRoot.ActivateOption.ShowOnly);
	}
	
	public void show_otherPage()
	{
		hide_enhancementPage();
		show_itemshopPage();
		_otherPage.Show(UIPageRoot.ActivateOption.ShowOnly);
	}

	public void show_heroPage()
	{
		hide_enhancementPage();
		show_itemshopPage();
		_heroPage.Show(UIPageRoot.ActivateOption.ShowOnly);
	}

	#endregion

}
