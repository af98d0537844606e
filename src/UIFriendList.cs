/*
 * Drives one row of a friend list: Init binds a FriendData entry and hides every icon, and Update
 * re-reads that entry's flags each frame to decide which icons and labels are visible. Taps on the
 * row (OnAdd, OnSub, OnBuff, OnChest) change those same flags, so the icons follow on the next
 * frame without further calls. The row shares state with the rest of the screen through
 * HQ.instance: the _friendDatas dictionary, the daily send counters and SaveFriend. It also
 * reports invitation choices to its owning UIPageFriendCategory and listens for the server's
 * replies to gift and buff sends.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFriendList : MonoBehaviour
{
    /// <summary>
    /// Cached by Init; while it is null, the next Init call is treated as the first one on this
    /// row.
    /// </summary>
    private Transform _transform;
    
    /// <summary>
    /// Set by UIPageFriendCategory.Rebuild right after Init; OnAdd and OnSub report to it.
    /// </summary>
    public UIPageFriendCategory _pUIPageFriendCategory;

    public MeshRenderer _profilePic;

    public UISprite _BuffPic;
    public UISprite _ChestPic;
    public UISprite _NamePic;
    public UISprite _AddPic;
    public UISprite _SubPic;
    public Transform _AlreadyInvite;

    public UILabel _name;

    /// <summary>
    /// Entry taken from HQ.instance._friendDatas, and the same object stays in the dictionary, so
    /// flag changes made here are seen by the other pages.
    /// </summary>
    public FriendData _friend;

    public UIPageWarning _Warning_Page;

    /// <summary>
    /// Only the first call stores friend, because both assignments sit inside the _transform null
    /// check; a second Init on the same row keeps the first entry. Each call adds the two response
    /// handlers to ClNetwork, and the category removes them before it destroys the row.
    /// </summary>
    public void Init(FriendData friend)
    {
        if (_transform == null)
        {
            _transform = transform;

            _friend = friend;
        }
        ClNetwork.Instance().Res_SendFriendGift += new ClNetwork.Callback_ResSendFriendGift(Res_SendFriendGift);
        ClNetwork.Instance().Res_SendFriendBuff += new ClNetwork.Callback_ResSendFriendBuff(Res_SendFriendBuff);

        // Everything starts hidden; Update shows what the entry's type and flags allow from the
        // next frame on.
        _profilePic.gameObject.SetActiveRecursively(false);
        _AddPic.gameObject.SetActiveRecursively(false);
        _SubPic.gameObject.SetActiveRecursively(false);
        _BuffPic.gameObject.SetActiveRecursively(false);
        _ChestPic.gameObject.SetActiveRecursively(false);

        _AlreadyInvite.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Recomputes visibility every frame from _friend, so the icons track flag changes made by
    /// taps, OnSelectAll or OnSendInvitations within one frame. Phonebook entries and a null
    /// _friend leave the row as Init left it.
    /// </summary>
    public void Update()
    {
        if (_friend != null)
        {
            switch (_friend._friend_Type)
            {
                case FriendsType.Friends:
					// The entry keyed "search" is a search result that Rebuild may have turned
					// into a Friends entry; it shows only the name and the already-invited marker,
					// with no buff or chest actions.
					if(_friend._FBid == "search")
					{
                        _profilePic.gameObject.SetActiveRecursively(false);
                        _NamePic.gameObject.SetActiveRecursively(true);
                        _name.gameObject.SetActiveRecursively(true);
                        _name.text = string.Format(_friend.nickname);
						_AddPic.gameObject.SetActiveRecursively(false);
						_BuffPic.gameObject.SetActiveRecursively(false);
						_ChestPic.gameObject.SetActiveRecursively(false);
						_AlreadyInvite.gameObject.SetActiveRecursively(true);
					}
					else
					{
	                    if (_friend._FBfriendpicURL == "DEFAULT_URL" || _friend._FBfriendpicURL == null)
	                    {
	                        _profilePic.gameObject.SetActiveRecursively(false);
	                    }
	                    else
	                    {
	                        _profilePic.gameObject.SetActiveRecursively(false);
	                    }
						_NamePic.gameObject.SetActiveRecursively(true);
	                    _name.gameObject.SetActiveRecursively(true);
						_name.text = string.Format(_friend.nickname);

						_AddPic.gameObject.SetActiveRecursively(false);
						// Nonzero means a buff may still be sent to this friend; OnBuff sets it to
						// 0, which hides the icon on the next frame.
						if (_friend._isBuffable != 0)
						    _BuffPic.gameObject.SetActiveRecursively(true);
						else
						    _BuffPic.gameObject.SetActiveRecursively(false);
						if (_friend._isSendChestable != 0)
							_ChestPic.gameObject.SetActiveRecursively(true);
						else
							_ChestPic.gameObject.SetActiveRecursively(false);
					}
					break;
                case FriendsType.Phonebook:
                    break;
                case FriendsType.Facebook:
                    //Mesh
                    _profilePic.gameObject.SetActiveRecursively(false);

					_NamePic.gameObject.SetActiveRecursively(true);
                    _name.gameObject.SetActiveRecursively(true);
                    _name.text = string.Format(_friend._FBname);

                    _BuffPic.gameObject.SetActiveRecursively(false);
                    _ChestPic.gameObject.SetActiveRecursively(false);
                    // Nonzero means no invitation has been sent yet; OnSendInvitations sets it to
                    // 0, which switches the row to the already-invited marker. While it is
                    // nonzero, _isAddable picks the Add icon (1) or the Sub icon (0).
                    if (_friend._isAlreadyInvite != 0)
                    {
                        _AlreadyInvite.gameObject.SetActiveRecursively(false);

                        if (_friend._isAddable != 0)
                        {
                            _AddPic.gameObject.SetActiveRecursively(true);
                            _SubPic.gameObject.SetActiveRecursively(false);
                        }
                        else
                        {
                            _AddPic.gameObject.SetActiveRecursively(false);
                            _SubPic.gameObject.SetActiveRecursively(true);
                        }
                    }
                    else
                    {
                        _AlreadyInvite.gameObject.SetActiveRecursively(true);
                        _AddPic.gameObject.SetActiveRecursively(false);
                        _SubPic.gameObject.SetActiveRecursively(false);
                    }
                    break;
                // Same rules as the Facebook case, but the label shows nickname rather than
                // _FBname.
                case FriendsType.Search:
                    _profilePic.gameObject.SetActiveRecursively(false);
                    
                    _NamePic.gameObject.SetActiveRecursively(true);
                    _name.gameObject.SetActiveRecursively(true);
                    _name.text = string.Format(_friend.nickname);

                    _BuffPic.gameObject.SetActiveRecursively(false);
                    _ChestPic.gameObject.SetActiveRecursively(false);
                    if (_friend._isAlreadyInvite != 0)
                    {
                        _AlreadyInvite.gameObject.SetActiveRecursively(false);
                        if (_friend._isAddable != 0)
                        {
                            _AddPic.gameObject.SetActiveRecursively(true);
                            _SubPic.gameObject.SetActiveRecursively(false);
                        }
                        else
                        {
                            _AddPic.gameObject.SetActiveRecursively(false);
                            _SubPic.gameObject.SetActiveRecursively(true);
                        }
                    }
                    else
                    {
                        _AlreadyInvite.gameObject.SetActiveRecursively(true);
                        _AddPic.gameObject.SetActiveRecursively(false);
                        _SubPic.gameObject.SetActiveRecursively(false);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// The type is looked up again in HQ.instance._friendDatas by _FBid rather than read from
    /// _friend, so an id not found there gives None and nothing happens. Setting _isAddable to 0
    /// makes Update swap the Add icon for the Sub icon, and the id joins the category's pending
    /// invitation list.
    /// </summary>
    public void OnAdd()    //Add-AlreadyFriend-Sub
    {
        switch (GetFriendsType(_friend._FBid))
        {
            case FriendsType.Phonebook:
                break;
            case FriendsType.Facebook:
                _friend._isAddable = 0;
                _pUIPageFriendCategory.AddToInvitationList(_friend._FBid);
                break;
            case FriendsType.Search:
                _friend._isAddable = 0;
                _pUIPageFriendCategory.AddToInvitationList(_friend._FBid);
                break;
        }
    }
    /// <summary>
    /// Reverse of OnAdd: _isAddable goes back to 1 and the id leaves the pending list.
    /// </summary>
    void OnSub()
    {
        switch (GetFriendsType(_friend._FBid))
        {
            case FriendsType.Phonebook:
                break;
            case FriendsType.Facebook:
                _friend._isAddable = 1;
                _pUIPageFriendCategory.SubFromInvitationList(_friend._FBid);
                break;
            case FriendsType.Search:
                _friend._isAddable = 1;
                _pUIPageFriendCategory.SubFromInvitationList(_friend._FBid);
                break;
        }
    }

    /// <summary>
    /// Sbuffcount is the day's remaining buff sends. The flag is cleared and written back before
    /// the request, so the icon disappears next frame and a second tap does nothing. With the
    /// counter at 0 only the limit popup appears; with the counter positive but the flag already 0,
    /// nothing happens.
    /// </summary>
    void OnBuff()
    {
        if (HQ.instance.Sbuffcount > 0)
        {
            if (_friend._isBuffable != 0)
            {
                _friend._isBuffable = 0;
                ChangeFriendData(_friend._FBid, _friend);

                // Decremented and saved locally before any server reply arrives.
                HQ.instance.Sbuffcount--;
                
				HQ.instance.SaveFriend();

                ClNetwork.Instance().WebRequestSendFriendBuff(_friend.nickname);

                if (CustomBuild.instance._isfacebook && _friend._FBid != "0")
                {
                    FBManager.PostSendBuff(_friend._FBid);
                }

                _Warning_Page.Set(string.Format(Localization.instance.Get("Sended_Buff"), _friend.nickname), Localization.instance.Get("Ally_Notice"));
                _Warning_Page.Show(UIPageRoot.ActivateOption.ShowPopup);
                Debug.Log("Sbuffcount : " + HQ.instance.Sbuffcount);
            }
            
        }
        else
        {
            _Warning_Page.Set(string.Format(Localization.instance.Get("Send_Max_Ally")));
            _Warning_Page.Show(UIPageRoot.ActivateOption.ShowPopup);
        }
    }

    /// <summary>
    /// Same sequence as OnBuff, using Schestcount, _isSendChestable and the gift request.
    /// </summary>
    void OnChest()
    {
        if (HQ.instance.Schestcount > 0)
        {
            if (_friend._isSendChestable != 0)
            {
                _friend._isSendChestable = 0;
                ChangeFriendData(_friend._FBid, _friend);

                HQ.instance.Schestcount--;
                
				HQ.instance.SaveFriend();

                ClNetwork.Instance().WebRequestSendFriendGift(_friend.nickname);
                if (CustomBuild.instance._isfacebook && _friend._FBid != "0")
                {
                    Debug.Log("OnChest : " + _friend.nickname + "(" + _friend._FBid + ") - FBname : " + _friend._FBname);
                }
                else if (CustomBuild.instance._isfacebook && _friend._FBid == "0")
                {
                    Debug.Log("OnChest : " + _friend.nickname + "(" + _friend._FBid + ") - FBname : " + _friend._FBname);
                }

                if (CustomBuild.instance._isfacebook && _friend._FBid != "0")
                {
                    FBManager.PostSendGift(_friend._FBid);
                }

                _Warning_Page.Set(string.Format(Localization.instance.Get("Sended_Chest"), _friend.nickname), Localization.instance.Get("Ally_Notice"));
                _Warning_Page.Show(UIPageRoot.ActivateOption.ShowPopup);
                Debug.Log("Schestcount : " + HQ.instance.Schestcount);
            }
        }
        else
        {
            _Warning_Page.Set(string.Format(Localization.instance.Get("Send_Max_Ally")));
            _Warning_Page.Show(UIPageRoot.ActivateOption.ShowPopup);
        }
    }


    /// <summary>
    /// Linear scan over the shared dictionary comparing _FBid; returns the first match's type, or
    /// None when no entry has that id.
    /// </summary>
    public FriendsType GetFriendsType(string ID)
    {

        Dictionary <string, FriendData> _dictionary = HQ.instance._friendDatas;

        foreach (FriendData Fri in _dictionary.Values)
        {
            if (Fri._FBid == ID)
            {
                return Fri._friend_Type;
            }
        }
        Debug.Log("GetFriendsType none");
        return FriendsType.None;
    }

    /// <summary>
    /// Matches an entry by _FBid, then removes by the key ID. The loop must break at once, because
    /// changing a Dictionary while enumerating it makes the next MoveNext throw
    /// InvalidOperationException. Returns null when nothing matched.
    /// </summary>
    public FriendData RemoveFriendData(string ID)
    {

        Dictionary<string, FriendData> _dictionary = HQ.instance._friendDatas;

        FriendData friData = null;
        foreach (FriendData Fri in _dictionary.Values)
        {
            if (Fri._FBid == ID)
            {
                friData = Fri;
                HQ.instance._friendDatas.Remove(ID);
                break;
            }
        }
        return friData;
    }

    /// <summary>
    /// Dictionary.Add throws ArgumentException if an entry with this _FBid key already exists.
    /// </summary>
    public FriendData AddFriendData(FriendData friendData) 
    {
        HQ.instance._friendDatas.Add(friendData._FBid, friendData);
        return friendData;
    }

    /// <summary>
    /// Replaces the entry stored under ID. Removing first avoids the ArgumentException that Add
    /// throws for an existing key, and Remove of a missing key just returns false.
    /// </summary>
    public FriendData ChangeFriendData(string ID, FriendData Frienddata)
    {
        HQ.instance._friendDatas.Remove(ID);
        HQ.instance._friendDatas.Add(ID, Frienddata);
        return Frienddata;
    }

	//Alpha - 2nd
    public void Res_SendFriendGift(int isSent)
    {
        // Handler for the server reply to a gift send, added in Init; every row subscribed at that
        // moment receives each reply. A value of 2 shows the already-sent popup; any other value
        // is only logged.
        Debug.Log("-Res_SendAllyGift: " + isSent);
        if (isSent == 2)
        {
            _Warning_Page.Set(string.Format(Localization.instance.Get("Send_Same_Ally")));
            _Warning_Page.Show(UIPageRoot.ActivateOption.ShowPopup);
        }
    }

    public void Res_SendFriendBuff(int isSent)
    {
        // Buff counterpart of Res_SendFriendGift, with the same meaning for 2.
        Debug.Log("-Res_SendAllyBuff: " + isSent);
        if (isSent == 2)
        {
            _Warning_Page.Set(string.Format(Localization.instance.Get("Send_Same_Ally")));
            _Warning_Page.Show(UIPageRoot.ActivateOption.ShowPopup);
        }
    }
}
