/*
 * Connects the game to Facebook through the Prime31 Android plugin and to the game server through
 * ClNetwork. Awake hooks the server response handlers, and OnReady hooks the plugin events once,
 * initialises the plugin and starts a read-permission login if no session is valid. When a session
 * opens, the user's profile is fetched and its ID sent to the server, and publish permission is
 * requested once. Friends returned by the Graph API are merged into the shared
 * HQ.instance._friendDatas dictionary, keyed by Facebook ID; the picture and nickname handlers
 * later update those entries in place. Flags, page references and the user profile are static, so
 * every instance shares them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;


public class FBManager : MonoBehaviourGUI
{
	/// <summary>
	/// The singleton reference. The first Awake sets it, or the Instance getter creates it, and
	/// OnApplicationQuit clears it.
	/// </summary>
	static FBManager instance;

	/// <summary>
	/// Scene lookups filled by GetFacebookList and GetFriendPage. They are static so that the
	/// static Graph callbacks can rebuild the pages after a reply.
	/// </summary>
	public static UIPageFriendCategory _facebook_page;
	public static UIPageFriend _friendPage;

	private bool canUserUseFacebookComposer;
    private bool isdrawFriendData;

    private Texture2D DefaultTexture2D;

    /// <summary>
    /// The width and height are the 80x80 target size that Resize_Texture uses.
    /// </summary>
    private int maxDrawFriendPic = 10;
    private int FriendPic_width = 80;
    private int FriendPic_height = 80;

	/// <summary>
	/// A hand-off gate. GetpicFromWWW sets it true when a download or default assignment ends, and
	/// FriendPicture_toDatas waits while it is false and then sets it false again.
	/// </summary>
	private bool bLoadFinished = true;

	/// <summary>
	/// The logged-in user's profile, written by the GraphRequest_Me callback. The email stays empty
	/// when the reply has no email field.
	/// </summary>
	static string userFB_ID = string.Empty;
	static string userFB_Name = string.Empty;
	static string userFB_Email = string.Empty;

	//===========================

	static string[] ReadPermission = new string[] { 
		"read_friendlists",
		"email"
	};

	/// <summary>
	/// Requested through reauthorization only after a read-permission session has opened, from
	/// sessionOpenedEvent.
	/// </summary>
	static string[] PublishPermission = new string[] { 
		"publish_actions"
	};

	/// <summary>
	/// The static flags make the server and plugin handlers subscribe only once, even if another
	/// instance awakes later; OnDestroy unhooks the server handlers so the next instance hooks them.
	/// </summary>
	static bool bClNetworkHook = false;
	/// <summary>
	/// bFBInit makes OnReady subscribe the plugin events and call init only once per process.
	/// OnDestroy leaves it set, so a later OnReady does not subscribe the plugin handlers again.
	/// </summary>
	static bool bFBInit = false, bFBLoggedIn = false;

	/// <summary>
	/// Static and never cleared here, so publish reauthorization is requested on the first session
	/// open only, even across re-logins.
	/// </summary>
	static bool bPublishLogin = false;

	
	/// <summary>
	/// Lazily creates a GameObject named "fbmanager" carrying this component. AddComponent runs
	/// Awake at once, which already assigns instance and hooks the server handlers before the
	/// getter's own assignment.
	/// </summary>
	public static FBManager Instance {
		get {
			if (instance == null)
			{
				instance = new GameObject("fbmanager").AddComponent<FBManager>();
			}
			
			return instance;
		}
	}
	
	static void GetFriendPage()
	{
		// Tries the "Allies" object first, but the FindObjectOfType result below overwrites
		// _friendPage, so the scene-wide search decides the final value. Null results are only
		// logged.
		GameObject friendPageGO = GameObject.Find("Allies");
		if (friendPageGO == null) {
			Debug.Log("GetFriendPage.go == null");
		}
		_friendPage = friendPageGO.GetComponentInChildren<UIPageFriend>();
		if (_friendPage == null) {
			Debug.Log("GetFriendPage._friendPage == null");
		}
		_friendPage = FindObjectOfType(typeof(UIPageFriend)) as UIPageFriend;
		if (_friendPage == null) {
			Debug.Log("GetFriendPage._friendPage == null");
		}
	}
	
	static void GetFacebookList()
	{
		// Takes the UIPageFriendCategory from the object named "Facebook List" or its children.
		// Callers rebuild the page right after this lookup.
		_facebook_page = GameObject.Find("Facebook List").GetComponentInChildren<UIPageFriendCategory>();
	}

	
	//===========================================================================

	void Awake()
	{
		Debug.Log ("FBManager Awake");
		// Only the first instance becomes the singleton, but every instance still runs the rest of
		// Awake.
		if (instance == null) {
			instance = this;
		}

		// The static flag keeps a second instance from adding the server handlers twice. OnDestroy
		// clears it so that the next Awake hooks them again.
		if (!bClNetworkHook) {
			bClNetworkHook = true;

			ClNetwork.Instance().Res_AttachFacebookID += Res_AttachFacebookID;
			ClNetwork.Instance().Rec_NicknameOfFriend += Rec_NicknameOfFriend;
			ClNetwork.Instance().Res_FriendInviteResult += Res_FriendInviteResult;
			ClNetwork.Instance().Res_FriendinvACKresult += Res_FriendinvACKresult;
			ClNetwork.Instance().Res_FriendinvNAKresult += Res_FriendinvNAKresult;
		}

		
		// Keeps the manager and its subscriptions alive across scene loads.
		DontDestroyOnLoad(gameObject);
	}

	// Use this for initialization
	void Start () 
	{	
	}

	public void TryLogin()
	{
		// Starts a read-permission login only when the plugin reports no valid session; otherwise
		// nothing happens.
		if (!FBSessionValid()) {
			FBLogin();
		}
	}

	public void OnReady() 
	{
		// Every handler is attached before init and the login call, so the session-opened callback
		// that drives GraphRequest_Me is in place when login completes.
		if (!bFBInit) {
			//Namely LogIN
			FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
			FacebookManager.loginFailedEvent += loginFailedEvent;
			
			// facebook dialogs
			FacebookManager.dialogCompletedWithUrlEvent += dialogCompletedEvent;
			FacebookManager.dialogFailedEvent += dialogFailedEvent;
			
			// graph api
			FacebookManager.graphRequestCompletedEvent += graphRequestCompletedEvent;
			FacebookManager.graphRequestFailedEvent += facebookCustomRequestFailed;
			
			// rest requests
			FacebookManager.restRequestCompletedEvent += restRequestCompletedEvent;
			FacebookManager.restRequestFailedEvent += restRequestFailedEvent;
			
			// ios 6 composer
			FacebookManager.facebookComposerCompletedEvent += facebookComposerCompletedEvent;
			
			// reauthorization events
			FacebookManager.reauthorizationFailedEvent += reauthorizationFailedEvent;
			FacebookManager.reauthorizationSucceededEvent += reauthorizationSucceededEvent;
			
			bFBInit = true;
			Debug.Log ("FacebookAccess.init()");
			FacebookAndroid.init(true);
		}

		// Runs on every OnReady call, including repeated ones, but logs in only when there is no
		// valid session.
		TryLogin();
	}

	public void OnApplicationQuit()
	{
	    // Clears the static reference when the application quits.
	    instance = null;
	}
	
	void OnDestroy()
	{
		Debug.Log("FBMANAGER - OnDestroy");
		// The plugin logout and event removal happen only when the CustomBuild Facebook flag is
		// set. The server handlers below are always removed.
		if (CustomBuild.instance._isfacebook) {
			FacebookAndroid.logout();

			FacebookManager.sessionOpenedEvent -= sessionOpenedEvent;
			FacebookManager.loginFailedEvent -= loginFailedEvent;
			
			// facebook dialogs
			FacebookManager.dialogCompletedWithUrlEvent -= dialogCompletedEvent;
			FacebookManager.dialogFailedEvent -= dialogFailedEvent;
			
			// graph api
			FacebookManager.graphRequestCompletedEvent -= graphRequestCompletedEvent;
			FacebookManager.graphRequestFailedEvent -= facebookCustomRequestFailed;
			
			// rest requests
			FacebookManager.restRequestCompletedEvent -= restRequestCompletedEvent;
			FacebookManager.restRequestFailedEvent -= restRequestFailedEvent;
			
			// ios 6 composer
			FacebookManager.facebookComposerCompletedEvent -= facebookComposerCompletedEvent;
			
			// reauthorization events
			FacebookManager.reauthorizationFailedEvent -= reauthorizationFailedEvent;
			FacebookManager.reauthorizationSucceededEvent -= reauthorizationSucceededEvent;
		}
		ClNetwork.Instance().Res_AttachFacebookID -= Res_AttachFacebookID;
		ClNetwork.Instance().Rec_NicknameOfFriend -= Rec_NicknameOfFriend;
		ClNetwork.Instance().Res_FriendInviteResult -= Res_FriendInviteResult;
		ClNetwork.Instance().Res_FriendinvACKresult -= Res_FriendinvACKresult;
		ClNetwork.Instance().Res_FriendinvNAKresult -= Res_FriendinvNAKresult;
		// Lets the next Awake re-subscribe the server handlers.
		bClNetworkHook = false;
	}
	
	static void ReSet()
	{
		// Empties the shared friend dictionary that every friend request and handler here reads
		// and writes.
		HQ.instance._friendDatas.Clear();
	}


	//Please don't touch this
	static void completionHandler(string error, object result)
	{
	    // The default Graph callback. It logs the error when there is one and otherwise logs the
	    // result object.
	    if (error != null)
	    {
	        Debug.LogError(error);
	    }
	    else
	    {
	        Utils.logObject(result);
	    }
	}
	
	public static string HextoString(string Hexstr)
	{
		//INDONESIAN FIX
		string[] chars = null;
		string realStr = null;
		
		// Only strings starting with '&' are decoded; anything else is returned unchanged. An
		// empty string makes Hexstr[0] throw.
		if (Hexstr[0].Equals('&'))
		{
			chars = Hexstr.Split(';');
		}
		else
		{
			return Hexstr;
		}
		
		Debug.Log(chars.Length.ToString());
		// Each ';'-separated piece except the last is read from index 3 as four hex digits giving
		// one UTF-16 character. For example, "&#x0041;&#x0042;" splits into "&#x0041", "&#x0042"
		// and "", which yields "A" and "B", so "AB" is returned. With no ';' the loop never runs
		// and null is returned.
		for (int i = 0; i < chars.Length-1; i++)
		{
			chars[i] = chars[i].Substring(3,4);
			int index = int.Parse(chars[i], System.Globalization.NumberStyles.AllowHexSpecifier);
			char ConvChar = (char)index;
			realStr += ConvChar.ToString();
		}
		return realStr;
	}
	

	public static FriendData ChangeFriendData(string ID, FriendData Frienddata)
	{
		// Remove does nothing for a missing key, so this works as insert-or-replace and never hits
		// Add's duplicate-key exception.
		HQ.instance._friendDatas.Remove(ID);
		HQ.instance._friendDatas.Add(ID, Frienddata);
		
		return Frienddata;
	}

	//MAIN FUNCTIONS - CALLED FROM UI ----------------------------------------------------------------------------
	//---------------------------------------------------------------------------------------
	//     FriendPicture_toDatas  & Textures To DATAS
	//---------------------------------------------------------------------------------------

	public IEnumerator FriendPicture_toDatas(UIFriendList friendListUI, string ID)
	{
		// Defers the body to the next frame.
		yield return null;
		foreach (FriendData Fdata in HQ.instance._friendDatas.Values)
		{
			if (Fdata._FBid == ID)
			{
				// For each entry whose ID matches, polls every 0.1 s until the gate opens and then
				// closes it again, so waiting callers take turns one at a time.
				while (!bLoadFinished) {
					yield return new WaitForSeconds (0.1f);
				}
				
				if (bLoadFinished) {
					bLoadFinished = false;
				}
			}
		}
	}

	private IEnumerator GetpicFromWWW(string _picurl, string _id, UIFriendList friendListUI)
	{
		// "DEFAULT_URL" is the marker that GraphRequest_FriendURL stores for a placeholder
		// picture; only real URLs are downloaded.
		if (_picurl != "DEFAULT_URL") {
			WWW www = new WWW (_picurl);
			yield return www;	
			FriendPictureURL_to_Texture2D(www, _id, friendListUI);
		}
		else {
			DefaultPic(_id);
			yield return null;
		}
		
		// Reopens the gate on both paths, after the texture has been stored.
		bLoadFinished = true;
	}
	
	private void FriendPictureURL_to_Texture2D(WWW picwww, string _id, UIFriendList friendListUI)
	{
		if (picwww != null) {

			FriendData tempData = null;
			// Expects an entry for _id. It stores the downloaded texture on that entry and shows
			// it on the list item's profile picture when one is set.
			HQ.instance._friendDatas.TryGetValue(_id, out tempData);
			if (tempData._FBid == _id)
			{
				tempData._FBfriendpicTexture = picwww.texture;
				if (friendListUI._profilePic != null) {
					friendListUI._profilePic.material.mainTexture = tempData._FBfriendpicTexture;
				}
			}
		}
	}

	private void DefaultPic(string _id)
	{
   		FriendData tempData = null;
		HQ.instance._friendDatas.TryGetValue(_id, out tempData);
		if (tempData._FBid == _id)
		{
			// A marker URL leaves the friend with no texture.
			tempData._FBfriendpicTexture = null;
		}
	}
	//------------------Not Used -> Decrease Memory Loss
	private Texture2D Resize_Texture (Texture2D texture)
	{
		// Builds a texture in the source's format with mipmaps and resizes it to FriendPic_width
		// by FriendPic_height. Apply(true) then uploads it and rebuilds the mipmaps.
		Texture2D texture2d = new Texture2D(texture.width, texture.height, texture.format, true);
		texture2d.Resize(FriendPic_width, FriendPic_height);
		texture2d.SetPixels(texture.GetPixels());
		texture2d.Apply(true);

		return texture2d;
	}
	
	//---------------------------------------------------------------------------------------
	//     GraphRequest Facebook.
	//---------------------------------------------------------------------------------------
	
	
	public static IEnumerator GraphRequest_FriendsTest()
	{
		FriendData friendData;
		// Adds 24 fixed entries, with IDs "1111" to "9999" and "101010" to "242424". Each
		// ContainsKey guard lets a repeated call skip existing keys instead of throwing on Add.
		friendData = new FriendData("1111", "test1", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("1111"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		friendData = new FriendData("2222", "test2", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("2222"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		friendData = new FriendData("3333", "test3", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("3333"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		friendData = new FriendData("4444", "test4", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("4444"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}

		friendData = new FriendData("5555", "test5", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("5555"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		friendData = new FriendData("6666", "test6", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("6666"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		friendData = new FriendData("7777", "test7", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("7777"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		friendData = new FriendData("8888", "test8", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("8888"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}

		friendData = new FriendData("9999", "test9", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("9999"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		friendData = new FriendData("101010", "test10", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("101010"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		friendData = new FriendData("111111", "test11", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("111111"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		friendData = new FriendData("121212", "test12", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("121212"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		
		friendData = new FriendData("131313", "test13", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("131313"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		friendData = new FriendData("141414", "test14", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("141414"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		friendData = new FriendData("151515", "test15", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("151515"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		friendData = new FriendData("161616", "test16", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("161616"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		
		friendData = new FriendData("171717", "test17", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("171717"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		friendData = new FriendData("181818", "test18", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("181818"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		friendData = new FriendData("191919", "test19", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("191919"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		friendData = new FriendData("202020", "test20", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("202020"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		
		friendData = new FriendData("212121", "test21", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("212121"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		friendData = new FriendData("222222", "test22", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("222222"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		friendData = new FriendData("232323", "test23", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("232323"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}
		friendData = new FriendData("242424", "test24", FriendsType.Facebook);
		if (!HQ.instance._friendDatas.ContainsKey("242424"))
		{
			HQ.instance._friendDatas.Add(friendData._FBid, friendData);
		}

		// The list lookup must run before Rebuild, and GetFriendPage before StopFriendLoading,
		// because both read the static page fields.
		GetFacebookList();
		_facebook_page.Rebuild();
		GetFriendPage();
		if (_friendPage == null) {
			Debug.Log("_friendPage == null");
		}
		_friendPage.StopFriendLoading();

		yield return null;
	}

	
	public static void FBLogin()
	{
		Debug.Log ("FacebookAccess.loginWithReadPermissions(ReadPermission)");
		// Only the read permissions are requested here. A success arrives in sessionOpenedEvent
		// and a failure in loginFailedEvent.
		FacebookAndroid.loginWithReadPermissions(ReadPermission);
	}
	
	public static void FBLoginPublish()
	{
		Debug.Log ("FacebookAccess.reauthorizeWithPublishPermissions(PublishPermission, FacebookSessionDefaultAudience.Friends)");
		// Asks for publish permission with the friends audience on top of the open session. The
		// result only reaches the reauthorization handlers, which log it.
		FacebookAndroid.reauthorizeWithPublishPermissions(PublishPermission, FacebookSessionDefaultAudience.Friends);
	}
	
	
	public static bool FBSessionValid()
	{
		// Returns the plugin's own session check unchanged.
		bool bValid = FacebookAndroid.isSessionValid();
	
		return bValid;
	}
	
	/// <summary>
	/// The reply must contain id and name, email may be absent; the ID is stored and passed to the game server,
	/// whose answer arrives in Res_AttachFacebookID.
	/// </summary>
	static void GraphRequest_Me()
	{
		Debug.Log ("GraphRequest_Me");
		// The callback runs later, after the Graph reply arrives.
		Facebook.instance.graphRequest("me", (string error, object result) =>
		{
				Debug.Log("FACEBOOK: graphRequest(me) returned");
				if (error != null)
				{
					Debug.LogError(error);
				}
				else
				{
					Hashtable actual_result = result as Hashtable;
					// A Hashtable indexer yields null for a missing key, so only email is
					// null-checked. id and name are read as if always present.
					userFB_ID = actual_result["id"].ToString();
					userFB_Name = actual_result["name"].ToString();
					userFB_Email = actual_result["email"] != null ? actual_result["email"].ToString() : string.Empty;
				
					Debug.Log("ID: " + userFB_ID);
					Debug.Log("Name: " + userFB_Name);
					Debug.Log("Email: " + userFB_Email);
					
					Debug.Log("FACEBOOK: Sending ID to Webserver");
					// The server's answer comes back through the Res_AttachFacebookID handler
					// hooked in Awake.
					ClNetwork.Instance().WebRequestAttachFacebookID(userFB_ID);
				}
		});
	}

	public static IEnumerator GraphRequest_Friends()
	{
		// The coroutine yields once and ends while the request is still pending, so its completion
		// does not mean the friends have loaded.
		Facebook.instance.graphRequest("me/friends", (string error, object result) =>
		{
				if (error != null)
				{
					Debug.LogError(error);
				}
				else
				{
					string id = string.Empty;
					
					Hashtable actual_result = result as Hashtable;
					if (actual_result != null)
					{
						ArrayList a_data = actual_result["data"] as ArrayList;
						
						if (a_data != null)
						{
							for (int i = 0; i < a_data.Count; i++)
							{
								Hashtable a_friend = a_data[i] as Hashtable;
								
								if (a_friend != null)
								{
									id = a_friend["id"].ToString();
									string friendName = a_friend["name"].ToString();

									Debug.Log ("Friend Name: " + HextoString(friendName));
									
									Debug.Log("CHECKING fbid:" + id + ":");

									// Names go through HextoString, so entity-encoded names are
									// stored as plain text.
									FriendData friendData = new FriendData(id.ToString(), HextoString(friendName), FriendsType.Facebook);
									
									// Existing entries are kept as they are, which preserves the
									// picture URLs and nicknames already set on them.
									if (!HQ.instance._friendDatas.ContainsKey(friendData._FBid))
									{
										HQ.instance._friendDatas.Add(friendData._FBid, friendData);
									}
									else
									{
										Debug.Log ("FRIEND ALREADY IN _friendDatas");
									}
								}
							}
						}
					}						
					// After the merge the pages are looked up again and rebuilt. StopCoroutine by
					// name stops only a coroutine that was started with the string
					// "FriendLoading", and the object named "Loading" is destroyed.
					GetFriendPage();
					GetFacebookList();
					_facebook_page.Rebuild();
					_friendPage.StopCoroutine("FriendLoading");
					Destroy(GameObject.Find ("Loading"));
					
					// Sends one nickname request for every stored friend, including ones not in
					// this reply. The answers update entries through Rec_NicknameOfFriend.
					foreach (FriendData friendData in HQ.instance._friendDatas.Values)
					{
						ClNetwork.Instance().WebRequestGetNicknameFromFBid(friendData._FBid);
					}
				}
		});
		
		yield return null;
	}

	public void GraphRequest_FriendURL(string ID)
	{
		// The reply for a single friend's picture goes only to completionHandler, which logs it.
		Facebook.instance.graphRequest(ID + "?fields=picture", completionHandler);
	}

	public void GraphRequest_FriendURL()
	{
		// Reads each friend's picture.data.url. Friends that lack any level of that nesting are
		// skipped.
		Facebook.instance.graphRequest("me/friends?fields=picture", (string error, object result) =>
		{
				if (error != null)
				{
					Debug.LogError(error);
				}
				else
				{
					Hashtable actual_result = result as Hashtable;
					if (actual_result != null)
					{
						ArrayList a_data = actual_result["data"] as ArrayList;
						
						if (a_data != null)
						{
							for (int i = 0; i < a_data.Count; i++)
							{
								
								Hashtable a_friend = a_data[i] as Hashtable;
								
								if (a_friend != null)
								{
									Hashtable a_picture = a_friend["picture"] as Hashtable;
									
									if (a_picture != null)
									{
										Hashtable a_res = a_picture["data"] as Hashtable;
										
										if (a_res != null)
										{
											string id = a_friend["id"].ToString();
											Debug.Log("ID: " + id);
											string picURL = a_res["url"].ToString();
											Debug.Log("URL: " + picURL);
											
											for (int j = 0; j < HQ.instance._friendDatas.Count; j++)
											{
												FriendData tempData = null;
												// Only friends already in the dictionary get a URL;
												// IDs that are not yet stored are ignored.
												if (HQ.instance._friendDatas.TryGetValue(id, out tempData))
												{
													// This one fixed picture URL is swapped for the
													// "DEFAULT_URL" marker, so GetpicFromWWW calls
													// DefaultPic instead of downloading it.
													if (picURL != "https://fbcdn-profile-a.akamaihd.net/static-ak/rsrc.php/v2/yo/r/UlIqmHJn-SK.gif")
													{
														tempData._FBfriendpicURL = picURL;
													}
													else 
													{
														tempData._FBfriendpicURL = "DEFAULT_URL";
													}

													// Re-inserts the same object under its own key. The
													// URL has already been written on the shared
													// instance.
													ChangeFriendData(tempData._FBid, tempData);
												}

											}
										}
									}
								}
							}
						}
					}
				}
		});

	}
	
	public static void SendInvites(string uids)
	{

		// The uids string becomes the "to" field of an app request dialog. The dialog outcome
		// reaches dialogCompletedEvent or dialogFailedEvent, which only log it.
		Dictionary<string, string> parameters = new Dictionary<string, string>();

		parameters.Add("title", "Friend Invitation");
		parameters.Add("message","Would like to be your ally to save Eternia!");
		parameters.Add("to", uids);
		parameters.Add("link", "https://fanpage.example/game");
		parameters.Add("name", "Celestials AOS");
		parameters.Add("description", "The best mobile AOS action game!");

		
		FacebookAndroid.showDialog("apprequests", parameters);
	}

	public static void PostSendGift(string uids)
	{
		// A feed dialog that differs from PostSendBuff only in its message.
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("message","Has sent you an in game Gift!");
		parameters.Add("to", uids);
		parameters.Add("link", "https://fanpage.example/game");
		parameters.Add("picture", "http://assets.example/facebook_icons/gift.jpg");
		parameters.Add("name", "Celestials AOS");
		parameters.Add("description", "The best mobile AOS action game!");
		
		FacebookAndroid.showDialog("feed", parameters);
	}

	public static void PostSendBuff(string uids)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("message","Has sent you an in game Buff!");
		parameters.Add("to", uids);
		parameters.Add("link", "https://fanpage.example/game");
		parameters.Add("picture", "http://assets.example/facebook_icons/gift.jpg");
		parameters.Add("name", "Celestials AOS");
		parameters.Add("description", "The best mobile AOS action game!");
		
		FacebookAndroid.showDialog("feed", parameters);
	}
	
	public static void PostAchievement(string msg, string desc, string pic)
	{

		// Posts straight to the user's feed through the Graph API with no dialog, so it relies on
		// the publish permission from FBLoginPublish. The result is only logged.
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters.Add("message", msg);
		parameters.Add("link", "https://fanpage.example/game");
		parameters.Add("picture", pic);
		parameters.Add("name", "Celestials AOS");
		parameters.Add("description", "The best mobile AOS action game!");
		
		Facebook.instance.post("me/feed", parameters, completionHandler);
	}

	public static void PostStageCleared(string msg)
	{
		// Same feed post as PostAchievement, with a fixed picture and a caller-supplied message.
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters.Add("message", msg);
		parameters.Add("link", "https://fanpage.example/game");
		parameters.Add("picture", "http://assets.example/facebook_icons/stage_cleared.jpg");
		parameters.Add("name", "Celestials AOS");
		parameters.Add("description", "The best mobile AOS action game!");
		
		Facebook.instance.post("me/feed", parameters, completionHandler);
	}
	//---------------------------------------------------------------------------------------
	//     Web Server Response
	//---------------------------------------------------------------------------------------
	
	static void Res_AttachFacebookID(int bIsUpdated)
	{
		// The server's reply to the attach request from GraphRequest_Me. It is only logged.
		Debug.Log ("WebServer-Res_AttachFacebookID: " + bIsUpdated.ToString());
	}



	static void Rec_NicknameOfFriend(string nickname, string fbID)
	{
		Debug.Log ("WebServer-Rec_NicknameOfFriend: " + nickname + " -" + fbID);
		// An empty nickname or an unknown fbID leaves the data unchanged; otherwise the stored
		// entry is updated in place.
		if (nickname != string.Empty)
		{
			FriendData tempData = null;
			HQ.instance._friendDatas.TryGetValue(fbID, out tempData);
			if (tempData != null)
			{
				Debug.Log ("FOUND FRIEND SETTING NICKNAME");
				tempData.nickname = nickname;
			}
		}
	}

	static void Res_FriendInviteResult(int result)
	{
		// The invite result handlers below only log the server value.
		Debug.Log ("WebServer-Res_FriendInviteResult: " + result.ToString());
	}
	
	static void Res_FriendinvACKresult(int inviteID)
	{
		Debug.Log ("WebServer-Res_FriendinvACKresult: " + inviteID.ToString());
	}
	
	static void Res_FriendinvNAKresult(int inviteID)
	{
		Debug.Log ("WebServer-Res_FriendinvNAKresult: " + inviteID.ToString());
	}
	
	//---------------------------------------------------------------------------------------
	//     Facebook Callback
	//---------------------------------------------------------------------------------------
	
	static void sessionOpenedEvent()
	{
		// Each session open fetches the profile again, while the publish request is sent only the
		// first time.
		Debug.Log("Successfully logged in to Facebook");
		GraphRequest_Me();

		if (!bPublishLogin) {
			bPublishLogin = true;
			FBLoginPublish();
		}
	}

	static void loginFailedEvent(string error)
	{
		Debug.Log("Facebook login failed: " + error);
	}

	static void dialogCompletedEvent(string url)
	{		
		Debug.Log("dialogCompletedEvent: " + url);	
		
	}

	static void dialogFailedEvent(string error)
	{
		Debug.Log("dialogFailedEvent: " + error);
	}

	static void facebokDialogCompleted()
	{
		Debug.Log("facebokDialogCompleted");
	}
	
	static void graphRequestCompletedEvent(object obj)
	{
		// The generic plugin request and composer events are only logged; the results of this
		// class's own Graph calls come through their lambda callbacks instead.
		Debug.Log("graphRequestCompletedEvent");
		Utils.logObject(obj);
	}

	static void facebookCustomRequestFailed(string error)
	{
		Debug.Log("facebookCustomRequestFailed failed: " + error);
	}

	static void restRequestCompletedEvent(object obj)
	{
		Debug.Log("restRequestCompletedEvent");
		Utils.logObject(obj);
	}

	static void restRequestFailedEvent(string error)
	{
		Debug.Log("restRequestFailedEvent failed: " + error);
	}
	
	static void facebookComposerCompletedEvent(bool didSucceed)
	{
		Debug.Log("facebookComposerCompletedEvent did succeed: " + didSucceed);
	}
	
	static void reauthorizationSucceededEvent()
	{
		Debug.Log("reauthorizationSucceededEvent");
	}
	
	static void reauthorizationFailedEvent(string error)
	{
		Debug.Log("reauthorizationFailedEvent: " + error);
	}
}
