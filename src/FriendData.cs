/*
 * Holds one friend entry and, through instance methods, reads and edits the shared
 * Dictionary<string, FriendData> at HQ.instance._friendDatas. Lookups scan the values and compare
 * _FBid. Removals and replacements instead use the ID as the dictionary key, so they rely on each
 * entry being stored under its own _FBid, as AddFriendData does. The permission flags are ints,
 * where any nonzero value means allowed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FriendData
{
	/// <summary>
	/// Used as the display name for Friends and Search entries; it stays null for entries built by
	/// the six-argument constructor.
	/// </summary>
	[NonSerialized]
	public string nickname;
	
	[NonSerialized]
	public string _FBid = "1";
	[NonSerialized]
	public string _FBname = "nooby";
	[NonSerialized]
	public string _FBfriendpicURL;
	[NonSerialized]
	public Texture2D _FBfriendpicTexture;
	[NonSerialized]
	public FriendsType _friend_Type ;
	/// <summary>
	/// Each flag defaults to 1, so a new entry counts as allowed until it is explicitly set to 0.
	/// </summary>
	[NonSerialized]
	public int _isAddable = 1;
	[NonSerialized]
	public int _isBuffable = 1;
	[NonSerialized]
	public int _isSendChestable = 1;
	[NonSerialized]
	public int _isAlreadyInvite = 1;
	
	/* if friendstype is "Friends" then 2nd parameter must be "_nickname" not "_FBname" */
	public FriendData (string ID, string Name, FriendsType friendsType)
	{
		// For Friends and Search, Name goes into nickname and _FBname keeps its default. For
		// Facebook, Name goes into _FBname. Any other type leaves every field at its default,
		// including _FBid "1".
		if (friendsType == FriendsType.Friends)
		{
			_FBid = ID;
			nickname = Name;
			_friend_Type = friendsType;
		}
		else if (friendsType == FriendsType.Facebook)
		{
			_FBid = ID;
			_FBname = Name;
			_friend_Type = friendsType;
		}
		else if (friendsType == FriendsType.Search)
		{
			_FBid = ID;
			nickname = Name;
			_friend_Type = friendsType;
		}
	}
	
	/* friend_detail data (using friend panel) */
	public FriendData (string ID, string Name, int Addable, int Buffable, int SCestable, FriendsType friendsType)
	{
		// Name always goes into _FBname here, even for Friends-type entries, so GetFriendName
		// falls back to _FBname for them.
		_FBid = ID;
		_FBname = Name;
		_isAddable = Addable;
		_isBuffable = Buffable;
		_isSendChestable = SCestable;
		_friend_Type = friendsType;
	}
	
	/// <summary>
	/// Returns the IDs of all entries of the given type, or an empty array when none match.
	/// </summary>
	public string[] GetFriendsIDs (FriendsType friendType)
	{
		Dictionary<string, FriendData> friendlists = HQ.instance._friendDatas;
		List<string> returnData = new List<string> ();

		foreach (FriendData friendlist in friendlists.Values)
		{
			if (friendlist._friend_Type == friendType)
			{
				returnData.Add (friendlist._FBid);
			}
		}

		if ((returnData as List<string>) != null)
			return returnData.ToArray ();

		
		Debug.Log ("GetFriendsIDs null");
		return null;
	}
	
	public string GetFriendName (string ID)
	{
		Dictionary<string, FriendData> friendlists = HQ.instance._friendDatas;
		
		foreach (FriendData friendlist in friendlists.Values)
		{
			if (friendlist._FBid == ID)
			{
				// A Friends or Search entry with a null nickname falls back to _FBname.
				if ((friendlist._friend_Type == FriendsType.Friends || friendlist._friend_Type == FriendsType.Search) && friendlist.nickname != null)
					return friendlist.nickname;
				return friendlist._FBname;
			}
		}
		
		Debug.Log ("GetFriendName null");
		return null;
	}
	
	public FriendsType GetFriendsType (string ID)
	{
		Dictionary<string, FriendData> friendlists = HQ.instance._friendDatas;
		
		foreach (FriendData friendlist in friendlists.Values)
		{
			if (friendlist._FBid == ID)
			{
				return friendlist._friend_Type;
			}
		}
		
		Debug.Log ("GetFriendsType none");
		// Returned when no entry has this ID.
		return FriendsType.None;
	}
	
	public FriendData GetFriendData (string ID)
	{
		Dictionary<string, FriendData> friendlists = HQ.instance._friendDatas;
		
		foreach (FriendData friendlist in friendlists.Values)
		{
			if (friendlist._FBid == ID)
			{
				return friendlist;
			}
		}
		return null;
	}
	
	public FriendData RemoveFriendData (string ID)
	{
		Dictionary<string, FriendData> friendlists = HQ.instance._friendDatas;
		FriendData FriendlistData = null;

		foreach (FriendData friendlist in friendlists.Values)
		{
			if (friendlist._FBid == ID)
			{
				FriendlistData = friendlist;
				// The loop breaks right after the removal because enumerating a Dictionary after
				// changing it throws.
				HQ.instance._friendDatas.Remove (ID);
				break;
			}
		}
		return FriendlistData;
	}
	
	public FriendData AddFriendData (FriendData friendData)
	{
		// Dictionary.Add throws if an entry with the same _FBid is already stored.
		HQ.instance._friendDatas.Add (friendData._FBid, friendData);
		return friendData;
	}
	
	/// <summary>
	/// Removes and re-adds the same object with its new type. It returns the requested type even
	/// when no entry matched.
	/// </summary>
	public FriendsType ChangeFriendType (string ID, FriendsType Freindtype)
	{
		Dictionary<string, FriendData> friendlists = HQ.instance._friendDatas;
		FriendsType friendtype = Freindtype;
		FriendData FriendlistData = null;

		foreach (FriendData friendlist in friendlists.Values)
		{
			if (friendlist._FBid == ID)
			{
				FriendlistData = friendlist;
				HQ.instance._friendDatas.Remove (ID);
				FriendlistData._friend_Type = friendtype;
				HQ.instance._friendDatas.Add (ID, FriendlistData);
				break;
			}
		}
		return friendtype;
	}
	
	public FriendData ChangeFriendData (string ID, FriendData Frienddata)
	{
		// Remove does nothing for a missing key, so this either inserts or replaces the entry,
		// storing it under ID whatever its own _FBid is.
		HQ.instance._friendDatas.Remove (ID);
		HQ.instance._friendDatas.Add (ID, Frienddata);
		return Frienddata;
	}
	
	/// <summary>
	/// Returns false both for a flag of 0 and for an ID that is not found; IsBuffable and
	/// IsSendChestable follow the same rule.
	/// </summary>
	public bool IsAddable (string ID)
	{
		Dictionary<string, FriendData> friendlists = HQ.instance._friendDatas;
		
		foreach (FriendData friendlist in friendlists.Values)
		{
			if (friendlist._FBid == ID)
			{
				if (friendlist._isAddable != 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		return false;
	}
	
	public bool IsBuffable (string ID)
	{
		Dictionary<string, FriendData> friendlists = HQ.instance._friendDatas;
		
		foreach (FriendData friendlist in friendlists.Values)
		{
			if (friendlist._FBid == ID)
			{
				if (friendlist._isBuffable != 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		return false;
	}
	
	public bool IsSendChestable (string ID)
	{
		Dictionary<string, FriendData> friendlists = HQ.instance._friendDatas;
		
		foreach (FriendData friendlist in friendlists.Values)
		{
			if (friendlist._FBid == ID)
			{
				if (friendlist._isSendChestable != 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		return false;
	}
}
