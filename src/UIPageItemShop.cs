/*
 * Turns off the UIStoreInventorySlot enhancement flag whenever this shop page opens.
 */
using UnityEngine;

public class UIPageItemShop : UIPage {
	private void OnEnablePage()
	{
		UIStoreInventorySlot.isEnhancement = false;
	}
}
