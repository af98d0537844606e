/*
 * Builds the dialogue scripts for a stage's opening, mid-stage boss event and ending, and supplies
 * the callbacks that run each line's events. CreateScriptData turns the editor-authored EventData
 * lists into UIDialogRoot.Script entries. Speaker names and text come from Localization keys built
 * from the stage id, script type and line index. In HQ, clan-war missions and stages 12, 23 and 26
 * then append hand-written lines from delegate tables that Start fills, and stage-specific methods
 * splice or overwrite lines afterwards, so CreateScript's order of steps matters. The
 * PlayScriptAndEvent_ methods drive the camera, sound, animation and unit movement through ClGame,
 * and share a camera-shake flag with InitEvent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds both the serialized authoring data (event lists, atlases) and the built script lists. The
/// instance must run Start before CreateScript, because CreateScript reads the clan and ronin
/// delegate tables that Start fills.
/// </summary>
public class SceneScriptData : MonoBehaviour
{
	#region Singletone
	/// <summary>
	/// Assigned only in Start. Instance() therefore returns null until this component's Start has
	/// run, and a second copy that starts later replaces the first.
	/// </summary>
	private static SceneScriptData instance = null;
	public static SceneScriptData Instance()
	{
		return instance;
	}
	
	#endregion
	
	#region serialized member variable
	[SerializeField]
	public TextAsset textAsset;
	[SerializeField]
	public List<UIAtlas> listAtlas = new List<UIAtlas>();
	[SerializeField]
	public CelBgSoundDB celBgSoundDB = null;
	[SerializeField]
	public bool openingFoldOut = true;
	[SerializeField]
	public bool gameEventFoldOut = true;
	[SerializeField]
	public bool endingFoldOut = true;
	/// <summary>
	/// One entry per dialogue line. The position of an entry in the list becomes part of its text
	/// key in CreateScriptData, so reordering entries changes which localized line each one shows.
	/// </summary>
	[SerializeField]
	public List<EventData> eventDatasOpening = new List<EventData>();
	[SerializeField]
	public List<EventData> eventDatasBossLevelEvent = new List<EventData>();
	[SerializeField]
	public List<EventData> eventDatasEnding = new List<EventData>();
	
	/// <summary>
	/// The built lists. CreateScript calls Clear on each before appending, so each must already
	/// hold a list, not null, by the time CreateScript runs.
	/// </summary>
	[SerializeField]
	public List<UIDialogRoot.Script> scriptOpeningData = null;
	[SerializeField]
	public List<UIDialogRoot.Script> scriptBossLevelData = null;
	[SerializeField]
	public List<UIDialogRoot.Script> scriptEndingData = null;
	#endregion
	
	public int stageIdx = -1;
	/// <summary>
	/// Not serialized, so it starts false on each load. CreateScript returns at once while it is
	/// true, so it has to be set back to false before another rebuild.
	/// </summary>
	[System.NonSerialized]
	public bool wasCreate = false;
	/// <summary>
	/// Set only inside CreateScript. CreateScriptData reads game.stageID, and most event callbacks
	/// use this field, so all of them depend on CreateScript having run first.
	/// </summary>
	private ClGame game = null;
	/// <summary>
	/// Raised by the CameraShake coroutine and cleared by StopCameraShake. The coroutine polls it
	/// every tick, so clearing it ends a running shake early.
	/// </summary>
	private bool cameraShakeOutOn = false;
	/// <summary>
	/// The four before* fields carry the speakers of the previous line into the next one in
	/// SetActor, so the partner on the other side stays on screen. CreateScriptData blanks them
	/// whenever a line has no actor.
	/// </summary>
	private string beforeLeftName = string.Empty;
	private string beforeRightName = string.Empty;
	private string beforeLeftPotraitName = string.Empty;
	private string beforeRightPotraitName = string.Empty;
	
	/// <summary>
	/// Filled by InitClanScript. CreateScript looks up entries with the indexer, so a clan id with
	/// no entry throws KeyNotFoundException.
	/// </summary>
	private Dictionary<ClanID, CreateUniqueScript> dicClanScriptDatas = new Dictionary<ClanID, CreateUniqueScript>();
	/// <summary>
	/// Keyed first by stage id and then by ronin state. Only stages 12, 23 and 26 are registered,
	/// and CreateScript looks up only those three.
	/// </summary>
	private Dictionary<int, Dictionary<RONINEVENTSTATE, CreateUniqueScript>> dicRoninScript = new Dictionary<int, Dictionary<RONINEVENTSTATE, CreateUniqueScript>>();
	
	/// <summary>
	/// An index inside the list returns the stored atlas. Any larger index appends a single null
	/// slot and returns null. For example, with Count 2, a call for index 2 adds a null, making
	/// Count 3, and a later call for index 2 returns that null entry. A call for index 5 at Count 2
	/// also adds only one slot.
	/// </summary>
	public UIAtlas GetUiAtlas(int idx)
	{
		if( idx < listAtlas.Count )
			return listAtlas[idx];
		
		listAtlas.Add( null );
		return null;
	}
	
	/// <summary>
	/// Registers the singleton and fills both delegate tables. CreateScript needs the tables, so it
	/// must not be called before this runs.
	/// </summary>
	void Start()
	{
		instance = this;
		
		InitClanScript();
		InitRoninScript();
	}
	
	/// <summary>
	/// The order of steps is fixed. First the opening and boss lines are built from editor data.
	/// Then the stage 2 text is overwritten and the clan or ronin lines are appended. Stage 4's
	/// boss lines are copied into the opening. Only after that are the authored ending lines
	/// appended, followed by stage 4's ending splice in HQ. Stage2 and Stage4 read
	/// scriptBossLevelData, so they must follow its build.
	/// </summary>
	public void CreateScript()
	{
		if( wasCreate )
			return;
		
		wasCreate = true;
		
		game = ClGame.Instance();
		
		// Each unit id is turned into a string with ToString. CreateScriptData localizes that
		// string for the shown name and uses it unchanged as the portrait name.
		string melee = ClHelper.GetMeleeByCurrentSelectedClan().ToString();
		string range = ClHelper.GetRangedByCurrentSelectedClan().ToString();
		string hero = ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ).ToString();
		string heroEnemy = ClHelper.GetRedHeroByCurrentSelected(Placement.CampType.HQ).ToString();
		
		string meleeEnemyName = string.Empty;
		// The enemy melee name is the red team's minion at index 0. It is filled only in HQ and
		// only when the HQ placement lists at least one minion; otherwise it stays empty.
		if( HQ.instance != null )
		{
			if(game.missionInfo.placement.GetMinions(Placement.CampType.HQ).Length > 0)
			{
				int idxEnemy = 0;
				meleeEnemyName = ClHelper.GetRedteamMinionName(idxEnemy).ToString();
			}
			else 
				meleeEnemyName = string.Empty;
		}

		string rangeEnemyName = string.Empty;
		if( HQ.instance != null )
		{
			// The enemy ranged name comes from the last minion, and only when there are at least
			// two. For example, three minions give index 2. A single minion leaves the name empty,
			// so it is not reused as both melee and ranged.
			int last = game.missionInfo.placement.GetMinions(Placement.CampType.HQ).Length - 1;
			if(game.missionInfo.placement.GetMinions(Placement.CampType.HQ).Length > 1)
				rangeEnemyName = ClHelper.GetRedteamMinionName(last).ToString();
			else
				rangeEnemyName = string.Empty;
		}
		
		// All three lists are rebuilt by appending, so each is cleared first (a language change
		// runs CreateScript again).
		scriptOpeningData.Clear();
		scriptBossLevelData.Clear();
		scriptEndingData.Clear();
		
		// The boss list must be built here, before Stage2UniqueScriptEvent and
		// Stage4UniqueScriptEventForOpening, because both of them index into it.
		CreateScriptData(SCRIPTTYPE._Opening_, ref eventDatasOpening, ref scriptOpeningData, ref melee, ref range, ref hero, ref meleeEnemyName, ref rangeEnemyName, ref heroEnemy);
		CreateScriptData(SCRIPTTYPE._BossLevel_, ref eventDatasBossLevelEvent, ref scriptBossLevelData, ref melee, ref range, ref hero, ref meleeEnemyName, ref rangeEnemyName, ref heroEnemy);
		
		// overwrite specific text
		Stage2UniqueScriptEvent();
		
		if( HQ.instance != null )
		{
			// operninsg
			if( ClGame.Instance().missionInfo.type == MissionInfo.Type.ClanWar )
			{
				// The opposing clan is found by the name of red minion 0 in the HQ database, and
				// its ID is cast to ClanID to pick the delegate. The clan's ending lines are
				// appended now, so they come before the editor-authored ending lines that are
				// added further down.
				UIDatabase.Clan fightingClan = HQ.instance.database.FindClan(ClHelper.GetRedteamMinionName(0) );
				ClanID clanRelease = (ClanID)fightingClan.ID;
				
				dicClanScriptDatas[clanRelease](ref scriptOpeningData, SCRIPTTYPE._Opening_);
				dicClanScriptDatas[clanRelease](ref scriptEndingData, SCRIPTTYPE._Ending_);
			}
			// Stage 4 copies boss lines into the opening here, after any clan lines. Outside HQ
			// the same call is made in the else branch.
			Stage4UniqueScriptEventForOpening();
			
			// Only these three stage ids have entries in dicRoninScript. Any other stage skips the
			// ronin lines altogether.
			if( ClGame.Instance().stageID == 12 || ClGame.Instance().stageID == 23 || ClGame.Instance().stageID == 26)
			{
				// This local hides the stageIdx field within this block, so the field is left
				// unchanged.
				int stageIdx = ClGame.Instance().stageID;
				// The state is chosen in three ways. If the player holds SwordOfInvincibility clan
				// data, the state is PLAYER_RONIN only when that clan is also
				// campaignCompensationClanID; otherwise it stays NO_RONIN. Without that clan data,
				// owning any Ronin or RoninFlame minion gives HAVE_RONIN.
				RONINEVENTSTATE state = RONINEVENTSTATE.NO_RONIN;
				
				ClanData playerClanData = HQ.instance.playerData.GetClanData( ClanID.SwordOfInvincibility);
				if( playerClanData != null )
				{
					if( HQ.instance.campaignCompensationClanID == ClanID.SwordOfInvincibility )
						state = RONINEVENTSTATE.PLAYER_RONIN;
				}
				else
				{
					MinionData[] minionDatas = HQ.instance.playerData.GetMinionDatas();
					foreach( MinionData data in minionDatas )
					{
						if( data.ID == MinionID.Ronin || data.ID == MinionID.RoninFlame )
						{
							state = RONINEVENTSTATE.HAVE_RONIN;
							break;
						}
					}
				}
				
				// The ronin lines are appended after any clan-war lines, so in a clan war on these
				// stages both sets play, clan first.
				dicRoninScript[stageIdx][state]( ref scriptOpeningData, SCRIPTTYPE._Opening_);
				dicRoninScript[stageIdx][state]( ref scriptEndingData, SCRIPTTYPE._Ending_);
			}
		}
		else
			Stage4UniqueScriptEventForOpening();
		
		// event ending
		CreateScriptData(SCRIPTTYPE._Ending_, ref eventDatasEnding, ref scriptEndingData, ref melee, ref range, ref hero, ref meleeEnemyName, ref rangeEnemyName, ref heroEnemy);
		
		// The stage 4 ending splice runs only in HQ. It must follow the authored ending build,
		// because it removes the last authored line.
		if( HQ.instance != null )
		{
			// ending script
			Stage4UniqueScriptEventForEnding();
		}
	}
	
	#region IsRightEvent
	
	/// <summary>
	/// Returns false only for an opening, boss or ending list that holds exactly one line when the
	/// first authored entry has no event in either slot and no actor, which marks an empty
	/// placeholder script. The &amp;&amp; chain reads eventDatas[0] only once Count == 1 holds. Any
	/// other type returns true.
	/// </summary>
	public bool IsRightEventData(SCRIPTTYPE type)
	{
		bool isRight = true;
		if( type == SCRIPTTYPE._Opening_ )
		{
			if( scriptOpeningData.Count == 1 &&
				eventDatasOpening[0].eventType[0] == EventData.EVENTTYPE.NONE &&
				eventDatasOpening[0].eventType[1] == EventData.EVENTTYPE.NONE &&
				eventDatasOpening[0].useActor == false )
				return false;
		}
		else if( type == SCRIPTTYPE._BossLevel_ )
		{
			if( scriptBossLevelData.Count == 1 &&
				eventDatasBossLevelEvent[0].eventType[0] == EventData.EVENTTYPE.NONE &&
				eventDatasBossLevelEvent[0].eventType[1] == EventData.EVENTTYPE.NONE &&
				eventDatasBossLevelEvent[0].useActor == false )
				return false;
		}
		else if( type == SCRIPTTYPE._Ending_ )
		{
			if( scriptEndingData.Count == 1 &&
				eventDatasEnding[0].eventType[0] == EventData.EVENTTYPE.NONE &&
				eventDatasEnding[0].eventType[1] == EventData.EVENTTYPE.NONE &&
				eventDatasEnding[0].useActor == false )
				return false;
		}
		
		return isRight;
	}
	
	#endregion

	#region Action to Create Script Data Method 의 단축키 역할을 할 것들
	/// <summary>
	/// The name is a unit id string. It is localized for display and passed unchanged as the
	/// portrait name.
	/// </summary>
	private void SetActor(int idx, string name, ref UIDialogRoot.Script script, ref System.Collections.Generic.List<UIDialogRoot.Script> listScript)
	{
		SetActor(idx, Localization.instance.Get(name), name, ref script, ref listScript);	
	}
	/// <summary>
	/// An even idx puts the speaker on the left and an odd idx on the right; the other side keeps
	/// the previous line's speaker. idx 0 also clears the right side. For example, A at 0 gives
	/// left A and an empty right. B at 1 then gives left A and right B. C at 2 gives left C with
	/// right B carried over. The final four assignments store this line's pair for the next call.
	/// </summary>
	private void SetActor(int idx, string name, string portraitName, ref UIDialogRoot.Script script, ref System.Collections.Generic.List<UIDialogRoot.Script> listScript)
	{
		// left
		if( idx % 2 == 0 )
		{
			script.leftName = name;
			script.leftPortraitName = portraitName;
			
			if( idx == 0 )
			{
				script.rightName = string.Empty;
				script.rightPortraitName = string.Empty;
			}
			else
			{
				script.rightName = beforeRightName;
				script.rightPortraitName = beforeRightPotraitName;
			}
			script.side = UIDialogRoot.Side.Left;
		}
		// right
		else
		{
			script.rightName = name;
			script.rightPortraitName = portraitName;
			
			script.leftName = beforeLeftName;
			script.leftPortraitName = beforeLeftPotraitName;
			script.side = UIDialogRoot.Side.Right;
		}
		
		beforeLeftName = script.leftName;
		beforeLeftPotraitName = script.leftPortraitName;
		beforeRightName = script.rightName;
		beforeRightPotraitName = script.rightPortraitName;
	}
	
	/// <summary>
	/// Builds the key "Mission_" + stage + type name + index + suffix. For example, stage 3,
	/// _Opening_, index 2 and no suffix give "Mission_3_Opening_2". Ids above 100 are divided by
	/// 100 first, so 1405 becomes 14. When Localization returns the key itself, the result is
	/// blanked to an empty string.
	/// </summary>
	public string GetCurrentActorText(SCRIPTTYPE scriptType, int stageIdx, int stringIdx, string dontDrawText)
	{
		int stage = stageIdx;
		if( stage > 100 )
			stage = stage / 100;
		
		string key = "Mission_" + stage + scriptType.ToString()+ stringIdx + dontDrawText;
		
		string text = Localization.instance.Get(key);
		if( text == key )
			text = string.Empty;
     
		return text;
	}
	
	/// <summary>
	/// Unlike GetCurrentActorText, this neither folds ids above 100 nor blanks a result that equals
	/// the key. Callers pass the short stage number themselves, for example 14 for stage 1405.
	/// </summary>
	private string GetEventText(SCRIPTTYPE scriptType, int stageIdx, int idx)
	{
		string key = "Mission_" + stageIdx + scriptType.ToString()+ idx;
		return Localization.instance.Get(key);
	}
	
	/// <summary>
	/// For example, Eternian, _Ending_ and index 1 give the key "Clan_Eternian_Ending_1".
	/// </summary>
	private string GetClanText(SCRIPTTYPE scriptType, ClanID clanID, int idx)
	{
		string key = "Clan_" + clanID.ToString() + scriptType.ToString() + idx;
		return Localization.instance.Get(key);
	}
	
	/// <summary>
	/// For example, stage 12, _Opening_, NO_RONIN and index 0 give the key
	/// "Mission_12_Opening_NO_RONIN_0". Because the state is part of the key, lines from different
	/// states can each start at index 0.
	/// </summary>
	private string GetRoninText(SCRIPTTYPE scriptType, RONINEVENTSTATE roninStateID, int stageIdx, int idx)
	{
		string key = "Mission_" + stageIdx + scriptType.ToString() + roninStateID.ToString() + "_" + idx;
		return Localization.instance.Get(key);
	}
	
	private void CreateScript(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType, ClanID clanID)
	{
		UIDialogRoot.Script script = new UIDialogRoot.Script();
		script.side = UIDialogRoot.Side.Right;
		script.leftName = string.Empty;
		script.leftPortraitName = string.Empty;
		
		string portraitName = MinionID.Archer.ToString();
		script.rightName = Localization.instance.Get(portraitName);
		script.rightPortraitName = portraitName;
	}
	
	/// <summary>
	/// Builds a line that auto-skips after one second. Its first event slot carries a fade-in and
	/// its second slot does nothing. Both slots are given an event value, a play callback and
	/// InitEvent, as CreateScriptData does for event lines.
	/// </summary>
	private void AddFadeInBlackEvent( ref List<UIDialogRoot.Script> listScript)
	{
		UIDialogRoot.Script script = new UIDialogRoot.Script();
		script.haveEvent = true;
		script.useAutoSkip = true;
		script.autoSkipTime = 1;
		
		script.eventValue[0] = new UIDialogRoot.ScriptEventValue();
		script.eventValue[0].fadeState = EventData.FADESTATE.FADEIN;
        script.playEvent[0] = PlayScriptAndEvent_None; 
		
		script.eventValue[1] = new UIDialogRoot.ScriptEventValue();
		script.playEvent[1] = PlayScriptAndEvent_None; 
		
		script.initEvent[0] = InitEvent;
		script.initEvent[1] = InitEvent;
		
		listScript.Add(script);
	}
	
	/// <summary>
	/// This and the three wrappers below it differ only in the text source (ronin or clan) and in
	/// the id type. Each id's ToString is both the localization key for the name and the portrait
	/// name.
	/// </summary>
	private UIDialogRoot.Script GetRoninScriptData(SCRIPTTYPE scriptType, RONINEVENTSTATE roninState, bool leftSide, HeroID id, int stageIdx, int scriptIdx)
	{
		string unitName = id.ToString();
		string text = GetRoninText(scriptType, roninState, stageIdx, scriptIdx);
		return GetUniqueScriptData(scriptType, leftSide, unitName, scriptIdx, text);
	}
	
	private UIDialogRoot.Script GetRoninScriptData(SCRIPTTYPE scriptType, RONINEVENTSTATE roninState, bool leftSide, MinionID id, int stageIdx, int scriptIdx)
	{
		string unitName = id.ToString();
		string text = GetRoninText(scriptType, roninState, stageIdx, scriptIdx);
		return GetUniqueScriptData(scriptType, leftSide, unitName, scriptIdx, text);
	}
	
	private UIDialogRoot.Script GetClanScriptData(SCRIPTTYPE scriptType, ClanID clanID, bool leftSide, HeroID id, int scriptIdx)
	{
		string unitName = id.ToString();
		string text = GetClanText(scriptType, clanID, scriptIdx);
		return GetUniqueScriptData(scriptType, leftSide, unitName, scriptIdx, text);
	}
	
	private UIDialogRoot.Script GetClanScriptData(SCRIPTTYPE scriptType, ClanID clanID, bool leftSide, MinionID id, int scriptIdx)
	{
		string unitName = id.ToString();
		string text = GetClanText(scriptType, clanID, scriptIdx);
		return GetUniqueScriptData(scriptType, leftSide, unitName, scriptIdx, text);
	}
	
	/// <summary>
	/// Shows one speaker on the chosen side and leaves the other side blank. Unlike SetActor, it
	/// does not carry the previous line's partner over and does not update the before* fields.
	/// </summary>
	private UIDialogRoot.Script GetUniqueScriptData(SCRIPTTYPE scriptType, bool leftSide, string unitName, int scriptIdx, string text)
	{
		UIDialogRoot.Script script = new UIDialogRoot.Script();
		script.side = leftSide == true ? UIDialogRoot.Side.Left : UIDialogRoot.Side.Right;
		script.leftName = string.Empty;
		script.leftPortraitName = string.Empty;
		script.rightName = string.Empty;
		script.rightPortraitName = string.Empty;
		if(leftSide == true)
		{
			script.leftName = Localization.instance.Get(unitName);
			script.leftPortraitName = unitName;
		}
		else
		{
			script.rightName = Localization.instance.Get(unitName);
			script.rightPortraitName = unitName;
		}
		script.text = text;
		return script;
	}
	
	/// <summary>
	/// Event text comes from GetEventText, so the stage id passed here is used in the key exactly
	/// as given.
	/// </summary>
	private UIDialogRoot.Script GetEventScriptData(SCRIPTTYPE scriptType, bool leftSide, HeroID id, int stageIdx, int scriptIdx)
	{
		string unitName = id.ToString();
		string text = GetEventText(scriptType, stageIdx, scriptIdx);
		return GetUniqueScriptData(scriptType, leftSide, unitName, scriptIdx, text);
	}
	
	private UIDialogRoot.Script GetEventScriptData(SCRIPTTYPE scriptType, bool leftSide, MinionID id, int stageIdx, int scriptIdx)
	{
		string unitName = id.ToString();
		string text = GetEventText(scriptType, stageIdx, scriptIdx);
		return GetUniqueScriptData(scriptType, leftSide, unitName, scriptIdx, text);
	}
	#endregion

	#region CreateScriptDataMethod
	/// <summary>
	/// Appends one Script per EventData in list order. The speaker layout comes from SetActor, the
	/// text from GetCurrentActorText, and the event slots are filled from the authored fields. The
	/// before* fields and the two counters carry state from one line to the next within a single
	/// call.
	/// </summary>
	private void CreateScriptData(SCRIPTTYPE scriptType, ref System.Collections.Generic.List<EventData> _scriptDatas, ref System.Collections.Generic.List<UIDialogRoot.Script> listScript, ref string meleeName, ref string rangeName, ref string heroName, ref string meleeEnemyName, ref string rangeEnemyName, ref string heroEnemyName)
	{
		// An even value puts the speaker on the left and an odd value on the right. actorSide LEFT
		// or RIGHT resets it for the line. Otherwise it keeps alternating, because each SetActor
		// call post-increments it.
		int leftRightSelecter = 0;
		int dontDrawTextIdx = 0;
		int coutn = _scriptDatas.Count;
		for (int i=0; i<coutn; i++)
		{
			string dontDrawText = string.Empty;
			EventData data = _scriptDatas[i];
			UIDialogRoot.Script uiScript = new UIDialogRoot.Script();

			if( data.actorSide == EventData.ACTOR_SIDE.LEFT )
				leftRightSelecter = 0;
			else if( data.actorSide == EventData.ACTOR_SIDE.RIGHT )
				leftRightSelecter = 1;
			
			// A line with no actor shows no portraits and uses the "__" suffixed key. Clearing the
			// before* fields here means the next spoken line does not bring back the earlier
			// partner.
			if( data.actor == EventData.SCRIPTACTOR.NONE || data.useActor == false )
			{
				uiScript.leftName = string.Empty;
				uiScript.leftPortraitName = string.Empty;
				uiScript.rightName = string.Empty;
				uiScript.rightPortraitName = string.Empty;
				
				--dontDrawTextIdx;
				dontDrawText = "__";
				
				beforeLeftName = string.Empty;
				beforeRightName = string.Empty;
				beforeLeftPotraitName = string.Empty;
				beforeRightPotraitName = string.Empty;
			}
			else if( data.actor == EventData.SCRIPTACTOR.MELEE )
				SetActor(leftRightSelecter++, meleeName, ref uiScript, ref listScript);
			else if( data.actor == EventData.SCRIPTACTOR.RANGED )
				SetActor(leftRightSelecter++, rangeName, ref uiScript, ref listScript);
			else if( data.actor == EventData.SCRIPTACTOR.HERO )
				SetActor(leftRightSelecter++, heroName, ref uiScript, ref listScript);
			else if( data.actor == EventData.SCRIPTACTOR.ENEMY_MELEE )
				SetActor(leftRightSelecter++, meleeEnemyName, ref uiScript, ref listScript);
			else if( data.actor == EventData.SCRIPTACTOR.ENEMY_RANGE )
				SetActor(leftRightSelecter++, rangeEnemyName, ref uiScript, ref listScript);
			else if( data.actor == EventData.SCRIPTACTOR.ENEMY_HERO )
				SetActor(leftRightSelecter++, heroEnemyName, ref uiScript, ref listScript);
			else if( data.actor == EventData.SCRIPTACTOR.INPUT_ACTOR_HERO )
			{
				string heroIdName = data.heroId.ToString();
				string heroName2 = Localization.instance.Get(heroIdName);
				// KA_EL is always placed with idx 0, which puts it on the left and clears the
				// right side. The selecter is not advanced for this line.
				if( heroIdName == HeroID.KA_EL.ToString() )
					SetActor(0, heroName2, heroIdName, ref uiScript, ref listScript);
				else
					SetActor(leftRightSelecter++, heroName2, heroIdName, ref uiScript, ref listScript);
			}
			else if( data.actor == EventData.SCRIPTACTOR.INPUT_ACTOR_MINION )
			{
				string unitIdName = data.minionId.ToString();
				string unitName = Localization.instance.Get(unitIdName);
				SetActor(leftRightSelecter++, unitName, unitIdName, ref uiScript, ref listScript);
			}
			
			// game.stageID is read here, so the game field must have been set by CreateScript
			// before this runs.
			uiScript.text = GetCurrentActorText(scriptType, game.stageID, i + dontDrawTextIdx, dontDrawText);
			uiScript.haveEvent = data.haveEvent;
			
			if( data.haveEvent == true )
			{
				// Every line with events gets exactly two slots. The fade state is copied into
				// both, whatever each slot's type is.
				for( int j=0; j<2; j++ )
				{
					UIDialogRoot.ScriptEventValue eventValue = new UIDialogRoot.ScriptEventValue();
					eventValue.fadeState = data.fadeInOutState;
					if( data.eventType[j] == EventData.EVENTTYPE.DRAW_IMG)
					{
						eventValue.atlas = data._atlas[j];
						eventValue.atlasSpriteName = data._atlasSpriteName[j];
						
						// An image line moves the speaker to the left and empties the right side.
						// For example, left A with right B becomes left B. An empty left with
						// right B also becomes left B. Left A with an empty right keeps A.
						if( uiScript.leftName == string.Empty || uiScript.rightName != string.Empty)
						{
							uiScript.leftName = uiScript.rightName;
							uiScript.leftPortraitName = uiScript.rightPortraitName;
						}
						uiScript.rightName = string.Empty;
						uiScript.rightPortraitName = string.Empty;
						uiScript.side = UIDialogRoot.Side.Left;
						
						uiScript.playEvent[j] = PlayScriptAndEvent_DrawDreamImage; 
					}
					else if( data.eventType[j] == EventData.EVENTTYPE.DRAW_STAGETEXT) // must same with ClGame.Start()
						uiScript.playEvent[j] = PlayScriptAndEvent_ShowStageText; 
					else if( data.eventType[j] == EventData.EVENTTYPE.SOUND_PLAY)
					{
						eventValue.audioClip = data.audioClip;
						uiScript.playEvent[j] = PlayScriptAndEvent_SoundPlay;
					}
					else if( data.eventType[j] == EventData.EVENTTYPE.SOUND_STOP)
						uiScript.playEvent[j] = PlayScriptAndEvent_SoundStop;
					else if( data.eventType[j] == EventData.EVENTTYPE.SOUND_AMB_PLAY)
						uiScript.playEvent[j] = PlayScriptAndEvent_SoundAmbPlay;
					else if( data.eventType[j] == EventData.EVENTTYPE.SOUND_AMB_STOP)
						uiScript.playEvent[j] = PlayScriptAndEvent_SoundAmbStop;
					else if( data.eventType[j] == EventData.EVENTTYPE.CAMERA_SHAKE)
					{
						eventValue.cameraShakeTime = data.cameraShakeTime;
						uiScript.playEvent[j] = PlayScriptAndEvent_CameraShake; 
					}
					else if( data.eventType[j] == EventData.EVENTTYPE.CAMERA_MOVE_TO)
					{
						eventValue.immediateMoveCamera = data.immedeateMoveCamera;
						eventValue.moveCamerSpeed = data.moveCamerSpeed;
						eventValue.moveToCameraPos = data.moveToCameraPos;
						eventValue.changeCameraAngle = data.changeCameraAngle;
						eventValue.rotAngle = data.rotAngle;
						eventValue.moveToTargetType = data.moveToTargetType;
						uiScript.playEvent[j] = PlayScriptAndEvent_CameraMoveToTarget;
					}
					else if( data.eventType[j] == EventData.EVENTTYPE.CAMERA_ZOOM_INOUT)
					{
						eventValue.zoomInOutState = data.zoomInOutState;
						eventValue.zoomValue = data.zoomValue;
						eventValue.zoomInTime = data.zoomInTime;
						uiScript.playEvent[j] = PlayScriptAndEvent_CameraMoveToSomePos_CameraZoomInOut;
					}
					else if( data.eventType[j] == EventData.EVENTTYPE.CAMERA_INITGAMESETTING)
						uiScript.playEvent[j] = PlayScriptAndEvent_CameraInitGameSetting; 
					else if( data.eventType[j] == EventData.EVENTTYPE.SPAWN_PLAYER_ACTOR)
					{
						eventValue.spawnActorPos = data.spawnActorPos;
						eventValue.actorLookAt = data.actorLookAtPos;
						uiScript.playEvent[j] = PlayScriptAndEvent_ShowPlayerActor; 
					}
					else if( data.eventType[j] == EventData.EVENTTYPE.SPAWN_ENEMY_ACTOR)
					{
						eventValue.spawnEnemyActorPos = data.spawnEnemyActorPos;
						eventValue.actorEnemyLookAt = data.actorEnemyLookAtPos;
						uiScript.playEvent[j] = PlayScriptAndEvent_ShowEnemyActor; 
					}
					else if( data.eventType[j] == EventData.EVENTTYPE.ACTOR_ANIM
							|| data.eventType[j] == EventData.EVENTTYPE.ACTOR_MOVE_TO	)
					{
						eventValue.animationActor = data.animationActor;
						eventValue.actorGroupObjectName = data.actorGroupObjectName;
						eventValue.animationName = data.animationName;
						eventValue.animationCnt = data.animationCnt;
						eventValue.actorMoveToPos = data.actorMoveTargetPosition;
						if( data.eventType[j] == EventData.EVENTTYPE.ACTOR_ANIM )
							uiScript.playEvent[j] = PlayScriptAndEvent_PlayerAnimation; 
						else
							uiScript.playEvent[j] = PlayScriptAndEvent_ActorMove; 
					}
					else if( data.eventType[j] == EventData.EVENTTYPE.CALL_FUNCTION)
					{
						eventValue.targetCallObject = data.targetCallObject;
						eventValue.targetCallFunctionName = data.targetCallFunctionName;
						uiScript.playEvent[j] = PlayScriptAndEvent_CallFunction; 
					}
					else	// NONE Event
						uiScript.playEvent[j] = PlayScriptAndEvent_None;
					
					// AutoSkip
					if( data.autoSkip == EventData.AUTOSKIP.AUTO_SKIP )
					{
						uiScript.useAutoSkip = true;
						uiScript.autoSkipTime = data.autoAkipTime;
					}
					
					// Every slot's init is InitEvent, which ends any running camera shake before
					// the slot's event starts.
					uiScript.initEvent[j] = InitEvent;
					uiScript.eventValue[j] = eventValue;
				}
			}
			// Lines without events are still added. They keep haveEvent false and get no play or
			// init callbacks.
			listScript.Add(uiScript);
		}
	}
	#endregion

	#region CallingFunctionAsEvent
	
	/// <summary>
	/// Only clears the flag. The running CameraShake coroutine notices it on its next 0.01 s tick
	/// and puts the camera back.
	/// </summary>
	public void StopCameraShake()
	{
		if(cameraShakeOutOn == true )
			cameraShakeOutOn = false;
	}
	public void InitEvent()
	{
		StopCameraShake();
	}
	
	/// <summary>
	/// Used for empty slots so that every slot has a callback to call.
	/// </summary>
	public void PlayScriptAndEvent_None(ref UIDialogRoot.Script scriptData, UIDialogRoot.ScriptEventValue eventValue)
	{
		
	}
	
	/// <summary>
	/// Writes the image into the script passed by ref, so it is the dialogue entry itself that gets
	/// the atlas and sprite.
	/// </summary>
	public void PlayScriptAndEvent_DrawDreamImage(ref UIDialogRoot.Script scriptData, UIDialogRoot.ScriptEventValue eventValue)
	{
		scriptData.atlas = eventValue.atlas;
		scriptData.spriteName = eventValue.atlasSpriteName;
	}
	
	/// <summary>
	/// Sets the rotation if asked, then works out a target point from moveToTargetType. The
	/// authored position is used for TRANSFORM and for any type not listed. The red hero, melee and
	/// ranged targets return without moving the camera when that unit is missing.
	/// </summary>
	public void PlayScriptAndEvent_CameraMoveToTarget(ref UIDialogRoot.Script scriptData, UIDialogRoot.ScriptEventValue eventValue)
	{
		ClCamera clCamera = game.clCamera;
		
		// set RotAngle
		if( eventValue.changeCameraAngle == true )
			clCamera.rotAngle = eventValue.rotAngle;

		Vector3 moveToTargetPos = eventValue.moveToCameraPos;
		if( eventValue.moveToTargetType == EventData.CAMERAMOVETARGET.BLUETEAM_NEXUS )
			moveToTargetPos = game.blueNexus.myTransform.position;
		else if( eventValue.moveToTargetType == EventData.CAMERAMOVETARGET.REDTEAM_NEXUS )
			moveToTargetPos = game.redNexus.myTransform.position;
		else if( eventValue.moveToTargetType == EventData.CAMERAMOVETARGET.MAP_CENTER_POS )
			moveToTargetPos = new Vector3( game.GetWorldMapWidth() * 0.5f, 0f, game.GetWorldMapHeight() * 0.5f );
		else if( eventValue.moveToTargetType == EventData.CAMERAMOVETARGET.TRANSFORM )
			moveToTargetPos = eventValue.moveToCameraPos;
		else if( eventValue.moveToTargetType == EventData.CAMERAMOVETARGET.BLUETEAM_HERO )
			moveToTargetPos = game.currentControlUnit.myTransform.position;
		else if( eventValue.moveToTargetType == EventData.CAMERAMOVETARGET.REDTEAM_HERO )
		{
			if( game.enemyChamp )
				moveToTargetPos = game.enemyChamp.myTransform.position;
			else
				return;
		}
		else if( eventValue.moveToTargetType == EventData.CAMERAMOVETARGET.REDTEAM_MELEE )
		{
			if( game.enemyMeleeActor )
				moveToTargetPos = game.enemyMeleeActor.myTransform.position;
			else
				return;
		}
		else if( eventValue.moveToTargetType == EventData.CAMERAMOVETARGET.REDTEAM_RANGED )
		{
			if( game.enemyRangedActor )
				moveToTargetPos = game.enemyRangedActor.myTransform.position;
			else
				return;
		}

		// The height is set to zero, so every target is treated as a point on the ground plane.
		moveToTargetPos.y = 0;

		// An immediate move jumps the look-at point and stops the camera's coroutines. Otherwise a
		// camera that was following the champion first has its look-at point set to the hero's
		// position, so the eased move starts from where the view already is.
		if( eventValue.immediateMoveCamera == true )
		{
			clCamera.lookAtTarget = ClCamera.LOOKAT.LOOKAT_SOMEPOSITION;
			clCamera.lookAtSomePosition = moveToTargetPos;
			
			clCamera.StopAllCoroutines();		// _SomePoisiton Coroutine has been moved Stop function on Update	
		}
		else
		{
			if( clCamera.lookAtTarget == ClCamera.LOOKAT.LOOKAT_CHAMP )
				clCamera.lookAtSomePosition = game.currentControlUnit.myTransform.position;		
			
			clCamera.lookAtTarget = ClCamera.LOOKAT.LOOKAT_SOMEPOSITION;
			clCamera.MoveToCamera(moveToTargetPos, eventValue.moveCamerSpeed);
		}
	}
	
	/// <summary>
	/// Starts a new shake coroutine on each call. Shakes are not stopped by name, so two can
	/// overlap until the shared flag is cleared.
	/// </summary>
	public void PlayScriptAndEvent_CameraShake(ref UIDialogRoot.Script scriptData, UIDialogRoot.ScriptEventValue eventValue)
	{
		StartCoroutine(CameraShake(eventValue.cameraShakeTime));
	}
		  
	/// <summary>
	/// Raises the flag, waits one frame, and then shakes the dialogue camera found by layer. Time
	/// is counted in fixed 0.01 s steps rather than by measured time, so a 0.5 s shake is about 50
	/// steps. Each step can last longer than 0.01 s when frames are slow. Each step resets the
	/// camera to the stored position and then offsets it by a random x and y in [-5, 5] and z by 1.
	/// The end always puts the stored position back.
	/// </summary>
	private System.Collections.IEnumerator CameraShake(float shakeTime)
	{
		cameraShakeOutOn = true;
		yield return null;
		Camera uiCamera = NGUITools.FindCameraForLayer( 21 ); //UILayer.EventDialouge  = 21
		Vector3 localPos = uiCamera.transform.localPosition;
		
		float deltaTime = 0.0f;
		while( deltaTime < shakeTime )
		{
			if( cameraShakeOutOn == false )
				break;
			
			yield return new WaitForSeconds(0.01f);
			deltaTime += 0.01f;
			uiCamera.transform.localPosition = localPos;
			uiCamera.transform.localPosition += new Vector3( Random.Range( -5f, 5f), Random.Range( -5f, 5f), 1.0f );
		}
		uiCamera.transform.localPosition = localPos;
	}
	
	/// <summary>
	/// The coroutine is started by name so that StopCoroutine by the same name can end a zoom still
	/// running, leaving at most one zoom active.
	/// </summary>
	public void PlayScriptAndEvent_CameraMoveToSomePos_CameraZoomInOut(ref UIDialogRoot.Script scriptData, UIDialogRoot.ScriptEventValue eventValue)
	{
		StopCoroutine("CameraZoomInOut");
		StartCoroutine( "CameraZoomInOut", eventValue );
	}
	
	/// <summary>
	/// Moves the zoom by 1 / zoomInTime units per second toward zoomValue, in the direction given
	/// by the state. For example, zoomInTime 2 gives 0.5 units per second, so zooming in from 3 to
	/// 2 takes about 2 seconds. The last assignment snaps to the exact target, which corrects any
	/// overshoot from the final step.
	/// </summary>
	private System.Collections.IEnumerator CameraZoomInOut(UIDialogRoot.ScriptEventValue eventValue)
	{
		ClCamera clCamera = game.clCamera;
		float speed = 1.0f / eventValue.zoomInTime;
		
		if( eventValue.zoomInOutState == EventData.ZOOMINOUT.ZOOM_IN )
		{
			while( clCamera.zoom > eventValue.zoomValue )
			{
				clCamera.zoom -= (speed * Time.deltaTime);
				yield return new WaitForFixedUpdate();
			}
		}
		else
		{
			while( clCamera.zoom < eventValue.zoomValue )
			{
				clCamera.zoom += (speed * Time.deltaTime);
				yield return new WaitForFixedUpdate();
			}
		}
		
		clCamera.zoom = eventValue.zoomValue;
		yield return null;
	}
	
	/// <summary>
	/// Hands the camera back to its start-of-game setup through ClCamera.
	/// </summary>
	public void PlayScriptAndEvent_CameraInitGameSetting(ref UIDialogRoot.Script scriptData, UIDialogRoot.ScriptEventValue eventValue)
	{
		ClCamera clCamera = game.clCamera;
		clCamera.InitCameraForGameStart();	
	}
	
	/// <summary>
	/// Positions and faces are copied from the authored EventData by CreateScriptData.
	/// </summary>
	public void PlayScriptAndEvent_ShowPlayerActor(ref UIDialogRoot.Script scriptData, UIDialogRoot.ScriptEventValue eventValue)
	{
		game.ShowPlayerActor(eventValue.spawnActorPos, eventValue.actorLookAt);
	}
	
	public void PlayScriptAndEvent_ShowEnemyActor(ref UIDialogRoot.Script scriptData, UIDialogRoot.ScriptEventValue eventValue)
	{
		game.ShowEnemyActor(eventValue.spawnEnemyActorPos, eventValue.actorEnemyLookAt);
	}
	
	/// <summary>
	/// Stops the background music only when the BGM setting is on and a SoundManager exists.
	/// </summary>
	public void PlayScriptAndEvent_SoundStop(ref UIDialogRoot.Script scriptData, UIDialogRoot.ScriptEventValue eventValue)
	{
		if( SettingsMan.Instance.bPlayBGM && SoundManager.Instance() != null )
			SoundManager.Instance().StopAudio(false);
	}
	
	/// <summary>
	/// With BGM on, the clip is played through the manager. With BGM off, the clip is only assigned
	/// to the manager's AudioSource and not played.
	/// </summary>
	public void PlayScriptAndEvent_SoundPlay(ref UIDialogRoot.Script scriptData, UIDialogRoot.ScriptEventValue eventValue)
	{
		if( SettingsMan.Instance.bPlayBGM )
		{
			if( SoundManager.Instance() != null )
				SoundManager.Instance().PlayAudioProcess(eventValue.audioClip);
		}
		else
		{
			// Sound off
			if( SoundManager.Instance() != null )
				SoundManager.Instance().audio.clip = eventValue.audioClip;
		}
	}
	
	/// <summary>
	/// Ambient sound is switched off by setting the camera's AudioSource volume to 0, and switched
	/// on in the next method by setting it to 1. Both do nothing when the camera has no
	/// AudioSource.
	/// </summary>
	public void PlayScriptAndEvent_SoundAmbStop(ref UIDialogRoot.Script scriptData, UIDialogRoot.ScriptEventValue eventValue)
	{
		if( ClGame.Instance().clCamera.audio )
			ClGame.Instance().clCamera.audio.volume = 0;	
	}
	
	public void PlayScriptAndEvent_SoundAmbPlay(ref UIDialogRoot.Script scriptData, UIDialogRoot.ScriptEventValue eventValue)
	{
		if( ClGame.Instance().clCamera.audio )
			ClGame.Instance().clCamera.audio.volume = 1;		
	}

	public void PlayScriptAndEvent_ShowStageText(ref UIDialogRoot.Script scriptData, UIDialogRoot.ScriptEventValue eventValue)
	{
		ClGame.Instance().ShowStageText();
	}
	
	/// <summary>
	/// For an actor group, the animation plays on the group object, if it has a ClUnit, and on each
	/// direct child with a ClUnit. Otherwise the flags combine: ACTOR_PLAYER_ALL plays on the hero,
	/// the melee unit and the ranged unit. The enemy hero plays only for ACTOR_ENEMY_HERO. A group
	/// name that GameObject.Find cannot resolve ends the call.
	/// </summary>
	public void PlayScriptAndEvent_PlayerAnimation(ref UIDialogRoot.Script scriptData, UIDialogRoot.ScriptEventValue eventValue)
	{
		ClGame game = ClGame.Instance();
		if( eventValue.animationActor == EventData.ANIMATION_ACTOR.ACTOR_IN_ACTORGROUP )
		{
			GameObject actorGroup = GameObject.Find(eventValue.actorGroupObjectName);
			if( actorGroup == null)
				return;
			ClUnit clUnit = actorGroup.GetComponent<ClUnit>();
			if(clUnit)
				clUnit.PlayAnimationForCutscene( eventValue.animationName, eventValue.animationCnt);
			foreach(Transform actor in actorGroup.transform)
			{
				ClUnit actorUnit = actor.GetComponent<ClUnit>();
				if( actorUnit)
					actorUnit.PlayAnimationForCutscene( eventValue.animationName, eventValue.animationCnt);		
			}
		}
		else
		{
			ClUnit clUnit = null;
			
			if( eventValue.animationActor == EventData.ANIMATION_ACTOR.ACTOR_PLAYER_HERO
				|| eventValue.animationActor == EventData.ANIMATION_ACTOR.ACTOR_PLAYER_ALL )
			{
				clUnit = game.currentControlUnit;
				if(clUnit)
					clUnit.PlayAnimationForCutscene( eventValue.animationName, eventValue.animationCnt);
			}
			
			if( eventValue.animationActor == EventData.ANIMATION_ACTOR.ACTOR_PLAYER_MELEE
				|| eventValue.animationActor == EventData.ANIMATION_ACTOR.ACTOR_PLAYER_ALL )
			{
				clUnit = game.meleeActor as ClUnit;
				if(clUnit)
					clUnit.PlayAnimationForCutscene( eventValue.animationName, eventValue.animationCnt);
			}
			
			if( eventValue.animationActor == EventData.ANIMATION_ACTOR.ACTOR_PLAYER_RANGE
				|| eventValue.animationActor == EventData.ANIMATION_ACTOR.ACTOR_PLAYER_ALL )
			{
				clUnit = game.rangedActor as ClUnit;
				if(clUnit)
					clUnit.PlayAnimationForCutscene( eventValue.animationName, eventValue.animationCnt);
			}
			
			if( eventValue.animationActor == EventData.ANIMATION_ACTOR.ACTOR_ENEMY_HERO)
			{
				clUnit = game.enemyChamp as ClUnit;
				if(clUnit)
					clUnit.PlayAnimationForCutscene( eventValue.animationName, eventValue.animationCnt);
			}
		}
	}
	
	/// <summary>
	/// Each single-actor option moves only that player unit. An actor group spreads its members
	/// over separate random points around the authored target.
	/// </summary>
	public void PlayScriptAndEvent_ActorMove(ref UIDialogRoot.Script scriptData, UIDialogRoot.ScriptEventValue eventValue)
	{
		ClUnit clUnit = null;
		if( eventValue.animationActor == EventData.ANIMATION_ACTOR.ACTOR_PLAYER_HERO )
		{
			clUnit = game.currentControlUnit as ClUnit;
			if(clUnit)
				clUnit.PlayMoveToTargetPosForCutscene( eventValue.actorMoveToPos );
		}
		if( eventValue.animationActor == EventData.ANIMATION_ACTOR.ACTOR_PLAYER_MELEE )
		{
			clUnit = game.meleeActor as ClUnit;
			if(clUnit)
				clUnit.PlayMoveToTargetPosForCutscene( eventValue.actorMoveToPos );
		}
		if( eventValue.animationActor == EventData.ANIMATION_ACTOR.ACTOR_PLAYER_RANGE )
		{
			clUnit = game.rangedActor as ClUnit;
			if(clUnit)
				clUnit.PlayMoveToTargetPosForCutscene( eventValue.actorMoveToPos );
		}
		if( eventValue.animationActor == EventData.ANIMATION_ACTOR.ACTOR_IN_ACTORGROUP )
		{	// Actor Group is parent actor IMPORTANT ****
			GameObject actorGroup = GameObject.Find(eventValue.actorGroupObjectName);
			if(actorGroup == null)
				return;
			
			// setting unitdistance
			int childrenCnt = 1;
			// The spacing is twice the largest unit radius among the children.
			float unitDistance = 0.0f;	// unitRadius * 2
			foreach( Transform actor in actorGroup.transform)
			{
				clUnit = actor.GetComponent<ClUnit>();
				if( clUnit)
				{
					if( unitDistance < clUnit.unitRadius * 2f )
						unitDistance = clUnit.unitRadius * 2f;
				}
				++childrenCnt;
			}
			// calcurate moveTargetPos 		=> Set Different position
			List<Vector3> listMoveTargetPos = new List<Vector3>();
			// Random points within 2.3 units of the target are drawn until there is one point per
			// mover, each at least unitDistance from every other point. Each refused point narrows
			// unitDistance by 1%, so a group too wide for the circle still gets its points.
			while( listMoveTargetPos.Count < childrenCnt )
			{
				// insideUnitSphere times 2.3, with the height zeroed, gives a point on the ground
				// within 2.3 units of the target.
				Vector3 newTargetPos = Random.insideUnitSphere * (float)2.3f + eventValue.actorMoveToPos;
				newTargetPos.y = 0.0f;
				
				bool isDistanceNear = false;
				foreach( Vector3 data in listMoveTargetPos )
				{
					Vector3 temp = data - newTargetPos;
					if( temp.sqrMagnitude < unitDistance * unitDistance )
					{
						isDistanceNear = true;
						break;
					}
				}
				
				// Each refusal shrinks the required spacing by 1%. For example, a spacing of 1.0
				// becomes 0.99 after one refused point and about 0.90 after ten.
				if( isDistanceNear )
					unitDistance *= 0.99f;
				else
					listMoveTargetPos.Add( newTargetPos );
			}
			
			// actorGroup's Child Move
			int childCnt = 0;
			// Points are handed out in order only to children that have a ClUnit. The group object
			// takes the next unused index. For example, three children with ClUnits take points 0
			// to 2 and the group takes point 3.
			foreach( Transform actor in actorGroup.transform)
			{
				clUnit = actor.GetComponent<ClUnit>();
				if( clUnit)
					clUnit.PlayMoveToTargetPosForCutscene( listMoveTargetPos[childCnt++] );
			}
			// actorGroup's move => last position
			clUnit = actorGroup.GetComponent<ClUnit>();
			if(clUnit)
				clUnit.PlayMoveToTargetPosForCutscene( listMoveTargetPos[childCnt] );
		}
	}
	
	/// <summary>
	/// Does nothing if the function name or the target is missing. Otherwise it calls the named
	/// method on the target by SendMessage and passes this GameObject as the argument.
	/// DontRequireReceiver avoids an error when no component on the target has that method.
	/// </summary>
	public void PlayScriptAndEvent_CallFunction(ref UIDialogRoot.Script scriptData, UIDialogRoot.ScriptEventValue eventValue)
	{
		if( string.IsNullOrEmpty( eventValue.targetCallFunctionName ) )
			return;
		
		if(eventValue.targetCallObject == null )
			return;
		
		eventValue.targetCallObject.SendMessage( eventValue.targetCallFunctionName, this.gameObject, SendMessageOptions.DontRequireReceiver );
	}
	
	#endregion
	
	#region OPENING_SCRIPT

	/// <summary>
	/// Selects which ronin dialogue set plays. CreateScript picks the state from the player's clan
	/// data and owned minions, and the state name is part of each ronin text key.
	/// </summary>
	private enum RONINEVENTSTATE
	{
		NO_RONIN,
		PLAYER_RONIN,
		HAVE_RONIN,
	}

	/// <summary>
	/// The signature shared by every clan and ronin builder. Each one appends lines for _Opening_
	/// or _Ending_ to the list it is given.
	/// </summary>
	private delegate void CreateUniqueScript(ref System.Collections.Generic.List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType);
	
	/// <summary>
	/// Registers a builder for each of seventeen clans. CreateScript uses the clan found for the
	/// red team, so a clan missing here makes that lookup throw.
	/// </summary>
	private void InitClanScript()
	{
		dicClanScriptDatas[ClanID.Eternian] = CreateEternian;
		dicClanScriptDatas[ClanID.SwordOfInvincibility] = CreateSwordOfInvincibility;
		dicClanScriptDatas[ClanID.Undeads] = CreateUndeads;
		dicClanScriptDatas[ClanID.Beasts] = CreateBeasts;
		dicClanScriptDatas[ClanID.SoulAcademy] = CreateSoulAcademy;
		dicClanScriptDatas[ClanID.SpaceMarines] = CreateSpaceMarines;
		dicClanScriptDatas[ClanID.Citadel] = CreateCitadel;
		dicClanScriptDatas[ClanID.KunlunClan] = CreateKunlunClan;
		dicClanScriptDatas[ClanID.EVEClones] = CreateEVEClones;
		dicClanScriptDatas[ClanID.Spartans] = CreateSpartans;
		dicClanScriptDatas[ClanID.CorruptedAngels] = CreateCorruptedAngels;
		dicClanScriptDatas[ClanID.Psyonic] = CreatePsyonic;
		dicClanScriptDatas[ClanID.Pirates] = CreatePirates;
		dicClanScriptDatas[ClanID.AIEnforcement] = CreateAIEnforcement;
		dicClanScriptDatas[ClanID.AURATemple] = CreateAURATemple;
		dicClanScriptDatas[ClanID.ElectricMonkeys] = CreateElectricMonkeys;
		dicClanScriptDatas[ClanID.Yakuza] = CreateYakuza;
	}
	
	/// <summary>
	/// Each clan builder appends fixed lines, with the player's units on the left and the clan's
	/// minions on the right. The index passed becomes the key suffix, here
	/// "Clan_Eternian_Opening_0" to "_2". Indices must match the localized keys one to one. Other
	/// script types append nothing.
	/// </summary>
	private void CreateEternian(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		bool left = true;
		bool right = false;
		ClanID clanID = ClanID.Eternian;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add( GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 0) );
			listScript.Add( GetClanScriptData(scriptType, clanID, right, MinionID.Archer, 1) );
			listScript.Add( GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 2) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add( GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 0) );
			listScript.Add( GetClanScriptData(scriptType, clanID, right, MinionID.SteelKnight, 1) );
			listScript.Add( GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 2) );
		}
	}
	
	/// <summary>
	/// The opening uses keys 0 to 5 and the ending uses keys 0 to 7. Adding a line means adding its
	/// Clan_SwordOfInvincibility key with the next index.
	/// </summary>
	private void CreateSwordOfInvincibility(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		bool left = true;
		bool right = false;
		// init localization Script Data
		ClanID clanID = ClanID.SwordOfInvincibility;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Ronin, 0) );
			listScript.Add( GetClanScriptData(scriptType, clanID, right, MinionID.RoninFlame, 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 2) );
			listScript.Add( GetClanScriptData(scriptType, clanID, right, MinionID.RoninFlame, 3) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 4) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Ronin, 5) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add( GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Ronin, 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Ronin, 3) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 4) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Ronin, 5) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.RoninFlame, 6) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 7) );
		}
	}
	
	/// <summary>
	/// The opening has five lines (0 to 4) and the ending four (0 to 3). The player's ranged unit
	/// and hero speak in a row on the left in the opening.
	/// </summary>
	private void CreateUndeads(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		bool left = true;
		bool right = false;
		
		ClanID clanID = ClanID.Undeads;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Ghoul, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 2) );
			listScript.Add( GetClanScriptData(scriptType, clanID, right, MinionID.SkeletonKnight, 3) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Ghoul, 4) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.SkeletonKnight, 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Ghoul, 3) );
		}
	}
	
	/// <summary>
	/// Both scripts have four lines. Only the first line in each is spoken by the clan; the rest
	/// are the player's hero, ranged and melee units.
	/// </summary>
	private void CreateBeasts(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		bool left = true;
		bool right = false;
		
		ClanID clanID = ClanID.Beasts;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.PantherAssault, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 3) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.PantherAssault, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 3) );
		}
	}
	
	/// <summary>
	/// Five opening lines and four ending lines. Two different clan minions speak on the right.
	/// </summary>
	private void CreateSoulAcademy(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		bool left = true;
		bool right = false;
		
		ClanID clanID = ClanID.SoulAcademy;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.SoulPainter, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 3) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.SoulMusician, 4) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.SoulMusician, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.SoulPainter, 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 3) );
		}
	}
	
	/// <summary>
	/// Four opening lines and six ending lines. The player's hero appears only in the ending, at
	/// key 4.
	/// </summary>
	private void CreateSpaceMarines(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		bool left = true;
		bool right = false;
		
		ClanID clanID = ClanID.SpaceMarines;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.GrenadeLauncher, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.MarineAssault, 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.GrenadeLauncher, 3) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.MarineAssault, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.GrenadeLauncher, 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 3) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 4) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.MarineAssault, 5) );
		}
	}
	
	/// <summary>
	/// The ending never uses the player's hero. Its last two lines are clan minions in a row on the
	/// right.
	/// </summary>
	private void CreateCitadel(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		bool left = true;
		bool right = false;
		
		ClanID clanID = ClanID.Citadel;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add( GetClanScriptData(scriptType, clanID, right, MinionID.Paladin, 0) );
			listScript.Add( GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 1) );
			listScript.Add( GetClanScriptData(scriptType, clanID, right, MinionID.Cleric, 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 3) );
			listScript.Add( GetClanScriptData(scriptType, clanID, right, MinionID.Paladin, 4));
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add( GetClanScriptData(scriptType, clanID, right, MinionID.Paladin, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 1) );
			listScript.Add( GetClanScriptData(scriptType, clanID, right, MinionID.Cleric, 2) );
			listScript.Add( GetClanScriptData(scriptType, clanID, right, MinionID.Paladin, 3) );
		}
	}
	
	/// <summary>
	/// Five opening lines and six ending lines. The player's melee unit speaks twice in the
	/// opening, at keys 1 and 3.
	/// </summary>
	private void CreateKunlunClan(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		bool left = true;
		bool right = false;
		
		ClanID clanID = ClanID.KunlunClan;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.FanDancer, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 3) );
			listScript.Add( GetClanScriptData(scriptType, clanID, right, MinionID.IronFist, 4) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.IronFist, 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.FanDancer, 3) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.IronFist, 4) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 5) );
		}
	}
	
	/// <summary>
	/// The ending has only three lines (0 to 2), two of them clan minions.
	/// </summary>
	private void CreateEVEClones(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		bool left = true;
		bool right = false;
		
		ClanID clanID = ClanID.EVEClones;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Shinobi, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Kunoich, 2) );
			listScript.Add( GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 3) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Shinobi, 4) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Kunoich, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Shinobi, 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 2) );
		}
	}
	
	/// <summary>
	/// Seven opening lines and six ending lines. The player's melee unit takes every other line
	/// from key 1.
	/// </summary>
	private void CreateSpartans(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		bool left = true;
		bool right = false;
		
		ClanID clanID = ClanID.Spartans;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.SpartanVanguards, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.SpartanMarks, 3) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 4) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.SpartanVanguards, 5) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 6) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.SpartanVanguards, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.SpartanMarks, 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 3) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.SpartanVanguards, 4) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 5) );
		}
	}
	
	/// <summary>
	/// Six lines in both scripts, alternating between the clan's sentry and player units.
	/// </summary>
	private void CreateCorruptedAngels(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		bool left = true;
		bool right = false;
		
		ClanID clanID = ClanID.CorruptedAngels;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.SentryGuard, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.SentryGuard, 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 3) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 4) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.SentryGuard, 5) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.SentryGuard, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.SentryGuard, 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 3) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.SentryGuard, 4) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 5) );
		}
	}
	
	/// <summary>
	/// A single clan minion type speaks every right-side line of the opening.
	/// </summary>
	private void CreatePsyonic(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		bool left = true;
		bool right = false;
		
		ClanID clanID = ClanID.Psyonic;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Escort, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Escort, 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 3) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Escort, 4) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Escort, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 3) );
		}
	}
	
	/// <summary>
	/// The longest clan opening, eight lines (0 to 7). The ending has seven.
	/// </summary>
	private void CreatePirates(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		bool left = true;
		bool right = false;
		
		ClanID clanID = ClanID.Pirates;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Condor, 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Pelican, 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 3) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Condor, 4) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 5) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Pelican, 6) );
			listScript.Add( GetClanScriptData(scriptType, clanID, right, MinionID.Condor, 7) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Condor, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Pelican, 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 3) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Condor, 4) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 5) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Pelican, 6) );
		}
	}
	
	/// <summary>
	/// The opening has four player lines in a row on the left, at keys 2 to 5.
	/// </summary>
	private void CreateAIEnforcement(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		bool left = true;
		bool right = false;
		
		ClanID clanID = ClanID.AIEnforcement;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Spider, 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 3) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 4) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 5) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Crusher, 6) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Crusher, 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 2) );
			listScript.Add( GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 3) );
		}
	}
	
	/// <summary>
	/// Five lines in both scripts, with the player's hero at keys 1 and 3 of the opening.
	/// </summary>
	private void CreateAURATemple(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		bool left = true;
		bool right = false;
		
		ClanID clanID = ClanID.AURATemple;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.AuraEnchanter, 0) );
			listScript.Add( GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.AuraEnchanter, 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 3) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Berserker, 4) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Berserker, 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.AuraEnchanter, 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 3) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Berserker, 4) );
		}
	}
	
	/// <summary>
	/// The ending has only three lines, and two clan minions open it.
	/// </summary>
	private void CreateElectricMonkeys(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		bool left = true;
		bool right = false;
		
		ClanID clanID = ClanID.ElectricMonkeys;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Shocker, 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 3) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Gladiator, 4) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Gladiator, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Shocker, 1) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 2) );
		}
	}
	
	/// <summary>
	/// Seven opening lines and four ending lines.
	/// </summary>
	private void CreateYakuza(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		bool left = true;
		bool right = false;
		
		ClanID clanID = ClanID.Yakuza;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Butcher, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 1) );
			listScript.Add( GetClanScriptData(scriptType, clanID, right, MinionID.Hitman, 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetMeleeByCurrentSelectedClan(), 3) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Butcher, 4) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 5) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Hitman, 6) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add(	GetClanScriptData(scriptType, clanID, right, MinionID.Hitman, 0) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), 1) );
			listScript.Add( GetClanScriptData(scriptType, clanID, right, MinionID.Butcher, 2) );
			listScript.Add(	GetClanScriptData(scriptType, clanID, left, ClHelper.GetRangedByCurrentSelectedClan(), 3) );

		}
	}
	
	/// <summary>
	/// Builds one state-to-builder table for each ronin stage. Every state is registered for all
	/// three stages, so the state lookup in CreateScript always finds an entry for these stages.
	/// </summary>
	private void InitRoninScript()
	{
		Dictionary<RONINEVENTSTATE, CreateUniqueScript> dicTemp12 = new Dictionary<RONINEVENTSTATE, CreateUniqueScript>();
		dicTemp12[RONINEVENTSTATE.NO_RONIN] = Create12_NoRonin;
		dicTemp12[RONINEVENTSTATE.PLAYER_RONIN] = Create12_PlayerRonin;
		dicTemp12[RONINEVENTSTATE.HAVE_RONIN] = Create12_HaveRonin;
		dicRoninScript[12] = dicTemp12;
		
		Dictionary<RONINEVENTSTATE, CreateUniqueScript> dicTemp23 = new Dictionary<RONINEVENTSTATE, CreateUniqueScript>();
		dicTemp23[RONINEVENTSTATE.NO_RONIN] = Create23_NoRonin;
		dicTemp23[RONINEVENTSTATE.PLAYER_RONIN] = Create23_PlayerRonin;
		dicTemp23[RONINEVENTSTATE.HAVE_RONIN] = Create23_HaveRonin;
		dicRoninScript[23] = dicTemp23;
		
		Dictionary<RONINEVENTSTATE, CreateUniqueScript> dicTemp26 = new Dictionary<RONINEVENTSTATE, CreateUniqueScript>();
		dicTemp26[RONINEVENTSTATE.NO_RONIN] = Create26_NoRonin;
		dicTemp26[RONINEVENTSTATE.PLAYER_RONIN] = Create26_PlayerRonin;
		dicTemp26[RONINEVENTSTATE.HAVE_RONIN] = Create26_HaveRonin;
		dicRoninScript[26] = dicTemp26;
	}
	
	/// <summary>
	/// The stage number is fixed here rather than read from the game, so the keys are
	/// "Mission_12_Opening_NO_RONIN_0" and onward whatever stageID value led to this builder.
	/// </summary>
	private void Create12_NoRonin(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		int stageIdx = 12;	// Ashfell Valley
		RONINEVENTSTATE roninState = RONINEVENTSTATE.NO_RONIN;
		bool left = true;
		bool right = false;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add(	GetRoninScriptData(scriptType, roninState, left, ClHelper.GetRangedByCurrentSelectedClan(), stageIdx, 0) );
			listScript.Add(	GetRoninScriptData(scriptType, roninState, right, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), stageIdx, 1) );
			listScript.Add(	GetRoninScriptData(scriptType, roninState, left, ClHelper.GetMeleeByCurrentSelectedClan(), stageIdx, 2) );
			listScript.Add(	GetRoninScriptData(scriptType, roninState, right, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), stageIdx, 3) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add(	GetRoninScriptData(scriptType, roninState, left, ClHelper.GetMeleeByCurrentSelectedClan(), stageIdx, 0) );
			listScript.Add(	GetRoninScriptData(scriptType, roninState, right, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), stageIdx, 1) );
		}
	}
	
	/// <summary>
	/// Same layout of keys as the NO_RONIN set, but the PLAYER_RONIN state in each key selects
	/// different localized lines.
	/// </summary>
	private void Create12_PlayerRonin(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		int stageIdx = 12;	// Ashfell Valley
		RONINEVENTSTATE roninState = RONINEVENTSTATE.PLAYER_RONIN;
		bool left = true;
		bool right = false;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, ClHelper.GetRangedByCurrentSelectedClan(), stageIdx, 0));
			listScript.Add( GetRoninScriptData(scriptType, roninState, right, ClHelper.GetMeleeByCurrentSelectedClan(), stageIdx, 1));
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), stageIdx, 2));
			listScript.Add( GetRoninScriptData(scriptType, roninState, right, ClHelper.GetRangedByCurrentSelectedClan(), stageIdx, 3));
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, ClHelper.GetMeleeByCurrentSelectedClan(), stageIdx, 0) );
			listScript.Add( GetRoninScriptData(scriptType, roninState, right, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), stageIdx, 1) );
		}
	}
	
	/// <summary>
	/// Only with HAVE_RONIN do the Ronin and RoninFlame minions speak, using their own ids as names
	/// and portraits.
	/// </summary>
	private void Create12_HaveRonin(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		int stageIdx = 12;	// Ashfell Valley
		RONINEVENTSTATE roninState = RONINEVENTSTATE.HAVE_RONIN;
		bool left = true;
		bool right = false;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, ClHelper.GetRangedByCurrentSelectedClan(), stageIdx,0) );
			listScript.Add( GetRoninScriptData(scriptType, roninState, right, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), stageIdx, 1) );			
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, MinionID.Ronin, stageIdx, 2) );
			listScript.Add( GetRoninScriptData(scriptType, roninState, right, MinionID.RoninFlame, stageIdx, 3) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, MinionID.Ronin, stageIdx, 0) );
			listScript.Add( GetRoninScriptData(scriptType, roninState, right, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), stageIdx, 1) );			
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, MinionID.RoninFlame, stageIdx, 2) );
		}
	}
	
	/// <summary>
	/// The opening has three lines and the ending four. The ranged unit speaks twice in the ending,
	/// on the right.
	/// </summary>
	private void Create23_NoRonin(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		int stageIdx = 23;	// Undrended Academy
		RONINEVENTSTATE roninState = RONINEVENTSTATE.NO_RONIN;
		bool left = true;
		bool right = false;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add( GetRoninScriptData(scriptType, roninState, right, HeroID.Vagabond, stageIdx, 0) );
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, ClHelper.GetRangedByCurrentSelectedClan(), stageIdx, 1) );
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), stageIdx, 2) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), stageIdx, 0) );	// changed sequence
			listScript.Add( GetRoninScriptData(scriptType, roninState, right, ClHelper.GetRangedByCurrentSelectedClan(), stageIdx, 1) );
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, ClHelper.GetMeleeByCurrentSelectedClan(), stageIdx, 2) );
			listScript.Add( GetRoninScriptData(scriptType, roninState, right, ClHelper.GetRangedByCurrentSelectedClan(), stageIdx, 3) );
		}
	}
	
	/// <summary>
	/// The opening matches the NO_RONIN layout. The ending stops after three lines.
	/// </summary>
	private void Create23_PlayerRonin(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		int stageIdx = 23;	// Undrended Academy
		RONINEVENTSTATE roninState = RONINEVENTSTATE.PLAYER_RONIN;
		bool left = true;
		bool right = false;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add( GetRoninScriptData(scriptType, roninState, right, HeroID.Vagabond, stageIdx, 0) );
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, ClHelper.GetRangedByCurrentSelectedClan(), stageIdx, 1) );
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), stageIdx, 2) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), stageIdx, 0) );	// changed sequence
			listScript.Add( GetRoninScriptData(scriptType, roninState, right, ClHelper.GetRangedByCurrentSelectedClan(), stageIdx, 1) );
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, ClHelper.GetMeleeByCurrentSelectedClan(), stageIdx, 2) );
		}
	}
	
	/// <summary>
	/// The opening ends with the Ronin minion on the left, after the player's ranged unit.
	/// </summary>
	private void Create23_HaveRonin(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		int stageIdx = 23;	// Undrended Academy
		RONINEVENTSTATE roninState = RONINEVENTSTATE.HAVE_RONIN;
		bool left = true;
		bool right = false;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add( GetRoninScriptData(scriptType, roninState, right, HeroID.Vagabond, stageIdx, 0) );
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, ClHelper.GetRangedByCurrentSelectedClan(), stageIdx, 1) );	// changed sequence
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, MinionID.Ronin, stageIdx, 2) );	// changed sequence
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), stageIdx, 0) );
			listScript.Add( GetRoninScriptData(scriptType, roninState, right, MinionID.Ronin, stageIdx, 1) );
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, ClHelper.GetMeleeByCurrentSelectedClan(), stageIdx, 2) );
		}
	}
	
	/// <summary>
	/// One line in each script, both at key 0.
	/// </summary>
	private void Create26_NoRonin(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		int stageIdx = 26;	// Khone Point
		RONINEVENTSTATE roninState = RONINEVENTSTATE.NO_RONIN;
		bool left = true;
		bool right = false;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, ClHelper.GetMeleeByCurrentSelectedClan(), stageIdx, 0) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), stageIdx, 0) );
			
		}
	}
	
	/// <summary>
	/// The ending first reuses the NO_RONIN key 0 and then adds the PLAYER_RONIN key 0. Both lines
	/// can use index 0 because the state is part of the key.
	/// </summary>
	private void Create26_PlayerRonin(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		int stageIdx = 26;	// Khone Point
		RONINEVENTSTATE roninState = RONINEVENTSTATE.PLAYER_RONIN;
		bool left = true;
		bool right = false;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add( GetRoninScriptData(scriptType, roninState, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), stageIdx, 0) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add( GetRoninScriptData(scriptType, RONINEVENTSTATE.NO_RONIN, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), stageIdx, 0) );
			listScript.Add( GetRoninScriptData(scriptType, roninState, right, ClHelper.GetMeleeByCurrentSelectedClan(), stageIdx, 0) );
			
		}
	}
	
	/// <summary>
	/// Both scripts open with the NO_RONIN line and then add the HAVE_RONIN line on the right,
	/// spoken by Ronin in the opening and RoninFlame in the ending.
	/// </summary>
	private void Create26_HaveRonin(ref List<UIDialogRoot.Script> listScript, SCRIPTTYPE scriptType)
	{
		int stageIdx = 26;	// Khone Point
		RONINEVENTSTATE roninState = RONINEVENTSTATE.HAVE_RONIN;
		bool left = true;
		bool right = false;
		
		if( scriptType == SCRIPTTYPE._Opening_ )
		{
			listScript.Add( GetRoninScriptData(scriptType, RONINEVENTSTATE.NO_RONIN, left, ClHelper.GetMeleeByCurrentSelectedClan(), stageIdx, 0) );	// NO_RONIN Opening
			listScript.Add( GetRoninScriptData(scriptType, roninState, right, MinionID.Ronin, stageIdx, 0) );
		}
		else if( scriptType == SCRIPTTYPE._Ending_ )
		{
			listScript.Add( GetRoninScriptData(scriptType, RONINEVENTSTATE.NO_RONIN, left, ClHelper.GetBlueHeroByCurrentSelected(Placement.CampType.HQ), stageIdx, 0) );
			listScript.Add( GetRoninScriptData(scriptType, roninState, right, MinionID.RoninFlame, stageIdx, 0) );
			
		}
	}
	#endregion
	
	#region SPECIAL_SCRIPT

	/// <summary>
	/// On stage 2 only, replaces the text of the first boss line with the _MiddleEvent_ text at
	/// index 0. The boss list must already hold at least one line.
	/// </summary>
	private void Stage2UniqueScriptEvent()
	{
		if( ClGame.Instance().stageID != 2)
			return;
		
		int idx = 0;
		scriptBossLevelData[idx++].text = GetEventText(SCRIPTTYPE._MiddleEvent_, 2, 0);
	}
	
	/// <summary>
	/// On stage 4, appends the first three boss lines to the opening and gives them the
	/// _MiddleEvent_ texts 0 to 2. For example, an opening of 3 lines starts idx at 2 and fills
	/// indices 3, 4 and 5. The boss list needs at least three lines.
	/// </summary>
	private void Stage4UniqueScriptEventForOpening()
	{
		if( ClGame.Instance().stageID != 4)
			return;
		
		int idx = scriptOpeningData.Count - 1;	// 3
		for( int i=0; i<3; i++ )	// 3~5
			scriptOpeningData.Add( scriptBossLevelData[i]);
		
		scriptOpeningData[++idx].text = GetEventText(SCRIPTTYPE._MiddleEvent_, 4, 0);
		scriptOpeningData[++idx].text = GetEventText(SCRIPTTYPE._MiddleEvent_, 4, 1);
		scriptOpeningData[++idx].text = GetEventText(SCRIPTTYPE._MiddleEvent_, 4, 2);
	}
	
	private void Stage4UniqueScriptEventForEnding()
	{
		if( ClGame.Instance().stageID != 4)
			return;
		
		int idx = scriptEndingData.Count -1;
		scriptEndingData.RemoveAt(idx--);
		
		for( int i=3; i<scriptBossLevelData.Count; i++)
		{
			scriptEndingData.Add( scriptBossLevelData[i] );
		}

		scriptEndingData[++idx].text = GetEventText(SCRIPTTYPE._MiddleEnding_, 4, 0);
		scriptEndingData[++idx].text = GetEventText(SCRIPTTYPE._MiddleEnding_, 4, 1);
	}
	
	/// <summary>
	/// Matches stage id 1405 exactly but reads its text with stage 14, because GetEventText does
	/// not fold ids. It leaves an empty boss list alone.
	/// </summary>
	public void Stage14UniqueScriptEventForGetAncientDollItem()
	{
		if( ClGame.Instance().stageID != 1405 )
			return;
		
		if( scriptBossLevelData.Count == 0 )
			return;
		
		scriptBossLevelData[0].text = GetEventText(SCRIPTTYPE._MiddleEvent_, 14, 0);
	}
	#endregion
}
