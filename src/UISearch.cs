/*
 * Searches for a player by nickname. OnSearch checks the text box, registers a callback and sends
 * a web request. NicknameResult puts a found player in the shared friend dictionary under the key
 * "search", sets the static alreayfriend flag, and rebuilds the friend category. A not-found or
 * empty search shows a localized message. GetFriendsIDs collects the IDs of friends of one type
 * from the same dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISearch : MonoBehaviour
{
    [SerializeField]
    private UIPageFriendCategory searchcategory;

    private Transform 		_transform;
    private Transform		_searchButton;
    private UIInput			_searchTextBox;
    private int				Searchlength;
    private UILabel 		_notexist;

    public static GameObject	_searchresult;

    public string 			_targetnickname = string.Empty;
    public static bool alreayfriend = false;

    /// <summary>
    /// Widgets are looked up again each time the object is enabled, and the message label starts
    /// hidden.
    /// </summary>
    public void OnEnable()
    {
        _transform			= transform;
        _searchButton		= Utilities.Find(_transform		,"01 - Search");
        _searchTextBox		= Utilities.FindComponent<UIInput>(_transform	,"02 - NickInput");
        _notexist			= Utilities.FindComponent<UILabel>(_transform	,"Notexist-Label");

        _notexist.gameObject.SetActiveRecursively(false);
    }

    void OnSearch()
    {
        // The previous search result object is destroyed before every new search.
        NGUITools.Destroy(_searchresult);
        // isInputnull returns true when the text box holds text.
        if(isInputnull())
        {
            _targetnickname = _searchTextBox.text;
            _notexist.gameObject.SetActiveRecursively(false);
            // The callback is assigned, replacing any earlier one, before the request is sent.
            ClNetwork.Instance().NicknameResult = new ClNetwork.Callback_NicknameResult(NicknameResult);
            ClNetwork.Instance().WebRequestNicknameCheck(_targetnickname);
            Debug.Log("Nickname : " + _searchTextBox.text);
            // Nickname Check 함수에 input.text 값 넣어주고 요청
        }
        else
        {
            _notexist.gameObject.SetActiveRecursively(true);
            _notexist.text = string.Format(Localization.instance.Get("Search_input_null"));
            Debug.Log("None Nickname");
            
        }

    }
    bool isInputnull()
    {
        if (string.IsNullOrEmpty(_searchTextBox.text))
        {
            return false;
        }
        return true;
    }
    void NicknameResult(string result)
    {
        Debug.Log("recive nickname search result : " + result);
        // "check_already_exist" means the nickname is taken. Searching one's own nickname shows
        // the not-exist message instead.
        if(result == "check_already_exist")
        {
            if (HQ.instance.nickname != _targetnickname)
            {
                alreayfriend = false;
                FriendData friend = new FriendData("search",_targetnickname,FriendsType.Search);



                // The static flag becomes true if any non-search entry has this nickname.
                foreach (var v in HQ.instance._friendDatas.Values)
                {
                    if (v.nickname == _targetnickname && v._friend_Type != FriendsType.Search)
                    {
                        alreayfriend = true;
                    }
                }
                // The "search" key holds at most one entry, and a new result replaces it.
                if(HQ.instance._friendDatas.ContainsKey("search"))
                {
                    if (!HQ.instance._friendDatas.ContainsValue(friend))
                    {
                        HQ.instance._friendDatas.Remove("search");
                        HQ.instance._friendDatas.Add("search", friend);
                    }
                }
                else
                {
                    HQ.instance._friendDatas.Add("search", friend);
                }
                searchcategory.Rebuild();
            
            }
            else
            {
                _notexist.gameObject.SetActiveRecursively(true);
                _notexist.text = string.Format(Localization.instance.Get("Search_not_exist"));
            }
        }
        else if(result == "check_not_exist")
        {
            _notexist.gameObject.SetActiveRecursively(true);
            _notexist.text = string.Format(Localization.instance.Get("Search_not_exist"));

        }

    }


    /// <summary>
    /// Returns the _FBid of each entry of the given type. The list is never null, so an empty array
    /// comes back when none match.
    /// </summary>
    public string[] GetFriendsIDs(FriendsType friendType)
    {
        Dictionary<string, FriendData> temp = HQ.instance._friendDatas;
        

        List<string> _friends = new List<string>();
        foreach (FriendData friend in temp.Values)
        {
            if (friend._friend_Type == friendType)
            {
                _friends.Add(friend._FBid);
            }
        }
        if (_friends != null)
        {
            return _friends.ToArray();
        }
        Debug.Log("GetFriendsIDs null");
        return null;
    }

}
