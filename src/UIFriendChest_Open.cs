using UnityEngine;

public class UIFriendChest_Open : UIPage
{
	public ItemID itemID;
	public UISprite chestContainsIcon;
	public UILabel chestContainsMsg;

	/// <summary>
	/// Hidden at start; UIFriendChest shows it once a chest is opened.
	/// </summary>
	void Start()
	{
		Show(UIPageRoot.ActivateOption.Hide);
	}

	/// <summary>
	/// Redraws the icon and label from itemID every frame, so changing itemID is enough.
	/// </summary>
	private void Update()
	{
		chestContainsIcon.spriteName = ItemData.GetIconName(itemID, 1);
		chestContainsMsg.text = string.Format(Localization.instance.Get(itemID.ToString()));
	}

}
