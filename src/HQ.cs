/*
 * Keeps the game's persistent player state in one singleton that survives scene loads, and moves
 * it to and from PlayerPrefs. Load reads buffs, profile fields, premium currency, network prefs,
 * the collection, quick-match, campaign and raid data, gifts, rankings, achievements and friend
 * counters, then runs HackCheck. Save writes most of this back and flushes PlayerPrefs. Other
 * methods build the starting quick-match and campaign rosters, move campaign rewards into the
 * collection and quick-match data, resolve the mission scene and enemy placement from the game
 * mode, queue and pay out gifts, and notify listeners through a static event table. Awake must run
 * first: a copy created in a later scene destroys itself and only routes the menu to the page for
 * the current mode.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class HQ : MonoBehaviour
{
	#region PlayerPrefs keys
	/// <summary>
	/// PlayerPrefs key names. Load falls back to its defaults whenever a key is missing, so
	/// renaming any of these makes values saved under the old name unreadable.
	/// </summary>
	private const string CEC_ACCEPT_TERMS = "CEC accept terms";
	private const string CEC_NICKNAME = "CEC nickname";
	private const string CEC_CEL = "CEC CEL";
	private const string CEC_VOLUME = "CEC volume";
	private const string CEC_LANGUAGE = "CEC language";
	private const string CEC_GRAPHIC = "CEC graphic";
	private const string CEC_GIFT_COUNT = "CEC gift count";
	private const string CEC_UNLOCK_ANCIENT_DOLL = "CEC unlock ancient doll";
	
	private const string CEC_EMAIL = "CEC email";
	private const string CEC_PHONENUM = "CEC phonenum";
	private const string CEC_UNIQUEID = "CEC uniqueID";
	private const string CEC_FRIEND = "CEC FRIEND";
	/// <summary>
	/// Used as a prefix: Savebuff and Loadbuff append the slot index and a field suffix, so slot
	/// 3's year is stored under "CEC BUFF3_year".
	/// </summary>
	private const string CEC_BUFF = "CEC BUFF";
	#endregion
	
	public const int MaxPlayerSlot = 6;
	
	[SerializeField]		public bool use_facebook = false;
	
	#region Trial ver
	[SerializeField]		public bool Trial_ver = false;
	[SerializeField]		public int Trial_year = 0;
	[SerializeField]		public int Trial_month = 0;
	[SerializeField]		public int Trial_day = 0;
	[SerializeField]		public int Trial_howmanyday = 0;
	#endregion
	
	private int _screenWidth;
	private int _screenHeight;
	
	public string _linkAddressGooglePlay;
	public string _linkAddressTStore = "http://m.tstore.co.kr/userpoc/mp.jsp?pid=YOUR_TSTORE_PID";
	public string _linkAddressOllehMarket;
	public string _linkAddressLGUPlus;
	public int _linkClickRewardCell = 300;
	
	[SerializeField]		public bool issetting_firstgraphic = false;
	
	/// <summary>
	/// Chooses which PlayerData the playerData property returns, which scene and enemy placement
	/// the mission properties resolve, and which page Awake opens when a copy appears in a later
	/// scene.
	/// </summary>
	[SerializeField] private GameMode _gameMode = GameMode.Main;
	public UIDatabase _database;
	[SerializeField] private UIMissionDatabase _missionDatabase;
	[SerializeField] private UIChallengeDatabase _challengeDatabase;
	[SerializeField]		private CelBgSoundDB _celBgSoundDB = null;
	private bool _acceptTerms;
	private string _nickname = string.Empty;
	private string _email = string.Empty;
	private string _phoneNum = string.Empty;
	private string _uniqueID = string.Empty;
	
	public bool _acceptFacebook;
	
	private string _netGuid;
	private bool _netInfoCreatedByServer;
	
	public PlayerData _collectionPlayerData = new PlayerData("Collection");
	
	/// <summary>
	/// Premium currency balance. It is public, but writes that skip the CEL property leave
	/// _CELControlVerify unchanged, and HackCheck zeroes the balance when the two no longer match.
	/// </summary>
	public int _CEL;
	
	/// <summary>
	/// Random offset chosen on the first Load and persisted by SaveDefault. _CELControlVerify must
	/// equal _CEL plus this key; with a key of 500000 and 300 CEL it must be 500300.
	/// </summary>
	private int _CELControlKey;
	
	private int _CELControlVerify;

	public int _unlockAncientDoll;

	private PlayerPlacement _raidPlacement;

	public MidPlayData midPlayData;

	public string language = "Korean";

	public Dictionary<string, FriendData> _friendDatas = new Dictionary<string, FriendData>();
	
	

	/// <summary>
	/// Friend buff and chest counters. Each defaults to 5 here and in LoadFriend when no saved
	/// value exists, and SaveFriend persists them.
	/// </summary>
	public int Sbuffcount = 5;
	public int Rbuffcount = 5;
	
	public int Schestcount = 5;
	public int Rchestcount = 5;
	
	public bool firstcheck = false;
	
	/// <summary>
	/// Today's date with the time set to midnight. Update rebuilds it every frame, so it changes to
	/// the new date on the first frame after midnight.
	/// </summary>
	public DateTime currentTime = new DateTime(System.DateTime.Now.Year,System.DateTime.Now.Month, System.DateTime.Now.Day );
	/// <summary>
	/// DateTime.MinValue until LoadFriend replaces it with the date SaveFriend last stored, or
	/// 1/1/1 if none was stored.
	/// </summary>
	public DateTime lastTime = new DateTime();
	

	
	/// <summary>
	/// Length caps enforced by the nickname and email setters, which truncate longer values instead
	/// of rejecting them.
	/// </summary>
	private int maxNicknameLength = 16;
	private int maxEmailLength = 32;
	/// <summary>
	/// Upper bound for every buff loop. It matches the length of buffdata, so those loops index the
	/// array directly.
	/// </summary>
	private int maxbuffcount = 10;
	
	/// <summary>
	/// Saved quality choice. Awake maps 0 to QualityLevel.Fastest and 1 to QualityLevel.Fast; any
	/// other value leaves the current quality level unchanged.
	/// </summary>
	public float graphic = 1.0f;
	public bool useTestCellAdd;
	public bool firstHackDebugTest = false;
	
	/// <summary>
	/// Buff slots. A slot whose _year is 0 counts as empty. Loadbuff, run from Load, fills every
	/// slot before the other buff methods read them.
	/// </summary>
	public BuffData[] buffdata = new BuffData[10];
	
	/// <summary>
	/// Clears expired buffs first, then returns the index of the first empty slot. Returns -1 when
	/// all ten slots hold active buffs.
	/// </summary>
	public int ableslot_buffdata(){
		Resortbuff();
		
		for(int i = 0;i<maxbuffcount;i++){
			
			if(buffdata[i]._year == 0)
				return i;

		}
		
		return -1;
	}
	
	
	/// <summary>
	/// Counts active buffs after expired ones have been cleared, so a buff that ran out since the
	/// last check is not counted.
	/// </summary>
	public int Countbuff(){
		Resortbuff();
		
		int count = 0;
		
		for(int i = 0;i<maxbuffcount;i++){
			
			if(buffdata[i]._year != 0)
				count ++;
		}
		
		
		return count;
	}
	
	/// <summary>
	/// Clears each entry whose _isleftBuffData reports false, leaving it in its slot. The slots are
	/// not reordered, so free slots can sit between used ones.
	/// </summary>
	public void Resortbuff(){
		
		for(int i = 0;i<maxbuffcount;i++){
			
			if(buffdata[i]._isleftBuffData() == false)
			{
				buffdata[i].Clear();
			}
		}

	}
	
	
	/// <summary>
	/// Writes five ints per slot for all ten slots. Cleared slots write zeros, so they load back as
	/// empty.
	/// </summary>
	public void Savebuff(){
		for(int i = 0;i<maxbuffcount;i++){
			
			PlayerPrefs.SetInt(CEC_BUFF+i+"_year", buffdata[i]._year);
			PlayerPrefs.SetInt(CEC_BUFF+i+"_month", buffdata[i]._month);
			PlayerPrefs.SetInt(CEC_BUFF+i+"_day", buffdata[i]._day);
			PlayerPrefs.SetInt(CEC_BUFF+i+"_hour", buffdata[i]._hour);
			PlayerPrefs.SetInt(CEC_BUFF+i+"_min", buffdata[i]._min);
		}
	}
	
	/// <summary>
	/// Missing keys read as 0, so a fresh install gets ten empty BuffData slots. Each slot is
	/// replaced with a new object, and expired buffs are then cleared.
	/// </summary>
	public void Loadbuff(){
		for(int i = 0;i<maxbuffcount;i++){
			int year = 0;
			int month= 0;
			int day = 0;
			int hour = 0;
			int min = 0;
			
			year = PlayerPrefs.GetInt(CEC_BUFF+i+"_year", 0);
			month = PlayerPrefs.GetInt(CEC_BUFF+i+"_month", 0);
			day = PlayerPrefs.GetInt(CEC_BUFF+i+"_day", 0);
			hour = PlayerPrefs.GetInt(CEC_BUFF+i+"_hour", 0);
			min = PlayerPrefs.GetInt(CEC_BUFF+i+"_min", 0);
			
			BuffData _buffdata = new BuffData(year,month,day,hour,min);
			buffdata[i] = _buffdata;
		}
		
		Resortbuff();
	}
	
	
	/// <summary>
	/// Stores CustomBuild.instance._isfacebook as 1 or 0 under its own key. Save does not call
	/// this, so the flag persists only when this method is called directly.
	/// </summary>
	public  void SaveFacebookCan(){
		PlayerPrefs.SetInt("CEC_ACCEPT_FACEBOOK", CustomBuild.instance._isfacebook ? 1 : 0);
	}
	public  void LoadFacebookCan(){
		CustomBuild.instance._isfacebook = PlayerPrefs.GetInt("CEC_ACCEPT_FACEBOOK",0) == 1;
	}
	
	
	
	/// <summary>
	/// Set by the first HQ to run Awake. It is null before that, and the static event methods do
	/// nothing while it is null.
	/// </summary>
	private static HQ _instance = null;
	public static HQ instance {
		get {
			return _instance;
		}
		
	}
	
	private	void	Awake ()
	{

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// Applied on every Awake, including in a copy about to be destroyed, and read straight
		// from PlayerPrefs because graphic is only loaded below.
		if (PlayerPrefs.GetFloat(CEC_GRAPHIC, graphic) == 0f)
		{
			QualitySettings.currentLevel = QualityLevel.Fastest;
		}
		else if (PlayerPrefs.GetFloat(CEC_GRAPHIC, graphic) == 1f)
		{
			QualitySettings.currentLevel = QualityLevel.Fast;
		}
		
		if (_instance == null)
		{
			// The first instance survives scene loads. Any HQ placed in a later scene runs the
			// _instance != this branch below instead.
			DontDestroyOnLoad(gameObject);
			_instance = this;
			
			graphic = PlayerPrefs.GetFloat(CEC_GRAPHIC, graphic);
			
			// Adds the component by name so that CustomBuild.instance can be read a few lines
			// below, for the store check.
			if (CustomBuild.instance == null)
				gameObject.AddComponent("CustomBuild");
			
			
			// Screen size is sampled after three seconds, so screenWidth and screenHeight return 0
			// until SetScreenSize has run.
			Invoke("SetScreenSize", 3);
			
			int cash = CEL;
			// Saving straight after loading persists values generated during the first Load, such
			// as the random CEL key and a new net GUID, so they stay the same on the next launch.
			Load();
			Save();
			
			if (CustomBuild.instance.storeID != StoreID.GooglePlayKR && CustomBuild.instance.storeID != StoreID.GooglePlayGlobal) {
				StartCoroutine(InitIAP());
			}
			
			
		}

		// Runs for a copy in a newly loaded scene. That copy is destroyed, and the surviving
		// instance is used to reopen the correct menu page.
		if(_instance != this)
		{
			Destroy(gameObject);

			// Clears the surviving instance's mid-play state whenever the menu scene is
			// re-entered.
			instance.midPlayData = null;
			
			GameObject eMenu_main = GameObject.Find("_UI Main Menu");
			UIMain um = eMenu_main.GetComponent<UIMain>();


			GameObject go = GameObject.Find("_UI Menues");
			UIPageRoot pageRoot = Utilities.FindComponent<UIPageRoot>(go.transform, "Main Pages");
			pageRoot.Init();

			if (instance.gameMode == GameMode.Campaign)
			{
				// -2 marks a finished campaign. It is reset to -1 and persisted, the ending page
				// is shown, and the mode switches to Collection. The method returns before the
				// normal page routing below.
				if(instance._lastCampaignMission == -2)
				{
					instance._lastCampaignMission = -1;
					PlayerPrefs.SetInt("campaign current mission", instance._lastCampaignMission);
					UIPageEnding ending = pageRoot.FindPage("Campaign Ending") as UIPageEnding;
					ending.Show(UIPageRoot.ActivateOption.ShowOnly);
					instance.gameMode = GameMode.Collection;
					return;
				}

				// Campaign and Collection modes both return to the HQ page; any mode not listed
				// here gets the dummy main page.
				pageRoot.ShowPage("HQ", UIPageRoot.ActivateOption.ShowPopup);
			}
			else if (instance.gameMode == GameMode.Challenge)
			{
				pageRoot.ShowPage("Challenge", UIPageRoot.ActivateOption.ShowPopup);
			}
			else if (instance.gameMode == GameMode.PvP)
			{
				pageRoot.ShowPage("QuickMatch", UIPageRoot.ActivateOption.ShowPopup);
			}
			else if (instance.gameMode == GameMode.Raid)
			{
				pageRoot.ShowPage("Raid - Default", UIPageRoot.ActivateOption.ShowPopup);
			}
			else if (instance.gameMode == GameMode.Collection)
			{
				pageRoot.ShowPage("HQ", UIPageRoot.ActivateOption.ShowPopup);
			}
			else
			{
				pageRoot.ShowPage("Main Dummy", UIPageRoot.ActivateOption.ShowPopup);
			}
		}
	}
	
	
	private	void	Update ()
	{
		
		
		// Time-of-day is dropped, so currentTime only changes when the date does.
		currentTime = new DateTime(System.DateTime.Now.Year,System.DateTime.Now.Month, System.DateTime.Now.Day );
		
		if ( Input.GetKeyDown(KeyCode.Escape) )
		{
			// Back/Escape goes to the billing plugin's exit UI for this one store ID. Otherwise it
			// sends QuitConfirm to _quitListener, if one is set, without requiring a receiver.
			if (CustomBuild.instance.storeID == StoreID.TStoreLight) {
				CmBillingAndroid.Instance.ExitWithUI();
			}
			else if (_quitListener != null)
				_quitListener.SendMessage("QuitConfirm", SendMessageOptions.DontRequireReceiver);
		}
		
		// F12 runs Reset, which wipes saved progress and rewrites it with default values.
		if( Input.GetKeyDown(KeyCode.F12) ) Reset();
	}
	
	public void Quit()
	{
		Application.Quit();
	}
	
	private IEnumerator InitIAP()
	{
		yield return null;
		
	}
	
	public int screenWidth {
		get { return _screenWidth; }
	}
	
	public int screenHeight {
		get { return _screenHeight; }
	}
	
	public UIDatabase database {
		get { return _database; }
	}
	
	public UIMissionDatabase missionDatabase {
		get { return _missionDatabase; }
	}

	public UIChallengeDatabase challengeDatabase {
		get { return _challengeDatabase; }
	}

	public CelBgSoundDB celBgSoundDB {
		get { return _celBgSoundDB; }	
	}

	public GameMode gameMode {
		get { return _gameMode; }
		set { _gameMode = value; }
	}

	public bool acceptTerms {
		get { return _acceptTerms; }
		set { _acceptTerms = value; }
	}

	[SerializeField] public int _complatedCampaignCount = 0;

	[SerializeField] public bool _shop_islock = true;
	[SerializeField] public int _lastCampaignMission = -1;

	public PlayerData _campaignPlayerData = new PlayerData("Campaign");

	private List<HeroID> _campaignHeroList = new List<HeroID>();
	private List<ClanID> _campaignClanList = new List<ClanID>();
	

	/// <summary>
	/// Mirrors SaveCampaignData. Missing compensation IDs read as 0 and are cast to the enums, and
	/// the hero and clan lists are rebuilt from a stored count plus one indexed key per entry.
	/// </summary>
	public void LoadCampaignData()
	{
		_complatedCampaignCount = PlayerPrefs.GetInt("completed campaign count", 0);
		_lastCampaignMission = PlayerPrefs.GetInt("campaign current mission", -1);
		campaignCompensationClanID = (ClanID) PlayerPrefs.GetInt("campaign compensation clan ID");
		campaignCompensationHeroID = (HeroID) PlayerPrefs.GetInt("campaign compensation hero ID");
		campaignCompensationStrategyID = (StrategyID)PlayerPrefs.GetInt("campaign compensation strategy ID");

		_campaignHeroList.Clear();
		int campaignHeroCount = PlayerPrefs.GetInt("clan war hero count", 0);
		for (int i = 0; i < campaignHeroCount; i++)
		{
			_campaignHeroList.Add((HeroID) PlayerPrefs.GetInt("clan war - hero " + i));
		}

		_campaignClanList.Clear();
		int campaignClanCount = PlayerPrefs.GetInt("clan war clan count", 0);
		for (int i = 0; i < campaignClanCount; i++)
		{
			_campaignClanList.Add((ClanID)PlayerPrefs.GetInt("clan war - clan " + i));
		}

		_campaignPlayerData.Load();
	}
	
	
	public string GetPhoneNumber()
	{
		return DzPhoneNumber.phoneNumber;
	}

	public void Login()
	{
		// Sends the phone number from DzPhoneNumber together with the stored net GUID, so
		// SaveNetPrefs must have created a GUID first.
		ClNetwork.Instance().WebRequestLogin(GetPhoneNumber(), _netGuid);
	}

	/// <summary>
	/// Order matters here. _CEL is read before the key and verify values so their defaults match on
	/// first run, and HackCheck runs last so it sees every loaded gold value.
	/// </summary>
	public void Load()
	{
		Loadbuff();
		LoadFacebookCan();
		issetting_firstgraphic = (PlayerPrefs.GetInt("CEC graphicfirst_foriphone", 0) == 1);
		
		_acceptTerms = (PlayerPrefs.GetInt(CEC_ACCEPT_TERMS, 0) == 1);
		
		_acceptFacebook = (PlayerPrefs.GetInt("FacebookPageLike", 0) == 1);
		
		_nickname = PlayerPrefs.GetString(CEC_NICKNAME, string.Empty);
		
		_email = PlayerPrefs.GetString(CEC_EMAIL, string.Empty);
		_phoneNum = PlayerPrefs.GetString(CEC_PHONENUM, string.Empty);
		_uniqueID = PlayerPrefs.GetString(CEC_UNIQUEID, string.Empty);
		_CEL = PlayerPrefs.GetInt(CEC_CEL, _CEL);
		
		// On first run the key is a random int from 478574 up to 129038402 (exclusive). Save then
		// stores it, and every later Load reads the stored value.
		_CELControlKey = PlayerPrefs.GetInt("CEC CELKey", UnityEngine.Random.Range(478574,129038402));
		_CELControlVerify = PlayerPrefs.GetInt("CEC CELVerify", _CELControlKey+_CEL);
		
		volume = PlayerPrefs.GetFloat(CEC_VOLUME, 1.0f);
		language = PlayerPrefs.GetString(CEC_LANGUAGE, language);
		// Pushes the loaded language into Localization right away, so text drawn later uses it.
		Localization.instance.currentLanguage = language;
		
		graphic = PlayerPrefs.GetFloat(CEC_GRAPHIC, graphic);
		
		LoadNetPrefs();
		
		_collectionPlayerData.Load();

		_quickMatchPlayerData.Load();
		_unlockAncientDoll = PlayerPrefs.GetInt(CEC_UNLOCK_ANCIENT_DOLL, 0);

		// The raid placement is built from the collection data loaded just above and is recreated
		// on every Load.
		_raidPlacement = new PlayerPlacement("Raid", _collectionPlayerData);
		_raidPlacement.Load();

		LoadCampaignData();
		_challengeInfo.Load();

		_giftList.Clear();
		// Gifts are read back as a stored count followed by one GiftData per index, matching
		// SaveGift.
		int giftCount = PlayerPrefs.GetInt(CEC_GIFT_COUNT, 0);
		for (int i = 0; i < giftCount; i++)
		{
			GiftData giftData = new GiftData();
			giftData.Load(i);
			_giftList.Add(giftData);
		}

		_rankingInfo.Load();

		_achievementInfos.Clear();
		// The number of achievements comes from the enum, not from a stored count. Entries with no
		// saved keys load as not cleared with subData 0.
		int achievementCount = Enum.GetValues(typeof(AchievementInfo.Type)).Length;
		for (int i = 0; i < achievementCount; i++)
		{
			AchievementInfo info = new AchievementInfo();
			info.isClear = !(PlayerPrefs.GetInt("CEC Achievement " + i + " isClear", 0) == 0);
			info.subData = PlayerPrefs.GetInt("CEC Achievement " + i + " subData", 0);

			_achievementInfos.Add(info);
		}

		LoadFriend();
		HackCheck();
	}
	
	public void LoadFriend()
	{
		// With nothing stored, every part defaults to 1, giving 1/1/1 as the last friend date.
		lastTime = new DateTime(PlayerPrefs.GetInt("CEC FRIENDLast_Year", 1),PlayerPrefs.GetInt("CEC FRIENDLast_Month", 1),PlayerPrefs.GetInt("CEC FRIENDLast_Day", 1));
		
		Sbuffcount = PlayerPrefs.GetInt("CEC FRIENDSbuff", 5);
		Rbuffcount = PlayerPrefs.GetInt("CEC FRIENDRbuff", 5);
		
		Schestcount = PlayerPrefs.GetInt("CEC FRIENDSchest", 5);
		Rchestcount = PlayerPrefs.GetInt("CEC FRIENDRchest", 5);
	}
	
	private	void	LoadNetPrefs()
	{
		// The current value is the fallback. On first run it stays empty, and SaveNetPrefs then
		// generates one.
		netGuid = PlayerPrefs.GetString("net guid", netGuid);
		
		netInfoCreatedByServer = PlayerPrefs.GetInt("net info created by server", 0) > 0 ? true : false;
	}

	public void SaveGift()
	{
		// Writes the count first. Load reads only that many entries, so leftover keys from an
		// earlier, longer list are ignored.
		PlayerPrefs.SetInt(CEC_GIFT_COUNT, _giftList.Count);
		for (int i = 0; i < _giftList.Count; i++)
		{
			_giftList[i].Save(i);
		}
	}

	
	/// <summary>
	/// Writes each subsystem and then PlayerPrefs.Save flushes everything to disk. Friend counters
	/// and the social flag are not written here; SaveFriend and SaveFacebookCan handle them.
	/// </summary>
	public void	Save()
	{
		Savebuff();
		SaveDefault();
		SaveNetPrefs();
		
		_collectionPlayerData.Save();
		_quickMatchPlayerData.Save();
		PlayerPrefs.SetInt(CEC_UNLOCK_ANCIENT_DOLL, _unlockAncientDoll);
		SaveCampaignData();
		_challengeInfo.Save();
		_raidPlacement.Save();
		SaveGift();
		_rankingInfo.Save();
		for (int i = 0; i < _achievementInfos.Count; i++)
		{
			PlayerPrefs.SetInt("CEC Achievement " + i + " isClear", _achievementInfos[i].isClear ? 1 : 0);
			PlayerPrefs.SetInt("CEC Achievement " + i + " subData", _achievementInfos[i].subData);
		}
		
		PlayerPrefs.Save();
	}
	
	public	void	SaveDefault ()
	{
		PlayerPrefs.SetInt("FacebookPageLike", _acceptFacebook ? 1 : 0);
		PlayerPrefs.SetInt(CEC_ACCEPT_TERMS, _acceptTerms ? 1 : 0);
		PlayerPrefs.SetInt("CEC graphicfirst_foriphone", issetting_firstgraphic ? 1 : 0);
		PlayerPrefs.SetString(CEC_NICKNAME, _nickname);
		
		PlayerPrefs.SetString(CEC_EMAIL, _email);
		PlayerPrefs.SetString(CEC_PHONENUM, _phoneNum);
		PlayerPrefs.SetString(CEC_UNIQUEID, _uniqueID);
		PlayerPrefs.SetInt(CEC_CEL, _CEL);
		PlayerPrefs.SetFloat(CEC_VOLUME, volume);
		
		PlayerPrefs.SetString(CEC_LANGUAGE, language);
		PlayerPrefs.SetFloat(CEC_GRAPHIC, graphic);
				
		// The key and verify value are always written together, so the next Load and HackCheck see
		// a matching pair.
		PlayerPrefs.SetInt("CEC CELKey", _CELControlKey);
		PlayerPrefs.SetInt("CEC CELVerify", _CELControlVerify);
	}
	
	public void SaveFriend()
	{
		// Stores today's date, not lastTime, so the next LoadFriend sees the day this was called.
		PlayerPrefs.SetInt("CEC FRIENDLast_Year",System.DateTime.Now.Year);
		PlayerPrefs.SetInt("CEC FRIENDLast_Month",System.DateTime.Now.Month);
		PlayerPrefs.SetInt("CEC FRIENDLast_Day",System.DateTime.Now.Day);
		
		PlayerPrefs.SetInt("CEC FRIENDSbuff",Sbuffcount);
		PlayerPrefs.SetInt("CEC FRIENDRbuff",Rbuffcount);
		
		PlayerPrefs.SetInt("CEC FRIENDSchest",Schestcount);
		PlayerPrefs.SetInt("CEC FRIENDRchest",Rchestcount);
	}
	
	public void SaveNetPrefs()
	{
		// A GUID is created only once. With the hyphens removed it is 32 hex characters, and it is
		// written right away.
		if (string.IsNullOrEmpty(netGuid) == true) {
			string guid = System.Guid.NewGuid().ToString();
			netGuid = guid.Replace("-", string.Empty);
			PlayerPrefs.SetString("net guid", netGuid);
		}
		
		PlayerPrefs.SetInt("net info created by server", netInfoCreatedByServer ? 1 : 0);
	}
	
	public string nickname {
		get { return _nickname;  }
		// A 20-character nickname keeps its first 16 characters; one of 16 or fewer is kept
		// unchanged.
		set { 
			if(value.Length > maxNicknameLength)
				_nickname = value.Substring(0,maxNicknameLength); 
			else
				_nickname = value; 
		}
	}
	
	public string email {
		get { return _email; }
		set { 
			if(value.Length > maxEmailLength)
				_email = value.Substring(0, maxEmailLength); 
			else
				_email = value; 
		}
	}
	
	
	public string phoneNum {
		get { return _phoneNum; }
		set { _phoneNum = value; }
	}
	
	public string uniqueID {
		get { return _uniqueID; }
		set { _uniqueID = value; }
	}
	
	public int CEL {
		get { return _CEL; }
		set {
			// Negative totals clamp to 0 (setting -50 stores 0), and the verify value is
			// recomputed so HackCheck keeps passing.
			_CEL = Mathf.Max(0, value);
			_CELControlVerify = _CEL+_CELControlKey;
		}
	}

	public string	netGuid {
		get { return _netGuid; }
		set { _netGuid = value; }
	}
	
	public bool	netInfoCreatedByServer {
		get { return _netInfoCreatedByServer; }
		set { _netInfoCreatedByServer = value; }
	}
	
	public float	volume {
		// Volume lives in SoundManager; HQ only relays it and persists it in SaveDefault.
		get { return SoundManager.Instance().volumeBGM; }
		set { SoundManager.Instance().volumeBGM = value; }
	}
	
	public int complatedCampaignCount {
		get { 
			return _complatedCampaignCount; 
		}
	}
	
	public int lastCampaignMission {
		get { return _lastCampaignMission; }
		set
		{
			// Range is -2 through the number of missions. -2 is the finished-campaign marker that
			// Awake turns into the ending page.
			_lastCampaignMission = Mathf.Clamp(value, -2, _missionDatabase.missionInfos.Length);
		}
	}

	public PlayerData collectionPlayerData {
		get { return _collectionPlayerData; }
	}

	public void SaveCampaignData()
	{
		PlayerPrefs.SetInt("completed campaign count", _complatedCampaignCount);
		PlayerPrefs.SetInt("campaign current mission", _lastCampaignMission);
		PlayerPrefs.SetInt("campaign compensation clan ID", (int)campaignCompensationClanID);
		PlayerPrefs.SetInt("campaign compensation hero ID", (int)campaignCompensationHeroID);
		PlayerPrefs.SetInt("campaign compensation strategy ID", (int)campaignCompensationStrategyID);

		PlayerPrefs.SetInt("clan war hero count", _campaignHeroList.Count);
		for (int i = 0; i < _campaignHeroList.Count; i++)
		{
			PlayerPrefs.SetInt("clan war - hero " + i, (int)_campaignHeroList[i]);
		}

		PlayerPrefs.SetInt("clan war clan count", _campaignClanList.Count);
		for (int i = 0; i < _campaignClanList.Count; i++)
		{
			PlayerPrefs.SetInt("clan war - clan " + i, (int)_campaignClanList[i]);
		}

		_campaignPlayerData.Save();
	}

	/// <summary>
	/// Wipes the quick-match, collection, campaign, challenge and achievement progress and the
	/// ancient-doll unlock. CEL, buffs, gifts and profile fields are left alone. The achievement
	/// loop indexes _achievementInfos, so Load must have filled it with one entry per enum value.
	/// </summary>
	public void Reset()
	{
		_quickMatchPlayerData.Reset();
		_quickMatchPlayerData = new PlayerData("QuickMatch");

		_collectionPlayerData.Reset();
		_collectionPlayerData = new PlayerData("Collection");
		PlayerPrefs.DeleteKey("completed campaign count");
		PlayerPrefs.DeleteKey("campaign current mission");
		PlayerPrefs.DeleteKey("campaign compensation clan ID");
		PlayerPrefs.DeleteKey("campaign compensation hero ID");
		PlayerPrefs.DeleteKey("campaign compensation strategy ID");
		PlayerPrefs.DeleteKey(CEC_UNLOCK_ANCIENT_DOLL);

		_complatedCampaignCount = 0;
		_lastCampaignMission = -1;

		_unlockAncientDoll = 0;
		
		_campaignPlayerData.Reset();
		_campaignPlayerData = new PlayerData("Campaign");

		_challengeInfo.Reset();
		_challengeInfo = new ChallengeInfo();

		int achievementCount = Enum.GetValues(typeof(AchievementInfo.Type)).Length;
		for (int i = 0; i < achievementCount; i++)
		{
			_achievementInfos[i].isClear = false;
			_achievementInfos[i].subData = 0;
			PlayerPrefs.DeleteKey("CEC Achievement " + i + " isClear");
			PlayerPrefs.DeleteKey("CEC Achievement " + i + " subData");
		}

		// Saving rewrites the deleted keys with the fresh default values.
		Save();
	}

	
	public PlayerData campaignPlayerData {
		get { return _campaignPlayerData; }
	}
	
	/// <summary>
	/// Campaign mode uses the campaign data; every other mode, PvP included, uses the collection
	/// data.
	/// </summary>
	public PlayerData playerData {
		get { 
			if(gameMode == GameMode.Campaign)
				return _campaignPlayerData;
			else if (gameMode == GameMode.PvP)
				return _collectionPlayerData;
			else
				return _collectionPlayerData;
		}
	}
	
	public int unlockAncientDoll {
		get { return _unlockAncientDoll; }
		set { _unlockAncientDoll = value; }
	}

	public PlayerPlacement raidPlayerPlacement {
		get { return _raidPlacement; }
	}
	
	public PlayerData _quickMatchPlayerData = new PlayerData("QuickMatch");
	
	private List<HeroID> _quickMatchHeroList = new List<HeroID>();
	private List<ClanID> _quickMatchClanList = new List<ClanID>();
	
	private ChallengeInfo _challengeInfo = new ChallengeInfo();

	[SerializeField] private int _maxChallengeSpell = 5;
	
	/// <summary>
	/// Rebuilds the quick-match roster on each call. Gold carries over, and everything else is
	/// replaced with a fixed starter kit plus every playable hero and a building for every playable
	/// clan. The HQ hero and building come from the first entries of freshly shuffled lists, so
	/// they change from call to call.
	/// </summary>
	public void initQuickMatchPlayerData()
	{
		// 퀵매칭 시작할때 콜렉션으로부터 사용가능한 데이터들을 긁어온다
		
		// 사용 가능한 헤로 리스트
		_quickMatchHeroList.Clear();
		UIDatabase.Hero[] heroes = database.GetHeroes();
		foreach( UIDatabase.Hero hero in heroes ){
			
			if(hero.state == UIDatabase.Hero.State.Playable){
				
				_quickMatchHeroList.Add(hero.ID);
			}
		}
		Utilities.Shuffle(_quickMatchHeroList);
		
		// 사용 가능한 클랜 리스트
		_quickMatchClanList.Clear();
		UIDatabase.Clan[] clans = database.GetClans();
		foreach( UIDatabase.Clan clan in clans ){
			
			if(clan.state == UIDatabase.Clan.State.Playable){
				
				_quickMatchClanList.Add(clan.ID);
			}
		}
		Utilities.Shuffle(_quickMatchClanList);
		
		// 다른건 다 리셋하고
		
		int savedgold = _quickMatchPlayerData.gold;
		
		// Reset clears the stored data for this PlayerData, and a new object then replaces it; the
		// gold saved above is restored onto the new object.
		_quickMatchPlayerData.Reset();
		_quickMatchPlayerData = new PlayerData("QuickMatch");
		
		_quickMatchPlayerData.gold = savedgold;
		
		// 여기에선 몇몇가지 정해진 것들만.
		
		
		ItemData item = new ItemData(ItemID.HealthPotion);
		item.amount = 10;
		_quickMatchPlayerData.inventory.AddItem(item);
		
		ItemData item02 = new ItemData(ItemID.ManaPotion);
		item02.amount = 10;
		_quickMatchPlayerData.inventory.AddItem(item02);
		
		ItemData item50 = new ItemData(ItemID.RejuvenationPotion);
		item50.amount = 2;
		_quickMatchPlayerData.inventory.AddItem(item50);
		
		ItemData item698 = new ItemData(ItemID.Spell_Resurrection);
		item698.amount = 4;
		_quickMatchPlayerData.inventory.AddItem(item698);
		
		// The minions come from the campaign compensation clan, not from the shuffled clan list.
		UIDatabase.Clan clan_i = database.GetClan(campaignCompensationClanID);
		_quickMatchPlayerData.AddClanData(campaignCompensationClanID);
		MinionData m = new MinionData(clan_i.meleeID);
		_quickMatchPlayerData.AddMinionData(m);
		MinionData r = new MinionData(clan_i.rangeID);
		_quickMatchPlayerData.AddMinionData(r);
		
		foreach( ClanID i in _quickMatchClanList ){
			
			UIDatabase.Clan clan_i2 = database.GetClan(i);
			BuildingData tempbd = new BuildingData(clan_i2.buildingID);
			_quickMatchPlayerData.AddBuildingData(tempbd);
		}
		
		// 기본으로 설정될 클랜
		ClanID basicclan = _quickMatchClanList[0];
		UIDatabase.Clan basicclandata = database.GetClan ( basicclan );
		_quickMatchPlayerData.placement.SetBuilding(Placement.CampType.HQ, _quickMatchPlayerData.GetBuildingData(basicclandata.buildingID));
		
		foreach(HeroID i in _quickMatchHeroList){
			HeroData tempherodata = _quickMatchPlayerData.AddHeroData(i);
		}
		
		_quickMatchPlayerData.placement.SetHero(Placement.CampType.HQ, _quickMatchPlayerData.GetHeroData(_quickMatchHeroList[0]));
		
		TurretData standardturretdata = _quickMatchPlayerData.AddTurretData(TurretID.StandardTurret);
		TurretData energyturretdata = _quickMatchPlayerData.AddTurretData(TurretID.EnergyTurret);
		TurretData splashturretdata = _quickMatchPlayerData.AddTurretData(TurretID.SplashTurret);
		TurretData poisonturretdata = _quickMatchPlayerData.AddTurretData(TurretID.PoisonTurret);
		// All four turret types are owned, but only the standard turret is placed.
		_quickMatchPlayerData.placement.SetTurret(standardturretdata);
		
		// 기본으로 설정될 미니언
		
		_quickMatchPlayerData.placement.SetMinion(Placement.CampType.HQ, 0, m.index);
		_quickMatchPlayerData.placement.SetMinion(Placement.CampType.HQ, 1, r.index);
		
		// 기본으로 설정될 스펠
		
		ItemData itemd = new ItemData(ItemID.Spell_Healing);
		itemd.amount = 10;
		_quickMatchPlayerData.placement.SetSpell(Placement.CampType.HQ, 0, itemd);
		
		ItemData itemh = new ItemData(ItemID.Spell_Shield);
		itemh.amount = 10;
		_quickMatchPlayerData.placement.SetSpell(Placement.CampType.HQ, 1, itemh);
	}
	
	// 스토리 모드, 첫모험
	public void StartNewCampaign()
	{
		// 레벨 초기화
		_lastCampaignMission = 0;

		_campaignHeroList.Clear();
		UIDatabase.Hero[] heroes = database.GetHeroes();
		foreach (UIDatabase.Hero hero in heroes)
		{
			// The compensation hero and clan are left out of the shuffled campaign lists; they are
			// given to the player below instead.
			if (hero.state == UIDatabase.Hero.State.Playable && hero.ID != campaignCompensationHeroID)
			{
				_campaignHeroList.Add(hero.ID);
			}
		}
		Utilities.Shuffle(_campaignHeroList);

		_campaignClanList.Clear();
		UIDatabase.Clan[] clans = database.GetClans();
		foreach (UIDatabase.Clan clan_i in clans)
		{
			if (clan_i.state == UIDatabase.Clan.State.Playable && clan_i.ID != campaignCompensationClanID)
			{
				_campaignClanList.Add(clan_i.ID);
			}
		}
		Utilities.Shuffle(_campaignClanList);

		// Gold survives a new campaign; all other campaign data is replaced by the starter kit.
		int savedgold = _campaignPlayerData.gold;
		_campaignPlayerData.Reset();
		_campaignPlayerData = new PlayerData("Campaign");

		_campaignPlayerData.gold = savedgold;
		ItemData item = new ItemData(ItemID.HealthPotion);
		item.amount = 10;
		_campaignPlayerData.inventory.AddItem(item);
		
		ItemData item02 = new ItemData(ItemID.ManaPotion);
		item02.amount = 10;
		_campaignPlayerData.inventory.AddItem(item02);
		
		ItemData item50 = new ItemData(ItemID.RejuvenationPotion);
		item50.amount = 2;
		_campaignPlayerData.inventory.AddItem(item50);
		
		ItemData item698 = new ItemData(ItemID.Spell_Resurrection);
		item698.amount = 4;
		_campaignPlayerData.inventory.AddItem(item698);
		
		UIDatabase.Clan clan = database.GetClan(campaignCompensationClanID);
		_campaignPlayerData.AddClanData(campaignCompensationClanID);
		BuildingData buildingData = new BuildingData(clan.buildingID);
		_campaignPlayerData.AddBuildingData(buildingData);
		MinionData m = new MinionData(clan.meleeID);
		_campaignPlayerData.AddMinionData(m);
		MinionData r = new MinionData(clan.rangeID);
		_campaignPlayerData.AddMinionData(r);

		HeroData heroData = _campaignPlayerData.AddHeroData(campaignCompensationHeroID);
		TurretData turretData = _campaignPlayerData.AddTurretData(TurretID.StandardTurret);
		_campaignPlayerData.AddStrategy(campaignCompensationStrategyID);

		// 기본 주력 세팅
		_campaignPlayerData.placement.SetHero(Placement.CampType.HQ, heroData);
		_campaignPlayerData.placement.SetBuilding(Placement.CampType.HQ, buildingData);
		_campaignPlayerData.placement.SetMinion(Placement.CampType.HQ, 0, m.index);
		_campaignPlayerData.placement.SetMinion(Placement.CampType.HQ, 1, r.index);
		_campaignPlayerData.placement.SetTurret(turretData);

		ItemData itemd = new ItemData(ItemID.Spell_Healing);
		itemd.amount = 10;
		_campaignPlayerData.placement.SetSpell(Placement.CampType.HQ, 0, itemd);

		ItemData itemh = new ItemData(ItemID.Spell_Shield);
		itemh.amount = 10;
		_campaignPlayerData.placement.SetSpell(Placement.CampType.HQ, 1, itemh);

		

		// Saves before the stage flags are cleared, and SaveMissionClears stores those flags
		// separately.
		Save();
		
		// 스테이지 클리어 플래그 0으로 만들기
		playerData.Stage3ClearFlag = 0;
		playerData.Stage8ClearFlag = 0;
		playerData.Stage14ClearFlag = 0;
		playerData.Stage21ClearFlag = 0;
		playerData.Stage29ClearFlag = 0;
		playerData.Stage35ClearFlag = 0;
		
		playerData.SaveMissionClears();
		
	}
	
	/// <summary>
	/// Moves campaign gold, the compensation clan, hero and strategy, the clan's building and
	/// minions, all campaign items and turret upgrade counts into both the collection and
	/// quick-match data. It then saves and reloads both, discards the campaign data and increments
	/// the persisted completion count.
	/// </summary>
	public void CompleteCampaign()
	{
		if(CustomBuild.instance._isfacebook) {
			FBManager.PostAchievement("Has completed the Campaign!", "The best mobile AOS action game!", "http://www.game-studio.example/facebook_icons/campaign_cleared.jpg");
		}
		
		// Each of the two targets receives the full campaign gold.
		_collectionPlayerData.gold += _campaignPlayerData.gold;
		_quickMatchPlayerData.gold += _campaignPlayerData.gold;
	
		// 캠페인 클리어에 대한 보상지급(건물, 미니언, 아이템) 이후 해당 플레이어 데이터에 적용
		
		UIDatabase.Clan clanData = database.GetClan ( campaignCompensationClanID );
		_collectionPlayerData.AddClanData(campaignCompensationClanID); // 클랜 보상 추가
		_quickMatchPlayerData.AddClanData(campaignCompensationClanID); // 클랜 보상 추가
		
		bool bool1Battle = false;
		BuildingData buildingData = _campaignPlayerData.GetBuildingData ( clanData.buildingID );
		BuildingData[] tempBuildingDatas = _campaignPlayerData.GetBuildingDatas();
		
		BuildingData[] collectionDatas = _collectionPlayerData.GetBuildingDatas();
		// Only the collection is checked. If the building is already there, it is added to neither
		// the collection nor the quick-match data.
		foreach ( BuildingData bd in collectionDatas )
		{
			if(bd.ID == buildingData.ID)
			{
				bool1Battle = true;
			}
			
		}
		if ( bool1Battle == false )
		{
			_collectionPlayerData.AddBuildingData ( buildingData );
			_quickMatchPlayerData.AddBuildingData( buildingData );
		}
		
		foreach(MinionData m in _campaignPlayerData.GetMinionDatas(clanData.meleeID))
		{
			_collectionPlayerData.AddMinionData ( m );
			_quickMatchPlayerData.AddMinionData( m ); 
		}
		
		foreach(MinionData m in _campaignPlayerData.GetMinionDatas(clanData.rangeID))
		{
			_collectionPlayerData.AddMinionData ( m );
			_quickMatchPlayerData.AddMinionData( m );
		}
		
		_collectionPlayerData.AddHeroData(campaignCompensationHeroID); // 히어로 보상 추가
		_quickMatchPlayerData.AddHeroData(campaignCompensationHeroID);
		
		_collectionPlayerData.AddStrategy(campaignCompensationStrategyID); // 스트래티지 보상 추가
		_quickMatchPlayerData.AddStrategy(campaignCompensationStrategyID); // 스트래티지 보상 추가
		
		List<ItemData> itemStorage = new List<ItemData>();
		
		// Items come from three places: the campaign inventory, every campaign hero's inventory,
		// and the HQ spell slots.
		foreach( ItemData item in _campaignPlayerData.inventory.GetItems())
		{
			itemStorage.Add(item);
		}
		foreach( HeroData heroD in _campaignPlayerData.GetHeroDatas())
		{
			
			foreach( ItemData item in heroD.inventory.GetItems())
			{
				itemStorage.Add(item);
			}
		}
		foreach( ItemData item in _campaignPlayerData.placement.GetSpells(Placement.CampType.HQ))
		{
			itemStorage.Add(item);
		}
		
		// 내 캠페인아이템숫자 + 내 컬렉션아이템 숫자
		int rdcount = _collectionPlayerData.inventory.GetItems().Length + itemStorage.Count;
		
		// 그 총합이, 인벤의 현재 제한량을 넘는지 검사 후
		if ( _collectionPlayerData.inventory.maxSize < rdcount )
		{
			// 사이즈 초과시, 사이즈 변경
			int rdmax = rdcount + ( 4 - (rdcount % 4) );
			// Grows the inventory to the next multiple of 4 above the total: 13 items give 16, and
			// 16 items give 20.
			_collectionPlayerData.inventory.ChangeSize ( rdmax );
		}
		
		// 사이즈 체크 후 아이템 추가
		foreach ( ItemData item in itemStorage )
		{
			_collectionPlayerData.inventory.AddItem ( item );
			// The collection receives the campaign's own ItemData objects, while quick-match gets
			// new copies with the same ID, rank, enchantment and amount.
			_quickMatchPlayerData.inventory.AddItem(new ItemData(item.ID) { rank = item.rank, enchantment = item.enchantment, amount = item.amount });
		}

		// A negative completion count is lifted to 0 before it is incremented at the end.
		if ( _complatedCampaignCount <= 0 )
		{
			_complatedCampaignCount = 0;
		}
			
		foreach ( TurretID turretTypeTurretData in System.Enum.GetValues ( typeof ( TurretID ) ) )
		{
			TurretData turretData = _campaignPlayerData.GetTurretData ( turretTypeTurretData );
			UIDatabase.Turret turretDataTurretData = _database.GetTurret ( turretTypeTurretData );
			
			// For each turret type that the campaign data owns and the database knows, all four
			// turret types are added to both targets and that turret's upgrades are converted into
			// items.
			if ( turretData != null && turretDataTurretData != null )
			{
				_collectionPlayerData.AddTurretData(TurretID.EnergyTurret);
				_collectionPlayerData.AddTurretData(TurretID.PoisonTurret);
				_collectionPlayerData.AddTurretData(TurretID.SplashTurret);
				_collectionPlayerData.AddTurretData(TurretID.StandardTurret);
				
				_quickMatchPlayerData.AddTurretData(TurretID.EnergyTurret);
				_quickMatchPlayerData.AddTurretData(TurretID.PoisonTurret);
				_quickMatchPlayerData.AddTurretData(TurretID.SplashTurret);
				_quickMatchPlayerData.AddTurretData(TurretID.StandardTurret);
				
				foreach ( TurretData.UpgradePart tempTurretDataTurretData in System.Enum.GetValues ( typeof ( TurretData.UpgradePart ) ) )
				{
					int upgradecount = turretData.GetUpgradeCount (tempTurretDataTurretData);
					
					if ( upgradecount > 0 )
					{
						// The item ID is 30000 plus the upgrade part's enum value, and the amount
						// is that part's upgrade count.
						ItemData item = new ItemData ( (ItemID) ( 30000 + (int) tempTurretDataTurretData ));
						
						item.amount = turretData.GetUpgradeCount ( tempTurretDataTurretData );
						
						_collectionPlayerData.inventory.AddItem ( item );
						_quickMatchPlayerData.inventory.AddItem ( new ItemData ( item.ID ) { amount = item.amount } );
					}
				}
			}
		}
		
		// 보상을 계정에 옮긴 뒤
		_collectionPlayerData.Save();
		_quickMatchPlayerData.Save();
		
		// Saving and then loading both targets replaces the in-memory objects with what was just
		// stored.
		_collectionPlayerData.Load(); // 계정 데이터 가져옴
		_quickMatchPlayerData.Load(); // 퀵매치 데이터 가져옴
		
		_campaignPlayerData.Reset();
		_campaignPlayerData = new PlayerData ("Campaign");
		
		// 클리어에 대한 데이터 작업까지 다 끝낸 뒤에 체크 증가
		_complatedCampaignCount += 1;
		PlayerPrefs.SetInt("completed campaign count", _complatedCampaignCount);
		
		// 스테이지 클리어 플래그 0으로 만들기
		playerData.Stage3ClearFlag = 0;
		playerData.Stage8ClearFlag = 0;
		playerData.Stage14ClearFlag = 0;
		playerData.Stage21ClearFlag = 0;
		playerData.Stage29ClearFlag = 0;
		playerData.Stage35ClearFlag = 0;
		
		playerData.SaveMissionClears();
	}
	
	
	public ClanID campaignCompensationClanID;
	public HeroID campaignCompensationHeroID;
	public StrategyID campaignCompensationStrategyID;

	private int _missionIndex = 0;

	private int _missionLevelIndex = 0;
	
	public int missionIndex {
		get { return _missionIndex; }
		// Clamped from 0 to the last valid mission index.
		set { _missionIndex = Mathf.Clamp(value, 0, _missionDatabase.Count-1); }
	}
	
	public MissionInfo selectedMissionInfo {
		get { return _missionDatabase.GetMissionInfo(_missionIndex); }
	}
	
	public int maxChallengeSpell {
		get { return _maxChallengeSpell; }
	}

	public ChallengeInfo challengeInfo {
		get { return _challengeInfo; }
	}

	/// <summary>
	/// Challenge mode uses the challenge mission at the current clear count, PvP always uses
	/// challenge mission 0, and every other mode uses the selected mission and level. Returns an
	/// empty string when nothing matches.
	/// </summary>
	public string missionScene {
		get
		{
			if (gameMode == GameMode.Challenge)
			{
				ChallengeMissionInfo mino = _challengeDatabase.GetMissionInfo( _challengeInfo.clearCount );
				
				if ( mino != null )
					return mino.scene;
			}
			else if (gameMode == GameMode.PvP)
			{
				ChallengeMissionInfo mino = _challengeDatabase.GetMissionInfo( 0 );
				
				if ( mino != null )
					return mino.scene;
			}
			
			else
			{
				MissionInfo mino = _missionDatabase.GetMissionInfo(_missionIndex);
				
				// A level index equal to the scene count, which the setters allow, falls through
				// to the empty string.
				if (mino != null && _missionLevelIndex < mino.scenes.Count)
					return mino.scenes[_missionLevelIndex];
			}
			
			return string.Empty;
		}
	}

	public int missionLevelIndex {
		get { return _missionLevelIndex; }
		set {
			MissionInfo mino = _missionDatabase.GetMissionInfo(_missionIndex);
			
			if (mino!=null) {
				// Clamped from 0 to the scene count, inclusive. With no mission selected, the
				// level index resets to 0.
				_missionLevelIndex = Mathf.Clamp(value, 0, mino.scenes.Count);
			}
			else {
				_missionLevelIndex = 0;
			}
		}
	}
	
	public void SelectMissionIndex(int missionIndex, int missionLevelIndex)
	{	
		// The stored index is clamped, but the scene-count lookup on the next line uses the
		// argument as passed.
		this._missionIndex = Mathf.Clamp(missionIndex, 0, _missionDatabase.missionInfos.Length);
		MissionInfo mino = _missionDatabase.GetMissionInfo(missionIndex);
		
		_missionLevelIndex = 0;
		if (mino!=null) {
			this._missionLevelIndex = Mathf.Clamp(missionLevelIndex, 0, mino.scenes.Count);
		}
	}
	
	/// <summary>
	/// Picks the opponent layout with the same mode rules as missionScene, returning null when no
	/// mission matches.
	/// </summary>
	public Placement enemyPlacement {
		get {
			if (gameMode == GameMode.Challenge) {
				if (_challengeDatabase.GetMissionInfo( _challengeInfo.clearCount ) != null)
					return _challengeDatabase.GetMissionInfo( _challengeInfo.clearCount ).placement;
			}
			else if (gameMode == GameMode.PvP) {
					return _challengeDatabase.GetMissionInfo( 0 ).placement;
			}
			else {
				if (_missionDatabase.GetMissionInfo(_missionIndex) != null)
					return _missionDatabase.GetMissionInfo(_missionIndex).placement;
			}
			return null;
		}
	}

	public HeroID[] campaignHeroList {
		// Returns a copy, so changing the array does not change the campaign list.
		get { return _campaignHeroList.ToArray(); }
	}

	public ClanID[] campaignClanList {
		get { return _campaignClanList.ToArray(); }
	}
	
	/// <summary>
	/// Discounted prices per item and currency. An entry here replaces the database buy price in
	/// GetItemDiscountedBuyPrice.
	/// </summary>
	private Dictionary<ItemID, Dictionary<Currency, int>> _discountTable = new Dictionary<ItemID, Dictionary<Currency, int>>();
	
	/// <summary>
	/// Only pricePurchase is applied, as the Gold price for the item whose ID is itemCode cast to
	/// ItemID.
	/// </summary>
	public void SetItemDiscountForNetwork(int itemCode, int pricePurchase, int priceUpgrade, bool isOnce, bool isPermanent)
	{
		// itemcode를 ItemID로 변환
		SetItemDiscountedPrice((ItemID)itemCode, Currency.Gold, pricePurchase);
	}
	
	/// <summary>
	/// Adds the price the first time and overwrites it after that, so the latest call wins.
	/// </summary>
	public void SetItemDiscountedPrice(ItemID itemID, Currency currency, int discountedPrice) {
		if (_discountTable.ContainsKey(itemID) == false) {
			_discountTable.Add(itemID, new Dictionary<Currency, int>());
		}
		if (_discountTable[itemID].ContainsKey(currency) == false) {
			_discountTable[itemID].Add(currency, discountedPrice);
		}
		else {
			_discountTable[itemID][currency] = discountedPrice;
		}
	}
	
	public int GetDiscountedBuyPricePercent(ItemID itemID, Currency currency) {
		float originalPrice = 0;
		UIDatabase.Item item = database.GetItem(itemID);
		if (item != null) {
			originalPrice = (float)item.BuyPrice(currency);
		}
		float discountedPrice = GetItemDiscountedBuyPrice(itemID, currency);
		if (discountedPrice < originalPrice) {
			// The saving as a percentage of the original: 80 against 100 gives 20. It returns 0
			// when there is no discount or the item is unknown.
			return (int)((originalPrice - discountedPrice) * 100 / originalPrice);
		}
		return 0;
	}
	
	/// <summary>
	/// Returns the discounted price if one is set, otherwise the database buy price, otherwise 0.
	/// Asking about a new item also adds an empty entry for it to the table.
	/// </summary>
	public int GetItemDiscountedBuyPrice(ItemID itemID, Currency currency) {
		if (_discountTable.ContainsKey(itemID) == false) {
			_discountTable.Add(itemID, new Dictionary<Currency, int>());
		}
		if (_discountTable[itemID].ContainsKey(currency) == true) {
			return _discountTable[itemID][currency];
		}
		
		UIDatabase.Item item = database.GetItem(itemID);
		if (item != null) {
			return item.BuyPrice(currency);
		}
		
		return 0;
	}
	
	private RankingInfo _rankingInfo = new RankingInfo();

	private List<AchievementInfo> _achievementInfos = new List<AchievementInfo>();

	private string testPhoneNumber = string.Empty;
	
	/// <summary>
	/// Returns a copy; to change gifts, use the AddGift methods and AddGiftToInventory.
	/// </summary>
	public GiftData[] giftList {
		get { return _giftList.ToArray(); }
	}

	private List<GiftData> _giftList = new List<GiftData>();

	private bool _hasNewGift = false;

	public bool hasNewGift {
		get { return _hasNewGift; }
	}

	/// <summary>
	/// Logs in first so the server knows the device before the gift-open request is sent.
	/// </summary>
	public void CheckGiftInNetwork(int giftID)
	{
		Login();
		ClNetwork.Instance().WebRequestGiftOpen(giftID);
	}

	/// <summary>
	/// Cash gifts are handled before the target is read. Any storage name other than "campaign"
	/// goes to the collection.
	/// </summary>
	public void AddGiftFromNetwork(bool isGold, bool isCash, int itemCode, string giftStorage, int amount)
	{
		if (isCash) {
			AddGiftCash(amount);
			return;
		}
		
		GiftData.Target target = giftStorage == "campaign" ? GiftData.Target.Campaign : GiftData.Target.Collection;
		
		if (isGold) {
			AddGiftGold(target, amount);
			return;
		}
		
		ItemData[] itemDatas = null;
		
		ItemID itemID = (ItemID)itemCode;
		// A stackable item becomes one ItemData holding the whole amount; otherwise the gift holds
		// that many separate single items.
		if (ItemData.IsStackableItem(itemID)) {
			itemDatas = new ItemData[1];
			itemDatas[0] = new ItemData(itemID);
			itemDatas[0].amount = amount;
		}
		else {
			itemDatas = new ItemData[amount];
			for (int i = 0; i < amount; i++) {
				itemDatas[i] = new ItemData(itemID);
			}
		}
		AddGiftItem(target, itemDatas);
	}

	/// <summary>
	/// A cash gift sets no target because AddGiftToInventory pays cash into CEL whatever target it
	/// is given. Like the other gift methods, it saves the gift list immediately.
	/// </summary>
	public void AddGiftCash(int amount)
	{
		
		System.DateTime dt = System.DateTime.Now;
		
		GiftData giftData = new GiftData();
		
		giftData.year = dt.Year;
		giftData.month = dt.Month;
		giftData.day = dt.Day;
		giftData.type = GiftData.Type.Cash;
		// Negative amounts are stored as 0.
		giftData.amount = Mathf.Max(amount, 0);
		_giftList.Add(giftData);
		_hasNewGift = true;
		SaveGift();
	}

	public void AddGiftGold(GiftData.Target target, int amount)
	{
		System.DateTime dt = System.DateTime.Now;
		
		GiftData giftData = new GiftData();
		giftData.target = target;
		giftData.year = dt.Year;
		giftData.month = dt.Month;
		giftData.day = dt.Day;
		giftData.type = GiftData.Type.Gold;
		giftData.amount = Mathf.Max(amount, 0);
		_giftList.Add(giftData);
		_hasNewGift = true;
		SaveGift();
	}

	public void AddGiftItem(GiftData.Target target, ItemData[] itemDatas)
	{
		if (itemDatas != null) {
			
			System.DateTime dt = System.DateTime.Now;
			
			GiftData giftData = new GiftData();
			
			giftData.target = target;
			
			giftData.year = dt.Year;
			giftData.month = dt.Month;
			giftData.day = dt.Day;
			
			giftData.type = GiftData.Type.Item;
			
			giftData.items.AddRange(itemDatas);
			
			_giftList.Add(giftData);
			
			_hasNewGift = true;
			
			SaveGift();
		}
	}

	/// <summary>
	/// Pays out cash gifts into CEL and gold or item gifts that match the target into that mode's
	/// data, removing each one paid. The index advances only when a gift is kept. With [Cash,
	/// Gold→Campaign, Item→Collection] and target Collection, the cash is paid, the gold gift stays
	/// at index 0, and the item is paid.
	/// </summary>
	public void AddGiftToInventory(GiftData.Target target)
	{
		PlayerData playerData = target == GiftData.Target.Campaign ? campaignPlayerData : collectionPlayerData;
		int index = 0;
		while (index < _giftList.Count) {
			if (_giftList[index].type == GiftData.Type.Cash) {
				CEL += _giftList[index].amount;
				_giftList.RemoveAt(index);
			}
			else if (_giftList[index].target == target) {
				if (_giftList[index].type == GiftData.Type.Gold) {
					playerData.gold += _giftList[index].amount;
				}
				else {
					for (int i = 0; i < _giftList[index].items.Count; i++) {
						playerData.inventory.AddItem(_giftList[index].items[i]);
					}
				}
				_giftList.RemoveAt(index);
			}
			else {
				index++;
			}
		}
		// Cleared even when gifts for the other target remain in the list.
		_hasNewGift = false;
		Save();
	}
	
	/// <summary>
	/// Sums the amounts across every slot holding training boosts in the current mode's inventory.
	/// </summary>
	public int GetTrainingBoostCount()
	{
		int count = 0;
		if (playerData != null && playerData.inventory != null) {
			int[] slots = playerData.inventory.FindSlots(ItemID.TrainingBoost.ToString());
			if (slots != null) {
				foreach (int slot in slots) {
					ItemData itemData = playerData.inventory.GetItem(slot);
					if (itemData != null) {
						count += itemData.amount;
					}
				}
			}
		}
		return count;
	}
	
	// 최대터렛강화 표창 갯수 가져오기
	public int GetTrainingMaxBoostCount()
	{
		int count = 0;
		if (playerData != null && playerData.inventory != null) {
			int[] slots = playerData.inventory.FindSlots(ItemID.TrainingBoost_Max.ToString());
			if (slots != null) {
				foreach (int slot in slots) {
					ItemData itemData = playerData.inventory.GetItem(slot);
					if (itemData != null) {
						count += itemData.amount;
					}
				}
			}
		}
		return count;
	}
	
	/// <summary>
	/// Changes only the slot FindSlot returns; other stacks keep their amounts, so
	/// GetTrainingBoostCount can still exceed count.
	/// </summary>
	public void SetTrainingBoostCount(int count)
	{
		if (playerData != null) {
			int index = playerData.inventory.FindSlot(ItemID.TrainingBoost.ToString());
			ItemData itemData = playerData.inventory.GetItem(index);
			if (itemData != null) {
				itemData.amount = count;
			}
		}
	}
	
	// 최대 훈련표창 갯수 설정해주기
	public void SetMaxTrainingBoostCount(int count)
	{
		if (playerData != null) {
			int index = playerData.inventory.FindSlot(ItemID.TrainingBoost_Max.ToString());
			ItemData itemData = playerData.inventory.GetItem(index);
			if (itemData != null) {
				itemData.amount = count;
			}
		}
	}
	
	// 터렛강화용 아이템 갯수
	public int GetTurretUpgradePartsCount(TurretData.UpgradePart upgradeParts)
	{
		int count = 0;
		
		
		if (playerData != null && playerData.inventory != null) {
			
			Inventory selectedInventory = playerData.inventory;
			int[] slots = null;
			
			// Offense maps to Amplifier, Defense to Material and Range to Radar. Any other part
			// leaves slots null, so the count is 0.
			if(upgradeParts == TurretData.UpgradePart.Offense)
				slots = selectedInventory.FindSlots(ItemID.Amplifier);
			else if(upgradeParts == TurretData.UpgradePart.Defense)
					slots = selectedInventory.FindSlots(ItemID.Material);
			else if(upgradeParts == TurretData.UpgradePart.Range)
				slots = selectedInventory.FindSlots(ItemID.Radar);
				
			if (slots != null) {
				foreach (int slot in slots) {
					ItemData itemData = selectedInventory.GetItem(slot);
					if (itemData != null) {
						count += itemData.amount;
					}
				}
			}
		}
		
		return count;
	}
	
	/// <summary>
	/// Sets the amount on a single slot and fires UpdateInventory. The other Set methods in this
	/// class fire no event.
	/// </summary>
	public void SetTurretUpgradePartsCount(TurretData.UpgradePart upgradeParts, int count)
	{
		int index = -1;
		
		Inventory selectedInventory = playerData.inventory;
		
		if(upgradeParts == TurretData.UpgradePart.Offense)
			index = selectedInventory.FindSlot(ItemID.Amplifier);
		else if(upgradeParts == TurretData.UpgradePart.Defense)
				index = selectedInventory.FindSlot(ItemID.Material);
		else if(upgradeParts == TurretData.UpgradePart.Range)
			index = selectedInventory.FindSlot(ItemID.Radar);
		
		ItemData itemData = selectedInventory.GetItem(index);
		if (itemData != null) {
			itemData.amount = count;
			ExecuteEvent(EventType.UpdateInventory);
		}
	}
	
	// 강화석 갯수 가져오기
	public int GetEnhancementStoneCount()
	{
		int count = 0;
		if (playerData != null) {
			int[] slots = playerData.inventory.FindSlots(ItemID.EnhancementStone.ToString());
			if (slots != null) {
				foreach (int slot in slots) {
					ItemData itemData = playerData.inventory.GetItem(slot);
					if (itemData != null) {
						count += itemData.amount;
					}
				}
			}
		}
		return count;
	}
	
	// 강화석 갯수 변경
	public void SetEnhancementStoneCount(int count)
	{
		if (playerData != null) {
			int index = playerData.inventory.FindSlot(ItemID.EnhancementStone.ToString());
			ItemData itemData = playerData.inventory.GetItem(index);
			if (itemData != null) {
				itemData.amount = count;
			}
		}
	}
	
	public enum EventType
	{
		UpdateCoin,
		UpdateClan,
		UpdateBuilding,
		UpdateHero,
		UpdateMinion,
		UpdateInventory,
		UpdatePlamcement,
		UpdateStrategy,
		UpdateTurret,
		IllegalInputDetected,
	}
	
	public delegate void EventListener();
	
	/// <summary>
	/// Created on first use by any of the static event methods.
	/// </summary>
	private Dictionary<EventType, List<EventListener>> _listeners;
	
	/// <summary>
	/// Does nothing before the singleton exists, and registering the same listener twice for one
	/// event adds it only once.
	/// </summary>
	public static void RegistEvent(EventType eventType, EventListener listener)
	{
		if (instance != null) {
			if (instance._listeners == null) {
				instance._listeners = new Dictionary<EventType, List<EventListener>>();
			}
			if (instance._listeners.ContainsKey(eventType) == false) {
				instance._listeners.Add(eventType, new List<EventListener>());
			}
			if (instance._listeners[eventType].Contains(listener) == false) {
				instance._listeners[eventType].Add(listener);
			}
		}
	}
	/// <summary>
	/// Silently ignores listeners that were never registered.
	/// </summary>
	public static void RemoveEvent(EventType eventType, EventListener listener)
	{
		if (instance != null) {
			if (instance._listeners == null) {
				instance._listeners = new Dictionary<EventType, List<EventListener>>();
			}
			if (instance._listeners.ContainsKey(eventType) == false || instance._listeners[eventType].Contains(listener) == false) {
				return;
			}
			instance._listeners[eventType].Remove(listener);
		}
	}
	/// <summary>
	/// Calls listeners in the order they were registered. A listener must not register or remove a
	/// listener for the same event while it runs, because that list is being enumerated.
	/// </summary>
	public static void ExecuteEvent(EventType eventType)
	{
		if (instance != null) {
			if (instance._listeners == null) {
				instance._listeners = new Dictionary<EventType, List<EventListener>>();
			}
			if (instance._listeners.ContainsKey(eventType) == false) {
				return;
			}
			foreach (EventListener listener in instance._listeners[eventType]) {
				listener();
			}
		}
	}

	void SetScreenSize ()
	{
		_screenWidth = Screen.width;
		_screenHeight = Screen.height;
	}
	
	public RankingInfo rankingInfo {
		get { return _rankingInfo; }
	}
	
	public List<AchievementInfo> achievementInfos {
		get { return _achievementInfos; }
	}
	
	// 테스트를 위한 셀 추가함수
	void AddTestCell ( int addTestCell )
	{
		// Goes through the CEL property so the verify value stays in step.
		CEL += addTestCell;
	}
	
	/// <summary>
	/// Returns true and zeroes CEL and all three gold balances when CEL plus the key differs from
	/// the stored verify value, or when any PlayerData fails GoldCheck. It then re-seals the verify
	/// value, saves, and raises IllegalInputDetected.
	/// </summary>
	public bool HackCheck()
	{
		if ( _CEL + _CELControlKey != _CELControlVerify || !_campaignPlayerData.GoldCheck() || !_collectionPlayerData.GoldCheck() || !_quickMatchPlayerData.GoldCheck() )
		{
			_CEL = 0;
			_campaignPlayerData.gold = 0;
			_collectionPlayerData.gold = 0;
			_quickMatchPlayerData.gold = 0;
			// Recomputed so the zeroed balance passes the next check.
			_CELControlVerify = _CEL + _CELControlKey;
			
			Save();
			ExecuteEvent(EventType.IllegalInputDetected);
			
			return true;
		}
		
		return false;
		
		
	}
	
	/// <summary>
	/// Adds two fixed friend entries keyed by id. Dictionary.Add throws if those ids are already
	/// present, so a second call fails.
	/// </summary>
	public void OnTestCreateFriend()
	{
		FriendData friendData1 = new FriendData("3234","test5_Phonebook",FriendsType.Phonebook);
		instance._friendDatas.Add(friendData1._FBid, friendData1 );
		
		FriendData friendData2 = new FriendData("4234","test6_Search",FriendsType.Search);
		instance._friendDatas.Add(friendData2._FBid, friendData2 );
	}
	
	
	/// <summary>
	/// Receives QuitConfirm when Escape is pressed, on every store except the one handled by the
	/// billing plugin.
	/// </summary>
	public	GameObject		_quitListener = null;
	public bool unitTest = false;
	public bool straightLinePathing = false;
	
	
	public bool storeKitCanMakePayments = false;
	public bool googlestoreKitCallbackSetDone = false;
	public bool storeKitCallbackSetDone = false;
	
	public bool bSDKSound = true;
}
