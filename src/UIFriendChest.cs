using UnityEngine;
using System.Collections.Generic;

public class FriendChest
{
	public string nickname = string.Empty;

	public FriendChest(string nName)
	{
		nickname = nName;
	}
}

public class UIFriendChest : MonoBehaviour
{
	public UIFriendChest_Closed _ChestClosed_Page;
	public UIFriendChest_Open _ChestOpened_Page;
	public UIPageWarning _Warning_Page;

	/// <summary>
	/// The closed page starts disabled so Update can open it when a chest arrives.
	/// </summary>
	void Start()
	{
		_ChestClosed_Page.enabled = false;
	}

	private int item;
	private int rMiracle;

    private ItemID itemID;

	public List<FriendChest> listChests = new List<FriendChest>();

    private List<ItemData> addedItems = new List<ItemData>();

	public void Init()
	{
		_ChestClosed_Page.enabled = false;
		_ChestOpened_Page.enabled = false;


	}
	/// <summary>
	/// Opens the closed-chest page when neither page is showing and a chest is queued; the notice
	/// is refreshed every frame for the front chest.
	/// </summary>
	private void Update()
	{
		if(!_ChestClosed_Page.enabled && !_ChestOpened_Page.enabled && listChests.Count > 0)
		{
			_ChestClosed_Page.enabled = true;
			_ChestClosed_Page.gameObject.SetActiveRecursively(true);
		}

		if(_ChestClosed_Page.enabled)
		{
			SetChest();
		}

		if(listChests.Count == 0)
		{
			return;
		}
	}

	void SetNotice(string message)
	{
		_ChestClosed_Page.msg.text = message;
	}

	public void SetChest()
    {
        SetNotice(string.Format(Localization.instance.Get("Rec_Chest_Ally"),listChests[0].nickname));
    }

	public void AddChest(string nName, string fID)
	{
		FriendChest Chests = new FriendChest(nName);
		listChests.Add(Chests);
	}

	/// <summary>
	/// Random.Range with ints excludes the upper bound, so item is 1 to 4, each equally likely.
	/// Refilling addedItems here means the items only go in once the player picks an inventory.
	/// </summary>
	private void OnOpenChest()
	{
		addedItems.Clear();
		item = Random.Range(1, 5);

        switch (item)
        {
		case 1:
                itemID = ItemID.RejuvenationPotion;

                addedItems.Add(new ItemData(itemID));
                addedItems.Add(new ItemData(itemID));
                addedItems.Add(new ItemData(itemID));
                break;
		case 2:
				itemID = ItemID.Spell_Resurrection;

                addedItems.Add(new ItemData(itemID));
                break;

		case 3:
				// rMiracle is 1 to 10, giving ids 20001 to 20010; five of the one item are given.
				rMiracle = Random.Range(1,11);
				itemID = (ItemID)(rMiracle + 20000);
                addedItems.Add(new ItemData(itemID));
                addedItems.Add(new ItemData(itemID));
                addedItems.Add(new ItemData(itemID));
                addedItems.Add(new ItemData(itemID));
                addedItems.Add(new ItemData(itemID));
                break;


		case 4:		
					itemID = ItemID.EnhancementStone;
                    addedItems.Add(new ItemData(itemID));
	            break;

        }

		_ChestOpened_Page.itemID = itemID;
		_ChestOpened_Page.enabled = true;
		_ChestClosed_Page.gameObject.SetActiveRecursively(false);
		_ChestOpened_Page.gameObject.SetActiveRecursively(true);
		_ChestClosed_Page.enabled = false;
	}

    /// <summary>
    /// Blocked until the campaign has been played; the chest stays queued and its items stay
    /// pending.
    /// </summary>
    private void OnFriendChestCampaign()
    {
        if (HQ.instance._lastCampaignMission == -1)
        {
            _Warning_Page.Set(string.Format(Localization.instance.Get("Lock_Campagin_Message")));
            _Warning_Page.Show(UIPageRoot.ActivateOption.ShowPopup);
            return;
        }

        int resiz = HQ.instance.campaignPlayerData.inventory.GetItems().Length + addedItems.Count;

        if (HQ.instance.campaignPlayerData.inventory.maxSize < resiz)
        {   
            // Grows the inventory to the next multiple of 4 above the needed size. Example: 10
            // items plus 3 gives 13, resized to 16; an exact 12 still grows to 16.
            var temp = resiz + (4 - resiz % 4);
            HQ.instance.campaignPlayerData.inventory.ChangeSize(temp);
        }
 
            
        foreach (ItemData item in addedItems)
        {
            HQ.instance.campaignPlayerData.inventory.AddItem(item);
        }
		
		HQ.instance.campaignPlayerData.SaveInventory();
		
		_ChestOpened_Page.gameObject.SetActiveRecursively(false);
		_ChestOpened_Page.enabled = false;
		// The chest leaves the queue only after its items are saved.
		listChests.RemoveAt(0);

    }

    private void OnFriendChestCollection()
    {
        int resiz = HQ.instance.collectionPlayerData.inventory.GetItems().Length + addedItems.Count;

        if (HQ.instance.collectionPlayerData.inventory.maxSize < resiz)
        {
            var temp = resiz + (4 - resiz % 4);
            HQ.instance.collectionPlayerData.inventory.ChangeSize(temp);
        }


        foreach (ItemData item in addedItems)
        {
            HQ.instance.collectionPlayerData.inventory.AddItem(item);
        }

        HQ.instance.collectionPlayerData.SaveInventory();

        _ChestOpened_Page.gameObject.SetActiveRecursively(false);
        _ChestOpened_Page.enabled = false;

        // After saving, shows a notice if no campaign has been completed yet.
        if (HQ.instance._complatedCampaignCount == 0)
        {
            _Warning_Page.Set(string.Format(Localization.instance.Get("Chest_Collection_Message")));
            _Warning_Page.Show(UIPageRoot.ActivateOption.ShowPopup);
        }

		listChests.RemoveAt(0);
    }
    private void OnFriendChestMulti()
    {
        int resiz = HQ.instance.playerData.inventory.GetItems().Length + addedItems.Count;

        if (HQ.instance.playerData.inventory.maxSize < resiz)
        {
            var temp = resiz + (4 - resiz % 4);
            HQ.instance.playerData.inventory.ChangeSize(temp);
        }


        foreach (ItemData item in addedItems)
        {
            HQ.instance.playerData.inventory.AddItem(item);
        }

        HQ.instance.playerData.SaveInventory();

        _ChestOpened_Page.gameObject.SetActiveRecursively(false);
        _ChestOpened_Page.enabled = false;
		listChests.RemoveAt(0);
    }

}
