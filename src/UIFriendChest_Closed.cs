using UnityEngine;

public class UIFriendChest_Closed : UIPage
{
	public UILabel msg;

	/// <summary>
	/// Empty; UIFriendChest drives this page and writes its msg.
	/// </summary>
	void Start()
	{
	}

	private void Update()
	{
	}
}
