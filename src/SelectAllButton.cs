using UnityEngine;
using System.Collections.Generic;

public class SelectAllButton : MonoBehaviour
{

	private string _ButtonNormal = "Select_All";
	private string _ButtonPressed = "Deselect_All";


	
	private Transform _transform;
	[SerializeField] private UILabel _Label;
	[SerializeField]
	private UIPageFriendCategory _friendcategory;


	private bool _hasPressed;


	private string[] friendIDs;
	private FriendData[] friends;

	// Use this for initialization
	void Start()
	{	
		_hasPressed = false;

		if(_transform == null)
			_transform = transform;

		Rebuild();

		

	}

	// Update is called once per frame
	void Update()
	{
		// Rescans the Facebook friends every frame; any friend with a nonzero _isAddable resets
		// select-all.
		friendIDs = GetFriendsIDs(FriendsType.Facebook);
		friends = GetFriendDatas(friendIDs);
		if(friends != null)
		{
			foreach(FriendData friend in friends)
			{
				if(friend._isAddable != 0)
				{
					_hasPressed = false;
					_friendcategory.isSelectAll = false;
					break;
				}
			}
		}
		
			Rebuild();
	}

	/// <summary>
	/// Flips between the select and deselect labels.
	/// </summary>
	private void OnClick()
	{
		if(_hasPressed)
		{
			_hasPressed = false;
		}
		else
		{
			_hasPressed = true;
		}

		Rebuild();

	}



	void Rebuild()
	{
		if(_hasPressed)
		{
			if(_Label != null)
			{
				_Label.text = string.Format(Localization.instance.Get(_ButtonPressed));
			}
		}
		else
		{
			if(_Label != null)
			{
				_Label.text = string.Format(Localization.instance.Get(_ButtonNormal));
			}
		}

		
	}

	public string[] GetFriendsIDs(FriendsType friendType)
	{
		Dictionary<string, FriendData> _friend = HQ.instance._friendDatas;
		List<string> friendIDs = new List<string>();

		foreach(FriendData friend in _friend.Values)
		{
			if(friend._friend_Type == friendType)
			{
				friendIDs.Add(friend._FBid);
			}
		}

		
		// ToArray never gives null here, so an empty list returns an empty array.
		if(friendIDs != null)
		{
			return friendIDs.ToArray();

		}
		Debug.Log("GetFriendsIDs null");
		return null;
	}

	/// <summary>
	/// Friends are returned in dictionary order, not in the order of ID; a friend appears once for
	/// each time its ID is listed.
	/// </summary>
	public FriendData[] GetFriendDatas(string[] ID)
	{
		Dictionary<string, FriendData> _friend = HQ.instance._friendDatas;
		List<FriendData> friendData = new List<FriendData>();

        foreach (FriendData friend in _friend.Values)
        {
            for (int i = 0; i < ID.Length; i++)
            {
                if (friend._FBid == ID[i])
                {
                    friendData.Add(friend);
                }
            }
        }

		return friendData.ToArray();
	}
}
