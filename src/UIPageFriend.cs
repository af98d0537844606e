/*
 * Controls the friends screen. On init it shows the friends category and subscribes to three
 * server pushes. Each time it is enabled it can reset the daily send limits from a saved date, and
 * it asks the server for pending invites, gifts and buffs. Replies arrive through
 * Rec_FriendInvite, Rec_FriendBuff and Rec_FriendGift, which hand each item to the invitation,
 * buff or chest page, and OnDestroy removes those subscriptions. OnSearch and OnBack switch
 * between the search page and the friends page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIPageFriend : UIPage
{
    /// <summary>
    /// Prefix for the PlayerPrefs keys holding the last saved year, month and day.
    /// </summary>
    private const string CEC_FRIEND = "CEC FRIEND";
	public UISprite _facebook;
    public UISprite _search;
    public UIPageFriendCategory _friend_page;
    public UIPageFriendCategory _facebook_page;
    public UIPageFriendCategory _phonebook_page;
    public UIPageFriendCategory _search_page;

    public UIFriendInvitation _Invitation_page;
    public UIFriendBuff _Buff_page;
    public UIFriendChest _ChestManager;

    private bool isInit;
    private bool isfacebookClick;
    private bool first;

    private Transform _transform;

    public UILabel _message;
    private bool bFriendLoading;

    /// <summary>
    /// _message and _search are looked up here by child name, and OnEnable uses them afterwards.
    /// </summary>
    public override void OnInit()
    {
        _transform = transform;

        _search = Utilities.FindComponent<UISprite>(_transform, "Search");
        _message = Utilities.FindComponent<UILabel>(_transform, "Label - Message");

        first = true;
        // The message label is shown only on the Apple phone and pad store builds.
        if (CustomBuild.instance.storeID == StoreID.AppleGlobalPhone || CustomBuild.instance.storeID == StoreID.AppleGlobalPad)
        {
            _message.gameObject.SetActiveRecursively(true);
        }
        _friend_page.Show(UIPageRoot.ActivateOption.ShowOnly);

        ClNetwork.Instance().Rec_FriendInvite += new ClNetwork.Callback_Rec_FriendInvite(Rec_FriendInvite); 
		ClNetwork.Instance().Rec_FriendBuffs += new ClNetwork.Callback_RecFriendBuffs(Rec_FriendBuff);
        ClNetwork.Instance().Rec_FriendGifts += new ClNetwork.Callback_RecFriendGifts(Rec_FriendGift);
    }

    public void OnEnable()
    {
        if (CustomBuild.instance.storeID == StoreID.AppleGlobalPhone || CustomBuild.instance.storeID == StoreID.AppleGlobalPad)
        {
            _message.gameObject.SetActiveRecursively(true);
        }
            _search.gameObject.SetActiveRecursively(true);
        
        //get last date
		if (first)
        {
            // Missing keys default to 1, so without a saved date lastTime is 1 January of year 1,
            // and the check below then resets the counters.
            HQ.instance.lastTime = new System.DateTime(PlayerPrefs.GetInt(CEC_FRIEND + "Last_Year", 1), PlayerPrefs.GetInt(CEC_FRIEND + "Last_Month", 1), PlayerPrefs.GetInt(CEC_FRIEND + "Last_Day", 1));

            //if currenttime is not lasttime
            if (System.DateTime.Compare(HQ.instance.currentTime, HQ.instance.lastTime) != 0)
            {
                // DateTime.Compare returns 0 only for identical values, so any difference between
                // the two times resets all four send and receive counters to 5.
                HQ.instance.Sbuffcount = 5;
                HQ.instance.Rbuffcount = 5;
                HQ.instance.Schestcount = 5;
                HQ.instance.Rchestcount = 5;
                Debug.Log(System.DateTime.Compare(HQ.instance.currentTime, HQ.instance.lastTime) + "!=0  (Reset Friend count)");
            }
        }

        // Sent on every enable, so each visit refreshes pending invites, gifts and buffs.
        ClNetwork.Instance().WebRequestGetFriendInvites();
        ClNetwork.Instance().WebRequestGetFriendGifts();
		ClNetwork.Instance().WebRequestGetFriendBuffs();
    }
    private void OnDisable()
    {
    }

    private void OnDestroy()
    {
        ClNetwork.Instance().Rec_FriendInvite -= new ClNetwork.Callback_Rec_FriendInvite(Rec_FriendInvite);
        ClNetwork.Instance().Rec_FriendBuffs -= new ClNetwork.Callback_RecFriendBuffs(Rec_FriendBuff);
        ClNetwork.Instance().Rec_FriendGifts -= new ClNetwork.Callback_RecFriendGifts(Rec_FriendGift);
    }

    public void OnFacebookFriend()
    {
        
    }

    public void StopFriendLoading()
    {
        Debug.Log("UIPageFriend Stop FriendLoading Coroutine");
        bFriendLoading = false;
    }

    /// <summary>
    /// Adds a Loading label under the Facebook List object and animates its dots while
    /// bFriendLoading is true. StopFriendLoading clears that flag, which ends the loop, and the
    /// label is then destroyed.
    /// </summary>
    IEnumerator FriendLoading()
    {
        yield return null;

        GameObject go = NGUITools.AddChild(GameObject.Find("Facebook List"), GameObject.Find("Templates/Temp_Label"));
        go.name = "Loading";

        GameObject obj = GameObject.Find("Loading");
        Debug.Log("Add - " + obj.name);
        UILabel label = Utilities.FindComponent<UILabel>(go.transform, "Loading");

        go.transform.localPosition = new Vector3(240, 0, 0);
        go.transform.localScale = new Vector3(35, 35, 1);

        label.text = "Loading";
        int count = 0;
        while (bFriendLoading)
        {
            yield return new WaitForSeconds(0.3f);
            // count cycles through 0 to 3, so the text grows from no dot to three dots and starts
            // over every 1.2 seconds (four steps of 0.3 s).
            switch (count++ % 4)
            {
                case 0:
                    label.text = "Loading";
                    break;
                case 1:
                    label.text = "Loading.";
                    break;
                case 2:
                    label.text = "Loading..";
                    break;
                case 3:
                    label.text = "Loading...";
                    break;
            }
            
        }
        Destroy(obj);
        yield return null;
    }
    
	public void OnSearch() 
	{
		_search.gameObject.SetActiveRecursively(false);
		_search_page.Show(UIPageRoot.ActivateOption.ShowOnly);
		isfacebookClick = false;
	}

	public void OnBack() 
	{
        _search.gameObject.SetActiveRecursively(true);
		_friend_page.Show(UIPageRoot.ActivateOption.ShowOnly);
	}

    /// <summary>
    /// Collects the _FBid of every entry of the given type. The list is created above and is never
    /// null, so the result is an empty array when nothing matches.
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

        if(_friendIDs != null )
            return _friendIDs.ToArray();
        Debug.Log("GetFriendsIDs null");
        return null;
    }

    /// <summary>
    /// Linear search by _FBid rather than a key lookup; returns null when no entry matches.
    /// </summary>
    public FriendData GetFriendData(string ID)
    {

        Dictionary <string, FriendData> _dictionary = HQ.instance._friendDatas;

        foreach (FriendData Fri in _dictionary.Values)
        {
            if (Fri._FBid == ID)
            {
                return Fri;
            }
        }
        return null;
    }

    //Alpha 2nd
    void Rec_FriendInvite(int pendingID, string fbID, string nickname)
    {
        Debug.Log("WebServer-Rec_FriendInvite: pID-" + pendingID + " FBid-" + fbID + " nickname-" + nickname);
        _Invitation_page.AddInvitation(pendingID, fbID, nickname);
    }

	void Rec_FriendBuff(string nickname, string fbID)
	{
		Debug.Log("**** UIPageFriend - Re_AllyBuff: " + nickname + "-" + fbID);
		_Buff_page.AddBuff(nickname,fbID);
	}	


    void Rec_FriendGift(string nickname, string fbID)
    {
        Debug.Log("**** UIPageFriend - Rec_AllyGift: " + nickname + "-" + fbID);
        // The chest manager is activated and initialized before the chest is added to it.
        _ChestManager.gameObject.active = true;
        _ChestManager.Init();
        _ChestManager.AddChest(nickname, fbID);
    }
}
