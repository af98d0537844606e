/*
 * Plays a list of dialogue lines in two side-by-side dialog boxes. Lines advance by a tap or by a
 * timed auto-skip. Play caches both dialog children once, scales the conversation panel, resets
 * the line index, shows the root and calls NextLine. NextLine either finishes the text still being
 * typed, or runs the current line: its two event callbacks, the text for the speaking side, the
 * cutscene background, the first fade the events asked for and an optional auto-skip timer. When
 * the lines run out, the root is hidden through Stop unless useCustomOff is set. Fades and
 * auto-skip are coroutines on this component, and any real fade request stops all of them.
 */
using UnityEngine;
using System.Collections;

public class UIDialogRoot : MonoBehaviour {
	/// <summary>
	/// Chooses which dialog box gets the line text; the other box is given only its portrait and
	/// name.
	/// </summary>
	public enum Side
	{
		Left = 0,
		Right = 1,
	}
	
	// 자동으로 각 대화창의 타자기효과를 켜고 끌수 있도록 하는 플래그. 기존 이벤트대화멘트와 게임시의 인게임 공지사항이 함께 있기 때문에,
	// 해당 대화창을 사용하는 곳에서 이벤트로 실행한다.
	public bool	_useTypewriterEffect = false;
	
	
	/// <summary>
	/// Stays null until the first Play, which uses that null to look up both dialog children
	/// exactly once.
	/// </summary>
	private Transform	_transform;
	
	public GameObject	_conversation;
	
	// 대화창
	private UIDialog	_leftDialog;
	private UIDialog	_rightDialog;
	
	public UISprite		_spriteBlackBg;
	public UISprite		_spriteCutsceneBg;
	
	
	/// <summary>
	/// Parameters handed to a line's event callbacks; NextLine itself reads only fadeState,
	/// everything else is for the callbacks.
	/// </summary>
	public class ScriptEventValue
	{
		public UIAtlas 			atlas;				// BG 이미지 Atlas
		public string 			atlasSpriteName;	//BG 이미지 Atlas Sprite
		public EventData.FADESTATE fadeState	= EventData.FADESTATE.NONE;		// 해당 스크립트 실행시 화면을 어둡게 또는 밝게 바꿈.
		public float			cameraShakeTime	= 0.0f;
		public AudioClip		audioClip;
		public bool 			immediateMoveCamera;
		public Vector3			moveToCameraPos;
		public float			moveCamerSpeed;
		
		public bool				changeCameraAngle;
		public float			rotAngle;
		public EventData.CAMERAMOVETARGET	moveToTargetType;
		
		public EventData.ZOOMINOUT	zoomInOutState;
		
		public Vector3			spawnActorPos;
		
		public Vector3			actorLookAt;
		public Vector3			spawnEnemyActorPos;
		public Vector3			actorEnemyLookAt;
		
		public Transform		actorGroup;
		public string			actorGroupObjectName;
		
		public EventData.ANIMATION_ACTOR		animationActor;
		public string			animationName;
		public int				animationCnt;
		
		public Vector3			actorMoveToPos;
		
		public bool				zoomIn;
		public float			zoomValue;
		public float			zoomInTime;

		public GameObject		targetCallObject;
		public string			targetCallFunctionName;
	}
	
	// 스크립트 데이터
	[System.Serializable]
	public class Script
	{
		public delegate void InitEventFunction();
		/// <summary>
		/// The line is passed by ref, so a callback can rewrite the line's text, side or background
		/// before NextLine reads them.
		/// </summary>
		public delegate void PlayScriptAndEvent(ref Script scriptData, ScriptEventValue scriptEvent);

		public	UIAtlas		atlas;
		public	string 		spriteName = string.Empty;	// 현재 Atlas의 Sprite(Image)를 표시.
		
		//자동으로 넘어가는 대화창
		public	bool		useAutoSkip;
		public	float		autoSkipTime;
		
		public 	string 		leftPortraitName;
		public 	string 		leftName;
		public 	string 		rightPortraitName;
		public 	string 		rightName;
		
		public 	Side 		side;
		public 	string 		text;
		
		
		//이벤트 관련 변수
		public 	bool 		haveEvent;
		
		/// <summary>
		/// Two slots each; when haveEvent is true NextLine invokes both initEvent and playEvent
		/// slots and reads both eventValue entries, so all six must be filled.
		/// </summary>
		[System.NonSerialized]
		public	InitEventFunction[]			initEvent			= new InitEventFunction[2];
		[System.NonSerialized]										
		public	PlayScriptAndEvent[]		playEvent			= new PlayScriptAndEvent[2];
		[System.NonSerialized]										
		public 	ScriptEventValue[]			eventValue			= new ScriptEventValue[2];
	}
	
	/// <summary>
	/// When true, running out of lines only clears _lines and leaves the dialog shown; Stop sets it
	/// back to false.
	/// </summary>
	public bool	useCustomOff	= false;

	/// <summary>
	/// Hides the hierarchy through Utilities.SetActive and then reactivates this object itself, so
	/// the component can still receive Play while its children stay hidden.
	/// </summary>
	void Awake () {
		// 전체 대화창을 비활성화시킴.
		Utilities.SetActive (this.transform, false);

		this.gameObject.active = true;
	}
	
	// 스크립트 파일 실행.
	public void Play (Script[] lines) {
		if (_transform == null) {
			_transform = transform;
			
			_leftDialog = Utilities.FindComponent<UIDialog>(_transform, "Dialog - Left");
			_rightDialog = Utilities.FindComponent<UIDialog>(_transform, "Dialog - Right");
		}
		// Same scaling values either way; ClGame is used when a game instance exists, otherwise
		// the static ClHelper.
		if (ClGame.Instance())
		{
			ClGame.Instance().SetScaleByResolution(_conversation.transform, 1.2f, 1.0f, 0.8f, 0.5f, 0.5f);
		}
		else 
		{
			ClHelper.SetScaleByResolution(_conversation.transform, 1.2f, 1.0f, 0.8f, 0.5f, 0.5f);
		}
	
		// 초기화.
		_index = 0;
		
		// 스크립트 초기화.
		_lines = lines;

		// UiDialogRoot 활성화
		Utilities.SetActive(_transform, true);
		
		// 스크립트 진행.
		NextLine();
	}
	
	/// <summary>
	/// Clears the script, makes both backgrounds transparent and hides the hierarchy so it takes no
	/// touches.
	/// </summary>
	public void Stop () {
		_lines = null;
		_spriteBlackBg.alpha = 0.0f;
		_spriteCutsceneBg.alpha = 0.0f;
	    //터치가 되지 않도록 처리.
	    #region inactivate touch for UiDialogRoot
		Utilities.SetActive(_transform, false);
	    #endregion
	    useCustomOff = false;
	}
	
	/// <summary>
	/// _index is the next line to show; it only moves forward and equals _lines.Length once every
	/// line has been shown.
	/// </summary>
	private	Script[]	_lines;
	private	int			_index;
	
	//자동으로 넘어가는 대화창 제어
	private bool		progressAutoSkip = false;
	/// <summary>
	/// While an auto-skip is pending, a tap that would advance is ignored; when false a tap
	/// advances early and cancels the pending skip.
	/// </summary>
	public bool			noTouchOnAutoSkip = true;
	
	private void NextLine () {
		// A tap while either dialog is still typing only reveals the full text, and the line index
		// does not move.
		if (!_leftDialog.isDone || !_rightDialog.isDone) {
			// 타이핑중이면 타이핑 멈추고 스킵.
			_leftDialog.ShowAll();
			_rightDialog.ShowAll();
		}
		else if (_lines != null && _index < _lines.Length) {
			// AutoSkipProcess clears progressAutoSkip before it calls NextLine, so its own advance
			// is not blocked by this check.
			if(noTouchOnAutoSkip && progressAutoSkip == true)
			{
				return;
			}
			
			progressAutoSkip = false;
			// Stopping by name works here because AutoSkipProcess is started by name, and
			// StopAllCoroutines in FadeProcess also ends it.
			StopCoroutine("AutoSkipProcess");
	
			// Only the first non-NONE fade among the two events is used: event 0 NONE and event 1
			// FADEOUT gives FADEOUT; event 0 FADEIN and event 1 FADEOUT gives FADEIN.
			EventData.FADESTATE tmpFadeState	= EventData.FADESTATE.NONE;
			
			// 이벤트가 있을시 초기화 설정
			if (_lines[_index].haveEvent)
			{
				for (int i = 0; i < 2; i++)
				{
					_lines[_index].initEvent[i]();
					_lines[_index].playEvent[i](ref _lines[_index],_lines[_index].eventValue[i]);
					if ((_lines[_index].eventValue[i].fadeState != EventData.FADESTATE.NONE) && (tmpFadeState == EventData.FADESTATE.NONE))
						tmpFadeState = _lines[_index].eventValue[i].fadeState;
				}
			}
			
			// The speaking side receives the text and the other side gets null text, keeping both
			// portraits on screen.
			if (_lines[_index].side == Side.Left) {
				_leftDialog.Set(_lines[_index].leftPortraitName, _lines[_index].leftName, _lines[_index].text, _useTypewriterEffect);
				_rightDialog.Set(_lines[_index].rightPortraitName, _lines[_index].rightName, null, _useTypewriterEffect);
			}
			else {
				_leftDialog.Set(_lines[_index].leftPortraitName, _lines[_index].leftName, null, _useTypewriterEffect);
				_rightDialog.Set(_lines[_index].rightPortraitName, _lines[_index].rightName, _lines[_index].text, _useTypewriterEffect);
			}

			// BG 이미지를 따로 셋팅해 주지 않았다면 마지막 셋팅된 이미지를 그대로 사용
			if (_spriteCutsceneBg.atlas != _lines[_index].atlas && _lines[_index].atlas != null)
			{
				_spriteCutsceneBg.atlas = _lines[_index].atlas;
			}
			// An empty sprite name or a null atlas keeps the previous background, so a scene only
			// needs to name its image once.
			if (_spriteCutsceneBg.spriteName != _lines[_index].spriteName && _lines[_index].spriteName != string.Empty)
			{
				_spriteCutsceneBg.spriteName = _lines[_index].spriteName;
			}

			// Runs after the old auto-skip is stopped but before the new one starts, because a
			// non-NONE fade calls StopAllCoroutines, which would also end a freshly started
			// auto-skip.
			FadeProcess(tmpFadeState);

			if( _lines[_index].useAutoSkip == true)
			{
				StartCoroutine("AutoSkipProcess", _lines[_index].autoSkipTime);
			}

			// Once _index reaches _lines.Length, the next call falls into the end branch below.
			_index++;
		}
		else {
			// Also reached when no script is loaded, so a stray call simply hides the dialog.
			_lines = null;
			if (!useCustomOff)
			{
	    		Stop();
			}
		}
	}

    /// <summary>
    /// True once _lines has been cleared, either by Stop or by running out of lines.
    /// </summary>
    public bool isDone {
        get {
            return (_lines == null || _index > _lines.Length) ? true : false;
        }
    }

	#region screen process
	/// <summary>
	/// NONE leaves everything as is. FADEIN and FADEOUT_IMMEDIATE start the background at alpha 0,
	/// while FADEOUT and FADEIN_IMMEDIATE start it at 1. Only FADEIN and FADEOUT then animate; the
	/// immediate states stay where they were set. The black backing follows along only for sprites
	/// whose name contains "blackImg".
	/// </summary>
	private void FadeProcess(EventData.FADESTATE state)
	{
		if( !(_spriteCutsceneBg) )
		{
			return;
		}
		if (state != EventData.FADESTATE.NONE)
		{
			StopAllCoroutines();
			
			// 밝기 프로세스 시작 특정 상태일때(FADEIN_IMMEDIATE, FADEOUT_IMMEDIATE) 밝기를 조정해 준다.
			if (state == EventData.FADESTATE.FADEIN || state == EventData.FADESTATE.FADEOUT_IMMEDIATE)
			{
				_spriteCutsceneBg.alpha = 0.0f;
				if(_spriteCutsceneBg.spriteName.Contains("blackImg") == true)
				{
					_spriteBlackBg.alpha = 0.0f;
				}
			}
			else if (state == EventData.FADESTATE.FADEOUT || state == EventData.FADESTATE.FADEIN_IMMEDIATE)
			{
				_spriteCutsceneBg.alpha = 1.0f;
				if(_spriteCutsceneBg.spriteName.Contains("blackImg") == true)
				{
					_spriteBlackBg.alpha = 1.0f;
				}
			}
			
			if (state == EventData.FADESTATE.FADEIN || state == EventData.FADESTATE.FADEOUT)
				StartCoroutine(FadeInOutProcess(state, 2.0f));
		}
	}
	
	/// <summary>
	/// Waits one frame, then changes alpha by fadeTime times Time.smoothDeltaTime per fixed-update
	/// step; with fadeTime 2 and a 0.016 smoothed delta that is about 0.032 per step, roughly 31
	/// steps for a full fade.
	/// </summary>
	private IEnumerator FadeInOutProcess( EventData.FADESTATE state , float fadeTime)
	{
		yield return null;
		
		bool	allFade	= false;
		
		// A "blackImg" background fades together with the black backing; any other background
		// fades over a black backing that is held opaque.
		if(_spriteCutsceneBg.spriteName.Contains("blackImg") == true)
		{
			allFade = true;
		}
		else
		{
			_spriteBlackBg.alpha = 1.0f;
		}
		
		
		if (state == EventData.FADESTATE.FADEIN)
		{
			_spriteCutsceneBg.alpha = 0.0f;
			if(allFade == true)
			{
				_spriteBlackBg.alpha = 0.0f;
			}
			
			while (_spriteCutsceneBg.alpha < 1.0f)
			{
				_spriteCutsceneBg.alpha += (fadeTime * Time.smoothDeltaTime);
				if(allFade == true)
				{
					_spriteBlackBg.alpha += (fadeTime * Time.smoothDeltaTime);
				}
				
				yield return new WaitForFixedUpdate();
			}
		}
		else if (state == EventData.FADESTATE.FADEOUT)
		{
			_spriteCutsceneBg.alpha = 1.0f;
			if(allFade == true)
			{
				_spriteBlackBg.alpha = 1.0f;
			}
			while (_spriteCutsceneBg.alpha > 0.0f)
			{
				_spriteCutsceneBg.alpha -= (fadeTime * Time.smoothDeltaTime);
				if(allFade == true)
				{
					_spriteBlackBg.alpha -= (fadeTime * Time.smoothDeltaTime);					
				}
				yield return new WaitForFixedUpdate();
			}
		}	
	}
	#endregion
	
	/// <summary>
	/// Clears the auto-skip flag so that a dialog disabled mid-wait does not block taps after it is
	/// shown again.
	/// </summary>
	void OnDisable()
	{
		progressAutoSkip = false;
	}
	
	/// <summary>
	/// Sets the flag, waits the given seconds, then advances only if the flag is still set;
	/// NextLine clears it when a tap advances first.
	/// </summary>
	IEnumerator AutoSkipProcess(float time)
	{
		progressAutoSkip = true;
		
		yield return new WaitForSeconds(time);
		
		if(progressAutoSkip == true)
		{
			progressAutoSkip = false;
			NextLine();
		}
	}
}
