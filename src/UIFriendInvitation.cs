using UnityEngine;
using System.Collections.Generic;

public class FriendInvitation
{
    public int pendingID;
    public string fbID = string.Empty;
    public string nickname = string.Empty;

    public FriendInvitation(int pID, string fID, string nName)
    {
        pendingID = pID;
		fbID = fID;
        nickname = nName;
    }
}

public class UIFriendInvitation : UIPage
{
	public UILabel msg;

	public List<FriendInvitation> listInvitations = new List<FriendInvitation>();

	void Start()
	{
	}

	/// <summary>
	/// Shows one pending invitation at a time, the oldest first, and hides the page once none are
	/// left.
	/// </summary>
	private void Update()
	{
		if(!isActive && listInvitations.Count > 0)
		{
			Show(UIPageRoot.ActivateOption.ShowPopup);
		}
		if(isActive && listInvitations.Count == 0)
		{
			Show(UIPageRoot.ActivateOption.Hide);
			return;
		}

		if(listInvitations.Count == 0)
		{
			return;
		}
		
		msg.text = string.Format(Localization.instance.Get("Rec_Invite_Ally"), listInvitations[0].nickname);
	}

	public void AddInvitation(int pID, string fID, string nName)
	{
		FriendInvitation invitation = new FriendInvitation(pID, fID, nName);
		listInvitations.Add(invitation);
	}

	/// <summary>
	/// Replies about the front invitation by its pendingID, then removes it from the queue; the
	/// request is not awaited.
	/// </summary>
	private void OnAccept()
	{
		Debug.Log("InviteAccept");
		
		ClNetwork.Instance().WebRequestSendFriendInviteACK(listInvitations[0].pendingID.ToString());
		
		listInvitations.RemoveAt(0);
		
	}
	/// <summary>
	/// Same flow as OnAccept but sends the rejection.
	/// </summary>
	private void OnReject()
	{
		Debug.Log("InviteReject");
		
		
		ClNetwork.Instance().WebRequestSendFriendInviteNAK(listInvitations[0].pendingID.ToString());
		
		listInvitations.RemoveAt(0);
		
	}
}
