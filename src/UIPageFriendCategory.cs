/*
 * Shows one category of friends, the type in _FriendType, as pages of six rows built from
 * _template, reading entries from HQ.instance._friendDatas. Rebuild unsubscribes and destroys the
 * current rows, then creates the rows for page page_num. OnUp and OnDown move between pages and
 * call Rebuild again. The category also holds the pending invitation ids that rows add or remove
 * and that OnSendInvitations sends. For the Friends category it listens to the server's friend
 * list while the page is enabled and rebuilds on each friend it receives.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class UIPageFriendCategory : UIPage
{
    private Transform _transform;

    [SerializeField] private UIPageWarning warning;

    [SerializeField] private GameObject _template;
    [SerializeField] private UIDraggablePanel _draggablePanel;
    [SerializeField] private UIGrid grid;

    /// <summary>
    /// Only entries whose _friend_Type equals this value are listed.
    /// </summary>
    [SerializeField] private FriendsType _FriendType;
    /// <summary>
    /// Zero-based page index; page n shows the entries at positions n*6 to n*6+5 in the
    /// dictionary's enumeration order.
    /// </summary>
    [SerializeField] public int page_num;
    /// <summary>
    /// Local key counter for server friends that arrive with fbID "0"; reset to 0 each time the
    /// Friends page is enabled.
    /// </summary>
    private int id = 0;
    /// <summary>
    /// True while Rec_FriendList is subscribed, so enabling twice does not add the handler twice.
    /// </summary>
    private bool friendpage = false;

    [NonSerialized]
    public bool isSelectAll;

    /// <summary>
    /// Row objects of the current page, at most six.
    /// </summary>
    public List<GameObject> FriendList_6th = new List<GameObject>();
    /// <summary>
    /// Ids chosen for invitation. Rows fill it through AddToInvitationList, and so does
    /// OnSelectAll; it is emptied when sent or when the page is disabled.
    /// </summary>
    List<string> inviteIDs = new List<string>();
    
    #region Auto Generated

    public override void OnInit()
    {
        _draggablePanel = GetComponentInChildren<UIDraggablePanel>();
        grid = GetComponentInChildren<UIGrid>();
        if (_transform == null)
        {
            _transform = transform;
            
            
        }
    }

    
    
    void OnEnablePage() 
    {
        // Only the Friends category rebuilds and subscribes here; other categories do nothing on
        // enable.
        if ( _FriendType == FriendsType.Friends)
        {
            id = 0;
            Rebuild();
            if (!friendpage)
            {
                ClNetwork.Instance().Rec_FriendList += new ClNetwork.Callback_RecFriendList(Rec_FriendList);
                friendpage = true;
            }
        }
    }

    void OnDisablePage()
    {
		// Unsubscribes only if OnEnablePage subscribed.
		if(friendpage)
		{
        	ClNetwork.Instance().Rec_FriendList -= new ClNetwork.Callback_RecFriendList(Rec_FriendList);
			friendpage = false;
		}
		
        // Pending selections are dropped, and entries marked for invitation (_isAddable 0) are set
        // back to 1, so reopening the page starts with nothing selected.
        inviteIDs.Clear();
        string[] IDs = GetFriendsIDs(_FriendType);
        for (int i = 0; i < IDs.Length; i++)
        {
            FriendData temp = GetFriendData(IDs[i]);
            if (temp._friend_Type == FriendsType.Facebook ||
                temp._friend_Type == FriendsType.Search)
            {
                if (temp._isAddable == 0)
                {
                    temp._isAddable = 1;
                    SubFromInvitationList(temp._FBid);
                }
            }
        }
        for (int i = 0; i < FriendList_6th.Count; i++)
        {
            // Each row's handlers are removed before the row is destroyed. Removing a freshly
            // created delegate works because delegate equality compares target and method.
            if (FriendList_6th[i] != null)
            {
                //Alpha - 2nd 이벤트 해제부분
                ClNetwork.Instance().Res_SendFriendGift -= new ClNetwork.Callback_ResSendFriendGift(FriendList_6th[i].GetComponent<UIFriendList>().Res_SendFriendGift);
                ClNetwork.Instance().Res_SendFriendBuff -= new ClNetwork.Callback_ResSendFriendBuff(FriendList_6th[i].GetComponent<UIFriendList>().Res_SendFriendBuff);

                NGUITools.DestroyImmediate(FriendList_6th[i]);
            }
        }
        FriendList_6th.Clear();

        //검색페이지 닫혔을 때 서치 데이터 지워버림.
        if (_FriendType == FriendsType.Search)
        {
            // Search results live in the shared dictionary under the key "search" and are
            // discarded when the search page closes.
            HQ.instance._friendDatas.Remove("search");
        }
    }

    #endregion
    /// <summary>
    /// Unsubscribes and destroys the rows found under grid, then creates the rows for page
    /// page_num, each 50 units below the previous one. Does nothing unless the template carries
    /// UIFriendList and UIDragPanelContents and a grid exists.
    /// </summary>
    public void Rebuild()
    {
        if (_template != null
            && _template.GetComponent<UIFriendList>() != null
            && _template.GetComponent<UIDragPanelContents>() != null
            && transform != null
            && grid != null)
        {   
            UIFriendList[] _FriendLists = grid.GetComponentsInChildren<UIFriendList>();

            foreach (UIFriendList list in _FriendLists)
            {
                ClNetwork.Instance().Res_SendFriendGift -= new ClNetwork.Callback_ResSendFriendGift(list.Res_SendFriendGift);
                ClNetwork.Instance().Res_SendFriendBuff -= new ClNetwork.Callback_ResSendFriendBuff(list.Res_SendFriendBuff);
                NGUITools.DestroyImmediate(list.gameObject);
            }
            FriendList_6th.Clear();
            
            
            int inviteCount = 0;

            string[] IDs = GetFriendsIDs(_FriendType);

            // Partial last page: with page_num 1 and 8 ids, 12 > 8, so i runs from 6 to 7 and the
            // rows go at y 0 and -50.
            if ((page_num + 1) * 6 > IDs.Length)
            {
                for (int i = page_num * 6; i < IDs.Length; i++)
                {
                    FriendData temp = GetFriendData(IDs[i]);
                    if (temp != null)
                        if (GetFriendsType(IDs[i]) == _FriendType)
                        {
                            if (grid != null)
                            {
                                GameObject go = null;
                                // The search row is also stored in UISearch._searchresult. When
                                // UISearch.alreayfriend is set, the entry's type becomes Friends,
                                // and the row's Update then shows it as an existing friend.
                                if (_FriendType == FriendsType.Search)
                                {
                                    UISearch._searchresult = NGUITools.AddChild(grid.gameObject, _template);
                                    go = UISearch._searchresult;
                                    if (UISearch.alreayfriend)
                                    {
                                        temp._friend_Type = FriendsType.Friends;
                                    }
                                }
                                else
                                { 
                                    go = NGUITools.AddChild(grid.gameObject, _template);
                                }
                                // Gives names such as "00 - id": a two-digit row counter, then
                                // _FBid.
                                go.name = string.Format("{0:D2} - {1}", inviteCount, temp._FBid);

                                go.transform.localScale = Vector3.one;
                                // The y offset is the row's place within the page times -50; for i
                                // 7 on page 1, (7 - 6) * -50 = -50.
                                go.transform.localPosition = Vector3.zero + new Vector3(0f, (i - (page_num * 6)) * -50f, 0f);

                                FriendList_6th.Add(go);

                                UIFriendList uiFriendList = go.GetComponent<UIFriendList>();
                                // Init runs before _pUIPageFriendCategory is set; the row uses
                                // that reference only on taps.
                                uiFriendList.Init(temp);
                                uiFriendList._pUIPageFriendCategory = this;
                                UIDragPanelContents _panelContents = go.GetComponent<UIDragPanelContents>();
                                _panelContents.draggablePanel = _draggablePanel;

                                inviteCount++;
                            }
                            else
                            {
                                Debug.Log("GRID IS NULL!");
                            }
                        }
                }
            }
            else
            {
                // Full page: here (page_num+1)*6 <= IDs.Length, so all six indexes exist. With
                // page_num 0 and 10 ids, i runs from 0 to 5 and the rows go from y 0 down to -250.
                for (int i = page_num * 6; i < (page_num+1) * 6; i++)
                {
                    FriendData temp = GetFriendData(IDs[i]);
                    if (temp != null)
                        if (GetFriendsType(IDs[i]) == _FriendType)
                        {
                            GameObject go = null;
                            if (_FriendType == FriendsType.Search)
                            {
                                UISearch._searchresult = NGUITools.AddChild(grid.gameObject, _template);
                                go = UISearch._searchresult;
                                if (UISearch.alreayfriend)
                                {
                                    temp._friend_Type = FriendsType.Friends;
                                }
                            }
                            else
                            {
                                go = NGUITools.AddChild(grid.gameObject, _template);
                            }
                            go.name = string.Format("{0:D2} - {1}", inviteCount, temp._FBid);

                            go.transform.localScale = Vector3.one;
                            go.transform.localPosition = Vector3.zero + new Vector3(0f, (i - (page_num * 6)) * -50f, 0f);

                            FriendList_6th.Add(go);

                            UIFriendList uiFriendList = go.GetComponent<UIFriendList>();
                            uiFriendList.Init(temp);
                            uiFriendList._pUIPageFriendCategory = this;
                            UIDragPanelContents _panelContents = go.GetComponent<UIDragPanelContents>();
                            _panelContents.draggablePanel = _draggablePanel;

                            inviteCount++;
                        }
                }

            }
        }
    }

    /// <summary>
    /// All _FBid values of the given type in dictionary order, or an empty array when none match.
    /// </summary>
    public string[] GetFriendsIDs(FriendsType friendType)
    {
        Dictionary<string, FriendData> _dictionary = HQ.instance._friendDatas;

        List<string> _friendIDs = new List<string>();

        foreach (FriendData Fri in _dictionary.Values)
        {
            if (Fri._friend_Type == friendType)
            {
                _friendIDs.Add(Fri._FBid);
            }
        }

        if (_friendIDs != null)
            return _friendIDs.ToArray();
        Debug.Log("GetFriendsIDs null");
        return null;
    }

    /// <summary>
    /// Linear search by _FBid; returns null when absent.
    /// </summary>
    public FriendData GetFriendData(string ID)
    {

        Dictionary<string, FriendData> _dictionary = HQ.instance._friendDatas;

        foreach (FriendData Fri in _dictionary.Values)
        {
            if (Fri._FBid == ID)
            {
                return Fri;
            }
        }
        return null;
    }

    /// <summary>
    /// Type of the first entry with this _FBid, or None.
    /// </summary>
    public FriendsType GetFriendsType(string ID)
    {

        Dictionary<string, FriendData> _dictionary = HQ.instance._friendDatas;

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
    /// No duplicate check is made, and List.Remove in SubFromInvitationList removes only the first
    /// occurrence.
    /// </summary>
    public void AddToInvitationList(string id)
    {
        inviteIDs.Add(id);
        Debug.Log(id + " AddToInvitationList");
    }

    public void SubFromInvitationList(string id)
    {
        inviteIDs.Remove(id);
        Debug.Log(id + " SubFromInvitationList");
    }

    /// <summary>
    /// Builds a comma-joined id string with a trailing comma; ids A and B give "A,B,". It sends one
    /// server invite per id found by key in the shared dictionary, marks that entry already invited
    /// and empties the list. The Facebook invite is skipped when the only id is "search". With
    /// nothing selected, only the Search category shows a warning.
    /// </summary>
    public void OnSendInvitations()
    {
        Debug.Log("OnSendInvitations");
        string requestIds = string.Empty;
        if (inviteIDs.Count>0)
        {
            for (int i = 0; i < inviteIDs.Count; i++)
            {
                requestIds = requestIds + inviteIDs[i] + ",";

                FriendData tempFriend = null;

                HQ.instance._friendDatas.TryGetValue(inviteIDs[i], out tempFriend); 
                if(tempFriend != null){
                    Debug.Log("FOUND FRIEND SENDING WEBSERVER INVITE: " + tempFriend.nickname);
                    ClNetwork.Instance().WebRequestSendFriendInvite(tempFriend.nickname);
                    // Setting 0 makes the row show the already-invited marker from the next frame.
                    tempFriend._isAlreadyInvite = 0;
                }
            }
            inviteIDs.Clear();
            if (CustomBuild.instance._isfacebook && requestIds != "search,")
            {
                FBManager.SendInvites(requestIds);
            }
        }
        else
        {
            if (_FriendType == FriendsType.Search)
            {
                warning.Set(string.Format(Localization.instance.Get("Send_Invitations_null")));
                warning.Show(UIPageRoot.ActivateOption.ShowPopup);
            }
        }
    }

    /// <summary>
    /// Toggles isSelectAll and rebuilds the pending list from scratch across every entry of this
    /// type, not just the visible page. Only entries not yet invited (_isAlreadyInvite nonzero) are
    /// selected or deselected.
    /// </summary>
    public void OnSelectAll()
    {
        string[] IDs = GetFriendsIDs(_FriendType);
        if (isSelectAll)
        {   
            isSelectAll = false;
        }
        else
        {
            isSelectAll = true;
        }
        inviteIDs.Clear();
        for (int i = 0; i < IDs.Length; i++)
        {
            FriendData temp = GetFriendData(IDs[i]);

            if (temp._isAlreadyInvite != 0)
            {
                if (isSelectAll)
                {
                    temp._isAddable = 0;
                    AddToInvitationList(temp._FBid);
                }
                else
                {
                    temp._isAddable = 1;
                    SubFromInvitationList(temp._FBid);
                }
            }
            // Re-stores each entry under its _FBid key.
            HQ.instance._friendDatas.Remove(temp._FBid);
            HQ.instance._friendDatas.Add(temp._FBid, temp);
        }
    }

    /// <summary>
    /// Goes back one page unless already on the first; the current rows are unsubscribed and
    /// destroyed before Rebuild.
    /// </summary>
    public void OnUp()
    {
        string[] IDs = GetFriendsIDs(_FriendType);
        if (page_num > 0)
        {
            for (int i = 0; i < FriendList_6th.Count; i++)
            {
                GameObject _object_612 = FriendList_6th.ToArray()[i];
                ClNetwork.Instance().Res_SendFriendGift -= new ClNetwork.Callback_ResSendFriendGift(FriendList_6th[i].GetComponent<UIFriendList>().Res_SendFriendGift);
                ClNetwork.Instance().Res_SendFriendBuff -= new ClNetwork.Callback_ResSendFriendBuff(FriendList_6th[i].GetComponent<UIFriendList>().Res_SendFriendBuff);

                NGUITools.Destroy(_object_612);
                
            }
            FriendList_6th.Clear();
            page_num--;
            Rebuild();
        }
    }

    /// <summary>
    /// Advances only while entries remain past this page. With page_num 0 and 10 ids, 6 &lt; 10
    /// moves to page 1; on page 1, 12 &lt; 10 fails and the page stays.
    /// </summary>
    public void OnDown()
    {
        string[] IDs = GetFriendsIDs(_FriendType);
        if ((page_num + 1) * 6 < IDs.Length)
        {
            for (int i = 0; i < FriendList_6th.Count; i++)
            {
                GameObject _object_612 = FriendList_6th.ToArray()[i];
                ClNetwork.Instance().Res_SendFriendGift -= new ClNetwork.Callback_ResSendFriendGift(FriendList_6th[i].GetComponent<UIFriendList>().Res_SendFriendGift);
                ClNetwork.Instance().Res_SendFriendBuff -= new ClNetwork.Callback_ResSendFriendBuff(FriendList_6th[i].GetComponent<UIFriendList>().Res_SendFriendBuff);

                NGUITools.Destroy(_object_612);
            }
            FriendList_6th.Clear();
            page_num++;
            Rebuild();
        }
    }

    /// <summary>
    /// Handles a server push of one friend. An fbID of "0" gets a local key from id, counting up
    /// from 0. If any stored entry already has this nickname, the method returns before Rebuild.
    /// Otherwise the friend is added unless its key is already present, and the page is rebuilt.
    /// </summary>
    void Rec_FriendList(string nickname, string fbID)
    {
        FriendData friend = null;
        if (fbID == "0")
        {
            friend = new FriendData(id.ToString(), nickname, FriendsType.Friends);
            id++;
        }
        else
        {
            friend = new FriendData(fbID,nickname,FriendsType.Friends);
        }
        //Alpha - 2nd friend null Check.
        if (friend != null)
        {
            foreach (FriendData tempF in HQ.instance._friendDatas.Values)
            {
                if (tempF.nickname == nickname)
                {
                    return;
                }
            }
            if (!HQ.instance._friendDatas.ContainsKey(friend._FBid))
            { 
                HQ.instance._friendDatas.Add(friend._FBid, friend);
            }
        }
        else
        {

        }
        Rebuild();
    }
}
