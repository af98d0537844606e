/*
 * A serializable record of every setting one scripted event might need: event types, image atlas
 * choices, fade state, camera shake, sound, camera move and zoom, a function to call, and actor
 * spawn, animation and movement targets. It has no behaviour of its own. Whatever reads it picks
 * the fields that fit the chosen event type; the other fields keep their defaults.
 */
using UnityEngine;

[System.Serializable]
public class EventData {
	
	public bool haveEvent = true;
	/// <summary>
	/// Values are grouped in blocks of hundreds by category, and unnumbered members count up from
	/// the block start. For example, SOUND_STOP is 101 and CAMERA_ZOOM_INOUT is 202.
	/// </summary>
	public enum EVENTTYPE {
		NONE,
		DRAW_IMG,
		DRAW_STAGETEXT,
		
		SOUND_PLAY	=	100,
		SOUND_STOP,
		SOUND_AMB_PLAY,
		SOUND_AMB_STOP,
		
		CAMERA_SHAKE	=	200,
		CAMERA_MOVE_TO,
		CAMERA_ZOOM_INOUT,
		CAMERA_INITGAMESETTING	=	300,

		SPAWN_PLAYER_ACTOR	=	400,
		SPAWN_ENEMY_ACTOR,
		
		ACTOR_ANIM	=	500,
		ACTOR_MOVE_TO,
		
		CALL_FUNCTION	=	600,		
	}
	
	/// <summary>
	/// Each of these parallel arrays is created with two slots, so any index into them must stay
	/// below 2.
	/// </summary>
	public EVENTTYPE[] eventType = new EVENTTYPE[2];
	public int[] _atlasIdx = new int[2];
	public UIAtlas[] _atlas = new UIAtlas[2];
	public string[] _atlasSpriteName = new string[2];
	public int[] _atlasSelectedIdx = new int[2];
	public bool[] preview = new bool[2];
	public bool eventFoldOut = false;
	
	public enum FADESTATE {
		NONE,
		FADEIN,
		FADEOUT,
		
		FADEIN_IMMEDIATE,
		FADEOUT_IMMEDIATE
	}
	public FADESTATE fadeInOutState = FADESTATE.NONE;
	
	public float cameraShakeTime = 0;
	
	public AudioClip audioClip = null;
	public int audioClipIdx = 0;
	public bool firstSetFadeState = true;
	
	
	public bool immedeateMoveCamera = false;
	public Transform moveToTransform = null;
	public Vector3 moveToCameraPos = new Vector3();
	/// <summary>
	/// The members from SCENESTARTPOS to MAP_CENTER_POS take 0 to 5, and REDTEAM_HERO jumps to 10.
	/// An int from 6 to 9 cast to this enum matches no named member.
	/// </summary>
	public enum CAMERAMOVETARGET {
		SCENESTARTPOS = 0,
		BLUETEAM_NEXUS,
		REDTEAM_NEXUS,
		TRANSFORM,
		
		BLUETEAM_HERO,
		MAP_CENTER_POS,
		
		REDTEAM_HERO = 10,
		REDTEAM_MELEE,
		REDTEAM_RANGED,	
	}
	
	public CAMERAMOVETARGET moveToTargetType = CAMERAMOVETARGET.SCENESTARTPOS;
	
	public bool changeCameraAngle = false;
	public float rotAngle = 0;
	public float moveCamerSpeed = 10.0f;
	
	public enum ZOOMINOUT {
		ZOOM_IN = 0,
		ZOOM_OUT
	}
	public ZOOMINOUT zoomInOutState = ZOOMINOUT.ZOOM_IN;
	public float zoomValue;
	public float zoomInTime = 0;
	
	public GameObject targetCallObject;
	public string targetCallFunctionName;
	
	
	public bool useActor = false;
	
	/// <summary>
	/// Because AUTO is -1, LEFT gets 0 and RIGHT gets 1.
	/// </summary>
	public enum ACTOR_SIDE {
		AUTO = -1,
		LEFT,
		RIGHT
	}
	public ACTOR_SIDE actorSide = ACTOR_SIDE.AUTO;
	
	/// <summary>
	/// Player actors use 1 to 3, enemy actors use 10 to 12 and input actors use 20 to 21, so a new
	/// member must not reuse a value inside those blocks.
	/// </summary>
	public enum SCRIPTACTOR {
		NONE = 0,
		
		MELEE,
		RANGED,
		HERO,
		
		ENEMY_MELEE = 10,
		ENEMY_RANGE = 11,
		ENEMY_HERO = 12,
		
		INPUT_ACTOR_HERO = 20,
		INPUT_ACTOR_MINION = 21,
	}
	public SCRIPTACTOR actor;
	
	public enum AUTOSKIP {
		NONE,
		AUTO_SKIP,
	}
	public AUTOSKIP autoSkip = AUTOSKIP.NONE;
	public Transform spawnActorTransform;
	public Vector3 spawnActorPos;
	public Transform actorLookAtTransform;
	public Vector3 actorLookAtPos;
	public float autoAkipTime = 1.5f;
	
	public Transform spawnEnemyActorTransform;
	public Vector3 spawnEnemyActorPos;
	public Transform actorEnemyLookAtTransform;
	public Vector3 actorEnemyLookAtPos;
	
	// 액터 애니메이션 관련
	public enum ANIMATION_ACTOR {
		ACTOR_PLAYER_HERO = 0,
		ACTOR_PLAYER_MELEE,
		ACTOR_PLAYER_RANGE,
		ACTOR_PLAYER_ALL,
			
		ACTOR_IN_ACTORGROUP,
		
		ACTOR_ENEMY_HERO
	}
	
	public ANIMATION_ACTOR	animationActor;
	
	public HeroID heroId = HeroID.DragonKnight;
	public MinionID	minionId = MinionID.SteelKnight;

	public GameObject actorGroup;
	public string actorGroupObjectName;

	public int animationIdx = 0;
	public int animationCnt = 1;
	public string animationName;
	
	public Transform showActorPos;
	public Transform actorLookAt;
	
	// 액터 움직임 관련
	public Transform actorMoveTargetTransform;
	public Vector3	actorMoveTargetPosition;
	
	public Transform moveTargetTransform2;
}
