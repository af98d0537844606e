/*
 * Serves as the game's single client for a PHP web server, turning game calls into JSON requests
 * and server replies into callback invocations. Each public WebRequest method builds a parameter
 * dictionary through JsonCreate and JsonAdd, and pushWebRequest appends it to a FIFO queue. Update
 * starts at most one RequestWebCommand coroutine at a time, which posts the JSON with a
 * hash-derived check field and the stored session cookie. ProcessWebResult splits each reply into
 * message objects, and ProcessWebMessage hands their fields to whichever public callback fields
 * are subscribed. The queue, its in-flight flag, the cookie table and the remembered own-rank
 * entries are shared state across these steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using MiniJSON;

public class ClNetwork : MonoBehaviour
{
	/// <summary>
	/// Holds the object that survived Awake; Instance() returns null until some ClNetwork has run
	/// Awake.
	/// </summary>
	static ClNetwork instance = null;

	/// <summary>
	/// When true, pushWebRequest drops every request and WebRequestLogin reports success at once,
	/// the same as a build whose storeID is NoNetwork.
	/// </summary>
	static bool SKIP_NETWORK = false;
	static bool ENABLE_EXTRA_LOG = false;

	/// <summary>
	/// Sent unchanged as the "version" field of the login request only.
	/// </summary>
	static string NET_VERSION = "30140103";


	// === public =======================================================================================

	public delegate void Callback_PurchaseValidation(string productID);
	/// <summary>
	/// Receives the WWW error text on a transport error, or the raw reply body when it does not
	/// parse as JSON.
	/// </summary>
	public delegate void Callback_RequestFailed(string textRaw);

	public delegate void Callback_LoginRequired();
	public delegate void Callback_LoginSuccess();
	public delegate void Callback_NicknameResult(string result);
	public delegate void Callback_LoginFailed();
	public delegate void Callback_CreatePlayerSuccess();

	public delegate void Callback_AddRank();

	/// <summary>
	/// Fields are read from a "store" message; missing integer fields arrive as 0 and the two flags
	/// are true only when the server value is above 0.
	/// </summary>
	public delegate void Callback_ItemDiscount(
		int itemCode, int pricePurchase, int priceUpgrade, bool isOnce, bool isPermanent);

	public delegate void Callback_ExistGift(int giftID);
	public delegate void Callback_OpenGift(bool isGold, bool isCash, int itemCode, string storage, int amount);
	public delegate void Callback_Notice(string notice);

	/// <summary>
	/// Each rank callback gets the page sorted by ascending rank, with the caller's own entry, if
	/// one has been remembered, appended last; hasNext is true only when the server sent
	/// has_more_list equal to 1.
	/// </summary>
	public delegate void Callback_RankTotal(List<DefaultRankDisplay> list, bool hasNext);
	public delegate void Callback_RankHero(List<DefaultRankDisplay> list, bool hasNext);
	public delegate void Callback_RankChallenge(List<ChallengeRankDisplay> list, bool hasNext);

	public delegate void Callback_RankStrategist(List<DefaultRankDisplay> list, bool hasNext);
	public delegate void Callback_RankDungeonMaster(List<DefaultRankDisplay> list, bool hasNext);
	public delegate void Callback_RankTreasureHunter(List<DefaultRankDisplay> list, bool hasNext);

	public delegate void Callback_Res_AttachFacebookID(int isUpdated);
	public delegate void Callback_Rec_NicknameOfFriend(string nickname, string fbID);
	public delegate void Callback_Res_FriendInviteResult(int result);
	public delegate void Callback_Rec_FriendInvite(int pendindID, string fbID, string nickname);
	public delegate void Callback_Res_FriendinvACKresult(int refID);
	public delegate void Callback_Res_FriendinvNAKresult(int refID);
	public delegate void Callback_RecFriendList(string nickname, string fbID);
	public delegate void Callback_ResSendFriendGift(int isSent);
	public delegate void Callback_ResSendFriendBuff(int isSent);
	public delegate void Callback_RecFriendGifts(string nickname, string fbID);
	public delegate void Callback_RecFriendBuffs(string nickname, string fbID);


	/// <summary>
	/// Nulls these callback fields so handlers left from an earlier screen stop being invoked; any
	/// subscriber must be attached again afterwards.
	/// </summary>
	public void ClearCallbacks()
	{
		RequestFailed = null;
		LoginRequired = null;
		LoginSuccess = null;
		NicknameResult = null;
		LoginFailed = null;
		CreatePlayerSuccess = null;

		AddRank = null;

		ItemDiscount = null;

		ExistGift = null;
		OpenGift = null;
		Notice = null;

		RankTotal = null;
		RankHero = null;
		RankChallenge = null;

		RankStrategist = null;
		RankDungeonMaster = null;
		RankTreasureHunter = null;

		PurchaseValidation = null;

		Rec_FriendInvite = null;
		Rec_FriendList = null;
		Res_SendFriendGift = null;
		Res_SendFriendBuff = null;
		Rec_FriendGifts = null;
		Rec_FriendBuffs = null;
	}

	
	// === public =======================================================================================

	public static ClNetwork Instance()
	{
		// Returns the one instance kept by Awake; callers must not use it before that object has
		// awoken.
		return instance;
	}
	/// <summary>
	/// Keeps a single instance alive across scene loads.
	/// </summary>
	void Awake()
	{
		// A second ClNetwork, for example one placed in a scene that is loaded again, destroys its
		// whole GameObject so queued requests and callbacks stay on one object.
		if (instance != null)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
	/// <summary>
	/// Drives the request queue: at most one request is dequeued per frame, and only while no other
	/// request is in flight, so the server sees requests strictly in the order they were pushed.
	/// </summary>
	void Update()
	{
		// The flag is cleared only at the end of RequestWebCommand, so the next request waits
		// until the previous reply has been fully processed and its callbacks have run.
		if (!mIsPendingRequestProcessing)
		{
			if (mListPendingRequest.Count > 0)
			{
				mIsPendingRequestProcessing = true;
				PendingWebRequest pending = mListPendingRequest[0];
				// Removing the head before starting the coroutine keeps the same request from
				// being started again on the next frame.
				mListPendingRequest.RemoveAt(0);
				StartCoroutine(RequestWebCommand(pending));
			}
		}
	}


	// === Json structs =================================================================================

	class PendingWebRequest
	{
		public string url;
		public JsonParam param;
	}
	/// <summary>
	/// True from the moment a request is dequeued until its reply or error has been handled.
	/// </summary>
	volatile bool mIsPendingRequestProcessing = false;
	/// <summary>
	/// FIFO of requests waiting to be sent; filled by pushWebRequest and drained from index 0 by
	/// Update.
	/// </summary>
	List<PendingWebRequest> mListPendingRequest = new List<PendingWebRequest>();
	/// <summary>
	/// Reused for every request to derive the "timestamp" form field from the serialized
	/// parameters.
	/// </summary>
	MD5CryptoServiceProvider mCryptoMD5 = new MD5CryptoServiceProvider();
	/// <summary>
	/// Passed as the request headers of every WWW call; findSessionCookie fills its "Cookie" entry
	/// so later requests carry the server session.
	/// </summary>
	Hashtable mHashSession = new Hashtable();


	/// <summary>
	/// Wraps the key-value pairs that are serialized with MiniJSON as the "param" form field.
	/// </summary>
	class JsonParam
	{
		public Dictionary<string, object> dict = new Dictionary<string, object>();
	}

	/// <summary>
	/// Starts every request's parameter set with a random "message_timestamp"; Unity's integer
	/// Random.Range excludes the upper bound, so the value lies in 1390512 to 453243399.
	/// </summary>
	JsonParam JsonCreate()
	{
		JsonParam retval = new JsonParam();
		// Because this key is added first, callers must not add "message_timestamp" again:
		// Dictionary.Add throws on a duplicate key.
		retval.dict.Add("message_timestamp", Random.Range(1390512, 453243400));
		return retval;
	}

	/// <summary>
	/// Uses Dictionary.Add, so adding the same key twice to one JsonParam throws ArgumentException
	/// instead of replacing the value.
	/// </summary>
	void JsonAdd(JsonParam param, string key, object value)
	{
		param.dict.Add(key, value);
	}

	/// <summary>
	/// Returns the array stored under the key, or null when the key is missing or holds any other
	/// JSON type, so callers must check for null before iterating.
	/// </summary>
	List<object> JsonGetList(Dictionary<string, object> dict, string key)
	{
		object pvalue = null;
		bool result = dict.TryGetValue(key, out pvalue);
		if ((result == true) && (pvalue is List<object>))
		{
			return (List<object>)pvalue;
		}
		return null;
	}

	/// <summary>
	/// Returns null for a missing key and for a value that is not a JSON string, such as a number.
	/// </summary>
	string JsonGetString(Dictionary<string, object> dict, string key)
	{
		object pvalue = null;
		bool result = dict.TryGetValue(key, out pvalue);
		if ((result == true) && (pvalue is string))
		{
			return (string)pvalue;
		}
		return null;
	}

	/// <summary>
	/// Reads an integer that the server may send either as a JSON number or as a numeric string; a
	/// missing key, an unparsable string or any other type gives 0.
	/// </summary>
	int JsonGetInt(Dictionary<string, object> dict, string key)
	{
		object pvalue = null;
		bool result = dict.TryGetValue(key, out pvalue);
		if (result == true)
		{
			// MiniJSON stores JSON integers as long; a value with a decimal point is not a long
			// and falls through to the 0 result.
			if (pvalue is long)
			{
				// The cast keeps only the low 32 bits, so a value outside the int range does not
				// keep its value.
				return (int)((long)pvalue);
			}
			else if (pvalue is string)
			{
				int intValue = 0;
				// Example: "42" parses to 42, while "4.2" or "" fail TryParse and the method
				// returns 0.
				if (int.TryParse((string)pvalue, out intValue))
				{
					return intValue;
				}
			}
		}
		// 0 doubles as "absent", so callers cannot tell a missing field from an explicit 0; the
		// callers here treat only values above 0 as set.
		return 0;
	}

	/// <summary>
	/// Same rules as JsonGetInt but without narrowing, so a long value is returned whole.
	/// </summary>
	long JsonGetLong(Dictionary<string, object> dict, string key)
	{
		object pvalue = null;
		bool result = dict.TryGetValue(key, out pvalue);
		if (result == true)
		{
			if (pvalue is long)
			{
				return (long)pvalue;
			}
			else if (pvalue is string)
			{
				long longValue = 0;
				if (long.TryParse((string)pvalue, out longValue))
				{
					return longValue;
				}
			}
		}
		return 0;
	}


	// === Communications ==========================================================================

	void findSessionCookie(WWW webResult)
	{
		// Only replies carrying headers are inspected; when no PHPSESSID field is found, the
		// previously stored cookie stays in mHashSession.
		if (webResult.responseHeaders != null)
		{
			if (webResult.responseHeaders.ContainsKey("SET-COOKIE"))
			{
				string cookie = webResult.responseHeaders["SET-COOKIE"];
				char[] delimeter = { ';' };
				// Splitting on ';' leaves a leading space on every field after the first, so only
				// a field written with no space before PHPSESSID can match below.
				string[] fields = cookie.Split(delimeter);
				for (int i = 0; i < fields.Length; i++)
				{
					if (fields[i] != null)
					{
						// Requires more than the nine characters of the name itself. Example:
						// "PHPSESSID=ab12; path=/" splits into "PHPSESSID=ab12" and " path=/", and
						// only the first is stored.
						if ((fields[i].Length > 9) && (fields[i].Substring(0, 9) == "PHPSESSID"))
						{
							// Stores the whole name=value pair as the Cookie header for every
							// later request.
							mHashSession["Cookie"] = fields[i];
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Encodes the ASCII bytes of the text in Base64; null or empty text gives an empty string, and
	/// text longer than five characters also gets two extra characters in front.
	/// </summary>
	string convertToBase64ForWeb(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return string.Empty;
		}
		string retval = text;
		byte[] byte_text = Encoding.ASCII.GetBytes(text);
		retval = System.Convert.ToBase64String(byte_text);
		// Five characters or fewer are returned as plain Base64, since text.Substring(4, 1) needs
		// at least five characters.
		if (text.Length > 5)
		{
			// Prepends the third Base64 character and the fifth source character. Example:
			// "abcdef" encodes to "YWJjZGVm"; the third character is "J" and the fifth source
			// character is "e", giving "JeYWJjZGVm".
			retval = retval.Substring(2, 1) + text.Substring(4, 1) + retval;
		}
		return retval;
	}

	/// <summary>
	/// Sends one queued request as a POST form and routes the outcome to the failure path or the
	/// message parser; it must end by clearing the in-flight flag or Update never sends another
	/// request.
	/// </summary>
	IEnumerator RequestWebCommand(PendingWebRequest pending)
	{
		WWWForm form = new WWWForm();
		// The serialized dictionary is sent as-is in the "param" field, and the same string is
		// hashed below.
		string paramText = Json.Serialize(pending.param.dict);
		int timestamp = 12345678;
		byte[] arrayByte = Encoding.UTF8.GetBytes(paramText);
		byte[] md5Result = mCryptoMD5.ComputeHash(arrayByte);
		// Replaces the initial 12345678 with a 24-bit value from three MD5 bytes. Example: bytes
		// 3, 9 and 11 equal to 0x12, 0x34 and 0x56 give 0x123456 = 1193046; the result is always
		// between 0 and 16777215.
		timestamp = (int)((md5Result[3] << 16) + (md5Result[9] << 8) + md5Result[11]);
		form.AddField("param", paramText);
		form.AddField("timestamp", timestamp);

		// Sends form.data as the POST body with mHashSession as headers, so the request carries
		// any session cookie saved earlier.
		WWW webResult = new WWW(pending.url, form.data, mHashSession);
		yield return webResult;
		// Reads the cookie before checking for errors, so a session cookie in an error reply is
		// still kept.
		findSessionCookie(webResult);
		// Transport errors go to RequestFailed with the error text; otherwise the body is parsed,
		// even when it is empty.
		if (webResult.error != null)
		{
			ProcessWebRequestFailed(webResult.error);
		}
		else
		{
			ProcessWebResult(webResult.text);
		}
		// Releases the queue only after all callbacks for this reply have returned, so a request
		// pushed from inside a callback is sent on a later frame.
		mIsPendingRequestProcessing = false;
	}

	/// <summary>
	/// Queues a request without sending it; Update sends it once every earlier request has
	/// finished.
	/// </summary>
	void pushWebRequest(string url, JsonParam param)
	{
		// In offline mode the request is dropped silently and no callback of any kind follows,
		// which is why WebRequestLogin reports success itself.
		if ((SKIP_NETWORK == true) || 
			(CustomBuild.instance.storeID == StoreID.NoNetwork))
		{
			return;
		}

		PendingWebRequest item = new PendingWebRequest();
		item.url = url;
		item.param = param;
		// Entries are appended at the tail and taken from index 0, preserving call order.
		mListPendingRequest.Add(item);
	}


	// Purchase Validation
	public void WebRequestPurchaseValidation(string market, string dataValidation, string dataExtra)
	{
		// Sends the store's validation data as given; the reply arrives as a "purchase_result"
		// message handled in ProcessWebMessage.
		string url = CustomBuild.instance.webServerAddressPrefix + "player.php";

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "purchase_validation");
		JsonAdd(param, "market", market);
		JsonAdd(param, "data_validation", dataValidation);
		JsonAdd(param, "data_extra", dataExtra);

		pushWebRequest(url, param);
	}


	// === Requests ======================================================================================
	public void WebRequestPlayerCreate(string phoneNumber, string clientUid, string nickname, string email)
	{
		// Sent as max_multitouch_count: 3 when the build's isArmCheckEnabled flag is set,
		// otherwise 2.
		int multitouchCount = 2;
		if (CustomBuild.instance.isArmCheckEnabled)
		{
			multitouchCount = 3;
		}
		string url = CustomBuild.instance.webServerAddressPrefix + "player.php";

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "player_create");
		// Phone number and email are passed through convertToBase64ForWeb, so a null or empty
		// value is sent as an empty string rather than null.
		JsonAdd(param, "php_session_cache", convertToBase64ForWeb(phoneNumber));
		JsonAdd(param, "php_session_recovery", convertToBase64ForWeb(email));
		JsonAdd(param, "client_uid", clientUid);
		JsonAdd(param, "max_multitouch_count", multitouchCount);
		JsonAdd(param, "nickname", nickname);

		pushWebRequest(url, param);
	}

	/// <summary>
	/// Requests a login with the client version, the encoded phone number, the client id and the
	/// market string; the outcome arrives through the "notify" flags.
	/// </summary>
	public void WebRequestLogin(string phoneNumber, string clientUid)
	{
		// Offline builds invoke LoginSuccess immediately and send nothing, so the login flow still
		// moves on without a server.
		if ((SKIP_NETWORK == true)||
			(CustomBuild.instance.storeID == StoreID.NoNetwork))
		{
			if (LoginSuccess != null)
			{
				LoginSuccess();
			}
			return;
		}

		string market = CustomBuild.instance.convertMarketTypeString();
		string url = CustomBuild.instance.webServerAddressPrefix + "player.php";

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "login");
		// Only the login request carries NET_VERSION.
		JsonAdd(param, "version", NET_VERSION);
		JsonAdd(param, "php_session_cache", convertToBase64ForWeb(phoneNumber));
		JsonAdd(param, "client_uid", clientUid);
		JsonAdd(param, "market", market);

		pushWebRequest(url, param);
	}

	/// <summary>
	/// The reply comes back as the nickname_result field of a "notify" message and reaches
	/// NicknameResult.
	/// </summary>
	public void WebRequestNicknameCheck(string nickname)
	{
		string url = CustomBuild.instance.webServerAddressPrefix + "player.php";

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "nickname_check");
		JsonAdd(param, "nickname", nickname);

		pushWebRequest(url, param);
	}


	/// <summary>
	/// Sends the same fields as WebRequestNicknameCheck but with req set to "nickname_retry".
	/// </summary>
	public void WebRequestNicknameRetry(string nickname)
	{
		string url = CustomBuild.instance.webServerAddressPrefix + "player.php";

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "nickname_retry");
		JsonAdd(param, "nickname", nickname);

		pushWebRequest(url, param);
	}

	// === Notice ================================================================================
	public void WebRequestNotice()
	{
		// The market string lets the server pick the notice; the text comes back in a "notice"
		// message as text_html.
		string market = CustomBuild.instance.convertMarketTypeString();

		string url = CustomBuild.instance.webServerAddressPrefix + "player.php"; 

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "notice");
		JsonAdd(param, "market", market);

		pushWebRequest(url, param);
	}


	/// <summary>
	/// The opened contents come back as a "gift_opened" message and reach OpenGift.
	/// </summary>
	public void WebRequestGiftOpen(int giftId)
	{
		string url = CustomBuild.instance.webServerAddressPrefix + "player.php";

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "gift_open");
		JsonAdd(param, "gift_id", giftId);

		pushWebRequest(url, param);
	}


	// === Rank =======================================================================================
	public void WebRequestRankAddTotal(int rankValue)
	{
		// Each RankAdd wrapper only fixes the rank type; only the challenger variant sends the
		// extra fields.
		WebRequestRankAdd((int)CustomBuild.RankType.TOTAL, rankValue, null, null);
	}
	public void WebRequestRankAddHero(int rankValue)
	{
		WebRequestRankAdd((int)CustomBuild.RankType.HERO, rankValue, null, null);
	}
	/// <summary>
	/// Sends the hero and minion IDs as text so they can be shown with the challenge rank.
	/// </summary>
	public void WebRequestRankAddChallenger(int rankValue, int heroID, int[] minionIDs)
	{
		string heroIDStr = string.Empty + heroID;
		// Joins the minion IDs with commas, the same separator used when they are split back apart
		// in the rank_display handler. Example: heroID 7 and minions {3, 5, 9} give extra1 "7" and
		// extra2 "3,5,9"; a null array makes ConvertAll throw.
		string minionIDStr = string.Join(",", System.Array.ConvertAll<int, string>(minionIDs, System.Convert.ToString)); 
		WebRequestRankAdd((int)CustomBuild.RankType.CHALLENGER, rankValue, heroIDStr, minionIDStr);
	}
	public void WebRequestRankAddStrategist(int rankValue)
	{
		WebRequestRankAdd((int)CustomBuild.RankType.STRATEGIST, rankValue, null, null);
	}
	public void WebRequestRankAddDungeon(int rankValue)
	{
		WebRequestRankAdd((int)CustomBuild.RankType.DUNGEONMASTER, rankValue, null, null);
	}
	public void WebRequestRankAddTreasure(int rankValue)
	{
		WebRequestRankAdd((int)CustomBuild.RankType.TREASUREHUNTER, rankValue, null, null);
	}

	/// <summary>
	/// Posts a rank score; a later "notify" with is_rank_add_ok above 0 triggers AddRank.
	/// </summary>
	void WebRequestRankAdd(int rankType, int rankValue, string extra1, string extra2)
	{
		string url = CustomBuild.instance.webServerAddressPrefix + "player.php";

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "rank_add");
		JsonAdd(param, "rank_type", rankType);
		JsonAdd(param, "rank_value", rankValue);
		// Both extras are sent together or not at all, so a single non-null extra is dropped.
		if ((extra1 != null) && (extra2 != null))
		{
			JsonAdd(param, "extra1", extra1);
			JsonAdd(param, "extra2", extra2);
		}

		pushWebRequest(url, param);
	}

	/// <summary>
	/// Each RankDisplay wrapper fixes the rank type; rangeStart and bundleCount are passed through
	/// unchanged for paging.
	/// </summary>
	public void WebRequestRankDisplayTotal(bool includeMe, int rangeStart, int bundleCount)
	{
		WebRequestRankDisplay((int)CustomBuild.RankType.TOTAL, includeMe, rangeStart, bundleCount);
	}
	public void WebRequestRankDisplayHero(bool includeMe, int rangeStart, int bundleCount)
	{
		WebRequestRankDisplay((int)CustomBuild.RankType.HERO, includeMe, rangeStart, bundleCount);
	}
	public void WebRequestRankDisplayChallenger(bool includeMe, int rangeStart, int bundleCount)
	{
		WebRequestRankDisplay((int)CustomBuild.RankType.CHALLENGER, includeMe, rangeStart, bundleCount);
	}
	public void WebRequestRankDisplayStrategist(bool includeMe, int rangeStart, int bundleCount)
	{
		WebRequestRankDisplay((int)CustomBuild.RankType.STRATEGIST, includeMe, rangeStart, bundleCount);
	}
	public void WebRequestRankDisplayDungeon(bool includeMe, int rangeStart, int bundleCount)
	{
		WebRequestRankDisplay((int)CustomBuild.RankType.DUNGEONMASTER, includeMe, rangeStart, bundleCount);
	}
	public void WebRequestRankDisplayTreasure(bool includeMe, int rangeStart, int bundleCount)
	{
		WebRequestRankDisplay((int)CustomBuild.RankType.TREASUREHUNTER, includeMe, rangeStart, bundleCount);
	}

	/// <summary>
	/// One row of a score-based ranking; score holds the server's rank_value.
	/// </summary>
	public class DefaultRankDisplay
	{
		public int rank;
		public string name;
		public int score;
	}

	/// <summary>
	/// One row of the challenge ranking, where rank_value is read as a time in seconds and extra1
	/// and extra2 carry the hero and minions.
	/// </summary>
	public class ChallengeRankDisplay
	{
		public int rank;
		public string name;
		public int timeSec;
		public int heroID;
		/// <summary>
		/// Stays six zeros when the server sends no minion list; a parsed list replaces the array
		/// with one of whatever length the list has.
		/// </summary>
		public int[] minionIDs = new int[6];
	}

	/// <summary>
	/// The caller's own entry from the latest reply that included it; it is appended to every later
	/// page until a request with includeMe set resets it.
	/// </summary>
	ChallengeRankDisplay myChallengeRankDisplay = null;
	DefaultRankDisplay myDefaultRankDisplay = null;


	/// <summary>
	/// Asks for one page of a ranking; the reply is a "rank_display" message dispatched by
	/// rank_type_requested.
	/// </summary>
	public void WebRequestRankDisplay(int rankType, bool includeMe, int rangeStart, int bundleCount)
	{
		// The reset happens when the request is queued, so every reply handled after this point no
		// longer appends the old own entry until a new one arrives.
		if (includeMe == true)
		{
			myChallengeRankDisplay = null;
			myDefaultRankDisplay = null;
		}
		string url = CustomBuild.instance.webServerAddressPrefix + "player.php";

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "rank_display");
		JsonAdd(param, "rank_type", rankType);
		// The server receives the flag as the integer 1 or 0 rather than a JSON boolean.
		JsonAdd(param, "include_me", (includeMe == true) ? 1 : 0);
		JsonAdd(param, "range_start", rangeStart);
		JsonAdd(param, "bundle_count", bundleCount);

		pushWebRequest(url, param);
	}


	// === Action ======================================================================================
	public void WebRequestAction(string actionType, int value1, int value2, string actionDescription)
	{
		// Records a generic game action with two integer values and a free-text description; no
		// reply is handled for it.
		string url = CustomBuild.instance.webServerAddressPrefix + "player.php";

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "action");
		JsonAdd(param, "action_type", actionType);
		JsonAdd(param, "value1", value1);
		JsonAdd(param, "value2", value2);
		JsonAdd(param, "desc", actionDescription);

		pushWebRequest(url, param);
	}


	//ACT : send fbId with nickname
	public void WebRequestAttachFacebookID(string fbID)
	{
		// Links a Facebook ID to the current account; the reply is a "recfriendfbidaccount"
		// message passed to Res_AttachFacebookID.
		string url = CustomBuild.instance.webServerAddressPrefix + "player.php";

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "friend");
		JsonAdd(param, "action_type", "add_fbid_account");
		JsonAdd(param, "facebookID", fbID);

		pushWebRequest(url, param);
	}


	//REQ : get nickname with fbId
	public void WebRequestGetNicknameFromFBid(string fbID)
	{
		string url = CustomBuild.instance.webServerAddressPrefix + "player.php";

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "friend");
		JsonAdd(param, "action_type", "get_nickfromfbid");
		JsonAdd(param, "facebookID", fbID);

		pushWebRequest(url, param);
	}


	//REQ : send friend invite
	public void WebRequestSendFriendInvite(string nickname)
	{
		// The result returns as "recfriendinviteresult" with is_sent, passed to
		// Res_FriendInviteResult.
		string url = CustomBuild.instance.webServerAddressPrefix + "player.php";

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "friend");
		JsonAdd(param, "action_type", "send_friendinvite");
		JsonAdd(param, "nickname", nickname);

		pushWebRequest(url, param);
	}


	//REQ : get friend invite list
	public void WebRequestGetFriendInvites()
	{
		string url = CustomBuild.instance.webServerAddressPrefix + "player.php";

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "friend");
		JsonAdd(param, "action_type", "get_friendinvites");

		pushWebRequest(url, param);
	}


	//REQ : response of friend invite accept
	public void WebRequestSendFriendInviteACK(string refNumber)
	{
		// refNumber is sent as a string, while the reply's requested_ref_number is read back as an
		// int for Res_FriendinvACKresult.
		string url = CustomBuild.instance.webServerAddressPrefix + "player.php";

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "friend");
		JsonAdd(param, "action_type", "send_friendinvite_ACK");
		JsonAdd(param, "referencenum", refNumber);

		pushWebRequest(url, param);
	}


	//REQ : response of friend invite refusal
	public void WebRequestSendFriendInviteNAK(string refNumber)
	{
		string url = CustomBuild.instance.webServerAddressPrefix + "player.php";

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "friend");
		JsonAdd(param, "action_type", "send_friendinvite_NAK");
		JsonAdd(param, "referencenum", refNumber);

		pushWebRequest(url, param);
	}


	//REQ : friend list
	public void WebRequestGetFriendList()
	{
		string url = CustomBuild.instance.webServerAddressPrefix + "player.php";

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "friend");
		JsonAdd(param, "action_type", "get_friendlist");

		pushWebRequest(url, param);
	}

	//REQ : send 'gift'
	public void WebRequestSendFriendGift(string nickname)
	{
		// Sends a gift to the friend with this nickname; the result returns as
		// "recfriendgiftresult".
		string url = CustomBuild.instance.webServerAddressPrefix + "player.php";

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "friend");
		JsonAdd(param, "action_type", "send_friendgift");
		JsonAdd(param, "nickname", nickname);
		// The description is fixed text for every gift; the buff request below does the same with
		// its own text.
		JsonAdd(param, "desc", "random gift");

		pushWebRequest(url, param);
	}

	//REQ : send 'buff'
	public void WebRequestSendFriendBuff(string nickname)
	{
		string url = CustomBuild.instance.webServerAddressPrefix + "player.php";

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "friend");
		JsonAdd(param, "action_type", "send_friendbuff");
		JsonAdd(param, "nickname", nickname);
		JsonAdd(param, "desc", "random buff");

		pushWebRequest(url, param);
	}

	//REQ : gift list
	public void WebRequestGetFriendGifts()
	{
		string url = CustomBuild.instance.webServerAddressPrefix + "player.php";

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "friend");
		JsonAdd(param, "action_type", "get_friendgifts");

		pushWebRequest(url, param);
	}

	//REQ : buff list
	public void WebRequestGetFriendBuffs()
	{
		string url = CustomBuild.instance.webServerAddressPrefix + "player.php";

		JsonParam param = JsonCreate();
		JsonAdd(param, "req", "friend");
		JsonAdd(param, "action_type", "get_friendbuffs");

		pushWebRequest(url, param);
	}


	// === Received messages ==========================================================================
	void ProcessWebRequestFailed(string textRaw)
	{
		// Shared by transport errors and unparsable replies; without a subscriber the failure is
		// dropped.
		if (RequestFailed != null)
		{
			RequestFailed(textRaw);
		}
	}

	/// <summary>
	/// Parses a reply body that must be a JSON array of message objects and dispatches each object
	/// in order.
	/// </summary>
	void ProcessWebResult(string textRaw)
	{
		// An empty body ends the request with no callback at all, not even RequestFailed.
		if (string.IsNullOrEmpty(textRaw))
		{
			return;
		}

		object list = Json.Deserialize(textRaw);
		// Text that MiniJSON cannot parse is reported through RequestFailed with the raw body, so
		// the handler sees what the server sent.
		if (list == null)
		{
			ProcessWebRequestFailed(textRaw);
			return;
		}
		// A top-level JSON object or scalar is ignored, and so are array elements that are not
		// objects. Example: [{"msg":"notice"},5] dispatches only the first element.
		if (list is List<object>)
		{
			List<object> dict_list = (List<object>)list;
			foreach (object dict_object in dict_list)
			{
				// Elements are handled strictly in array order, so one reply can trigger several
				// callbacks in sequence.
				if (dict_object is Dictionary<string, object>)
				{
					ProcessWebMessage((Dictionary<string, object>)dict_object);
				}
			}
		}
	}

	/// <summary>
	/// Routes one message object by its "msg" string; a missing msg or an unknown value matches no
	/// case and the message is ignored.
	/// </summary>
	void ProcessWebMessage(Dictionary<string, object> dict)
	{
		string msg = JsonGetString(dict, "msg");
		// Each case reads its fields with the JsonGet helpers, so missing fields arrive as 0 or
		// null rather than throwing.
		switch (msg)
		{
			case "notify":
				{
					// RECV : login/collection event
					int vint32 = 0;
					string vstr = null;

					// One notify may set several flags, and the callbacks then fire in the order
					// of these checks; only values above 0 count as set.
					vint32 = JsonGetInt(dict, "is_login_required");
					if ((vint32 > 0) && (LoginRequired != null))
					{
						LoginRequired();
					}

					// Checked before nickname_result, so a message with both fields still fires
					// LoginSuccess before a duplicate nickname clears it.
					vint32 = JsonGetInt(dict, "is_login_ok");
					if ((vint32 > 0) && (LoginSuccess != null))
					{
						LoginSuccess();
					}

					// Any non-empty result string is forwarded to NicknameResult unchanged.
					vstr = JsonGetString(dict, "nickname_result");
					if ((vstr != null) && (vstr.Length > 0))
					{
						// A duplicated nickname removes every LoginSuccess subscriber, so later
						// is_login_ok flags fire nothing until a handler is attached again.
						if (vstr == "found_duplicated")
						{
							LoginSuccess = null;
						}
						if (NicknameResult != null)
						{
							NicknameResult(vstr);
						}
					}

					vint32 = JsonGetInt(dict, "is_player_not_found");
					if ((vint32 > 0) && (LoginFailed != null))
					{
						LoginFailed();
					}

					vint32 = JsonGetInt(dict, "is_player_create_ok");
					if ((vint32 > 0) && (CreatePlayerSuccess != null))
					{
						CreatePlayerSuccess();
					}

					vint32 = JsonGetInt(dict, "is_rank_add_ok");
					if ((vint32 > 0) && (AddRank != null))
					{
						AddRank();
					}
				}
				break;

			case "store":
				{
					// Builds one discount entry per message; ItemDiscount is called once for each
					// "store" object in the reply.
					int itemCode = JsonGetInt(dict, "item_code");
					int pricePurchase = JsonGetInt(dict, "price_purchase");
					int priceUpgrade = JsonGetInt(dict, "price_upgrade");
					bool isOnce = (JsonGetInt(dict, "is_once") > 0);
					bool isPermanent = (JsonGetInt(dict, "is_permanent") > 0);
					if (ItemDiscount != null)
					{
						ItemDiscount(itemCode, pricePurchase, priceUpgrade, isOnce, isPermanent);
					}
				}
				break;

			case "gift_exist":
				{
					// A missing gift_id reaches ExistGift as 0.
					int giftID = JsonGetInt(dict, "gift_id");
					if (ExistGift != null)
					{
						ExistGift(giftID);
					}
				}
				break;


			case "gift_opened":
				{
					bool isGold = JsonGetInt(dict, "is_gold") > 0;
					bool isCash = JsonGetInt(dict, "is_cash") > 0;
					int itemCode = JsonGetInt(dict, "item_code");
					// May be null when the server sends no string under gift_storage; OpenGift
					// must allow that.
					string storage = JsonGetString(dict, "gift_storage");
					int amount = JsonGetInt(dict, "gift_amount");
					if (OpenGift != null)
					{
						OpenGift(isGold, isCash, itemCode, storage, amount);
					}
				}
				break;

			case "notice":
				{
					// RECV : notice
					string text = JsonGetString(dict, "text_html");
					if (Notice != null)
					{
						Notice(text);
					}
				}
				break;

			case "rank_display":
				{
					// The whole rank case is skipped, with no callback, when rank_list is missing
					// or not an array.
					List<object> list = JsonGetList(dict, "rank_list");
					// Only exactly 1 means more pages; 0, a missing field or any other number
					// gives false.
					bool hasNext = (JsonGetInt(dict, "has_more_list") == 1) ? true : false;
					if (list != null)
					{
						int rankType = JsonGetInt(dict, "rank_type_requested");

						// The rank_type_requested field echoed by the server decides which
						// callback and which row type are used.
						if (rankType == (int)CustomBuild.RankType.CHALLENGER)
						{
							// The challenge rows are built only when RankChallenge has a
							// subscriber, so with none the remembered own entry is not updated
							// either.
							if (RankChallenge != null)
							{
								List<ChallengeRankDisplay> listChallengeRank = new List<ChallengeRankDisplay>();
								foreach (object entryObject in list)
								{
									if (entryObject is Dictionary<string, object>)
									{
										Dictionary<string, object> entry = entryObject as Dictionary<string, object>;
										ChallengeRankDisplay challengeRank = new ChallengeRankDisplay();
										challengeRank.rank = JsonGetInt(entry, "num");
										challengeRank.name = JsonGetString(entry, "nickname");
										challengeRank.timeSec = JsonGetInt(entry, "rank_value");
										challengeRank.heroID = JsonGetInt(entry, "extra1");
										// extra2 must be a JSON string; a missing or empty value
										// keeps the default six zeros.
										string minionIDsStr = JsonGetString(entry, "extra2");
										if (!string.IsNullOrEmpty(minionIDsStr))
										{
											string[] minionIDsSplit = minionIDsStr.Split(new char[] { ',' });
											if (minionIDsSplit != null)
											{
												// Splits again and parses every piece with
												// int.Parse, which throws on any piece that is not
												// an integer, such as the empty piece from "3,,5".
												challengeRank.minionIDs = 
													minionIDsStr.Split(new char[] { ',' }).Select(n => int.Parse(n)).ToArray();
											}
										}
										// Only is_my_info equal to 1 marks the caller's row; it
										// replaces the remembered entry and is kept out of the
										// sorted list.
										bool isMyRank = (JsonGetInt(entry, "is_my_info") == 1);
										if (isMyRank == true)
										{
											myChallengeRankDisplay = challengeRank;
										}
										else
										{
											listChallengeRank.Add(challengeRank);
										}
									}
								}
								// Sorts by the server's num field, ascending. Example: rows
								// numbered 3, 1, 2 and an own row numbered 57 give 1, 2, 3, 57.
								listChallengeRank.Sort(
									delegate(ChallengeRankDisplay lhs, ChallengeRankDisplay rhs)
									{
										return lhs.rank.CompareTo(rhs.rank);
									}
								);
								// The remembered own row is appended after sorting even when this
								// reply did not contain it, as long as no includeMe request has
								// reset it since.
								if (myChallengeRankDisplay != null)
								{
									listChallengeRank.Add(myChallengeRankDisplay);
								}

								RankChallenge(listChallengeRank, hasNext);
							}
						}
						else
						{
							// Non-challenge rows are built whether or not a subscriber exists, and
							// the own row is remembered the same way as for challenges.
							List<DefaultRankDisplay> listDefaultRank = new List<DefaultRankDisplay>();
							foreach (object entryObject in list)
							{
								if (entryObject is Dictionary<string, object>)
								{
									Dictionary<string, object> entry = entryObject as Dictionary<string, object>;
									DefaultRankDisplay defaultRank = new DefaultRankDisplay();
									defaultRank.rank = JsonGetInt(entry, "num");
									defaultRank.name = JsonGetString(entry, "nickname");
									defaultRank.score = JsonGetInt(entry, "rank_value");
									bool isMyRank = (JsonGetInt(entry, "is_my_info") == 1);
									if (isMyRank == true)
									{
										myDefaultRankDisplay = defaultRank;
									}
									else
									{
										listDefaultRank.Add(defaultRank);
									}
								}
							}
							// Same ascending sort by num, so the own row always ends up last
							// instead of in rank order.
							listDefaultRank.Sort(
								delegate(DefaultRankDisplay lhs, DefaultRankDisplay rhs)
								{
									return lhs.rank.CompareTo(rhs.rank);
								}
							);
							// The score-based rankings share one remembered own row, so after a
							// switch of rank type without includeMe the last row can come from
							// another ranking.
							if (myDefaultRankDisplay != null)
							{
								listDefaultRank.Add(myDefaultRankDisplay);
							}

							// A rank type with no case here builds the list but invokes no
							// callback.
							switch (rankType)
							{
								case (int)CustomBuild.RankType.TOTAL:
									if (RankTotal != null)
									{
										RankTotal(listDefaultRank, hasNext);
									}
									break;

								case (int)CustomBuild.RankType.HERO:
									if (RankHero != null)
									{
										RankHero(listDefaultRank, hasNext);
									}
									break;

								case (int)CustomBuild.RankType.STRATEGIST:
									if (RankStrategist != null)
									{
										RankStrategist(listDefaultRank, hasNext);
									}
									break;

								case (int)CustomBuild.RankType.DUNGEONMASTER:
									if (RankDungeonMaster != null)
									{
										RankDungeonMaster(listDefaultRank, hasNext);
									}
									break;

								case (int)CustomBuild.RankType.TREASUREHUNTER:
									if (RankTreasureHunter != null)
									{
										RankTreasureHunter(listDefaultRank, hasNext);
									}
									break;
							}
						}
					}
				}
				break;

			case "purchase_result":
				{
					// Passes the product ID string, or null when missing, to PurchaseValidation.
					string product_purchased = JsonGetString(dict, "product_purchased");
					if (PurchaseValidation != null)
					{
						PurchaseValidation(product_purchased);
					}
				}
				break;

			case "recfriendfbidaccount":
				{
					// The integer is forwarded as-is; the handler decides what its values mean.
					int isFbidUpdated = JsonGetInt(dict, "is_fbid_updated");
					if (Res_AttachFacebookID != null)
					{
						Res_AttachFacebookID(isFbidUpdated);
					}
				}
				break;

			case "recfriendnickname":
				{
					string nickname = JsonGetString(dict, "nickname");
					string fbID = JsonGetString(dict, "fbID");
					if (Rec_NicknameOfFriend != null)
					{
						Rec_NicknameOfFriend(nickname, fbID);
					}
				}
				break;

			case "recfriendinviteresult":
				{
					int resInviteResult = JsonGetInt(dict, "is_sent");
					if (Res_FriendInviteResult != null)
					{
						Res_FriendInviteResult(resInviteResult);
					}
				}
				break;

			case "recfriendinv":
				{
					int inviterCount = JsonGetInt(dict, "total_invite_count");
					List<object> invList = JsonGetList(dict, "finv_list");
					if (invList != null)
					{
						// Rec_FriendInvite is called once per invite object, so a handler sees a
						// list as a series of single calls, and an empty list produces none.
						foreach (object refObject in invList)
						{
							if (refObject is Dictionary<string, object>)
							{
								Dictionary<string, object> eachObj = refObject as Dictionary<string, object>;
								int pendingID = JsonGetInt(eachObj, "friend_pending_id");
								string fbID = JsonGetString(eachObj, "src_facebook_id");
								string nickname = JsonGetString(eachObj, "src_nickname");
								if (Rec_FriendInvite != null)
								{
									// pendingID is the server's friend_pending_id; the ACK and NAK
									// requests send it back as their referencenum.
									Rec_FriendInvite(pendingID, fbID, nickname);
								}
							}
						}
					}
				}
				break;

			case "recfriendinvACKresult":
				{
					int requestedRefID = JsonGetInt(dict, "requested_ref_number");
					if (Res_FriendinvACKresult != null)
					{
						Res_FriendinvACKresult(requestedRefID);
					}
				}
				break;

			case "recfriendinvNAKresult":
				{
					int requestedRefID = JsonGetInt(dict, "requested_ref_number");
					if (Res_FriendinvNAKresult != null)
					{
						Res_FriendinvNAKresult(requestedRefID);
					}
				}
				break;

			case "recfriendlist":
				{
					// Each friend object produces one Rec_FriendList call with the nickname first
					// and the Facebook ID second, the reverse of the JSON key order read here.
					List<object> dictList = JsonGetList(dict, "friend_list");
					if (dictList != null)
					{
						foreach (object eachObj in dictList)
						{
							if (eachObj is Dictionary<string, object>)
							{
								Dictionary<string, object> eachList = eachObj as Dictionary<string, object>;
								string fbID = JsonGetString(eachList, "friend_facebook_id");
								string nickname = JsonGetString(eachList, "friend_nickname");
								
								if (Rec_FriendList != null)
								{
									Rec_FriendList(nickname, fbID);
								}
							}
						}
					}
				}
				break;

			case "recfriendgiftresult":
				{
					int resSentGift = JsonGetInt(dict, "is_sent");
					if (Res_SendFriendGift != null)
					{
						Res_SendFriendGift(resSentGift);
					}
				}
				break;

			case "recfriendbuffresult":
				{
					int resSentBuff = JsonGetInt(dict, "is_sent");
					if (Res_SendFriendBuff != null)
					{
						Res_SendFriendBuff(resSentBuff);
					}
				}
				break;

			case "recfriendgifts":
				{
					// Gift and buff lists follow the same pattern: one callback per object, with
					// only the nickname and Facebook ID passed on.
					List<object> dictList = JsonGetList(dict, "friendgift_list");
					if (dictList != null)
					{
						foreach (object eachObj in dictList)
						{
							if (eachObj is Dictionary<string, object>)
							{
								Dictionary<string, object> eachList = eachObj as Dictionary<string, object>;
								string fbID = JsonGetString(eachList, "friend_facebook_id");
								string nickname = JsonGetString(eachList, "friend_nickname");
								string desc = JsonGetString(eachList, "desc");

								if (Rec_FriendGifts != null)
								{
									Rec_FriendGifts(nickname, fbID);
								}
							}
						}
					}
				}
				break;

			case "recfriendbuffs":
				{
					List<object> dictList = JsonGetList(dict, "friendbuff_list");
					if (dictList != null)
					{
						foreach (object eachObj in dictList)
						{
							if (eachObj is Dictionary<string, object>)
							{
								Dictionary<string, object> eachList = eachObj as Dictionary<string, object>;
								string fbID = JsonGetString(eachList, "friend_facebook_id");
								string nickname = JsonGetString(eachList, "friend_nickname");
								string desc = JsonGetString(eachList, "desc");

								if (Rec_FriendBuffs != null)
								{
									Rec_FriendBuffs(nickname, fbID);
								}
							}
						}
					}
				}
				break;

			// Prints server text to the Unity console with a "webserver:" prefix.
			case "debug_print":
				{
					string txt = JsonGetString(dict, "text");
					print("webserver:"+txt);
				}
				break;
		}

	}


	// === Echo/Response callbacks ===============================================================
	public Callback_RequestFailed RequestFailed;

	/// <summary>
	/// Public delegate fields: assigning with = replaces every earlier subscriber, while += keeps
	/// them; every dispatch above checks for null first.
	/// </summary>
	public Callback_PurchaseValidation PurchaseValidation;

	public Callback_LoginRequired LoginRequired;
	/// <summary>
	/// Also invoked directly by WebRequestLogin in offline builds, and set to null by a
	/// duplicated-nickname result.
	/// </summary>
	public Callback_LoginSuccess LoginSuccess;
	public Callback_NicknameResult NicknameResult;
	public Callback_LoginFailed LoginFailed;
	public Callback_CreatePlayerSuccess CreatePlayerSuccess;

	public Callback_AddRank AddRank;

	public Callback_ItemDiscount ItemDiscount;
	public Callback_ExistGift ExistGift;
	public Callback_OpenGift OpenGift;

	public Callback_Notice Notice;

	/// <summary>
	/// Rank callbacks get a list built fresh for each reply, so handlers may keep or change it.
	/// </summary>
	public Callback_RankTotal RankTotal;
	public Callback_RankHero RankHero;
	public Callback_RankChallenge RankChallenge;
	public Callback_RankStrategist RankStrategist;
	public Callback_RankDungeonMaster RankDungeonMaster;
	public Callback_RankTreasureHunter RankTreasureHunter;

	/// <summary>
	/// Friend-related callbacks are filled from the "recfriend..." messages in ProcessWebMessage.
	/// </summary>
	public Callback_Res_AttachFacebookID Res_AttachFacebookID;
	public Callback_Rec_NicknameOfFriend Rec_NicknameOfFriend;
	public Callback_Res_FriendInviteResult Res_FriendInviteResult;
	public Callback_Rec_FriendInvite Rec_FriendInvite;
	public Callback_Res_FriendinvACKresult Res_FriendinvACKresult;
	public Callback_Res_FriendinvNAKresult Res_FriendinvNAKresult;
	public Callback_RecFriendList Rec_FriendList;
	public Callback_ResSendFriendGift Res_SendFriendGift;
	public Callback_ResSendFriendBuff Res_SendFriendBuff;
	public Callback_RecFriendGifts Rec_FriendGifts;
	public Callback_RecFriendBuffs Rec_FriendBuffs;
	// ==========================================================================================

	void InputForTestEvents()
	{
		// Each function key feeds fixed sample friends into the friend callbacks, exercising the
		// handlers without a server; F5 to F7 only log.
		if (Input.GetKeyDown(KeyCode.F1))
		{
			Debug.Log("ClNetwork Input Test - F1");
			FriendData fdata = new FriendData("1111", "test1", FriendsType.Facebook);
			Rec_FriendList("John", "1111");
			FriendData fdata2 = new FriendData("2222", "test2", FriendsType.Facebook);
			Rec_FriendList("Mike", "2222");
		}
		if (Input.GetKeyDown(KeyCode.F2))
		{
			Debug.Log("ClNetwork Input Test - F2");
			Rec_FriendInvite(1, "1111", "John");   // in     : PendingID(int), FacebookID(string), Nickname(string)
			Rec_FriendInvite(2, "2222", "Mike");   // in     : PendingID(int), FacebookID(string), Nickname(string)
		}
		if (Input.GetKeyDown(KeyCode.F3))
		{
			Debug.Log("ClNetwork Input Test - F3");
			Rec_FriendGifts("John", "1111");
			Rec_FriendGifts("Mike", "2222");
		}
		if (Input.GetKeyDown(KeyCode.F4))
		{
			Debug.Log("ClNetwork Input Test - F4");
			Rec_FriendBuffs("John", "1111");
			Rec_FriendBuffs("Mike", "2222");
		}
		if (Input.GetKeyDown(KeyCode.F5))
		{
			Debug.Log("ClNetwork Input Test - F5");

		}
		if (Input.GetKeyDown(KeyCode.F6))
		{
			Debug.Log("ClNetwork Input Test - F6");

		}
		if (Input.GetKeyDown(KeyCode.F7))
		{
			Debug.Log("ClNetwork Input Test - F7");

		}
	}
}
