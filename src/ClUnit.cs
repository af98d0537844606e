/*
 * Runs the shared per-frame life of a battlefield unit as a Unity component. It recomputes stats,
 * regenerates HP and SP, turns the unit toward its goal and books the tile it stands on. It also
 * takes damage, handles death, runs buffs and debuffs, and reacts to animation events. The
 * modifier fields (the *Multiply and *Add fields, plus flags such as dodgeStandardAttacks) hold
 * correct values only if InitWeightStat resets them before UpdateBuff and UpdateDebuff fold the
 * active effects in, and before UpdateStat reads them into the cur* fields; OnPreUpdate,
 * OnUpdateStat and OnUpdate give exactly that order. Damage flows from TakePhysicalDamage,
 * TakeMagicalDamage or TakeTrueDamage through ModifyIncomingDamage into ReduceHP, which can end in
 * OnDeath and game.ProcessDeath, while the ClAIController is kept informed through SendEvent.
 * State changes go through ChangeUnitState, which may park a request in queuedStateChange;
 * animation end, stun expiry and landing from airborne apply it later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Base unit component; subclasses such as ClChamp, ClSummon, ClMinionRange and ClMobileUnit are
/// cast to from here, and the many empty virtual methods are their extension points.
/// </summary>
public class ClUnit : MonoBehaviour
{
	/// <summary>
	/// Picks which pool PotionRecoveryProcess refills and which target-healing field it tracks.
	/// </summary>
	private enum POTIONTYPE
	{
		RECOVERY_HP = 0,
		RECOVERY_SP = 1,
	}

	/// <summary>
	/// Used both as the key into ClGlobal.GetUnitInfo for sound and particle tables and, cast to
	/// MinionID, as the selector in the attack2 switches.
	/// </summary>
	public EUnitID	unitID;
	/// <summary>
	/// Cached in Awake and used everywhere after it, so code that runs before Awake must not touch
	/// it.
	/// </summary>
	[System.NonSerialized]
	public Transform       	myTransform;
	
	//capital letter : base stat, lower case : Current Stat
	//# base stat section
	public ETeamType     	teamType;
	[System.NonSerialized]
	public float         	HideSkillAreaProcess_DelaySec = 0.6f;
	[System.NonSerialized]
	public bool			select_ground;
	[System.NonSerialized]
	public bool 		dontmove;			// to stop the movement of the unit
	
	/// <summary>
	/// Upper clamp for HP in RecoverHp; it is raised by strategy bonuses and temporarily lowered by
	/// the UDB_DECREASE_MAX_HP debuff.
	/// </summary>
	public float HPMax;
	public ESubPointType    SPType;
	public float SPMax;
	
	/// <summary>
	/// Base attack damage; the damage actually dealt uses curAD = (AD + ADAdd) * ADMultiply.
	/// </summary>
	public float AD;
	public float AP = 0.0f;

	/// <summary>
	/// Amount regenerated per five seconds: CalculateRegenHpAndSp divides by 5 and multiplies by
	/// the frame time, so 10 here heals 2 HP per second.
	/// </summary>
	public float HPRegen;
	public float SPRegen;

	/// <summary>
	/// Base armor; TakePhysicalDamage uses curArmor, after the attacker's penetration is
	/// subtracted, to scale incoming physical damage.
	/// </summary>
	public float armor;
	public float magicResist;
	
	/// <summary>
	/// AnimEventAnimEnd compares curAttackRange against the distance between the two units' edges
	/// (centre distance minus both radii).
	/// </summary>
	public float attackRange = 5.0f;// how far can the unit attack the target.
	public float moveSpeed;
	/// <summary>
	/// Used as the Slerp factor deltaTime * rotationSpeed; at 60 frames per second, 13 closes about
	/// 22 percent of the remaining angle each frame.
	/// </summary>
	public float rotationSpeed = 13.0f;
	public float responseRange = 7.5f;	// automatic targeting range
	/// <summary>
	/// Subtracted from centre distances in range checks and area scans, so ranges are measured edge
	/// to edge.
	/// </summary>
	public float unitRadius = 0.5f;
	public float unitHeight = 2.0f;
	public float sightRange = 9.0f;
	
	/// <summary>
	/// Buffs and debuffs record this as makerID, and damage-over-time code later looks the maker
	/// back up in game.dicUnits by the same value.
	/// </summary>
	public int ID; // global instance ID
	
	// tower only
	public bool isAttackTarget; //for base attack animation

	//champ only
	public bool isAbleNextAction = true;
	public bool isAbleRunAction = true;
	/// <summary>
	/// Zero means no target: IsInTargetRange resets it to 0 after reporting a lost target, so the
	/// loss is reported only once.
	/// </summary>
	public int targetID;
	/// <summary>
	/// Serves as the facing point for ground-targeted skills, the spawn point for Ground particle
	/// events and the impact point of the OgreMage attack2.
	/// </summary>
	public Vector3 skillGroundPos;
	
	/// <summary>
	/// Tile the unit last registered itself on; OnUpdate clears this tile's flags before moving the
	/// registration to the new tile.
	/// </summary>
	public int smallTileIndexX;
	public int smallTileIndexZ;

	//	unit Status
	public EUnitState unitState = EUnitState.US_IDLE;
	/// <summary>
	/// ApplyAttackRange reads it to choose which range goes into currentActRange; the rotation
	/// logic also reads it while in US_SKILL.
	/// </summary>
	public EUnitCommandState unitCommandState;
	public EBaseAttackType baseAttackType;

	// performance
	public float findEnemyDelay = 0.08f;
	public float findEnemyTime = 0f;

	// common state
	public float currentActRange;
	
	/// <summary>
	/// Current HP; healing clamps it to HPMax, and death handling sets it to 0.
	/// </summary>
	public float HP;
	public float SP;
	/// <summary>
	/// Base cooldown reduction; curCDReduction adds CDReductionAdd to it.
	/// </summary>
	[System.NonSerialized]
	public float CDReduction;
	
	/// <summary>
	/// Flat armor penetration; with armorPenRatio it forms resultArmor = (target armor - pen) * (1
	/// - ratio) in TakePhysicalDamage.
	/// </summary>
	[System.NonSerialized]
	public float armorPen;
	[System.NonSerialized]
	public float armorPenRatio;
	[System.NonSerialized]
	public float MRPen;
	[System.NonSerialized]
	public float MRPenRatio;
	
	//vitality stat(이동속도, 쿨다운, 파워업, 크리티컬, 라이프스틸)
	public float ADVamp;
	[System.NonSerialized]
	public float APVamp;
	[System.NonSerialized]
	public float criticalRatio;
	[System.NonSerialized]
	public float criticalDmg;
	/// <summary>
	/// Set to 1 in the constructor; curAttackSpeedRatio derives from it and sets the playback speed
	/// of the attack animations, which in turn paces the attack events.
	/// </summary>
	[System.NonSerialized]
	public float attackSpeedRatio;
	[System.NonSerialized]
	public float moveSpeedRatio;

	// weight data
	[System.NonSerialized]
	public float curAP;
	/// <summary>
	/// Like the other cur* fields, this is rewritten by every UpdateStat, so direct edits made in
	/// OnAttack2Pre last only until the next recompute.
	/// </summary>
	[System.NonSerialized]
	public float curAD;
	[System.NonSerialized]
	public float curHPRegen;
	[System.NonSerialized]
	public float curSPRegen;

	[System.NonSerialized]
	public float curArmor;

	[System.NonSerialized]
	public float curMR;
	[System.NonSerialized]
	public float curAttackRange;
	[System.NonSerialized]
	public float curCDReduction;
	
	[System.NonSerialized]
	public float curArmorPen;
	[System.NonSerialized]
	public float curArmorPenRatio;
	[System.NonSerialized]
	public float curMRPen;
	[System.NonSerialized]
	public float curMRPenRatio;

	//vitality stat(이동속도, 쿨다운, 파워업, 크리티컬, 라이프스틸)
	[System.NonSerialized]
	public float curADVamp;
	[System.NonSerialized]
	public float curAPVamp;
	[System.NonSerialized]
	public float curCriticalRatio;
	[System.NonSerialized]
	public float curCriticalDmg;
	[System.NonSerialized]
	public float curAttackSpeedRatio;
	[System.NonSerialized]
	public float curMoveSpeed;
	[System.NonSerialized]
	public float curMoveSpeedRatio;

	/// <summary>
	/// Multipliers are reset to 1 each frame and multiplied by every active effect; two AD buffs of
	/// 1.2 and 1.5 give 1.8.
	/// </summary>
	[System.NonSerialized]
	public float APMultiply;
	[System.NonSerialized]
	public float ADMultiply;
	[System.NonSerialized]
	public float armorMultiply;
	[System.NonSerialized]
	public float magicResistMultiply;
	[System.NonSerialized]
	public float attackSpeedRatioMultiply;
	[System.NonSerialized]
	public float moveSpeedRatioMultiply;
	
	/// <summary>
	/// Additive modifiers are reset to 0 each frame and summed from active effects before being
	/// applied ahead of the multiplier.
	/// </summary>
	[System.NonSerialized]
	public float APAdd = 0;
	[System.NonSerialized]
	public float ADAdd;
	[System.NonSerialized]
	public float HPRegenAdd;
	[System.NonSerialized]
	public float SPRegenAdd;
	
	[System.NonSerialized]
	public float armorAdd;
	[System.NonSerialized]
	public float magicResistAdd;
	[System.NonSerialized]
	public float attackRangeAdd;
	
	[System.NonSerialized]
	public float armorPenAdd;
	[System.NonSerialized]
	public float armorPenRatioAdd;
	[System.NonSerialized]
	public float MRPenAdd;
	[System.NonSerialized]
	public float MRPenRatioAdd;

	[System.NonSerialized]
	public float ADVampAdd;
	[System.NonSerialized]
	public float APVampAdd;
	[System.NonSerialized]
	public float criticalRatioAdd;
	[System.NonSerialized]
	public float criticalDmgAdd;
	[System.NonSerialized]
	public float CDReductionAdd;
	/// <summary>
	/// While casting with UCS_SKILL_DIR, the unit turns toward its own position plus this vector.
	/// </summary>
	[System.NonSerialized]
	public Vector3 skillDirection;
	/// <summary>
	/// Initialised to the spawn position in Start, so a unit that enters US_MOVE without a target
	/// turns toward where it already stands.
	/// </summary>
	[System.NonSerialized]
	public Vector3 moveTarget;
	[System.NonSerialized]
	public Vector3 jumpVelocity;
	
	/// <summary>
	/// Mirrors the last value passed to SetInsightState.
	/// </summary>
	[System.NonSerialized]
	public bool insideFogReveal;
	
	/// <summary>
	/// Found through the object tagged GameManager in Awake; nearly every method depends on it.
	/// </summary>
	[System.NonSerialized]
	public ClGame game;
	[System.NonSerialized]
	public ClGameUI gameUI;
	
	[System.NonSerialized]
	public EUnitType unitType;
	
	/// <summary>
	/// Bit flags: InitDebuff sets them, UpdateDebuff clears them when the matching debuff expires,
	/// and OnDeath wipes them.
	/// </summary>
	[System.NonSerialized]
	public ECCStatus CCState = ECCStatus.CC_NONE;
	
	/// <summary>
	/// Counts time spent dead; ChangeUnitState resets it to 0 on entering US_DEAD.
	/// </summary>
	[System.NonSerialized]
	public float unitStateTime;
	/// <summary>
	/// Time a dead champion must wait before RespawnChamp; OnUpdate rewrites it every frame for
	/// champions that have noRespawnHero set.
	/// </summary>
	[System.NonSerialized]
	public float unitStateEndTime;
	
	[System.NonSerialized]
	public ClSkillStatus[] arraySkillStatus = new ClSkillStatus[4];
	
	[System.NonSerialized]
	public bool bPossessed;
	/// <summary>
	/// Created in the constructor; every behaviour change and combat notification reaches the AI
	/// through its SendEvent.
	/// </summary>
	[System.NonSerialized]
	public ClAIController controller;
	
	/// <summary>
	/// When set, OnUpdate runs CheckSight every living frame, unless the unit is stunned or
	/// airborne.
	/// </summary>
	[System.NonSerialized]
	public bool checkSight;
	[System.NonSerialized]
	public bool checkTargetRange;
	[System.NonSerialized]
	public bool isPathBlocked;
	
	/// <summary>
	/// Centre of a leash area; IsInTargetRange drops life targets farther than the root of
	/// defendMaxRangeSquared from here.
	/// </summary>
	[System.NonSerialized]
	public Vector3 defendLocation = Vector3.zero;
	/// <summary>
	/// Only CheckFollowDistance reads it, as the unit to stay within 3 units of.
	/// </summary>
	[System.NonSerialized]
	public Transform defendUnit;
	/// <summary>
	/// Stored squared so it can be compared with sqrMagnitude; a leash of 6 units is stored as 36,
	/// and 0 turns the leash off.
	/// </summary>
	[System.NonSerialized]
	public float defendMaxRangeSquared;
	
	[System.NonSerialized]
	public int goalDrawStack;
	
	[System.NonSerialized]
	public float deltaTimeInSpawnArea;

	/// <summary>
	/// Filled in Start and toggled by SetInsightState together with meshRenderers.
	/// </summary>
	[System.NonSerialized]
	public SkinnedMeshRenderer skinnedMeshRenderer;
	[System.NonSerialized]
	public MeshRenderer[] meshRenderers;
	
	[System.NonSerialized]
	public float drawHpBarXOffset = 1f;
	[System.NonSerialized]
	public float drawHpBarYOffset = 1f;
	
	/// <summary>
	/// Set by SetTarget and cleared on death; the combat code looks targets up through targetID
	/// instead.
	/// </summary>
	[System.NonSerialized]
	public ClUnit targetUnit;

	//퍼유로스킨
	[System.NonSerialized]
	public bool penetratingProjectiles;
	/// <summary>
	/// Cleared each frame by InitWeightStat and set again only while a UB_DODGE_STANDARD_ATTACKS
	/// buff is active; base attacks then deal nothing.
	/// </summary>
	[System.NonSerialized]
	public bool dodgeStandardAttacks;
	[System.NonSerialized]
	public bool decreaseCoolDown;

	//St.Lucky
	[System.NonSerialized]
	public bool perfectDefense;
	
	//Shell Shield
	public float nanoshieldHP;
	/// <summary>
	/// nanoshieldHP soaks damage in ReduceHP before HP does; RecoverNanoShield refills it up to
	/// this cap.
	/// </summary>
	public float nanoshieldMaxHP;
	/// <summary>
	/// Acts only as an on/off switch: RecoverNanoShield returns when it is near zero, but the
	/// refill amount is 5 percent of nanoshieldMaxHP regardless of its value.
	/// </summary>
	public float nanoshieldHPRegen;
	
	//Ronin
	[System.NonSerialized]
	public float vengeanceDamage;

	//파괴자의 갑옷세트
	[System.NonSerialized]
	public float piercingDamage;

	//죽인 주체를 찾기위한 변수
	[System.NonSerialized]
	public bool skillAttack;
	/// <summary>
	/// These per-frame flags are set by the damage methods and cleared again in LateUpdate.
	/// </summary>
	[System.NonSerialized]
	public bool physicalDamage;
	[System.NonSerialized]
	public bool magicalDamage;

	//savage 
	[System.NonSerialized]
	public float beforeAP;

	/// <summary>
	/// Fraction of damage dealt that the attacker heals in TakePhysicalDamage and
	/// TakeMagicalDamage; it is reset each frame and reassigned by a UB_LIFESTEAL buff.
	/// </summary>
	[System.NonSerialized]
	public float lifeSteal;

	//cloakover
	[System.NonSerialized]
	public int stack = 0;
	[System.NonSerialized]
	public float stackTime = 0;
	[System.NonSerialized]
	public bool isStackChange;

	//snowbell / cowl of frost
	[System.NonSerialized]
	public int Frost_stack = 0;
	[System.NonSerialized]
	public float Frost_stackTime = 0;
	[System.NonSerialized]
	public bool Frost_isStackChange;

	//darkessvoil
	[System.NonSerialized]
	public int in_stack = 0;
	[System.NonSerialized]
	public float in_stackTime = 0;
	[System.NonSerialized]
	public bool in_isStackChange;


	/// <summary>
	/// Set in ReduceHP when a champion, or a summon's owner, deals the damage; LateUpdate clears it
	/// five seconds after candidateSetTime.
	/// </summary>
	public ClUnit candidateKillerUnit;
	/// <summary>
	/// Time.time at which candidateKillerUnit was last set.
	/// </summary>
	public float candidateSetTime;
	
	[System.NonSerialized]
	public List<TrailMaker> trails = new List<TrailMaker>();
	
	//	서므너가 소환한 유닛이 죽은 뒤 소환하지 못하도록 막음
	[System.NonSerialized]
	public bool corpseMayNotBeSummoned;
	
	/// <summary>
	/// A value of 2 makes GetTargetNexus prefer the second enemy nexus; any other value prefers the
	/// first.
	/// </summary>
	public int lane = 0;
	
	/// <summary>
	/// Flips every idle frame to alternate the idle height nudge up and down.
	/// </summary>
	private bool	stateUpDown;
	
	/// <summary>
	/// SP bar refresh interval in seconds used by RecoverSp.
	/// </summary>
	private float recoverUpdateTime = 0.03f;
	private float recoverHpDeltaTime = 0f;
	private float recoverSpDeltaTime = 0f;
	/// <summary>
	/// Shown again by RecoverNanoShield once the shield holds more than 50, and hidden by ReduceHP
	/// when the shield breaks.
	/// </summary>
	protected GameObject nanoShieldEffect;
	[System.NonSerialized]
	public GameObject shieldEffect;
	/// <summary>
	/// Accumulates frame time so the shield refills once per second.
	/// </summary>
	private float nanoDeltaTime;
	
	//스킬사용 타임 체크
	private float timeSinceLastSkillStart;
	
	/// <summary>
	/// Set while a SavageProcess coroutine is pending, so only one runs at a time.
	/// </summary>
	private bool savageAttack = false;

	//	마지막으로 플레이어 hero와 교전했던 시간
	[System.NonSerialized]
	public float lastAttackedTimeByPlayerHero;

	/// <summary>
	/// Written at the end of ReduceHP with the source of the latest hit, which may be null.
	/// </summary>
	[System.NonSerialized]
	public ClUnit lastAttacker;
	
	[System.NonSerialized]
	public int lastHitPoint;

	/// <summary>
	/// Set by SavageProcess so the follow-up hit it causes skips ApplyPowerScrollBonus once;
	/// ReduceHP clears it again.
	/// </summary>
	private bool ignoreItemBonus;

	/// <summary>
	/// Raised while a potion coroutine is ticking.
	/// </summary>
	[System.NonSerialized]
	public bool	healingWorking;
	/// <summary>
	/// Remaining amount a running HP potion has yet to heal; it drops by one portion per tick and
	/// returns to 0 at the end.
	/// </summary>
	[System.NonSerialized]
	public float targetHealingHpValue;
	[System.NonSerialized]
	public float targetHealingSpValue;

	/// <summary>
	/// Stays null until InitHpBar runs; the recovery and damage code skip or cut short their UI
	/// updates without it.
	/// </summary>
	[System.NonSerialized]
	protected UnitHpBarManager unitHpBarManager;
	/// <summary>
	/// Resource path prefix; InitHpBar appends Blue or Red to it.
	/// </summary>
	protected string hpBarPrefabBaseName;
	/// <summary>
	/// These three flags make ApplyUnitStrategy, ApplyTurretStrategy and ApplyBuildingBonus
	/// one-shot for each unit instance.
	/// </summary>
	bool alreadyAppyUnitStrategy = false;
	bool alreadyAppyTurretStrategy = false;
	bool alreadyAppyBuildingBonus = false;
	
	/// <summary>
	/// US_INVALID means nothing is queued; any other value is applied later by AnimEventAnimEnd,
	/// stun expiry or landing.
	/// </summary>
	[System.NonSerialized]
	private EUnitState queuedStateChange = EUnitState.US_INVALID;

	/// <summary>
	/// Reset at the start of each OnAttack2Pre and used to count existing AD buffs.
	/// </summary>
	private int _increaseADCount;

	/// <summary>
	/// listBuff and listDebuff hold the active effects; UpdateBuff and UpdateDebuff walk them every
	/// frame.
	/// </summary>
	public List<ClBuff> listBuff = new List<ClBuff>();
	public List<ClDebuff> listDebuff = new List<ClDebuff>();
	/// <summary>
	/// When set, MakeDebuff refuses every debuff and shows an IMMUNE text instead.
	/// </summary>
	public bool immuneToDebuff;

	/// <summary>
	/// Elvira debuffs do not deal damage one by one: UpdateDebuff sums their fParam3 into
	/// fElviraStackDmg each frame, and a one-second tick deals the sum in one magical hit.
	/// </summary>
	private bool bProcessElviraStack;
	private float fElviraTick = 1f;
	private float fElviraStackDmg;
	private int iElviraMakerID;
	public List<ClDebuff> elviraDebuffs = new List<ClDebuff>();

	/// <summary>
	/// Same stacking scheme as the Elvira fields, applied to UDB_DOT_ELVIRACLONE debuffs.
	/// </summary>
	private bool bProcessElviraCloneStack;
	private float fElviraCloneTick = 1f;
	private float fElviraCloneStackDmg;
	private int iElviraCloneMakerID;
	public List<ClDebuff> elviraCloneDebuffs = new List<ClDebuff>();

	/// <summary>
	/// Same stacking scheme for UDB_DOT_TRUE_DAMAGE, except that the summed tick is dealt as true
	/// damage.
	/// </summary>
	private bool bProcesDotTrueStack;
	private float fDotTrueTick = 1f;
	private float fDotTrueStackDmg;
	private int iDotTrueMakerID;
	public List<ClDebuff> dotTrueDebuffs = new List<ClDebuff>();

	/// <summary>
	/// Sets combat defaults and creates the AI controller before Unity calls Awake.
	/// </summary>
	public ClUnit()
	{
		ID = 0;
		teamType = ETeamType.TT_BLUE;
		CCState = ECCStatus.CC_NONE;
		
		// Puts the multipliers at 1 and the additive modifiers at 0, so stat math done before the
		// first frame's reset does not zero the stats.
		InitWeightStat();
		
		AP = 0f;
		CDReduction = 0f;
		armorPen = 0f;
		armorPenRatio = 0f;
		MRPen = 0f;
		MRPenRatio = 0f;
		ADVamp = 0f;
		APVamp = 0f;
		criticalRatio = 0f;
		criticalDmg = 0f;
		attackSpeedRatio = 1f;
		moveSpeedRatio = 1f;
		targetID = 0;
		unitRadius = 0.5f;
		unitHeight = 2f;
		findEnemyDelay = 0.08f;
		
		// The controller keeps a reference to this unit for its whole lifetime.
		controller = new ClAIController(this);
	}

	/// <summary>
	/// Caches the game and UI managers, which sit on the same GameManager-tagged object, together
	/// with the transform.
	/// </summary>
	public virtual void Awake()
	{
		game = GameObject.FindWithTag("GameManager").GetComponent<ClGame>();
		gameUI = GameObject.FindWithTag("GameManager").GetComponent<ClGameUI>();
		myTransform = transform;
	}
	
	// Use this for initialization
	public virtual void Start () {
		// Caches the renderers that SetInsightState toggles, so SetInsightState must not be called
		// before Start.
		skinnedMeshRenderer = GetComponentInChildren<SkinnedMeshRenderer>();
		meshRenderers = GetComponentsInChildren<MeshRenderer>();
		moveTarget = myTransform.position;
		UpdateStat();
		
		// AlwaysAnimate keeps animations and their events, which drive attacks and particles,
		// running even while the renderers are hidden.
		if(animation)
		{
			animation.cullingType = AnimationCullingType.AlwaysAnimate;
		}
	}
	
	public virtual void OnDestroy(){
	}

	/// <summary>
	/// Clears all modifier fields ahead of the buff and debuff pass; dead units are skipped because
	/// their effect lists are emptied on death.
	/// </summary>
	public virtual void OnPreUpdate( float deltaTime ){
		
		if(unitState == EUnitState.US_DEAD)
		{
			return;
		}
		InitWeightStat();
	}

	/// <summary>
	/// UpdateUnitStat runs first as a subclass hook, then active buffs and debuffs fold into the
	/// freshly reset modifiers.
	/// </summary>
	public virtual void OnUpdateStat(float deltaTime){
		UpdateUnitStat();
		UpdateBuff();
		UpdateDebuff();
	}

	/// <summary>
	/// Dead units only count down to respawn or removal; living units recompute stats, run AI, turn
	/// toward their goal and move their tile registration.
	/// </summary>
	public virtual void OnUpdate( float deltaTime )
	{
		if(unitState == EUnitState.US_DEAD)
		{//데드상태
			// Accumulates the time since death; ChangeUnitState set it to 0 on entering US_DEAD.
			unitStateTime += deltaTime;
			
			if(unitType == EUnitType.UT_CHAMP)
			{
				ClChamp champ = this as ClChamp;
				
				// For these champions the wait is the dead clip length plus one second, or 3
				// seconds without a clip; a 2-second clip gives 3 seconds.
				if( champ.noRespawnHero )
				{
					if(champ.animation["dead"])
					{
						unitStateEndTime = champ.animation["dead"].length + 1.0f;
					}
					else
					{
						unitStateEndTime = 3.0f;
					}
				}
				
				// Champions are handed to RespawnChamp once the wait passes; non-champions are
				// destroyed after 3 seconds dead.
				if(unitStateTime > unitStateEndTime)
				{
					game.RespawnChamp( this );
				}
			}
			else if(unitStateTime > 3.0f)
			{
				game.DestroyUnit( this );
			}
		}
		else
		{
			// Recomputes cur* stats, applies regeneration and animation speeds.
			UpdateStat();
			
			// Stunned or airborne units only refresh their tile indices; AI, rotation and
			// tile-flag bookkeeping are skipped for the frame.
			if(	(CCState & ECCStatus.CC_STUN) > 0 || (CCState & ECCStatus.CC_AIRBONE) > 0 )
			{
				smallTileIndexX = game.GetSmallTileXIndex(myTransform.position.x);
				smallTileIndexZ = game.GetSmallTileZIndex(myTransform.position.z);
				return;
			}
			
			// These checks send events to the controller, so they run before controller.Update
			// consumes them.
			if(checkTargetRange)
			{
				CheckTargetRange();
			}
			
			if(checkSight) 
			{
				CheckSight();
			}
			
			controller.Update(deltaTime);
			
			// Chooses the point to face from the current state; without a valid point the unit
			// keeps its rotation.
			bool bSetRotation = false;
			Vector3 targetPos = new Vector3(0.0f, 0.0f, 0.0f);

			if(unitState == EUnitState.US_MOVE)
			{
				bSetRotation = true;
				targetPos = moveTarget;
			}
			else if(unitState == EUnitState.US_BASE_ATTACK)
			{
				ClUnit target = null;
				// TryGetValue leaves target null when the ID is unknown or 0, so a lost target
				// causes no rotation.
				game.dicUnits.TryGetValue(targetID, out target);
				if(target)
				{
					bSetRotation = true;
					targetPos = target.myTransform.position;
				}
			}
			else if(unitState == EUnitState.US_SKILL)
			{//스킬을 시전하려는 사용자
				
				if(unitCommandState == EUnitCommandState.UCS_SKILL_TARGET)
				{
					ClUnit target = null;
					game.dicUnits.TryGetValue(targetID, out target);
					if(target)
					{
						bSetRotation = true;
						targetPos = target.myTransform.position;
					}
				}
				else if(unitCommandState == EUnitCommandState.UCS_SKILL_GROUND)
				{
					bSetRotation = true;
					targetPos = skillGroundPos;
				}
				else if(unitCommandState == EUnitCommandState.UCS_SKILL_DIR)
				{
					bSetRotation = true;
					targetPos = myTransform.position + skillDirection;
				}
				
				// Counts time since OnStartSkill reset it; once past the limit, the finish event
				// is sent again on every frame the unit stays in US_SKILL.
				timeSinceLastSkillStart += deltaTime;
				if(unitID == EUnitID.UIDC_BovineCaptain && timeSinceLastSkillStart > 1.5f)
				{
					isAbleNextAction = true;
					controller.SendEvent(EEventType.EVT_FINISHED_SKILL);
				}

				// Five seconds stuck in a skill forces the unit out of it.
				if(timeSinceLastSkillStart > 5f)
				{//5초동안 스킬 모션에서 벗어나지 못했다면, 스킬모션에서 벗어나도록 함
					isAbleNextAction = true;
					controller.SendEvent(EEventType.EVT_FINISHED_SKILL);
				}
			}
			else if(unitState == EUnitState.US_IDLE
					&& controller.currentBehavior is ClAIBehaviorHero
					&& game.blueNexus != null)
			{
				// An idle hero-AI unit faces the blue nexus spawn point.
				bSetRotation = true;
				targetPos = game.blueNexus.spawnPos;
			}
			
			if(bSetRotation){
				// Skips turning when the target is on top of the unit, since LookRotation with a
				// zero vector gives no usable direction.
				if((targetPos - myTransform.position).sqrMagnitude > 0.000000000001f)
				{
					Vector3 dir = targetPos - myTransform.position;
					dir.x += float.Epsilon;
					Quaternion targetRotation = Quaternion.LookRotation(targetPos - myTransform.position);
					// Zeroing the x and z components drops pitch and roll, so the unit turns only
					// about the vertical axis.
					targetRotation.x = 0;
					targetRotation.z = 0;
					// Eases toward the target rotation instead of snapping; see rotationSpeed.
					myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, deltaTime * rotationSpeed);
				}
			}
			
			// The new tile is computed first so the old tile's flags can be cleared before the
			// registration moves.
			int newXindex = game.GetSmallTileXIndex(myTransform.position.x);
			int newZindex = game.GetSmallTileZIndex(myTransform.position.z);

			// Red units in an attack behaviour clear only PT_BLOCK_MOVE on the old tile, red units
			// in BT_MOVE clear only PT_BLOCK_UNIT, and every other case clears both flags.
			if(teamType == ETeamType.TT_RED )
			{
				if(controller.currentBehavior != null)
				{
					EBehaviorType behaviorType = controller.currentBehavior.CurrentBehaviorType();
					if(behaviorType == EBehaviorType.BT_ATTACK ||
						behaviorType == EBehaviorType.BT_ATTACK_BUILDING ||
						behaviorType == EBehaviorType.BT_ATTACK_TURRET ||
						behaviorType == EBehaviorType.BT_ATTACK_NEXUS )
					{
						game.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType &= ~EPathType.PT_BLOCK_MOVE;
					}
					else
					if(controller.currentBehavior.CurrentBehaviorType() == EBehaviorType.BT_MOVE)
					{
						game.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType &= ~EPathType.PT_BLOCK_UNIT;
					}
					else
					{
						game.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType &= ~(EPathType.PT_BLOCK_MOVE | EPathType.PT_BLOCK_UNIT);
					}
				}
				else{
					game.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType &= ~(EPathType.PT_BLOCK_MOVE | EPathType.PT_BLOCK_UNIT);
				}
			}
			else
			{
				game.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType &= ~(EPathType.PT_BLOCK_MOVE | EPathType.PT_BLOCK_UNIT);
			}
			
			// When old and new tile are the same, the tile is released and reclaimed at once, so
			// it stays marked as occupied by this unit.
			game.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = null;
			smallTileIndexX = newXindex;
			smallTileIndexZ = newZindex;

			// Claims the current tile for path blocking and records this unit as the one standing
			// on it.
			game.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
			game.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = this;
		}

		// Idle units move 0.0001 up and down on alternate frames, so the net height change over
		// two frames is zero.
		if(unitState == EUnitState.US_IDLE)
		{
			Vector3 pos = myTransform.position;
			
			if(stateUpDown == true)
			{
				pos.y += 0.0001f;
			}
			else if(stateUpDown == false)
			{
				pos.y -= 0.0001f;
			}
			
			stateUpDown = !stateUpDown;
			myTransform.position = pos;
		}
		
	}
    
    /// <summary>
    /// Resets the per-hit damage-kind flags after every Update has read them, and forgets the
    /// candidate killer 5 seconds after it was set; a hit at t=10 is forgotten at the first
    /// LateUpdate past t=15.
    /// </summary>
    void LateUpdate()
    {
        skillAttack     = false;
        physicalDamage  = false;
        magicalDamage   = false;

        // Uses Time.time, the same clock that ReduceHP stores into candidateSetTime.
        if(Time.time - candidateSetTime > 5.0f)
        {
            this.candidateKillerUnit = null;
        }
    }
    
	/// <summary>
	/// Restores identity values (multipliers 1, adds 0, effect flags false); anything a buff sets
	/// here must be set again every frame while the buff lasts.
	/// </summary>
	public void InitWeightStat()
	{
		APMultiply		= 1f;
		ADMultiply		= 1f;
		
		armorMultiply		= 1f;
		magicResistMultiply	= 1f;

		attackSpeedRatioMultiply 	= 1f;
		moveSpeedRatioMultiply		= 1f;
		
		APAdd			= 0;
		ADAdd			= 0;
		HPRegenAdd		= 0;
		SPRegenAdd		= 0;
		
		armorAdd		= 0;
		magicResistAdd		= 0;
		attackRangeAdd		= 0;
		
		armorPenAdd		= 0;
		armorPenRatioAdd	= 0;
		
		MRPenAdd		= 0;
		MRPenRatioAdd		= 0;
		
		ADVampAdd		= 0;
		APVampAdd		= 0;
		criticalRatioAdd	= 0;
		criticalDmgAdd		= 0;
		
		CDReductionAdd		= 0;
		
		lifeSteal		= 0;

		penetratingProjectiles	= false;
		dodgeStandardAttacks	= false;
		decreaseCoolDown		= false;

		perfectDefense			= false;
	}
	
	/// <summary>
	/// CalculateUnitStatData runs first, because regeneration, move speed and animation speed all
	/// read the cur* values it writes.
	/// </summary>
	public void UpdateStat()
	{
		CalculateUnitStatData();
		CalculateRegenHpAndSp();
		
		// Example: moveSpeed 4 with a 0.7 slow gives curMoveSpeed 2.8.
		curMoveSpeed		= moveSpeed * curMoveSpeedRatio;
		
		ApplyAttackSpeed();
		ApplyAttackRange();
	}
	
	/// <summary>
	/// Adds the flat modifier, then applies the multiplier; AD 50, ADAdd 10 and ADMultiply 1.5 give
	/// curAD 90.
	/// </summary>
	private void CalculateUnitStatData()
	{//curArmor,curMR,curAP등 실제 작용되는 스탯정보를 계산한다.
		curAP				= (AP + APAdd) * APMultiply;
		curAD				= (AD + ADAdd) * ADMultiply;
		
		curHPRegen			= HPRegen + HPRegenAdd;
		curSPRegen			= SPRegen + SPRegenAdd;
		
		curArmor			= (armor + armorAdd) * armorMultiply;
		curMR				= (magicResist + magicResistAdd) * magicResistMultiply;
		curAttackRange		= attackRange + attackRangeAdd;
		
		curCDReduction		= CDReduction + CDReductionAdd;
		
		curArmorPen			= armorPen + armorPenAdd;
		curArmorPenRatio	= armorPenRatio + armorPenRatioAdd;
		
		curMRPen			= MRPen + MRPenAdd;
		curMRPenRatio		= MRPenRatio + MRPenRatioAdd;
		
		curADVamp			= ADVamp + ADVampAdd;
		curAPVamp			= APVamp + APVampAdd;
		curCriticalRatio	= criticalRatio + criticalRatioAdd;
		curCriticalDmg		= criticalDmg + criticalDmgAdd;
		
		// Speed ratios have no additive part, except the power-scroll attack-speed buff, which
		// adds straight into attackSpeedRatioMultiply.
		curAttackSpeedRatio	= attackSpeedRatio * attackSpeedRatioMultiply;
		curMoveSpeedRatio	= moveSpeedRatio * moveSpeedRatioMultiply;
	}
	
	/// <summary>
	/// Regeneration happens only for positive rates; the nano shield refills only when HP
	/// regeneration is positive.
	/// </summary>
	private void CalculateRegenHpAndSp()
	{
		if(curHPRegen > 0f)
		{
			// Converts the five-second rate to this frame: curHPRegen 10 at 0.02 s per frame heals
			// 0.04.
			RecoverHp(curHPRegen / 5.0f * Time.deltaTime, false);
			RecoverNanoShield();
		}
		
		if(curSPRegen > 0f)
		{
			RecoverSp(curSPRegen / 5f * Time.deltaTime);
		}
	}
	
	/// <summary>
	/// Heals and refreshes the HP UI; it returns at once when HP is exactly HPMax and reports
	/// EVT_HEALED on the call that reaches the cap.
	/// </summary>
	public void RecoverHp(float hpAdd, bool forceUiUpdate = false)
	{
		if(HP == HPMax)
		{
			return;
		}

		HP += hpAdd;
		// Clamps overshoot; HP 95 of 100 healed by 10 ends at 100.
		if(HP >= HPMax)
		{
			HP		= HPMax;
			
			controller.SendEvent(EEventType.EVT_HEALED);
		}
		
		// Without an HP bar the item box is not updated either.
		if(!unitHpBarManager)
		{
			return;
		}

		recoverHpDeltaTime += Time.deltaTime;
		if(recoverHpDeltaTime > recoverUpdateTime || forceUiUpdate)
		{
			recoverHpDeltaTime = 0f;
		}

		// Only the unit the player controls feeds the item box HP display.
		if(this == game.currentControlUnit)
		{
            float hpPercent = HP / HPMax;
			game.itemBoxUiAnchorManager.UpdateItemBoxHp((int)HP, hpPercent);
		}

		unitHpBarManager.UpdateHpBar(HP / HPMax);
	}
	
	/// <summary>
	/// Unlike RecoverHp, this method does not return early at full SP; it clamps after adding.
	/// </summary>
	public void RecoverSp(float recoverySP)
	{
		SP += recoverySP;

		if(SP >= SPMax)
		{
			SP = SPMax;
		}
		
		if(!unitHpBarManager)
		{
			return;
		}
		
		// Throttles the SP bar: at about 0.0167 s per frame the counter passes 0.03 on the second
		// call, so the bar refreshes every other frame.
		recoverSpDeltaTime += Time.deltaTime;
		if(recoverSpDeltaTime > recoverUpdateTime)
		{
			unitHpBarManager.UpdateSpBar(SP / SPMax);
			recoverSpDeltaTime = 0f;
		}

		if(this == game.currentControlUnit)
		{
            float spPercent = SP / SPMax;
			game.itemBoxUiAnchorManager.UpdateItemBoxSp((int)SP, spPercent);
		}
	}
	
	/// <summary>
	/// Refills the champion's shield by 5 percent of its maximum once every second; a shield of 200
	/// regains 10 per tick, and 195 clamps to 200.
	/// </summary>
	private void RecoverNanoShield()
	{
		if(unitType != EUnitType.UT_CHAMP)
		{
			return ;
		}
		
		// A near-zero regeneration value turns shield refilling off completely.
		if(nanoshieldHPRegen < 0.00000001f)
		{
			return;
		}
		
		if(nanoshieldMaxHP > 0f)
		{
			if(nanoshieldHP < nanoshieldMaxHP)
			{
				nanoDeltaTime += Time.deltaTime;
				// Fires once the accumulated time passes 1 second, then starts counting again from
				// zero.
				if(nanoDeltaTime > 1f)
				{
					nanoDeltaTime = 0.0f;
					// The effect comes back only once the shield holds more than 50 at a tick.
					if(nanoShieldEffect.active == false && nanoshieldHP > 50f)
					{ 
						nanoShieldEffect.SetActiveRecursively( true );
					}
					nanoshieldHP += nanoshieldMaxHP * 0.05f;
					if(nanoshieldHP >= nanoshieldMaxHP)
					{
						nanoshieldHP = nanoshieldMaxHP;
					}
				}
			}
			else{
				nanoDeltaTime = 0f;
			}
		}
	}
	
	/// <summary>
	/// Matches run and attack clip speeds to the current move and attack speed ratios, so faster
	/// attacks also fire their animation events sooner.
	/// </summary>
	protected virtual void ApplyAttackSpeed()
	{
		// In turn-based editor mode, animation speeds are left unchanged.
		if( game.isEditorMode && game.editorTBMode == GameDefineP.TurnBased_Mode.TM_TURNBASED )
		{
			return;
		}
		
		// Missing clips are skipped individually.
		if( animation && game != null )
		{
			if(animation["run"])
			{
				animation["run"].speed = curMoveSpeedRatio;
			}
			
			if(animation["attack"])
			{
				animation["attack"].speed = curAttackSpeedRatio;
			}
			
			if(animation["attack2"])
			{
				animation["attack2"].speed = curAttackSpeedRatio;
			}
		}
	}
	
	/// <summary>
	/// Attack commands act at curAttackRange and targeted or ground skills at the champion's
	/// current skill range; other command states leave currentActRange unchanged.
	/// </summary>
	private void ApplyAttackRange()
	{
		if(unitCommandState == EUnitCommandState.UCS_ATTACK_GROUND || unitCommandState == EUnitCommandState.UCS_ATTACK_GROUND_ATTACK_TARGET || unitCommandState == EUnitCommandState.UCS_ATTACK_TARGET)
		{
			currentActRange = curAttackRange;
		}
		else if(unitCommandState == EUnitCommandState.UCS_SKILL_TARGET || unitCommandState == EUnitCommandState.UCS_SKILL_GROUND)
		{
			// Skill commands reach this point only for ClChamp instances, whose skill range is
			// read here.
			ClChamp champ = this as ClChamp;
			currentActRange = champ.currentSkillRange;
		}
	}
	
	/// <summary>
	/// Subclass hook that runs before the buff and debuff pass each frame.
	/// </summary>
	public virtual void UpdateUnitStat()
	{
	}

	
	/// <summary>
	/// Starts the skill timeout timer; an override that skips the base call leaves the timer
	/// running from the previous skill.
	/// </summary>
	public virtual void OnStartSkill()
	{
		timeSinceLastSkillStart = 0f;
	}
	
	public virtual void OnSelectedSkill( int skill_Index )
	{
	}
	
	/// <summary>
	/// Refills HP and SP to their maximums.
	/// </summary>
	public virtual void InitData()
	{
		HP = HPMax;
		SP = SPMax;
	}
	
	/// <summary>
	/// ChangeUnitState relies on this method: while it returns false, move, attack and skill
	/// requests are queued instead of applied.
	/// </summary>
	public virtual bool IsControllable()
	{
		if(unitState == EUnitState.US_DEAD)
		{
			return false;
		}
		
		
		if(isAbleNextAction == false)	//commmand를 취할 수 없다면
		{
			return false;
		}
		
		if((CCState & ECCStatus.CC_STUN) > 0)
		{
			return false;
		}
		
		if((CCState & ECCStatus.CC_AIRBONE) > 0)
		{
			return false;
		}
		
		return true;
	}
	
	public virtual bool IsAbleSkillCast(int skillID)
	{
		return true;
	}
	
	public virtual bool IsAbleSkillUpgrade(int skillID)
	{
		return true;
	}
	
	public virtual void OnProjectileCollision( ClUnit unit, ClProjectile projectile, float damageDealt ){

	}
	
	/// <summary>
	/// Applies physical damage after armor and returns the damage dealt; dead or US_DONT units,
	/// dodged base attacks and perfect defense yield 0.
	/// </summary>
	public virtual float TakePhysicalDamage( float AD, ClUnit attacker, bool isBaseAttack = false )
	{
		if(unitState == EUnitState.US_DEAD || unitState == EUnitState.US_DONT)
		{
			return 0f;
		}
		
		physicalDamage	= true;
		float attackerArmorPen			= 0;
		float attackerArmorPenRatio		= 0;
		
		if( attacker != null )
		{
			// The item bonus is added into the attacker's curArmorPenRatio and lasts until the
			// attacker's next UpdateStat.
			if( attacker.piercingDamage > 0f && isBaseAttack )	//파괴자의 갑옷세트 아이템효과
			{
				attacker.curArmorPenRatio += attacker.piercingDamage;
			}
			attackerArmorPen = attacker.curArmorPen;
			attackerArmorPenRatio = attacker.curArmorPenRatio;
		}
		
		// Dodge applies to base attacks only, and the penetration bonus above has already been
		// added by then.
		if(dodgeStandardAttacks && isBaseAttack)
		{
			game.CreateInGameText(gameObject, UITEXTTYPE.DODGE);

			return 0f;
		}
		
		// Perfect defense blocks the hit without any text.
		if(perfectDefense)
		{
			return 0f;
		}
		
		float physicalDamageMultiply = 1f;
		// Armor 50 with 10 flat penetration and a 0.2 ratio gives (50 - 10) * 0.8 = 32.
		float resultArmor = ( curArmor - attackerArmorPen ) * ( 1.0f - attackerArmorPenRatio );
		
		// Positive armor gives 100/(100+armor), so 32 armor takes about 75.8 percent; zero or
		// negative armor gives 2 - 100/(100-armor), so -20 armor takes about 116.7 percent.
		if( resultArmor > 0f )
		{
			physicalDamageMultiply = 100.0f / (100.0f + resultArmor );
		}
		else
		{
			physicalDamageMultiply = 2.0f - 100.0f / (100.0f - resultArmor );
		}

		// Subclasses may still alter the value after armor through ModifyIncomingDamage.
		float resultDamage = ModifyIncomingDamage( AD * physicalDamageMultiply , attacker, EBaseAttackType.BAT_PHYSICAL );

		// Turret hits on champions lose a flat amount taken from the team's building bonus.
		if( attacker != null && ClHelper.GetUnitType(attacker.unitID) == UNIT_TYPE.TURRET && unitType == EUnitType.UT_CHAMP )
		{
			resultDamage -= ClBuildingBonus.GetMatherTree(teamType);
		}

		// ReduceHP reads this flag for the savage check, so it must be set before the call.
		skillAttack = !isBaseAttack;
		
		ReduceHP( resultDamage , attacker );
		
		// Item lifesteal heals the attacker here, separately from the curADVamp heal inside
		// ReduceHP.
		if(attacker)
		{
			attacker.OnDealDamage(this, resultDamage, EBaseAttackType.BAT_PHYSICAL);
			// lifeSteal 0.3 with a 100-damage hit heals the attacker for 30.
			if(attacker.lifeSteal > 0f)
			{
				attacker.RecoverHp(resultDamage * attacker.lifeSteal, false);

				ParticleHelper.StartParticleEffect(attacker.myTransform, "effect/etc/life steal", new Vector3(0f, attacker.unitHeight * .5f, 0f));
			}
		}
		return resultDamage;
	}
	
	/// <summary>
	/// Same pipeline as TakePhysicalDamage, but it uses magic resist and the attacker's MR
	/// penetration.
	/// </summary>
	public virtual float TakeMagicalDamage( float MD, ClUnit attacker , bool isBaseAttack = false){
		if(unitState == EUnitState.US_DEAD || unitState == EUnitState.US_DONT)
		{
			return 0f;
		}
		magicalDamage	= true;
		float attackerMRPen			= 0;
		float attackerMRPenRatio	= 0;
		
		if(attacker != null)
		{
			attackerMRPen = attacker.curMRPen;
			attackerMRPenRatio = attacker.curMRPenRatio;
			// Vengeance damage is added once and used up, even when the hit is then dodged or
			// blocked.
			if(attacker != null && attacker.vengeanceDamage > 0)
			{
				MD += attacker.vengeanceDamage;
				attacker.vengeanceDamage = 0;
			}
		}
		
		// Base attacks can be dodged here too, after vengeance has already been spent.
		if(dodgeStandardAttacks && isBaseAttack)
		{
			game.CreateInGameText(gameObject, UITEXTTYPE.DODGE);
			
			return 0f;
		}
		
		if(perfectDefense)
		{
			return 0f;
		}
		
		// Same curve as armor: 60 resist after penetration takes 100/160, or 62.5 percent.
		float magicalDamageMultiply = 1f;
		float resultMR = ( curMR - attackerMRPen ) * ( 1.0f - attackerMRPenRatio );
		if( resultMR > 0f )
		{
			magicalDamageMultiply = 100.0f / ( 100.0f + resultMR );
		}
		else
		{
			magicalDamageMultiply = 2.0f - 100.0f / ( 100.0f - resultMR );
		}

		float resultDamage = ModifyIncomingDamage( MD * magicalDamageMultiply , attacker, EBaseAttackType.BAT_MAGICAL);

		skillAttack = !isBaseAttack;
		
		ReduceHP( resultDamage , attacker);

		if(attacker)
		{
			attacker.OnDealDamage(this, resultDamage, EBaseAttackType.BAT_MAGICAL);
			if(attacker.lifeSteal > 0f)
			{
				attacker.RecoverHp(resultDamage * attacker.lifeSteal, false);
				
				ParticleHelper.StartParticleEffect(attacker.myTransform, "effect/etc/life steal", new Vector3(0f, attacker.unitHeight * .5f, 0f));
			}
		}
		return resultDamage;
	}
	
	/// <summary>
	/// Bypasses resistances, dodge, ModifyIncomingDamage and lifesteal; only death and perfect
	/// defense stop it, and US_DONT units are not exempt here.
	/// </summary>
	public virtual void TakeTrueDamage ( float fDmg, ClUnit attacker, bool isBaseAttack = false )
	{
		if( unitState == EUnitState.US_DEAD )
		{
			return;
		}
		
		if(perfectDefense)
		{
			return;
		}
		
		// Marks the hit as a skill hit unless the caller says it is a base attack, which keeps it
		// out of the savage trigger in ReduceHP.
		skillAttack = !isBaseAttack;
		
		ReduceHP( fDmg, attacker);
	}
	
	/// <summary>
	/// Default passes the damage through unchanged.
	/// </summary>
	public virtual float ModifyIncomingDamage( float damage, ClUnit attacker, EBaseAttackType damageType )
	{
		return damage;
	}
	
	/// <summary>
	/// Hook called on the attacker with the final damage, after the target's HP has dropped.
	/// </summary>
	protected virtual void OnDealDamage( ClUnit target, float damage, EBaseAttackType damageType)
	{
	}
	
	/// <summary>
	/// Puts the unit into the dead state, strips its effects and reports the death, unless a
	/// treasure-map behaviour turns the death into an escape.
	/// </summary>
	public virtual void OnDeath( ClUnit attacker )
	{
		// In a treasure-map behaviour the escape item is used instead; the unit is not marked dead
		// and its HP stays where it is.
		if( controller != null && controller.currentBehavior != null
			&& controller.currentBehavior.CurrentBehaviorType() == EBehaviorType.BT_TREASUREMAP )
		{
			ClItemBonus.ApplyGameItem( this as ClChamp, ItemID.Spell_Escape );
			return ;
		}
		
		// Forced so that an ongoing base attack cannot queue the death away.
		ChangeUnitState(EUnitState.US_DEAD, true);
		
		
		DestroyAllBuffsAndDebuffs();
		
		// Cleared after the effects are destroyed, because destroying them does not touch the CC
		// flags.
		CCState = ECCStatus.CC_NONE;
		
		controller.SendEvent(EEventType.EVT_DIED, new AttackEventArgs(attacker));
		game.ProcessDeath(this, attacker);
	}
	
	/// <summary>
	/// Subtracts damage from the shield, then from HP, updates bars and kill credit, and may
	/// trigger death, savage and vamp effects.
	/// </summary>
	public virtual void ReduceHP(float damage, ClUnit attacker)
	{

		// A champion that is escaping takes no damage at all.
		ClChamp champ = this as ClChamp;
		if(champ != null && champ.escapeProgress)
		{
			return;
		}

		// Shield 30 hit for 50 ends at 0 and passes 20 to HP; hit for 20 it ends at 10 and passes
		// 0.
		if((unitType & EUnitType.UT_LIFE) != 0 && nanoshieldHP > 0f)
		{
			nanoshieldHP -= damage;
			if(nanoshieldHP < 0f)
			{
				damage = -nanoshieldHP;
				nanoshieldHP = 0f;

				if(nanoShieldEffect != null)
				{
					if(nanoShieldEffect.active == true)
					{
						nanoShieldEffect.SetActiveRecursively(false);
					}
				}
				
				//쉘 실드가 깨질 경우 쉘 실드 이펙트를 비활성화
				if(shieldEffect != null)
				{
					if(shieldEffect.active == true)
					{
						shieldEffect.SetActiveRecursively(false);
					}
				}
			}
			else
			{
				damage = 0f;
			}
		}
		
		// HP may go negative here; the death check below clamps it.
		HP -= damage;
		
		float curHpPercent = HP / HPMax;
		if(unitHpBarManager)
		{
			unitHpBarManager.UpdateHpBar(curHpPercent);
		}

		// Champion attackers, and summons on behalf of their owner, become the kill-credit
		// candidate and refresh the time of the last hero engagement.
		if(attacker)
		{
			if(attacker.unitType == EUnitType.UT_CHAMP)
			{
				lastAttackedTimeByPlayerHero = Time.time;
				candidateKillerUnit = attacker;
				candidateSetTime = Time.time;
			}
			else if(attacker.unitType == EUnitType.UT_SUMMON_CREATURE)
			{//소환물에게 데미지를 입은 경우
				lastAttackedTimeByPlayerHero = Time.time;
				// The summon's owner, not the summon, is recorded.
				ClSummon summon = attacker as ClSummon;
				candidateKillerUnit = summon.owner;
				candidateSetTime = Time.time;
			}
		}
		
		// Overkill is removed from the reported damage: HP 30 hit for 50 gives HP -20, so damage
		// becomes 30.
		if(HP <= 0)
		{
			damage += HP;
			HP = 0;

			// Guards against a second OnDeath from further hits on the same frame.
			if(unitState != EUnitState.US_DEAD)
			{
				OnDeath(attacker);
			}
		}

		//savage
		ClChamp checkChamp = attacker as ClChamp;
		// Only non-skill hits from champions can start the savage follow-up, and only while none
		// is pending.
		if(checkChamp)
		{
			if( !skillAttack && !savageAttack )
			{
				savageAttack = true;
				StartCoroutine( SavageProcess( attacker ) );
			}	
		}
		
		// The bonus may change damage by reference after HP has already dropped; the changed value
		// drives the text, the EVT_ATTACKED check, the vamp heal and lastHitPoint below.
		if(!ignoreItemBonus)
		{
			ClItemBonus.ApplyPowerScrollBonus(attacker, this, ref damage);
		}
		else
		{
			ignoreItemBonus = false;
		}
		
		// A hit fully soaked by the shield sends no EVT_ATTACKED and shows no number.
		if(damage > 0f)
		{
			//공격자와 피격자중에 현재 조종중인 유닛이 포함된 경우에만 출력한다.
			if(attacker == game.currentControlUnit || this == game.currentControlUnit)
			{
				game.CreateInGameText( gameObject , UITEXTTYPE.DAMAGE, (int)damage );
			}

			controller.SendEvent( EEventType.EVT_ATTACKED, new AttackEventArgs(attacker) );
			
			// curADVamp 0.1 on a 200-damage hit heals the attacker for 20, with an immediate UI
			// refresh.
			if(attacker != null && (unitType & EUnitType.UT_LIFE) != 0)
			{
				float recoveryHp = damage * attacker.curADVamp;
				attacker.RecoverHp(recoveryHp, true);
				
				if(attacker.teamType == ETeamType.TT_BLUE && attacker.curADVamp > 0)
				{
					game.CreateInGameText( attacker.gameObject, UITEXTTYPE.RECOVERHP, (int)recoveryHp );
					
					GameObject lifeSteal = ClHelper.CreateItemParticleForUnit(attacker.myTransform, "effect/etc/life steal", 1);
					lifeSteal.transform.position = attacker.myTransform.position + new Vector3(0f, attacker.unitHeight * .5f, 0f);
				}
			}
		}
		
		// Keeps the controlled unit's item box HP in step with every hit.
		if(this == game.currentControlUnit)
		{
			game.itemBoxUiAnchorManager.UpdateItemBoxHp((int)HP, curHpPercent);
		}

		// Recorded even when damage is 0 or the attacker is null.
		lastAttacker	= attacker;
		lastHitPoint	= (int)damage;
	}
	
	/// <summary>
	/// After 0.1 seconds, a Savage power scroll on the attacker adds an extra physical hit scaled
	/// by the attacker's own HPMax.
	/// </summary>
	IEnumerator SavageProcess( ClUnit attacker)
	{
		// The delay keeps the extra hit out of the ReduceHP call that started the coroutine.
		yield return new WaitForSeconds(0.1f);
		
		ClChamp attackerChamp = attacker as ClChamp;
		// The attacker is known to be a champion because ReduceHP starts this coroutine only for
		// ClChamp attackers.
		if(attackerChamp.HavePowerScroll(ItemEnchantment.Savage))
		{
			float additionalDamage = attackerChamp.HPMax * ClItemBonus.GetPowerScroll_Savage();
			// Makes the nested ReduceHP skip the power-scroll bonus once.
			ignoreItemBonus = true;
			
			TakePhysicalDamage( additionalDamage, attackerChamp, true );
		}
		
		// Released only after the nested hit; that hit reaches ReduceHP while this flag is still
		// set, so it cannot start another coroutine.
		savageAttack = false;
	}
	
	//calcPos에서 calcRadius로 이루어지는 원 안의 유닛들 중 targetType, targetTeamType에 맞는 유닛에 대해 f(target, dist)를 호출한다.
	public void GetAreaUnit(Vector3 calcPos, float calcRadius, float range, EUnitType targetType, ETeamType targetTeamType, System.Action<ClUnit, float> f)
	{
		// Each team bit in the mask scans its own list, so TT_RED | TT_NEUTRAL scans two lists and
		// a blue-only mask scans one.
		if((targetTeamType & ETeamType.TT_BLUE) == ETeamType.TT_BLUE)
		{
			for(int i = 0; i < game.listUnitTeamBlue.Count; i++)
			{
				ClUnit target = game.listUnitTeamBlue[i];
				if(target == null)
				{
					// A null entry stops the scan of the rest of this list.
					break;
				}
				
				if(target.unitState == EUnitState.US_DEAD || target.unitState == EUnitState.US_DONT)
				{
					continue;
				}
				
				// A target passes only if all of its type bits lie inside targetType.
				if((target.unitType & targetType) == target.unitType)
				{
					// Edge distance: a target 3 units away with radius 0.5 and calcRadius 0 gives
					// 2.5, which passes for a range of 3; overlapping units give negative values.
					float dist = (target.myTransform.position - calcPos).magnitude - target.unitRadius - calcRadius;
					if(dist < range)
					{
						f(target, dist);
					}
				}
			}
		}
		
		// Same filtering for the red team list.
		if((targetTeamType & ETeamType.TT_RED) == ETeamType.TT_RED)
		{
			for(int i = 0; i < game.listUnitTeamRed.Count; i++)
			{
				ClUnit target = game.listUnitTeamRed[i];
				if(target == null)
				{
					break;
				}
				
				if(target.unitState == EUnitState.US_DEAD || target.unitState == EUnitState.US_DONT)
				{
					continue;
				}
				
				if((target.unitType & targetType) == target.unitType)
				{
					float dist = (target.myTransform.position - calcPos).magnitude - target.unitRadius - calcRadius;
					if(dist < range)
					{
						f(target, dist);
					}
				}
			}
		}

		// Same filtering for neutral units.
		if((targetTeamType & ETeamType.TT_NEUTRAL) == ETeamType.TT_NEUTRAL)
		{
			for(int i = 0; i < game.listNeutral.Count; i++)
			{
				ClUnit target = game.listNeutral[i];
				if(target == null)
				{
					break;
				}
				
				if(target.unitState == EUnitState.US_DEAD || target.unitState == EUnitState.US_DONT)
				{
					continue;
				}
				
				if((target.unitType & targetType) == target.unitType)
				{
					float dist = (target.myTransform.position - calcPos).magnitude - target.unitRadius - calcRadius;
					if(dist < range)
					{
						f(target, dist);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Splits a potion into equal ticks spaced intervalTime_sec apart; 200 over 10 ticks heals 20
	/// per tick.
	/// </summary>
	IEnumerator PotionRecoveryProcess(float recoveryTotalValue, float intervalTime_sec, int recoveryCnt, POTIONTYPE potionType, GameObject potionEffect)
	{
		// Waiting one frame lets the caller's frame finish before the first tick.
		yield return null;
		
		healingWorking = true;
		
		// Each tick restores this share; the target value below tracks how much is left.
		float recoveryValueOneTime = recoveryTotalValue / recoveryCnt;
		
		if(potionType == POTIONTYPE.RECOVERY_HP)
		{
			targetHealingHpValue = recoveryTotalValue;
		}
		else
		{
			targetHealingSpValue = recoveryTotalValue;
		}
		
		for(int i=0;i<recoveryCnt;i++)
		{//회복 회수(recoveryCnt)만큼 회복이펙트를 생성하며 HP or SP를 회복 시킨다.
			// Stops early if HP has gone negative or the unit has died; death also pins HP to 0.
			if(HP <0)
			{
				break;
			}
			
			if(unitState == EUnitState.US_DEAD)
			{
				HP = 0;
				break;
			}
			
			if(potionEffect)
			{
				ParticleHelper.StartParticleEffect( myTransform, potionEffect, Vector3.zero );
			}
			
			if(potionType == POTIONTYPE.RECOVERY_HP)
			{
				// The remaining amount is lowered before the heal so the UI sees the value net of
				// this tick.
				targetHealingHpValue -= recoveryValueOneTime;
				RecoverHp(recoveryValueOneTime, true);
				
				if(unitType == EUnitType.UT_CHAMP)
				{
					ClGame.Instance().CreateInGameText( gameObject , UITEXTTYPE.RECOVERHP , (int)recoveryValueOneTime );
				}
			}
			else if(potionType == POTIONTYPE.RECOVERY_SP)
			{
				targetHealingSpValue -= recoveryValueOneTime;
				RecoverSp(recoveryValueOneTime);
			}
			
			// The last tick is followed by one more wait before the cleanup below runs.
			yield return new WaitForSeconds(intervalTime_sec);
		}
		
		// Clears the flag and the remaining-amount field for this pool.
		healingWorking = false;
		if(potionType == POTIONTYPE.RECOVERY_HP)
		{
			targetHealingHpValue = 0;
		}
		else
		{
			targetHealingSpValue = 0;
		}
	}
	
	/// <summary>
	/// Starts an HP potion with the game's red potion effect; each call runs its own coroutine.
	/// </summary>
	public void OnHPPotion(float value, float interval, int times)
	{
		StartCoroutine(PotionRecoveryProcess( value, interval, times, POTIONTYPE.RECOVERY_HP, game.redPotionEffect ));
	}
	
	/// <summary>
	/// Same as OnHPPotion but refills SP with the blue potion effect.
	/// </summary>
	public void OnManaPotion(float value, float interval, int times)
	{
		StartCoroutine(PotionRecoveryProcess( value, interval, times, POTIONTYPE.RECOVERY_SP, game.bluePotionEffect ));
	}
	
	/// <summary>
	/// Turrets take priority: other unit kinds are searched only when no attackable turret is
	/// found.
	/// </summary>
	protected virtual void CheckSight()
	{
		int attackType = (int)(EUnitType.UT_CHAMP | EUnitType.UT_MINION | EUnitType.UT_MONSTER | EUnitType.UT_DEPLOYABLE | EUnitType.UT_GUARDIAN | EUnitType.UT_BUILDING);
		// FindAttackableEnemyUnit decides reachability; this method only turns its result into an
		// AI event.
		ClUnit attackableEnemy = game.FindAttackableEnemyUnit( this, EUnitType.UT_TURRET  );
		if( attackableEnemy )
		{
			controller.SendEvent( EEventType.EVT_SEE_TURRET, new AttackEventArgs(attackableEnemy) );
		}
		else
		{
			ClUnit attackableEnemy2 = game.FindAttackableEnemyUnit(this, (EUnitType)attackType);
			if( attackableEnemy2 )
			{
				controller.SendEvent( EEventType.EVT_SEE_TARGET, new AttackEventArgs(attackableEnemy2) );
			}
		}
	}
	
	/// <summary>
	/// The result is not needed here; the events sent inside IsInTargetRange drive the AI.
	/// </summary>
	protected void CheckTargetRange()
	{
		IsInTargetRange(targetID);
	}
	
	/// <summary>
	/// Returns whether the target still exists, is within any leash, and lies within
	/// currentActRange, sending the matching AI event when it does not.
	/// </summary>
	protected bool IsInTargetRange(int _targetID)
	{
		ClUnit targetUnit = null;
		game.dicUnits.TryGetValue(_targetID, out targetUnit);
		if(targetUnit == null)
		{
			// The field targetID, not the parameter, is checked and cleared, so a lost target is
			// reported once.
			if(targetID != 0)
			{
				controller.SendEvent(EEventType.EVT_TARGET_LOST);
				targetID = 0;
			}
			
			return false;
		}
		
		// Non-life targets count as in range whenever they exist.
		if((targetUnit.unitType & EUnitType.UT_LIFE) != 0) // life만 체크
		{
			// The leash is measured horizontally from defendLocation to the target; targetID is
			// kept when the target leaves it.
			if(defendMaxRangeSquared > 0)
			{
				Vector3 dir = (targetUnit.myTransform.position - defendLocation);
				dir.y = 0f;
				if(dir.sqrMagnitude > defendMaxRangeSquared)
				{
					controller.SendEvent(EEventType.EVT_TARGET_LOST);
					return false;
				}
			}
			
			// Horizontal edge distance: centres 6 apart with radii 0.5 each give 5, which still
			// counts as in range when currentActRange is 5.
			Vector3 dir2 = (myTransform.position - targetUnit.myTransform.position);
			dir2.y = 0f;
			float distance = dir2.magnitude - unitRadius - targetUnit.unitRadius;
			if(distance > currentActRange)
			{
				controller.SendEvent(EEventType.EVT_TARGET_OUT_OF_RANGE);
				return false;
			}
		}
		
		return true;
	}
	
	 // defendUnit
	private void CheckFollowDistance()
	{
		// More than 3 units horizontally from defendUnit sends EVT_TARGET_OUT_OF_RANGE; 9 is 3
		// squared.
		Vector3 dir = (myTransform.position - defendUnit.position);
		dir.y = 0f;
		if(dir.sqrMagnitude > 9f)	// 3.0f * 3.0f
		{
			controller.SendEvent(EEventType.EVT_TARGET_OUT_OF_RANGE);
		}
	}
	
	/// <summary>
	/// Mask of every team this unit may hit; neutral or other teams get TT_ALL.
	/// </summary>
	public ETeamType OppositeTeamAndNeutral
	{
		get
		{
			if(teamType == ETeamType.TT_BLUE)
			{
				return ETeamType.TT_RED | ETeamType.TT_NEUTRAL;
			}
			else if(teamType == ETeamType.TT_RED)
			{
				return ETeamType.TT_BLUE | ETeamType.TT_NEUTRAL;
			}
			
			return ETeamType.TT_ALL;
		}
	}
	
	public bool IsDead()
	{
		return unitState == EUnitState.US_DEAD;
	}
	
	/// <summary>
	/// Projectiles take a per-team layer; neutral units get the default layer.
	/// </summary>
	public EGameObjectLayer GetProjectileLayer()
	{
		if(teamType == ETeamType.TT_BLUE)
		{
			return EGameObjectLayer.GOL_BlueProjectile;
		}
		else if(teamType == ETeamType.TT_RED)
		{
			return EGameObjectLayer.GOL_RedProjectile;
		}
		
		return EGameObjectLayer.GOL_Default;
	}
	
	/// <summary>
	/// Reads the distance precomputed for each tile toward the chosen enemy nexus.
	/// </summary>
	public virtual float DistanceToEnemyNexus()
	{
		ClNexus targetNexus = GetTargetNexus();
		if(targetNexus != null)
		{
			return game.smallTileInfo[smallTileIndexZ, smallTileIndexX].distanceToNexus[targetNexus.nexusIndex];
		}
		
		// With no living enemy nexus, float.MaxValue ranks this unit last in any nearest-first
		// comparison.
		return float.MaxValue;
	}

	/// <summary>
	/// Hides or shows the meshes and HP bar together, for example when the unit enters or leaves
	/// revealed fog.
	/// </summary>
	public void SetInsightState(bool unitInSight)
	{
		insideFogReveal = unitInSight;

		if(skinnedMeshRenderer != null)
		{
			skinnedMeshRenderer.enabled = unitInSight;
		}

		// meshRenderers comes from Start; every child MeshRenderer is toggled.
		for(int i = 0, count = meshRenderers.Length; i < count; ++i)
		{
			meshRenderers[i].enabled = unitInSight;
		}

		// Showing the bar also recalculates its screen position.
		if(unitHpBarManager != null)
		{
			if(unitInSight)
			{
				unitHpBarManager.ShowAndCalcCurrentPositionUi();
			}
			else
			{
				unitHpBarManager.HideUi();
			}
		}
	}

	/// <summary>
	/// Assumes InitHpBar has already created the manager.
	/// </summary>
	public void UpdateHpBar(float percent)
	{
		unitHpBarManager.UpdateHpBar(percent);
	}
	
	public void UpdateHpBarImmediate(float percent)
	{
		unitHpBarManager.UpdateHpBarImmediate(percent);
	}

	/// <summary>
	/// Creates the team-coloured HP bar under the given panel; the colour follows the teamType
	/// argument, which shadows the unit's own field.
	/// </summary>
	public void InitHpBar(ETeamType teamType, Transform hpUiPanel)
	{
		// Removes the previous manager component before a new bar is built.
		if(unitHpBarManager != null)
		{
			Destroy(unitHpBarManager);
		}

		{
			// For example, a base name followed by Blue selects the blue prefab variant.
			string uiPath = hpBarPrefabBaseName;
			
			if(teamType == ETeamType.TT_BLUE)
			{
				uiPath += "Blue";
			}
			else
			{
				uiPath += "Red";
			}

			// Instantiates the loaded prefab as a child of the UI panel.
			GameObject unitUiObject = NGUITools.AddChild(hpUiPanel.gameObject, Resources.Load(uiPath) as GameObject);
			
			Transform unitUiTransform = unitUiObject.transform;
			unitUiTransform.localScale = Vector3.one;
			
			// Scales the bar for the screen resolution through the game's helper.
			game.SetScaleByResolution(unitUiTransform, 2.6f, 1.3f, 1f, 1f, 1f);

			// Champions get a hero bar with level text; every other kind gets a mini bar.
			if(unitType == EUnitType.UT_CHAMP)
			{
				unitHpBarManager = unitUiObject.GetComponent<HeroHpBarManager>();
				unitHpBarManager.Init();
				unitHpBarManager.InitHpBarManager(this);
				unitHpBarManager.UpdateLevelText(((ClChamp)this).lev, HPMax);
			}
			else
			{
				unitHpBarManager = unitUiObject.GetComponent<MiniHpBarManager>();
				unitHpBarManager.Init();

				MiniHpBarManager miniHpBar = (MiniHpBarManager)unitHpBarManager;
				// Nexus and turret bars use a 100-point segment gap with the exact max HP; other
				// units scale the bar by HPMax.
				if(unitType == EUnitType.UT_NEXUS)
				{
					miniHpBar.baseSeparateGap = 100f;
					miniHpBar.SetHpMax((int)HPMax);
				}
				else if(unitType == EUnitType.UT_TURRET)
				{
					miniHpBar.baseSeparateGap = 100f;
					miniHpBar.SetHpMax((int)HPMax);
				}
				else
				{
					miniHpBar.UpdateMiniBarScaleByHpMax(HPMax);
				}

				unitHpBarManager.InitHpBarManager(this);
			}
		}
	}

	
	public virtual float AdditionalStatPerLevel(int level, Stat stat)
	{
		return 0f;
	}

	/// <summary>
	/// Champions are skipped because InitHpBar gave them a HeroHpBarManager.
	/// </summary>
	public void ApplyRedTeamHpBar()
	{
		if(unitType == EUnitType.UT_CHAMP)
		{
			return;
		}
		
		((MiniHpBarManager)unitHpBarManager).ApplyRedTeamHpBar();
	}

	public void ApplyBlueTeamHpBar()
	{
		if(unitType == EUnitType.UT_CHAMP)
		{
			return;
		}
		
		((MiniHpBarManager)unitHpBarManager).ApplyBlueTeamHpBar();
	}

	/// <summary>
	/// Stores the target and asks the game to refresh its target display.
	/// </summary>
	public void SetTarget(ClUnit _targetUnit)
	{
		targetUnit = _targetUnit;
		
		game.InitTargetInfo();
	}

	#region 전략 설정
	/// <summary>
	/// Applies research bonuses once, to non-red units only; the order matters because BootCamp
	/// also refills HP.
	/// </summary>
	public void ApplyUnitStrategy()
	{
		// Red units never receive these bonuses.
		if(teamType == ETeamType.TT_RED)
		{
			return;
		}
		
		// A second call on the same unit does nothing.
		if(alreadyAppyUnitStrategy)
		{
			return;
		}
		alreadyAppyUnitStrategy = true;
		
		// The first four steps change base stats directly; the last four are subclass hooks.
		ApplyBootCampStrategy();
		ApplyMaterialArtAcademy();
		ApplyMagicAcademy();
		ApplyTrainingAct();
		ApplyArmorResearch();
		ApplyMorale();
		ApplyWisdom();
		ApplyValor();
	}

	/// <summary>
	/// Raises HPMax and refills HP to it: 500 plus a bonus of 50 leaves the unit at 550 of 550.
	/// </summary>
	private void ApplyBootCampStrategy()
	{
		HPMax += ClStrategyHelper.BootCamp_Value();
		HP = HPMax;
	}

	/// <summary>
	/// The same value goes to armor and magic resist.
	/// </summary>
	private void ApplyArmorResearch()
	{
		int value = ClStrategyHelper.ArmorResearch_Value();
		armor += value;
		magicResist += value;
	}

	private void ApplyMaterialArtAcademy()
	{
		AD += ClStrategyHelper.MartialArtAcademy_Value();
	}

	private void ApplyMagicAcademy()
	{
		AP += ClStrategyHelper.MagicAcademy_Value();
	}
	
	/// <summary>
	/// Empty hooks that subclasses override.
	/// </summary>
	protected virtual void ApplyTrainingAct()
	{
	}
	
	protected virtual void ApplyMorale()
	{
	}
	
	protected virtual void ApplyWisdom()
	{
	}
	
	protected virtual void ApplyValor()
	{
	}
	
	/// <summary>
	/// One-shot turret research for non-red units; MaterialResearch runs first so Repair works from
	/// the raised HPMax.
	/// </summary>
	public void ApplyTurretStrategy()
	{
		if(teamType == ETeamType.TT_RED)
		{
			return;
		}
		
		if(alreadyAppyTurretStrategy)
		{
			return;
		}
		alreadyAppyTurretStrategy = true;
		
		// Repair reads the HPMax that MaterialResearch has just raised.
		ApplyMaterialResearch();
		ApplyRepair();
	}

	private void ApplyMaterialResearch()
	{
		HPMax += ClStrategyHelper.MaterialResearch_Value();
		HP = HPMax;
	}

	/// <summary>
	/// Replaces HPRegen instead of adding to it: HPMax 2000 with a value of 1.5 gives 50 per five
	/// seconds, and a value of 1 gives 0.
	/// </summary>
	private void ApplyRepair()
	{
		HPRegen = HPMax * (ClStrategyHelper.Repair_Value() - 1) * .05f;
	}
	#endregion

	/// <summary>
	/// One-shot building bonuses for blue and red units; only neutral units are excluded.
	/// </summary>
	public void ApplyBuildingBonus()
	{
		if(teamType == ETeamType.TT_NEUTRAL)
		{
			return;
		}
		
		if(alreadyAppyBuildingBonus)
		{
			return;
		}
		alreadyAppyBuildingBonus = true;
		
		// Graveyard is implemented here; the rest are subclass hooks.
		ApplyGraveyard();
		ApplyRoninInn();
		ApplyMuseum();
		ApplyMonastery();
		ApplyMachineCity();
		ApplySpartanCamp();
		ApplyAuraTemple();
		ApplyMonkeyComplex();
	}
	
	/// <summary>
	/// Adds a fraction of HPMax to regeneration; with HPMax 1000 and a fraction of 0.01 it adds 10
	/// per five seconds.
	/// </summary>
	protected void ApplyGraveyard()
	{
		HPRegen += HPMax * ClBuildingBonus.GetGraveyard(teamType);
	}
	
	protected virtual void ApplyMuseum()
	{
	}
	
	protected virtual void ApplyRoninInn()
	{
	}

	protected virtual void ApplyMonastery()
	{
	}

	protected virtual void ApplyMachineCity()
	{
	}

	protected virtual void ApplySpartanCamp()
	{
	}

	protected virtual void ApplyAuraTemple()
	{
	}

	protected virtual void ApplyMonkeyComplex()
	{
	}

	/// <summary>
	/// Item and power-scroll hooks, empty in the base class.
	/// </summary>
	public virtual void ApplyItemBonus()
	{
	}
	
	public virtual void ApplyItemBonus_AddValueByLevel()
	{
		
	}

	public virtual void ApplyPowerScrollBonus()
	{
	}
	
	public virtual void ApplyPowerScrollBonus(ClUnit target)
	{
	}
	
	public virtual void ApplyPowerScrollBonusByMagicalBonus(float damage)
	{
	}
	
	public virtual void ApplyPowerScrollBonusByPhysicalBonus(ClUnit target, float damage)
	{
	}

	public void PlayIdleForCutscene()
	{
		animation.CrossFade("idle");
	}
	
	public void PlayRunForCutscene()
	{
		animation.CrossFade("run");
	}
	
	/// <summary>
	/// Returns to idle after the attack clip has played attackCnt times: a 0.8-second clip played 3
	/// times returns after 2.4 seconds.
	/// </summary>
	public void PlayAttackForCutscene(int attackCnt)
	{
		animation.CrossFade("attack");
		// Invoke calls the method by name, so renaming PlayIdleForCutscene breaks this line
		// silently.
		Invoke("PlayIdleForCutscene", animation["attack"].length * attackCnt);
	}

	/// <summary>
	/// Plays any named clip, then returns to idle; unknown names are logged and ignored.
	/// </summary>
	public void PlayAnimationForCutscene(string animationName, int animationCnt)
	{
		if(animation[animationName] == null)
		{
			Debug.Log("You set wrong animation name is " + animationName + " : " + unitID.ToString() );
			return;
		}
		
		animation.CrossFade(animationName);
		// Divides by clip speed, so a 1-second clip at speed 2 played 3 times returns after 1.5
		// seconds.
		Invoke( "PlayIdleForCutscene", animation[animationName].length / animation[animationName].speed * animationCnt );
	}
	
	/// <summary>
	/// Registers the unit in its team lists without duplicating entries, then hands it a move
	/// behaviour toward the target.
	/// </summary>
	public void PlayMoveToTargetPosForCutscene(Vector3 targetPos)
	{
		if(teamType == ETeamType.TT_BLUE)
		{
			if( !game.listUnitTeamBlue.Contains (this) )
			{
				game.listUnitTeamBlue.Add(this);
			}
			
			if(unitType == EUnitType.UT_CHAMP)
			{
				if( !game.listChampTeamBlue.Contains (this as ClChamp) )
				{
					game.listChampTeamBlue.Add(this as ClChamp);
				}
			}
		}
		else
		{
			if( !game.listUnitTeamRed.Contains (this) )
			{
				game.listUnitTeamRed.Add(this);
			}
			
			if(unitType == EUnitType.UT_CHAMP)
			{
				if( !game.listChampTeamRed.Contains (this as ClChamp) )
				{
					game.listChampTeamRed.Add(this as ClChamp);
				}
			}
		}

		// The move behaviour takes 1.0 as its third argument.
		controller.SetBehavior(new ClAIBehaviorMove(this, targetPos, 1.0f));
	}
	
	//병사 훈련 수치 적용
	public virtual void ApplyTrainingValueForMinion(int trainingHpLevel, int trainingAttackDamageLevel, int trainingDefenseLevel)
	{
		
	}
	
	//타워 업그레이드 수치 적용
	public virtual void ApplyUpgradeValueForTurret(int trainingRangeLevel, int trainingAttackDamageLevel, int trainingDefenseLevel)
	{
		
	}
	
	//건물 수치 적용
	public virtual void ApplyUpgradeValueForBuilding(int buildingLevel)
	{
		
	}
	
	/// <summary>
	/// Zeroes the shield's maximum, current value and regeneration, so it neither absorbs nor
	/// refills.
	/// </summary>
	public void DestroyShield()
	{
		nanoshieldMaxHP		= 0f;
		nanoshieldHP		= nanoshieldMaxHP;
		nanoshieldHPRegen	= 0f;
	}

	/// <summary>
	/// Returns the enemy nexus to march on: lane 2 prefers the second nexus, other lanes the first,
	/// each falling back to the other; null when both are down or the unit is neutral.
	/// </summary>
	public ClNexus GetTargetNexus()
	{
		if(teamType == ETeamType.TT_BLUE)
		{
			// The same preference applies to both teams, mirrored.
			if(lane == 2)
			{
				if(game.redNexus2Live == true)
				{
					return game.redNexus2;
				}
				
				if(game.redNexusLive == true)
				{
					return game.redNexus;
				}
			}
			else
			{
				if(game.redNexusLive == true)
				{
					return game.redNexus;
				}

				if(game.redNexus2Live == true)
				{
					return game.redNexus2;
				}
			}
		}
		else if(teamType == ETeamType.TT_RED)
		{
			if(lane == 2)
			{
				if(game.blueNexus2Live == true)
				{
					return game.blueNexus2;
				}
				
				if(game.blueNexusLive == true)
				{
					return game.blueNexus;
				}
			}
			else
			{
				if(game.blueNexusLive == true)
				{
					return game.blueNexus;
				}

				if(game.blueNexus2Live == true)
				{
					return game.blueNexus2;
				}
			}
		}
		
		// Reached when neither enemy nexus is alive or the team is neither blue nor red.
		return null;
	}
	
	public virtual void SetMinionAIAtNextFrame(ClNexus targetNexus)
	{
		
	}
	
	/// <summary>
	/// Kills the unit through the normal death path.
	/// </summary>
	public void SelfDestruct()
	{
		HP = 0;
		// HP is 0 before the call, so TakeTrueDamage passes 0 damage and ReduceHP's HP <= 0 check
		// calls OnDeath with no attacker.
		TakeTrueDamage(HP, null, false);
	}
	
	/// <summary>
	/// Collects every TrailMaker in the hierarchy; calling it twice adds each one twice.
	/// </summary>
	public void InitTrail()
	{
		TrailMaker[] tailArray = GetComponentsInChildren<TrailMaker>();
		
		foreach(TrailMaker tail in tailArray)
		{
			trails.Add(tail);
		}
	}


	/// <summary>
	/// Re-arms the one-shot particle events for this clip, then cross-fades with the game's blend
	/// time.
	/// </summary>
	public void CrossFadeAnim(string anim)
	{
		// The reset runs even when the clip does not exist.
		AnimEventReset(anim);

		if(animation[anim] != null )
		{
			animation.CrossFade(anim, game.animBlendTime);
		}
	}

	/// <summary>
	/// Rewinding first makes a repeated attack restart the clip from the beginning while it is
	/// already playing.
	/// </summary>
	public virtual void CrossFadeAttackAnim()
	{ 
		// Subclasses may override the whole method for other attack clips.
		animation.Rewind("attack");
		CrossFadeAnim("attack");
	}

	/// 유닛 상태 변경과 공격이 겹칠 시 유닛 움직임은 공격이 끝난 후 실행되도록 큐에 넣는다.
	public virtual void ChangeUnitState(EUnitState eState, bool force = false)
	{
		// A forced-move command turns a move request into a forced change.
		if(unitCommandState == EUnitCommandState.UCS_MOVE_FORCE && eState == EUnitState.US_MOVE)
		{
			force = true;
		}

		// During a base attack, idle and move requests wait for AnimEventAnimEnd so the swing is
		// not cut off.
		if(!force && unitState == EUnitState.US_BASE_ATTACK)
		{
			if(eState == EUnitState.US_IDLE || eState == EUnitState.US_MOVE)
			{
				queuedStateChange = eState;
				return;
			}
		}

		// Move, attack and skill requests wait while the unit is uncontrollable; other states,
		// such as idle and dead, still go through.
		if(!IsControllable())
		{
			if(eState == EUnitState.US_MOVE || eState == EUnitState.US_BASE_ATTACK || eState == EUnitState.US_SKILL)
			{
				queuedStateChange = eState;
				return;
			}
		}
		
		// Re-entering the same state does not restart its animation.
		bool bNeedChangeAction = true;
		if( unitState == eState )
		{
			bNeedChangeAction = false;
		}
		
		unitState = eState;
		// Applying any change drops whatever was queued.
		queuedStateChange = EUnitState.US_INVALID;
		
		// Idle and US_DONT free the unit for new actions and clear its command.
		if(eState == EUnitState.US_IDLE || eState == EUnitState.US_DONT)
		{
			if(bNeedChangeAction)
			{
				CrossFadeAnim("idle");
			}
			isAbleNextAction = true;
			isAbleRunAction = true;
			unitCommandState = EUnitCommandState.UCS_NONE;
		}		
		else if(eState == EUnitState.US_MOVE)
		{
			if(isAbleRunAction && bNeedChangeAction)
			{
				CrossFadeAnim("run");
			}
			isAbleNextAction = true;
			isAbleRunAction = true;
		}
		else if(eState == EUnitState.US_BASE_ATTACK)
		{
			// The attack clip starts only when the unit may take its next action.
			if(isAbleNextAction && bNeedChangeAction)
			{
				CrossFadeAttackAnim();
			}
		}
		else if(eState == EUnitState.US_DEAD)
		{
			// Death stops running, plays the dead clip, pins HP to 0 and starts the timer OnUpdate
			// uses for respawn or removal.
			isAbleRunAction = false;
			CrossFadeAnim("dead");
			HP = 0;
			unitStateTime = 0f;
			targetUnit = null;
		}
		else if(eState == EUnitState.US_SKILL)
		{
			// Blocks further commands through IsControllable until the skill ends; the timeout in
			// OnUpdate also restores the flag.
			isAbleNextAction = false;
			OnStartSkill();
		}
	}

	/// <summary>
	/// Called from the attack clip: it deals the hit to targetID when isAttackTarget is set; param
	/// values of 100 or more mark an attack2 swing.
	/// </summary>
	public virtual void AnimEventBaseAttack(int param)
	{
		if(isAttackTarget)
		{
			ClUnit target = null;
			game.dicUnits.TryGetValue(targetID, out target);
			
			
			if(target)
			{
				if((CCState & ECCStatus.CC_BLIND) > 0)
				{//공격자가 블라인드 상태인 경우 미스
					game.CreateInGameText(target.gameObject ,UITEXTTYPE.MISS );
				}
				else
				{
					float criticalMultiply = 1f;
					// The crit chance equals curCriticalRatio, so 0.25 crits a quarter of the time
					// and doubles the damage.
					if(curCriticalRatio > Random.value)
					{
						criticalMultiply = 2f;
						game.CreateInGameText(target.gameObject, UITEXTTYPE.CRITICAL);
					}
					
					// For attack2 swings, OnAttack2Pre runs before the damage, so its edits to
					// cur* stats apply to this hit.
					bool isBaseAttack = param < 100;
					if(!isBaseAttack)
					{
						OnAttack2Pre(target);
					}
					
					// Champions hitting turrets, or anyone hitting a nexus, add half their AP to
					// physical hits: curAD 60 with curAP 40 gives 80, or 160 on a crit.
					float percentAP = ((unitType == EUnitType.UT_CHAMP && target.unitType == EUnitType.UT_TURRET) || target.unitType == EUnitType.UT_NEXUS) ? 0.5f * curAP : 0f;
					if(baseAttackType == EBaseAttackType.BAT_PHYSICAL)
					{
                        target.TakePhysicalDamage((curAD + percentAP) * criticalMultiply, this, isBaseAttack);
					}
					else if(baseAttackType == EBaseAttackType.BAT_MAGICAL)
					{
						target.TakeMagicalDamage(curAP * criticalMultiply, this, isBaseAttack);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Flags the current damage as skill damage until LateUpdate clears it.
	/// </summary>
	public virtual void AnimEventSkill(int param)
	{
		skillAttack = true;
	}
	
	/// <summary>
	/// Called at the end of a clip: it applies any queued state change, otherwise it decides
	/// whether a base attack should swing again.
	/// </summary>
	public virtual void AnimEventAnimEnd(int param)
	{
		// The queued change wins and ends the handling for this clip.
		if(queuedStateChange != EUnitState.US_INVALID)
		{
			ChangeUnitState(queuedStateChange, true);
			return;	
		}
		
		if(unitState == EUnitState.US_BASE_ATTACK)
		{
			bool actionForTarget = true;
			
			ClUnit target = null;
			game.dicUnits.TryGetValue(targetID, out target);
			
			// Lost or dead targets end the attack loop and notify the AI.
			if(target == null)
			{
				controller.SendEvent(EEventType.EVT_TARGET_LOST);
				actionForTarget = false;
			}
			else if(target.unitState == EUnitState.US_DEAD || target.unitState == EUnitState.US_DONT)
			{
				controller.SendEvent(EEventType.EVT_TARGET_DIED);
				actionForTarget = false;
			}
			else if(this is ClMinionRange)
			{
				// Ranged minions also need a clear straight line to the target's tile.
				if( ( this as ClMobileUnit).IsStraightLineToTileBlockedByWallOrDoor(myTransform.position.x, myTransform.position.z, target.smallTileIndexX, target.smallTileIndexZ) )
				{
					controller.SendEvent(EEventType.EVT_TARGET_OUT_OF_RANGE);
					actionForTarget = false;
				}
			}

			
			if(actionForTarget)
			{
				// Uses the full 3D edge distance against curAttackRange, unlike the horizontal
				// check in IsInTargetRange.
				if((myTransform.position - target.myTransform.position).magnitude - unitRadius - target.unitRadius > curAttackRange)
				{
					controller.SendEvent(EEventType.EVT_TARGET_OUT_OF_RANGE);
					actionForTarget = false;
				}
			}
			
			if(actionForTarget)
			{
				CrossFadeAttackAnim();
			}
			else
			{
				// Applies a state change queued during the SendEvent calls above.
				if(queuedStateChange != EUnitState.US_INVALID)
				{
					ChangeUnitState(queuedStateChange, true);	
				}
			}
		}
	}
	
	/// <summary>
	/// Plays the sound registered for this event index with the volume setting that fits the unit
	/// kind; indices outside the table are ignored.
	/// </summary>
	public virtual void AnimEventSound(int EventID)
	{
		UnitInfo myInfo = ClGlobal.GetUnitInfo(this.unitID);
		UNIT_TYPE myType = ClHelper.GetUnitType(this.unitID);
		
		if(EventID < myInfo.animEventSounds.Count)
		{
			// Turret sounds play without an on/off setting, at the minion volume.
			if(myType == UNIT_TYPE.TURRET)
			{
				SoundEventInfo soundInfo = myInfo.animEventSounds [EventID];
                this.audio.PlayOneShot(soundInfo.clip, SettingsMan.Instance.fMinionVolumeScale);
			}
			else if(myType == UNIT_TYPE.MINION || myType == UNIT_TYPE.NEUTRAL)
			{
				if(SettingsMan.Instance.bPlayMinionEffects == true)
				{
					SoundEventInfo soundInfo = myInfo.animEventSounds[EventID];
                    this.audio.PlayOneShot(soundInfo.clip, SettingsMan.Instance.fMinionVolumeScale);
				}
			}
			else if(myType == UNIT_TYPE.HERO && SettingsMan.Instance.bPlayHeroEffects == true )
			{
				SoundEventInfo soundInfo = myInfo.animEventSounds [EventID];
                this.audio.PlayOneShot(soundInfo.clip, SettingsMan.Instance.fHeroVolumeScale);
			}
		}
	}
	
	/// <summary>
	/// Spawns the particle registered for this event index; the spawn type decides parenting and
	/// placement.
	/// </summary>
	public virtual void AnimEventParticle(int EventID)
	{
		UnitInfo myInfo = ClGlobal.GetUnitInfo(this.unitID);
		
        // Indices outside the table are ignored.
        if (EventID >= myInfo.animEventParticles.Count)
        {
            return;
        }

        ParticleEventInfo particleEvt = myInfo.animEventParticles[EventID];

        // One-shot types fire once until AnimEventReset re-arms them, which CrossFadeAnim does
        // each time their clip starts.
        if (particleEvt.spawnType == EPSpawnType.ParentOnce || particleEvt.spawnType == EPSpawnType.WorldOnce || particleEvt.spawnType == EPSpawnType.GroundOnce || particleEvt.spawnType == EPSpawnType.ParentOnce_Destroy)
        {
			//단발성 이벤트는 이벤트 발생 후에 한번만 발생해야한다.
			if(particleEvt.bEnable)	//한번 발생한후 false 설정, 초기에는 true로 시작한다.
			{
				particleEvt.bEnable = false;
			}
			else	//이벤트가 이미 발생한 경우 더이상 생성할 필요가 없다.
			{
				return;
			}
		}

        Transform ParentTrans = null;

        // An empty node name attaches the effect to the unit root; otherwise the named child is
        // looked up.
        if (particleEvt.node == string.Empty)
        {
            ParentTrans = myTransform;
        }
        else
        {
            ParentTrans = ClGlobal.FindChild(myTransform, particleEvt.node);
        }

        if (ParentTrans != null)
        {
            // The prefab is loaded by path on every event; a missing resource spawns nothing.
            Object prefeb = Resources.Load(particleEvt.obj);

            if (!prefeb)
            {//null체크
                return;
            }
            
            GameObject obj = (GameObject)GameObject.Instantiate(prefeb);
			
			obj.name = particleEvt.obj;
			// Parent types follow the node, using the offset and rotation in local space.
			if ((particleEvt.spawnType == EPSpawnType.Parent || particleEvt.spawnType == EPSpawnType.ParentOnce))
			{
				obj.transform.parent = ParentTrans;
				obj.transform.localPosition = particleEvt.pos;
				obj.transform.localRotation = Quaternion.Euler(particleEvt.rot);
			}
			else if(particleEvt.spawnType == EPSpawnType.World || particleEvt.spawnType == EPSpawnType.WorldOnce)
			{
				// World types are placed once: the offset is rotated by the node's rotation, so
				// offset (0,0,1) on a node turned 90 degrees about the vertical axis lands at
				// (1,0,0) from it.
				Matrix4x4 mtx = new Matrix4x4();
				mtx.SetTRS(new Vector3(0.0f , 0.0f , 0.0f) , ParentTrans.rotation * Quaternion.Euler(particleEvt.rot) , new Vector3(1.0f , 1.0f , 1.0f));
				Vector3 markwonPos = mtx.MultiplyPoint3x4(particleEvt.pos);
				
				obj.transform.position = ParentTrans.position + markwonPos;
				obj.transform.rotation = ParentTrans.rotation * Quaternion.Euler(particleEvt.rot);
			}
			else if((particleEvt.spawnType == EPSpawnType.Ground || particleEvt.spawnType == EPSpawnType.GroundOnce))
			{
				// Ground types spawn at skillGroundPos and do not follow the unit.
				obj.transform.position = skillGroundPos + particleEvt.pos;
				obj.transform.rotation = Quaternion.Euler(particleEvt.rot);
			}
			else if(particleEvt.spawnType == EPSpawnType.ParentOnce_Destroy)
			{
				obj.transform.parent = ParentTrans;
				obj.transform.localPosition = particleEvt.pos;
				obj.transform.localRotation = Quaternion.Euler(particleEvt.rot);
				
				// Removes the entry for this clip from the unit info, so the event does not fire
				// again.
				myInfo.Remove_ParticleEvt(particleEvt.ani);
			}
			
			// Advances each legacy emitter by the configured time so the effect does not start
			// from empty.
			ParticleEmitter[] emitters = obj.GetComponentsInChildren<ParticleEmitter>();
			foreach (ParticleEmitter em in emitters)
			{
				em.Simulate(particleEvt.advance);
			}
		}
	}
	/// <summary>
	/// Re-enables every particle event tied to the named clip.
	/// </summary>
	public void AnimEventReset ( string anim_name )
	{
		UnitInfo myInfo = ClGlobal.GetUnitInfo(this.unitID);
		
		foreach( ParticleEventInfo particleEvt in myInfo.animEventParticles){
			if( particleEvt.ani == anim_name)
			{
				particleEvt.bEnable =true;
			}
		}
	}
	/// <summary>
	/// Per-minion setup run as the attack2 clip begins, before OnAttack2Pre at the hit.
	/// </summary>
	protected void OnAttack2AnimBegin()
	{
		// unitID is read as a MinionID for these per-minion cases.
		MinionID unitID2 = (MinionID)this.unitID;
		
		switch(unitID2)
		{
		case MinionID.Pazuzu:
		case MinionID.StonePazuzu:
			MakeBuff(EUnitBuffType.UB_DODGE_STANDARD_ATTACKS, ID, 0, 0, 1.76f, 0f, 0f, 0f);
			break;
		// Fixes the drop point on the target now; OnAttack2Pre later spawns the OgreMage
		// projectile above it.
		case MinionID.OgreMage:
			ClUnit target = null;
			game.dicUnits.TryGetValue(targetID, out target);
			if(target)
			{
				skillGroundPos = target.myTransform.position;
			}
			break;
		case MinionID.HellCrowd:
			MakeBuff(EUnitBuffType.UB_LIFESTEAL, ID, 0, 0, 5.0f, 0.3f, 0f, 0f);
			break;
		}
	}
	
	/// <summary>
	/// Applies each minion's attack2 effect just before the hit; edits to cur* stats last only
	/// until the next UpdateStat, and the cases that launch their own attack return false.
	/// </summary>
	protected bool OnAttack2Pre(ClUnit target)
	{
		// Both knight cases below count into this field from zero.
		_increaseADCount = 0;
		
		switch( (MinionID)unitID )
		{
		// Adds an AD buff only while at most 3 exist, so the count tops out at 4; each buff adds
		// 0.3 AD for 2 seconds, so 4 give +1.2.
		case MinionID.SteelKnight:
			for( int count = 0; count < listBuff.Count; count++ )
			{
				if( listBuff[count].type == EUnitBuffType.UB_INCREASE_AD )
				{
					_increaseADCount ++;
				}
			}
			
			// With 3 existing buffs a fourth is still added; with 4 nothing is added.
			if( _increaseADCount <= 3 )
			{
				MakeBuff(EUnitBuffType.UB_INCREASE_AD, ID, 0, 0, 2.0f, 1.0f, 0.3f, 0f);
			}
			return true;
		// Sets the flag for this frame and adds a 3-second buff so the effect survives the
		// per-frame reset.
		case MinionID.BlackArcher:
		case MinionID.Archer:
		case MinionID.GhostArcher:
			penetratingProjectiles = true;
			MakeBuff(EUnitBuffType.UB_PENETRATING_PROJECTILES, ID, 0, 0, 3.0f, 0f, 0f, 0f);
			return true;
		// A penetration ratio of 1 brings resultArmor to 0, so the next physical hit from this
		// unit ignores armor.
		case MinionID.Ronin:
			curArmorPenRatio = 1.0f;
			return true;
		case MinionID.RoninFlame:
			return true;
		
		case MinionID.SkeletonKnight:
			return true;
		
		case MinionID.Ghoul:
			curAP += 80f;
			return true;
			
		case MinionID.PantherAssault:
			curAD += 0.5f * HPMax;
			return true;
		
		// 1.5x damage, plus a 50 percent chance to push the target 3 units farther along the line
		// from attacker to target over 1 second.
		case MinionID.BearHunter: // Knockback
			curAD *= 1.5f;

            if (Random.value < 0.5f)
            {
                Vector3 direction = target.myTransform.position - myTransform.position;
                // The knockback end point goes into fParam2 and fParam3 as x and z.
                Vector3 end = (direction).normalized * 3.0f + target.myTransform.position ;
                target.MakeDebuff(EUnitDebuffType.UDB_KNOCKBACK, ID, 0, 0, 1f, end.x, end.z, 0f);
            }
			return true;

		case MinionID.SoulPainter:
			target.MakeDebuff(EUnitDebuffType.UDB_DECREASE_ARMOR, ID, 0, 0, 2f, 0.7f, 0f, 0f);
			target.MakeDebuff(EUnitDebuffType.UDB_DECREASE_MAGICRESIST, ID, 0, 0, 2f, 0.7f, 0f, 0f);
			return true;
			
		// The buff area uses only this unit's team mask and does not skip the caster.
		case MinionID.SoulMusician:
			GetAreaUnit(myTransform.position, 0f, 2f, EUnitType.UT_LIFE, teamType, (unit, dist) =>
			{
				unit.MakeBuff(EUnitBuffType.UB_INCREASE_AD, ID, 0, 0, 2, 1.2f, 0f, 0f);
				unit.MakeBuff(EUnitBuffType.UB_INCREASE_AP, ID, 0, 0, 2, 1.2f, 0f, 0f);
			});
			return true;
			
	    case MinionID.GrenadeLauncher:
			GetAreaUnit(target.myTransform.position, 0f, 2f, EUnitType.UT_LIFE, OppositeTeamAndNeutral, (unit, dist) =>
			{
				unit.TakeMagicalDamage(100f, this, false);
			});
			return true;
		
		// An existing attack-speed buff only has its remaining time raised to at least 2 seconds;
		// a new one is made only when none exists.
		case MinionID.MarineAssault: // attack Speed
			bool alreadyApplied = true;
			foreach(ClBuff buff in listBuff)
			{
				if(buff.type == EUnitBuffType.UB_INCREASE_ATTACK_SPEED)
				{
					if(buff.fParam1 < 2f)
					{
						buff.fParam1 = 2f;
					}
					alreadyApplied = false;
					break;
				}
			}
			if(alreadyApplied)
			{
				MakeBuff(EUnitBuffType.UB_INCREASE_ATTACK_SPEED, ID, 0, 0, 2.0f, 2.0f, 0f, 0f);
			}
		    return true;
		
		case MinionID.Paladin:
			target.MakeDebuff(EUnitDebuffType.UDB_DECREASE_ATTACK_SPEED, ID, 0, 0, 2.0f, 0.5f, 0f, 0f);
			return true;
		
		// Heals allies other than itself that are below 70 percent: with HPMax 500, below 350.
		case MinionID.Cleric:
			GetAreaUnit(myTransform.position, 0f, 2.5f, EUnitType.UT_LIFE, teamType, (unit, dist) =>
			{
				if(unit != this && unit.HP < 0.7f * unit.HPMax)
				{
					unit.RecoverHp(80f, false);
					ParticleHelper.StartParticleEffect(unit.myTransform, "effect/cleric/cleric heal", Vector3.zero);
				}
			});
			return false;

		// Adds 40 percent of the target's max HP, capped at 300: curAD 50 against 400 max HP gives
		// 210, against 1000 it gives 300.
		case MinionID.IronFist: // fatal DamageUp
			curAD += 0.4f * target.HPMax;
			if(curAD > 300f)
			{
				curAD = 300f;
			}
			return true;

		case MinionID.FanDancer:
			target.MakeDebuff(EUnitDebuffType.UDB_DECREASE_MOVE, ID, 0, 0, 3, 0.7f, 0f, 0f);
			return true;
		
		// The attack-speed buff is x2 for 2 seconds, with fParam3 capping the total multiplier at
		// 4.
		case MinionID.Shinobi:
			curArmorPenRatio = 0.2f;
			MakeBuff(EUnitBuffType.UB_INCREASE_ATTACK_SPEED, ID, 0, 0, 2.0f, 2.0f, 4.0f, 0f);
			return true;
			
		case MinionID.Kunoich:
			return true;
		
		case MinionID.SpartanVanguards:
			GetAreaUnit(myTransform.position, 0f, 2f, EUnitType.UT_LIFE, OppositeTeamAndNeutral, (unit, dist) =>
			{
				unit.TakeMagicalDamage(150f, this, false);
			});
			return true;
		
		case MinionID.SpartanMarks:
			if(Random.value< 0.7f)
			{
				target.MakeDebuff(EUnitDebuffType.UDB_STUN, ID, 0, 0, 1.0f, 0f, 0f, 0f);
			}
		    return true;

		case MinionID.SentryGuard:
			target.MakeDebuff(EUnitDebuffType.UDB_DECREASE_AD, ID, 0, 0, 4.0f, 0.5f, 0f, 0f);
			return true;
			
		// Debuff layout for these DOTs: 3 ticks, a 1-second first tick, 1-second interval and 40
		// magical damage per tick.
		case MinionID.Sentinel:
			target.MakeDebuff(EUnitDebuffType.UDB_DOT_SENTINEL, ID, 3, 0, 1f, 1f, 40f, 0f);
			return true;

		// Halves max HP for 2 seconds, with the loss capped at 100 inside MakeDebuff.
		case MinionID.Escort:
			target.MakeDebuff(EUnitDebuffType.UDB_DECREASE_MAX_HP, ID, 0, 0, 2.0f, 0.5f, 0f, 0f);
			return true;
			
		case MinionID.Devourer:
			return true;
			
		// Fires 4 projectiles round-robin at visible enemy life units within 5.5, measured from
		// this unit's edge; 3 targets are hit in the order 0,1,2,0.
		case MinionID.Condor:
			List<ClUnit> lpUnitList;
			lpUnitList = teamType == ETeamType.TT_BLUE ? game.listSightTeamRed : game.listSightTeamBlue;
			
			List<ClUnit> targetUnitList = new List<ClUnit>();
			foreach(ClUnit unit in lpUnitList)
			{
				if(unit.unitState != EUnitState.US_DEAD && (unit.unitType & EUnitType.UT_LIFE) != 0)
				{
					float dist = (unit.myTransform.position - myTransform.position).magnitude - unitRadius;
					if(dist < 5.5f)
					{
						targetUnitList.Add(unit);
					}
				}
			}
			
			if(targetUnitList.Count != 0)
			{
				ClMinionRange minionRange = this as ClMinionRange;
				// Each projectile carries half of curAD.
				for(int i = 0; i < 4; i++)
				{
					Vector3 firePos;
					if(minionRange.fireNode2.Length > 0)
					{
						firePos = ClGlobal.FindChild(myTransform, minionRange.fireNode2).position + minionRange.firePos2;
					}
					else
					{
						firePos = myTransform.position + minionRange.firePos2;
					}
					
					ClProjectile p = game.SpawnTargetProjectile(minionRange.projectileName2, this,
																firePos, targetUnitList[i % targetUnitList.Count], 
																(int)GetProjectileLayer(), false);
					p.PhysicalDamage = curAD * 0.5f;
					p.param = 1;
				}
			}
			
			return true;
			
		case MinionID.Pelican:
			curAP *= 2f;
			return true;

		case MinionID.Crusher:
			return true;
		
		// One poison projectile per enemy life unit within 3, each at half of curAD; a blind
		// shooter's projectiles are marked to miss.
		case MinionID.Spider: // multi poison
			GetAreaUnit(myTransform.position, 0f, 3f, EUnitType.UT_LIFE, OppositeTeamAndNeutral, (unit, dist) =>
			{
				ClMinionRange minionRange = this as ClMinionRange;

				Vector3 firePos;
				if(minionRange.fireNode.Length > 0)
				{
					firePos = ClGlobal.FindChild(myTransform, minionRange.fireNode).position + minionRange.firePos;
				}
				else
				{
					firePos = myTransform.position + minionRange.firePos;
				}
				
				ClProjectile p = game.SpawnTargetProjectile(minionRange.projectileName, this, firePos, unit, (int)GetProjectileLayer(), false);
				if(p != null)
				{
					p.PhysicalDamage = curAD * 0.5f;
					if((CCState & ECCStatus.CC_BLIND) > 0)
					{
						p.isMiss = true;
					}
				}
			});
			return true;
		
		// AD becomes twice the missing HP: HPMax 800 at HP 500 gives curAD 600.
		case MinionID.Berserker:
			curAD = (HPMax - HP) * 2;
			return true;
		
		// Fires a fan of 4 projectiles at -30, -10, 10 and 30 degrees, each flying up to
		// attackRange with curAP as magic damage.
		case MinionID.AuraEnchanter:
			ClMinionRange mr = this as ClMinionRange;
			
			Vector3 firePos2;
			if(mr.fireNode2.Length > 0)
			{
				firePos2 = ClGlobal.FindChild(myTransform, mr.fireNode2).position + mr.firePos2;
			}
			else
			{
				firePos2 = myTransform.position + mr.firePos2;
			}
		    
			EGameObjectLayer projLayer = GetProjectileLayer();
			// i steps through -3, -1, 1, 3, and the angle is 10 degrees times i.
			for(int i = -3; i <= 3; i += 2)
			{
				ClProjectile p0 = game.SpawnDirectionProjectile(mr.projectileName, this, firePos2,
																Quaternion.AngleAxis(10.0f * i, Vector3.up) * myTransform.forward, (int)projLayer, false);
				p0.ownerID = ID;
				p0.flyingMaxDistance = attackRange;
				p0.MagicalDamage = curAP;
			}
			return false;
		
		case MinionID.Gladiator:
			target.TakeMagicalDamage(100f + Random.value * 50f, this, false);
			return true;
			
		// Only the first unit the area scan yields is struck, for 30 to 120 magical damage, with a
		// lightning effect linking both units.
		case MinionID.Shocker:
			bool first = true;
			GetAreaUnit(myTransform.position, 0f, 4f, EUnitType.UT_LIFE, OppositeTeamAndNeutral, (unit, dist) =>
			{
				if(first)
				{
					unit.TakeMagicalDamage(30f + Random.value * 90f, this, false);
					
					GameObject ShockLighting = (GameObject)GameObject.Instantiate(Resources.Load("effect/shocker/attack2/shocker lightning"));
					
					ClRibbonSprite ribbon = ShockLighting.GetComponent<ClRibbonSprite>();
					ribbon.endpoint1 = myTransform;
					ribbon.endpoint2 = unit.myTransform;
					
					first = false;
				}
			});
			return true;
		
		case MinionID.Butcher:
			target.MakeDebuff(EUnitDebuffType.UDB_DOT_BUTCHER, ID, 4, 0, 1f, 1f, 40f, 0f);
			return true;
			
		
		// Applies the 3-second AD and perfect-defense pair only when no AD buff made by this unit
		// is present.
		case MinionID.Hitman:
			bool bApply = true;
			
			foreach( ClBuff buff in listBuff )
			{
				if( buff.type == EUnitBuffType.UB_INCREASE_AD &&
					buff.makerID == ID )
				{
					bApply	= false;
					break;
				}
			}
			
			if( bApply == true )
			{
				MakeBuff(EUnitBuffType.UB_INCREASE_AD, ID, 0, 0, 3f, 1.5f, 0f, 0f);
				MakeBuff(EUnitBuffType.UB_Perfect_Defense, ID, 0, 0, 3.0f, 0f, 0f, 0f);
			}
		    return true;
			
		case MinionID.Pazuzu:
		case MinionID.StonePazuzu:
			target.TakeTrueDamage(150, this, false);
			return true;

		
		// Elvira clone debuffs are ticked through the stacked damage scheme in UpdateDebuff.
		case MinionID.ElviraClone:
			target.MakeDebuff(EUnitDebuffType.UDB_DOT_ELVIRACLONE, ID, 3, 2, 1f, 1f, 15f, 0f);
			return true;
		
		case MinionID.BlackKnight:
			for(int count = 0; count < listBuff.Count; count++)
			{
				if(listBuff[count].type == EUnitBuffType.UB_INCREASE_AD)
				{
					_increaseADCount++;
				}
			}
			
			if(_increaseADCount <= 3)
			{
				MakeBuff(EUnitBuffType.UB_INCREASE_AD, ID, 0, 0, 2.0f, 1.0f, 0.3f, 0f);
			}
			return true;
		
		case MinionID.NeoPrototypeI:
			curAD *= 2f;
			return true;
		
		case MinionID.NeoPrototypeII:
			curAP *= 2f;
			return true;
		
		// Curses nearby enemy minions, monsters and guardians with a practically endless duration;
		// UpdateDebuff kills them with true damage once they drop below half HP.
		case MinionID.Azrael:
		case MinionID.StoneAzrael:
			List<ClUnit> units = new List<ClUnit>();
			
			GetAreaUnit(myTransform.position, 0f, 3f, EUnitType.UT_MINION | EUnitType.UT_MONSTER | EUnitType.UT_GUARDIAN,
					OppositeTeamAndNeutral, (unit, dist) =>
			{
				units.Add(unit);
			});
			
			foreach(ClUnit unit in units)
			{
				// 1e30 serves as a duration that never runs out in play.
				unit.MakeDebuff(EUnitDebuffType.UDB_CURSE, ID, 0, 0, 1e30f, 0.5f, 0f, 0f);
				
				ParticleHelper.StartParticleEffect( unit.myTransform, "effect/azrael/attack2/azrael attack2 debuff", Vector3.zero );
			}
			return true;
			
		// Like the MarineAssault case, but the duration floor is 4 seconds and a new buff is x1.5.
		case MinionID.BeastArmy:
			bool bApply2 = true;
			
			foreach(ClBuff buff in listBuff)
			{
				if(buff.type == EUnitBuffType.UB_INCREASE_ATTACK_SPEED)
				{
					if(buff.fParam1 < 4f)
					{
						buff.fParam1 = 4f;
					}
					bApply2 = false;
					break;
				}
			}
			
			if(bApply2)
			{
				MakeBuff(EUnitBuffType.UB_INCREASE_ATTACK_SPEED, ID, 0, 0, 4.0f, 1.5f, 0f, 0f);
			}
			return true;
		
		case MinionID.GOVAgent:
			penetratingProjectiles = true;
			return true;

		case MinionID.Wicked:
			curAD *= 2;
			return true;
		
		case MinionID.Ogre:
			curAD *= 2;
			return true;
		
		// The dragons put a sub-1 attack-speed multiplier on their target, so 0.8 slows its
		// attacks by 20 percent for 1 second.
		case MinionID.DesertDragon:
			target.MakeBuff(EUnitBuffType.UB_INCREASE_ATTACK_SPEED, ID, 0, 0, 1f, 0.8f, 0f, 0f);
			return true;
		
		case MinionID.BlueDragon:
			target.MakeBuff(EUnitBuffType.UB_INCREASE_ATTACK_SPEED, ID, 0, 0, 1f, 0.7f, 0f, 0f);
			return true;
		
		case MinionID.RedDragon:
			target.MakeBuff(EUnitBuffType.UB_INCREASE_ATTACK_SPEED, ID, 0, 0, 1f, 0.6f, 0f, 0f);
			return true;
		
		case MinionID.BerserkerWarrior:
			return true;
			
		// These changes last until the next UpdateStat.
		case MinionID.BerserkerShaman:
			penetratingProjectiles = true;
			curAttackRange = 4.0f;
			curAP *= 1.3f;
			return true;
			
		// 20 percent chance to throw the target airborne.
		case MinionID.CrystalGolem:
		case MinionID.StoneGolem:
		case MinionID.IronGolem:
		case MinionID.SummitGuardian:
			if(Random.value < 0.2f)
			{
				// For airborne debuffs, fParam1 is the starting upward speed: 13 against -25 per
				// second of gravity lands after about 1.04 seconds.
				target.MakeDebuff(EUnitDebuffType.UDB_AIRBORNE, ID, 0, 0, 13.0f, 0f, 0f, 0f);
			}
			return true;
			
		case MinionID.MetalJaw:
			if(Random.value < 0.3f)
			{
				target.MakeDebuff(EUnitDebuffType.UDB_STUN, ID, 0, 0, 1.0f, 0f, 0f, 0f);
			}
			return true;
		
		// Drops a mine at the target; OnAttack2Post applies its damage and slow.
		case MinionID.Patrol:
			ClMinionRange patrolRange = this as ClMinionRange;
			
			ClProjectile p2 = game.SpawnMineProjectile("effect/patrol/attack2/Patrol attack2", this,
													   target.myTransform.position, (int)GetProjectileLayer());
			p2.transform.rotation = Quaternion.LookRotation(target.myTransform.position - myTransform.position);
			p2.MagicalDamage = 50;
			p2.param = 100;
			return false;
			
		case MinionID.WaterElemental:
			curAP += 80f;
			return true;
			
		case MinionID.WindElemental:
			bool bApply3 = true;
			
			foreach(ClBuff buff in listBuff)
			{
				if(buff.type == EUnitBuffType.UB_INCREASE_ATTACK_SPEED)
				{
					if(buff.fParam1 < 3f)
					{
						buff.fParam1 = 3f;
					}
					bApply3 = false;
					break;
				}
			}
			
			if(bApply3)
			{
				MakeBuff(EUnitBuffType.UB_INCREASE_ATTACK_SPEED, ID, 0, 0, 3.0f, 1.5f, 0f, 0f);
			}
			return true;
			
		// An existing poison only has its remaining ticks raised to at least 3; a new one is made
		// only when none exists.
		case MinionID.PoisonElemental:
			bool bApply4 = true;
			
			foreach(ClDebuff debuff in target.listDebuff)
			{
				if(debuff.type == EUnitDebuffType.UDB_DOT_POISONELEMENTAL)
				{
					if(debuff.iParam1 < 3)
					{
						debuff.iParam1 = 3;
					}
					bApply4 = false;
					break;
				}
			}
			
			if(bApply4)
			{
				target.MakeDebuff(EUnitDebuffType.UDB_DOT_POISONELEMENTAL, ID, 3, 0, 1f, 1f, 30f, 0f);
			}
			return true;
		
		case MinionID.EliteSkeleton:
			return true;
			
		case MinionID.EliteGhoul:
			curAP *= 1.8f;
			return true;
		
		case MinionID.GhostKnight:
			MakeBuff(EUnitBuffType.UB_INCREASE_AD, ID, 0, 0, 2.0f, 1.0f, 0.3f, 0f);
			return true;
			
		// Drops a projectile straight down from 34.5 above the point fixed by OnAttack2AnimBegin;
		// it travels exactly 34.5, so it ends at that point.
		case MinionID.OgreMage:
			ClMinionRange ogreMage = this as ClMinionRange;
			ClProjectile ogrep = game.SpawnDirectionProjectile(ogreMage.projectileName2, this, 
				skillGroundPos + new Vector3(0, 34.5f, 0), -Vector3.up, 0, false);
			ogrep.flyingMaxDistance = 34.5f;
			
			System.Action<ClUnit, float> ogreCallback = (unit, dist) =>
			{
				unit.TakeMagicalDamage(60f, this, false);
			};
			
			// On arrival it deals 60 magical damage within 1.5 of the impact and plays the
			// explosion effect.
			ogrep.DirectionProjectileReachedDestination += (p) =>
			{
				GetAreaUnit(p.myTransform.position, 0f, 1.5f, EUnitType.UT_ALL, OppositeTeamAndNeutral, ogreCallback);
				
				ParticleHelper.StartParticleEffect( null, p.explosionEffect, p.myTransform.position );
			};
			return false;
		
		case MinionID.HellCrowd:
			return true;
			
		default:
			{
				return true;
			}
		}
	}

	/// <summary>
	/// Follow-up effects applied after an attack2 projectile lands, using the damage it actually
	/// dealt.
	/// </summary>
	protected void OnAttack2Post(ClUnit target, ClProjectile projectile, float damageDealt)
	{
		switch((MinionID)unitID)
		{
		// Heals half of the damage dealt.
		case MinionID.Kunoich:
			RecoverHp(damageDealt * 0.5f, false);

			ParticleHelper.StartParticleEffect(myTransform, "effect/etc/life steal", new Vector3(0f, unitHeight * .5f, 0f));
			break;
		
		// Splashes twice the projectile's magic damage onto other enemies within 3 of the target.
		case MinionID.RoninFlame:
			GetAreaUnit(target.myTransform.position, 0f, 3f, EUnitType.UT_LIFE, OppositeTeamAndNeutral, (unit, dist) =>
			{
				if(unit != target)
				{
					unit.TakeMagicalDamage(2 * projectile.MagicalDamage, this, false);
				}
			});
			break;
		
		// The mine's damage is applied here, and the slow is added only when the target has no
		// slow yet.
		case MinionID.Patrol:
			float reaultMagicalDmg = target.TakeMagicalDamage(projectile.MagicalDamage, this, false);
			ClGame.Instance().CreateInGameText( target.gameObject , UITEXTTYPE.DAMAGE , (int)reaultMagicalDmg );
			
			bool bApply = true;
			
			foreach(ClDebuff debuff in target.listDebuff)
			{
				if(debuff.type == EUnitDebuffType.UDB_DECREASE_MOVE) // 두 번 이상 명중해도 한 번만 작동
				{
					bApply = false;
					break;
				}
			}
			
			if(bApply)
			{
				target.MakeDebuff(EUnitDebuffType.UDB_DECREASE_MOVE, ID, 0, 0, 2.0f, 0.3f, 0f, 0f);
			}
			break;
		}
	}
	
	/// <summary>
	/// Attaches extra behaviour to an attack2 projectile when it is spawned.
	/// </summary>
	protected void OnAttack2Projectile(ClProjectile projectile)
	{
		switch((MinionID)unitID)
		{
		case MinionID.BerserkerShaman:
			projectile.DirectionProjectileReachedDestination += (proj) =>
			{
				ClMinionRange mr = this as ClMinionRange;
				// On arrival a second projectile flies back toward the position the caster holds
				// at that moment, with the same damage and miss state.
				Vector3 end = myTransform.position - proj.myTransform.position;
				ClProjectile p2 = game.SpawnDirectionProjectile(mr.projectileName2, this, proj.myTransform.position,
																end.normalized, (int)GetProjectileLayer(), false);
				p2.flyingMaxDistance = end.magnitude;
				p2.PhysicalDamage = proj.PhysicalDamage;
				p2.MagicalDamage = proj.MagicalDamage;
				p2.isMiss = proj.isMiss;
			};
			break;
		}
	}
	
	/// <summary>
	/// Adds a buff with no merging; callers that need stacking limits check listBuff themselves.
	/// Dead units get nothing.
	/// </summary>
	public void MakeBuff(EUnitBuffType type, int makerID, int iParam1, int iParam2, float fParam1, float fParam2 = 0f, float fParam3 = 0f, float fParam4 = 0f)
	{
		if(unitState == EUnitState.US_DEAD)
		{
			return;
		}
		
		ClBuff newBuff = new ClBuff(type, makerID, iParam1, iParam2, fParam1, fParam2, fParam3, fParam4);
		listBuff.Add(newBuff);
	}
	
	/// <summary>
	/// Adds or merges a debuff and returns the stored entry, or null when the unit is dead, not a
	/// life unit, immune, or refused by CanBeDebuffed.
	/// </summary>
	public ClDebuff MakeDebuff(EUnitDebuffType type, int makerID, int iParam1, int iParam2, float fParam1,
							 float fParam2 = 0f, float fParam3 = 0f, float fParam4 = 0f)
	{
		if(unitState == EUnitState.US_DEAD)
		{
			return null;
		}   
		
		// Only life units can carry debuffs.
		if((unitType & EUnitType.UT_LIFE) == 0)
		{
			return null;
		}
		
		// Subclasses may refuse specific types.
		if(CanBeDebuffed(type) == false)
		{
			return null;
		}
		
		if(immuneToDebuff)
		{
			game.CreateInGameText( gameObject , UITEXTTYPE.IMMUNE );
			return null;
		}
		
		// A Purification power scroll scales the duration of stun, slow, silence and fear.
		ClChamp thisChamp = this as ClChamp;

		if(thisChamp)
		{
			// Only these five types are affected.
			if(thisChamp.HavePowerScroll(ItemEnchantment.Purification))
			{
				if( type == EUnitDebuffType.UDB_STUN 		  ||
					type == EUnitDebuffType.UDB_DECREASE_MOVE ||
					type == EUnitDebuffType.UDB_SILENCE 	  ||
					type == EUnitDebuffType.UDB_FEAR          ||
					type == EUnitDebuffType.UDB_DECREASE_MOVE_POWERSCROLL )
				{
					fParam1 *= ClItemBonus.GetPowerScroll_Purification();
				}
			}
		}
		
		// These types merge into an existing entry of the same type; others, such as slows, stack
		// as separate entries, so two 0.7 slows multiply to 0.49.
		if(type == EUnitDebuffType.UDB_STUN      	 	||
			type == EUnitDebuffType.UDB_FEAR    		 	||
			type == EUnitDebuffType.UDB_AIRBORNE     	||
			type == EUnitDebuffType.UDB_KNOCKBACK		||
			type == EUnitDebuffType.UDB_BLIND        	||
			type == EUnitDebuffType.UDB_SILENCE      	||
			type == EUnitDebuffType.UDB_CURSE        	||
			type == EUnitDebuffType.UDB_DECREASE_MAX_HP	||
			type == EUnitDebuffType.UDB_DONT_USE_INVENTORY ||
			type == EUnitDebuffType.UDB_INCREASE_MANA_COST ||
			type == EUnitDebuffType.UDB_INCREASE_COOLDOWN )
		{
			foreach(ClDebuff debuff in listDebuff)
			{
				if(debuff.type == type)
				{
					if(type == EUnitDebuffType.UDB_STUN      ||
						type == EUnitDebuffType.UDB_FEAR  	 ||
						type == EUnitDebuffType.UDB_BLIND  	 ||
						type == EUnitDebuffType.UDB_SILENCE  ||
						type == EUnitDebuffType.UDB_DECREASE_MAX_HP  ||
						type == EUnitDebuffType.UDB_DONT_USE_INVENTORY )
					{//지속시간을 누적한다.
						// Stacking durations: a 1-second stun added to 0.5 remaining leaves 1.5.
						debuff.fParam1 += fParam1;
					}
					else
					if(type == EUnitDebuffType.UDB_KNOCKBACK ||
						type == EUnitDebuffType.UDB_INCREASE_COOLDOWN)
					{
						// The new knockback or cooldown values replace the old ones.
						debuff.fParam1 = fParam1;	//누적하지 않고 교체함.
						debuff.fParam2 = fParam2;
						debuff.fParam3 = fParam3;
						debuff.fParam4 = fParam4;
					}
					else
					if(type == EUnitDebuffType.UDB_CURSE)
					{//기존 값과 fParam2를 비교해 더 높은 값을 적용시킨다.
						// Curse extends the duration and keeps the higher HP threshold.
						debuff.fParam1 += fParam1;
						debuff.fParam2 = System.Math.Max(debuff.fParam2, fParam2);
					}
					else 
					if(type == EUnitDebuffType.UDB_INCREASE_MANA_COST)
					{
						debuff.fParam1 = fParam1;
						debuff.fParam2 = fParam2;
						debuff.fParam3 = fParam3;
					}
					
					return debuff;
				}
			}
		}
				
		// Only new entries get their start effects, so merging does not repeat texts or
		// interrupts.
		InitDebuff(type);
		
		// HPMax 600 at 0.5 would lose 300, capped to 100: max becomes 500 and HP 550 becomes 500,
		// so fParam3 stores 100 and fParam4 stores 50 for restoring on expiry.
		if(type == EUnitDebuffType.UDB_DECREASE_MAX_HP)
		{
			float newHpMax = HPMax * fParam2;
			if(HPMax - newHpMax > 100f)
			{
				newHpMax = HPMax - 100f;
			}
			
			float newHp = System.Math.Min(HP, newHpMax);
			fParam3 = HPMax - newHpMax;
			fParam4 = HP - newHp;
			HPMax = newHpMax;
			HP = newHp;
		}
		
		ClDebuff newDebuff = new ClDebuff(type, makerID, iParam1, iParam2, fParam1, fParam2, fParam3, fParam4);
		listDebuff.Add(newDebuff);
		
		return newDebuff;
	}
	
	/// <summary>
	/// Sets CC flags and plays start feedback for a newly added debuff.
	/// </summary>
	private void InitDebuff(EUnitDebuffType type)
	{     
		switch(type)
		{
		// A stun also cancels the current action and attaches a stun effect above the unit's head.
		case EUnitDebuffType.UDB_STUN:
			CCState |= ECCStatus.CC_STUN;
    		
			game.CreateInGameText( gameObject, UITEXTTYPE.STUNNED );
			
			// The flag is set first, so the forced idle inside still goes through while the unit
			// is uncontrollable.
			InterruptCurrentAction();
			
			GameObject stun = (GameObject)Instantiate(Resources.Load("effect/stun"));
			stun.transform.parent = myTransform;
			stun.transform.localPosition = new Vector3(0f, unitHeight, 0f);
			stun.transform.localRotation = Quaternion.identity;
			
			ParticleEmitter[] emitters = stun.GetComponentsInChildren<ParticleEmitter>();
			foreach(ParticleEmitter em in emitters)
			{
				em.Simulate(0f);
			}
			break;
		
		case EUnitDebuffType.UDB_FEAR:
			CCState |= ECCStatus.CC_FEAR;
			
			game.CreateInGameText( gameObject, UITEXTTYPE.FEARED );
			break;
		
		case EUnitDebuffType.UDB_BLIND:
			CCState |= ECCStatus.CC_BLIND;
			
			game.CreateInGameText( gameObject, UITEXTTYPE.BLINDED );
			break;
		
		case EUnitDebuffType.UDB_SILENCE:
			CCState |= ECCStatus.CC_SILENCE;
			
			game.CreateInGameText( gameObject, UITEXTTYPE.SILENCED );
			break;
			
		// Airborne also cancels the current action; UpdateDebuff moves the unit and ends the
		// debuff on landing.
		case EUnitDebuffType.UDB_AIRBORNE:
			CCState |= ECCStatus.CC_AIRBONE;
			
			game.CreateInGameText( gameObject, UITEXTTYPE.AIRBORNED );
			InterruptCurrentAction();
			break;
		
		case EUnitDebuffType.UDB_KNOCKBACK:
			game.CreateInGameText( gameObject, UITEXTTYPE.KNOCKBACK );
		 	break;
		 	
		case EUnitDebuffType.UDB_DECREASE_MOVE_POWERSCROLL:
		case EUnitDebuffType.UDB_DECREASE_MOVE:		 
		 	game.CreateInGameText( gameObject, UITEXTTYPE.SLOWED ); 
			break;
		case EUnitDebuffType.UDB_CURSE:
			
			break;
		}
	}
	
	/// <summary>
	/// Default accepts every debuff type.
	/// </summary>
	protected virtual bool CanBeDebuffed( EUnitDebuffType type )
	{
		return true;
	}
	
	/// <summary>
	/// Destroys the buff's effect object, if it has one, and removes the buff from the list.
	/// </summary>
	public void DestroyBuff(ClBuff buff)
	{
		if(buff.effectObj)
		{
			Destroy(buff.effectObj);
		}
		
		listBuff.Remove(buff);
	}
	
	public void DestroyDebuff(ClDebuff debuff)
	{
		if(debuff.effectObj)
		{
			Destroy(debuff.effectObj);
		}
		
		listDebuff.Remove(debuff);
	}
	
	/// <summary>
	/// Clears every effect without touching CC flags or restoring stats changed by debuffs.
	/// </summary>
	public void DestroyAllBuffsAndDebuffs ()
	{
		foreach(ClBuff buff in listBuff)
		{
			if(buff.effectObj)
			{
				Destroy(buff.effectObj);
			}
			Destroy(buff.effectObj);

		}
		
		// Lists are emptied after their loops finish, so nothing is removed while enumerating.
		listBuff.Clear();
		
		foreach(ClDebuff debuff in listDebuff)
		{
			if(debuff.effectObj)
			{
				Destroy(debuff.effectObj);
			}
			Destroy(debuff.effectObj);
		}
		
		listDebuff.Clear();
	}
	
	/// <summary>
	/// Returns the first buff of the type, or null.
	/// </summary>
	public ClBuff FindBuffByType(EUnitBuffType type)
	{
		foreach(ClBuff buff in listBuff)
		{
			if(buff.type == type)
			{
				return buff;
			}
		}
		
		return null;
	}
	
	public ClDebuff FindDebuffByType(EUnitDebuffType type)
	{
		foreach(ClDebuff debuff in listDebuff)
		{
			if(debuff.type == type)
			{
				return debuff;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Counts buff timers down and folds active buffs into this frame's modifiers; expired buffs
	/// are destroyed.
	/// </summary>
	public void UpdateBuff()
	{
		if(unitState == EUnitState.US_DEAD)
		{
			return;
		}
		
		for(int i = 0; i < listBuff.Count; i++)
		{
			ClBuff buff = listBuff[i];
			// fParam1 is the remaining time for ordinary buffs and the time to the next tick for
			// heal-over-time buffs.
			buff.fParam1 -= Time.deltaTime;
			// Heal-over-time: fParam2 is the interval, iParam1 the ticks left and fParam3 the
			// heal, so 3 ticks of 20 heal 60 in all.
			if(buff.type == EUnitBuffType.UB_DOT_HEAL)
			{
				if(buff.fParam1 <= 0)
				{
					buff.fParam1 += buff.fParam2;
					buff.iParam1--;
					
					// The heal passes through RecoverHp, so it stops at HPMax.
					RecoverHp(buff.fParam3, false);
					game.CreateInGameText( gameObject , UITEXTTYPE.RECOVERHP , (int)buff.fParam3 );
					
					if(buff.iParam1 <= 0)
					{
						DestroyBuff(buff);
					}
				}
			}
			else if(buff.fParam1 > 0)
			{
				// fParam2 is usually a multiplier and fParam3 a flat addition.
				switch(buff.type)
				{
				case EUnitBuffType.UB_INCREASE_AD:
				case EUnitBuffType.UB_INCREASE_AD_POWERSCROLL:
					ADMultiply *= buff.fParam2;
					ADAdd += buff.fParam3;
					break;
				
				case EUnitBuffType.UB_INCREASE_AP:
				case EUnitBuffType.UB_INCREASE_AP_POWERSCROLL:
					APMultiply *= buff.fParam2;
					APAdd += buff.fParam3;
					break;
				
				case EUnitBuffType.UB_INCREASE_ARMOR:
				case EUnitBuffType.UB_INCREASE_ARMOR_POWERSCROLL:
					armorMultiply *= buff.fParam2;
					armorAdd += buff.fParam3;
					break;
				
				case EUnitBuffType.UB_INCREASE_MR:
				case EUnitBuffType.UB_INCREASE_MR_POWERSCROLL:
					magicResistMultiply *= buff.fParam2;
					magicResistAdd += buff.fParam3;
					break;
				
				case EUnitBuffType.UB_INCREASE_MOVE:
					moveSpeedRatioMultiply *= buff.fParam2;
					break;
				
				case EUnitBuffType.UB_INCREASE_ATTACK_SPEED:
					attackSpeedRatioMultiply *= buff.fParam2;
					
					// A non-zero fParam3 caps the combined multiplier: 2 times 3 with a cap of 4
					// gives 4.
					if(buff.fParam3 != 0.0f)
					{
						//fParam3이 0이 아닌 경우 상한선(Cap)을 지정한다. 계산한 값이 Cap을 초과하면 Cap으로 대체한다.
						if(attackSpeedRatioMultiply > buff.fParam3)
						{
							attackSpeedRatioMultiply = buff.fParam3;
						}
					}
					break;
				// The power-scroll variant adds to the multiplier instead: 1 plus 0.3 gives 1.3.
				case EUnitBuffType.UB_INCREASE_ATTACK_SPEED_POWERSCROLL:
					attackSpeedRatioMultiply += buff.fParam2;
					break;
				case EUnitBuffType.UB_PENETRATING_PROJECTILES:
					penetratingProjectiles = true;
					break;
				
				case EUnitBuffType.UB_DODGE_STANDARD_ATTACKS:
					dodgeStandardAttacks = true;
					break;
				
				// Assigned, not added, so with several lifesteal buffs the last one in the list
				// wins.
				case EUnitBuffType.UB_LIFESTEAL:
					lifeSteal = buff.fParam2;
					break;
				
				case EUnitBuffType.UB_INCREASE_CRITICAL:
					criticalRatioAdd += buff.fParam2;
					break;
				
				case EUnitBuffType.UB_DECREASE_COOLDOWN:
					decreaseCoolDown = true;
					break;
				
				case EUnitBuffType.UB_Perfect_Defense:
					perfectDefense = true;
					break;
				}
			}
			else
			{
				// A buff whose time has run out is destroyed.
				DestroyBuff(buff);
			}
		}
	}
	
	/// <summary>
	/// Advances debuff timers, airborne and knockback motion, and DOT ticks, and folds stat debuffs
	/// into this frame's modifiers.
	/// </summary>
	public void UpdateDebuff()
	{
		// Stack sums are rebuilt from scratch every frame.
		fElviraStackDmg = 0f;
		fElviraCloneStackDmg = 0f;
		fDotTrueStackDmg = 0f;
		
		for(int i = 0; i < listDebuff.Count; i++)
		{
			ClDebuff debuff = listDebuff[i];
			
			// These three DOT kinds are gathered here and damaged later in one combined tick.
			if(debuff.type == EUnitDebuffType.UDB_DOT_ELVIRA)
			{
				bProcessElviraStack = true;
				iElviraMakerID = debuff.makerID;
				
				fElviraStackDmg += debuff.fParam3;
				elviraDebuffs.Add(debuff);
			}
			else if(debuff.type == EUnitDebuffType.UDB_DOT_ELVIRACLONE)
			{
				bProcessElviraCloneStack = true;
				iElviraCloneMakerID = debuff.makerID;
				
				fElviraCloneStackDmg += debuff.fParam3;
				elviraCloneDebuffs.Add(debuff);
			}
			else if(debuff.type == EUnitDebuffType.UDB_DOT_TRUE_DAMAGE)
			{
				bProcesDotTrueStack = true;
				iDotTrueMakerID = debuff.makerID;
				
				fDotTrueStackDmg += debuff.fParam3;
				dotTrueDebuffs.Add(debuff);
			}
			
			// For airborne debuffs, fParam1 is the vertical speed and fParam2 the elapsed time;
			// the height is integrated in fixed 0.016-second steps.
			if(debuff.type == EUnitDebuffType.UDB_AIRBORNE)
			{
				float deltaTime = Time.deltaTime;
				debuff.fParam2 += deltaTime;
				
				// A 0.04-second frame runs 2 full steps and leaves 0.008 seconds over.
				int loopCount = (int)(deltaTime / 0.016f);
				float remainTime = deltaTime - 0.016f * loopCount;
				
				float yPos = myTransform.position.y;
				
				for(int j=0;j < loopCount;j++)
				{
                    float gravity = -0.4f;
					
					debuff.fParam1 += gravity;
					yPos += debuff.fParam1 * 0.016f;
				}
				
                // -25 per second matches -0.4 per 0.016-second step, so the leftover time falls at
                // the same rate.
                float gravity2 = -25f;
				
				//남는 시간을 처리해주기
				debuff.fParam1 += gravity2 * remainTime;
				yPos += debuff.fParam1 * remainTime;
				
				float terrainHeightCheck = game.GetTerrainHeight(myTransform.position.x, myTransform.position.z);

				// Reaching the ground height ends the debuff, snaps the unit to the ground and
				// clears CC_AIRBONE.
				if(yPos <= terrainHeightCheck)
				{
					myTransform.position = new Vector3(myTransform.position.x, terrainHeightCheck, myTransform.position.z);
					
					DestroyDebuff(debuff);
					CCState &= ~ECCStatus.CC_AIRBONE;
					
					// A change queued while airborne is applied on landing.
					if(queuedStateChange != EUnitState.US_INVALID)
					{
						ChangeUnitState(queuedStateChange, true);
					}
				}
				else
				{
					myTransform.position = new Vector3(myTransform.position.x, yPos, myTransform.position.z);
				}
			}
			else
			{
				// Every other debuff counts fParam1 down as its remaining time or time to the next
				// tick.
				debuff.fParam1 -= Time.deltaTime;
				if(debuff.fParam1 > 0)
				{
					switch(debuff.type)
					{
					case EUnitDebuffType.UDB_DECREASE_MOVE_POWERSCROLL:
					case EUnitDebuffType.UDB_DECREASE_MOVE:
						moveSpeedRatioMultiply *= debuff.fParam2;
						break;
					
					case EUnitDebuffType.UDB_DECREASE_ARMOR_POWERSCROLL:
					case EUnitDebuffType.UDB_DECREASE_ARMOR:
						armorMultiply *= debuff.fParam2;
						armorAdd += debuff.fParam3;
						break;

					case EUnitDebuffType.UDB_DECREASE_ATTACK_SPEED_POWERSCROLL:
					case EUnitDebuffType.UDB_DECREASE_ATTACK_SPEED:
						attackSpeedRatioMultiply *= debuff.fParam2;
						break;
					
					case EUnitDebuffType.UDB_DECREASE_AD:
						ADMultiply *= debuff.fParam2;
						ADAdd += debuff.fParam3;
						break;
					
					case EUnitDebuffType.UDB_DECREASE_MAGICRESIST_POWERSCROLL:
					case EUnitDebuffType.UDB_DECREASE_MAGICRESIST:
						magicResistMultiply *= debuff.fParam2;
						break;
					
					case EUnitDebuffType.UDB_KNOCKBACK:
						// Moves the unit toward the stored end point using the remaining time as a
						// weight: at 0.9 left it covers 10 percent of the gap this frame.
						float nextPositionX = myTransform.position.x * debuff.fParam1 + debuff.fParam2 * (1f - debuff.fParam1);
						float nextPositionZ = myTransform.position.z * debuff.fParam1 + debuff.fParam3 * (1f - debuff.fParam1);
						int xIndex = game.GetSmallTileXIndex(nextPositionX);
						int zIndex = game.GetSmallTileZIndex(nextPositionZ);
						
						//넉백 타일이 막힘이 아닌 경우에만 넉백을 수행한다.
						if(!game.IsTileBlocked(xIndex, zIndex, this, EPathType.PT_BLOCK_ALL_MASK))
						{
							myTransform.position = new Vector3(nextPositionX, game.GetTerrainHeight(nextPositionX, nextPositionZ), nextPositionZ);
						}
						else	//넉백 타일이 막힌 경우 넉백 디버프를 중지한다.
						{
							DestroyDebuff(debuff);
						}
						break;
					
					// Executes the unit with true damage equal to its HP once HP falls below
					// fParam2 times HPMax.
					case EUnitDebuffType.UDB_CURSE:
						if(HP < HPMax * debuff.fParam2)
						{
							ClUnit target = null;
							game.dicUnits.TryGetValue(debuff.makerID, out target);
							
							TakeTrueDamage(HP, target, false);
						}
						break;
					
					case EUnitDebuffType.UDB_LOCK_SHIELD_PROTECTION:
						break;
					}
				}
				else
				{
					// Expired timers: stat debuffs are removed, DOTs tick and re-arm, and CC
					// debuffs clear their flags.
					switch(debuff.type)
					{
					case EUnitDebuffType.UDB_DECREASE_MOVE:
					case EUnitDebuffType.UDB_DECREASE_ARMOR:
					case EUnitDebuffType.UDB_DECREASE_ATTACK_SPEED:
					case EUnitDebuffType.UDB_DECREASE_AD:
					case EUnitDebuffType.UDB_LOCK_SHIELD_PROTECTION:

					case EUnitDebuffType.UDB_DECREASE_MOVE_POWERSCROLL:
					case EUnitDebuffType.UDB_DECREASE_ARMOR_POWERSCROLL:
					case EUnitDebuffType.UDB_DECREASE_ATTACK_SPEED_POWERSCROLL:
					case EUnitDebuffType.UDB_DECREASE_MAGICRESIST_POWERSCROLL:
					
						DestroyDebuff(debuff);
						break;
					
					// Each tick re-arms the timer by the interval, uses up one tick and deals
					// fParam3 from the maker.
					case EUnitDebuffType.UDB_DOT_PHYSICAL_DAMAGE:
						debuff.fParam1 += debuff.fParam2;
						debuff.iParam1--;
						
						ClUnit target2 = null;
						game.dicUnits.TryGetValue(debuff.makerID, out target2);
						
						TakePhysicalDamage(debuff.fParam3, target2, false);

						if(debuff.iParam1 <= 0)
						{
							DestroyDebuff(debuff);
						}
						break;
						
					// No damage here; the true-damage stack tick below covers it.
					case EUnitDebuffType.UDB_DOT_TRUE_DAMAGE:
						debuff.fParam1 += debuff.fParam2;
						debuff.iParam1--;
						
						if(debuff.iParam1 <= 0)
						{
							DestroyDebuff(debuff);
						}
						break;
						
					// Ticks of these DOT kinds show their damage as floating text.
					case EUnitDebuffType.UDB_DOT_SENTINEL:
					case EUnitDebuffType.UDB_DOT_BESERKERKING:
					case EUnitDebuffType.UDB_DOT_POISONELEMENTAL:
					case EUnitDebuffType.UDB_DOT_MAX:
						debuff.fParam1 += debuff.fParam2;
						debuff.iParam1--;

						ClUnit target4 = null;
						game.dicUnits.TryGetValue(debuff.makerID, out target4);

						float realDamage = TakeMagicalDamage(debuff.fParam3, target4, false);
						ClGame.Instance().CreateInGameText( gameObject , UITEXTTYPE.DAMAGE, (int)realDamage );
						if(debuff.iParam1 <= 0)
						{
							DestroyDebuff(debuff);
						}
						break;
					
					case EUnitDebuffType.UDB_DOT_BUTCHER:
						debuff.fParam1 += debuff.fParam2;
						debuff.iParam1--;

						ClUnit target5 = null;
						game.dicUnits.TryGetValue(debuff.makerID, out target5);
						
						float realDamage2 = TakeMagicalDamage(debuff.fParam3, target5, false);
						ClGame.Instance().CreateInGameText( gameObject , UITEXTTYPE.DAMAGE , (int)realDamage2 );
						
						if(debuff.iParam1 <= 0)
						{
							DestroyDebuff(debuff);
						}
						break;
						
					// Ticks are not counted down here; the Elvira stack tick lowers iParam1.
					case EUnitDebuffType.UDB_DOT_ELVIRA:
						debuff.fParam1 += debuff.fParam2;
						
						if(debuff.iParam1 <= 0)
						{
							DestroyDebuff(debuff);
						}
						break;
						
					case EUnitDebuffType.UDB_DOT_ELVIRACLONE:
						debuff.fParam1 += debuff.fParam2;
						
						if(debuff.iParam1 <= 0)
						{
							DestroyDebuff(debuff);
						}
						break;
						
					// Also executes below 20 percent HP, healing a living maker for the HP taken.
					case EUnitDebuffType.UDB_DOT_GRIM:
						debuff.fParam1 += debuff.fParam2;
						debuff.iParam1--;
						
						ClUnit target6 = null;
						game.dicUnits.TryGetValue(debuff.makerID, out target6);
						float realDamage6 = TakeMagicalDamage(debuff.fParam3, target6, false);
						ClGame.Instance().CreateInGameText( gameObject , UITEXTTYPE.DAMAGE , (int)realDamage6 );
						
						// With HPMax 1000 the execute happens below 200.
						if(HP < HPMax * 0.2f)
						{
							if(target6 != null && target6.unitState != EUnitState.US_DEAD)
							{
								target6.RecoverHp(HP, false);
								game.CreateInGameText( gameObject , UITEXTTYPE.RECOVERHP , (int)HP );
							}
							TakeTrueDamage(HP, target6, false);
						}
						if(debuff.iParam1 <= 0)
						{
							DestroyDebuff(debuff);
						}
						break;
					
					// Clearing the stun applies any change queued during it.
					case EUnitDebuffType.UDB_STUN:
						CCState &= ~ECCStatus.CC_STUN;
						
						if(queuedStateChange != EUnitState.US_INVALID)
						{
							ChangeUnitState(queuedStateChange, true);
						}
						DestroyDebuff(debuff);
						break;
					
					case EUnitDebuffType.UDB_FEAR:
						CCState &= ~ECCStatus.CC_FEAR;
						DestroyDebuff(debuff);
						break;
					
					case EUnitDebuffType.UDB_BLIND:
						CCState &= ~ECCStatus.CC_BLIND;
						DestroyDebuff(debuff);
						break;
					
					case EUnitDebuffType.UDB_SILENCE:
						CCState &= ~ECCStatus.CC_SILENCE;
						DestroyDebuff(debuff);
						break;
					
					case EUnitDebuffType.UDB_KNOCKBACK:
						float x2 = debuff.fParam2;
						float z2 = debuff.fParam3;
						
						int xIndex2 = game.GetSmallTileXIndex(x2);
						int zIndex2 = game.GetSmallTileZIndex(z2);

						//넉백 타일이 막힘이 아닌 경우에만 넉백을 수행한다.
						if(!game.IsTileBlocked(xIndex2, zIndex2, this, EPathType.PT_BLOCK_ALL_MASK))
						{
							myTransform.position = new Vector3(x2, game.GetTerrainHeight(x2, z2), z2);
						}
						
						DestroyDebuff(debuff);
						break;
					
					// Gives back the max HP and HP that MakeDebuff took away.
					case EUnitDebuffType.UDB_DECREASE_MAX_HP:
						HPMax += debuff.fParam3;
						HP += debuff.fParam4;
						DestroyDebuff(debuff);
						break;

					case EUnitDebuffType.UDB_DONT_USE_INVENTORY:
						CCState &= ~ECCStatus.CC_DONT_USE_INVENTORY;
						DestroyDebuff(debuff);
						break;
					
					case EUnitDebuffType.UDB_INCREASE_MANA_COST:
						CCState &= ~ECCStatus.CC_INCREASE_MANA_COST;
						DestroyDebuff(debuff);
						break;
					
					case EUnitDebuffType.UDB_INCREASE_COOLDOWN:

						CCState &= ~ECCStatus.CC_INCREASE_COOLDOWN;
						DestroyDebuff(debuff);
						break;
					}
				}
			}
		}
		
		// Deals the summed true-damage stack once per second, credited to the last maker seen; two
		// stacks of 15 deal 30.
		if( bProcesDotTrueStack == true )
		{
			fDotTrueTick -= Time.deltaTime;
			if( fDotTrueTick <= 0f )
			{
				ClUnit target = null;
				game.dicUnits.TryGetValue(iDotTrueMakerID, out target);
				
				TakeTrueDamage(fDotTrueStackDmg, target, false);
				fDotTrueTick = 1.0f;
				bProcesDotTrueStack = false;
			}
			
			// The gathered list is rebuilt each frame, so it is cleared each frame.
			dotTrueDebuffs.Clear();
		}
		
		// Same once-per-second tick for Elvira, dealt as magical damage.
		if( bProcessElviraStack == true )
		{
			fElviraTick -= Time.deltaTime;
			if( fElviraTick <= 0f )
			{
				ClUnit target = null;
				game.dicUnits.TryGetValue(iElviraMakerID, out target);			
				TakeMagicalDamage(fElviraStackDmg, target, false);
				fElviraTick = 1.0f;
				bProcessElviraStack = false;
				
				// Each Elvira debuff uses up one tick at every combined hit.
				if(elviraDebuffs.Count > 0)
				{
					foreach( ClDebuff debuff2 in elviraDebuffs )
					{
						debuff2.iParam1--;
					}
				}
			}
			
			elviraDebuffs.Clear();
		}
		
		// Same scheme for Elvira clone debuffs, with a poison effect on each hit.
		if( bProcessElviraCloneStack == true )
		{
			fElviraCloneTick -= Time.deltaTime;
			
			if( fElviraCloneTick <= 0f )
			{
				ClUnit target = null;
				game.dicUnits.TryGetValue(iElviraCloneMakerID, out target);			
				TakeMagicalDamage(fElviraCloneStackDmg, target, false);
				ParticleHelper.StartParticleEffect( myTransform, "effect/elvira clone/elviraclone red poison", new Vector3(0f, unitHeight, 0f) );
				fElviraCloneTick = 1.0f;
				bProcessElviraCloneStack = false;
				
				if(elviraCloneDebuffs.Count > 0)
				{
					foreach( ClDebuff debuff2 in elviraCloneDebuffs )
					{
						debuff2.iParam1--;
					}
				}
			}
			
			elviraCloneDebuffs.Clear();
		}
	}

	/// <summary>
	/// Forces idle and tells the AI its path, target and skill are all gone.
	/// </summary>
	protected void InterruptCurrentAction()
	{
		// Forced, so a running base attack cannot queue the idle away.
		ChangeUnitState(EUnitState.US_IDLE, true);
		controller.SendEvent(EEventType.EVT_PATH_BLOCKED);
		controller.SendEvent(EEventType.EVT_TARGET_LOST);
		controller.SendEvent(EEventType.EVT_FINISHED_SKILL);
	}
	
	/// <summary>
	/// Returns false once the count reaches the cap: with a cap of 3 and 3 present, no more may be
	/// added.
	/// </summary>
	public bool CanAddDebuffBySuperpositionCnt( EUnitDebuffType debuffType, int checkHaveCnt  )
	{
		int checkDebuffCnt = GetDeBuffCnt( debuffType );
		if( checkDebuffCnt >= checkHaveCnt )
		{
			return false;
		}
		return true;
	}

	public bool CanAddBuffBySuperpositionCnt( EUnitBuffType buffType, int checkHaveCnt  )
	{
		int checkBuffCnt = GetBuffCnt( buffType );
		if( checkBuffCnt >= checkHaveCnt )
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Counts buffs of one type; GetDeBuffCnt does the same for debuffs.
	/// </summary>
	public int GetBuffCnt( EUnitBuffType buffType )
	{
		int checkCastingDamagePercent = 0; 
		foreach(ClBuff debuff in listBuff)
		{
			if(debuff.type == buffType)
			{
				++checkCastingDamagePercent;
			}
		}
		return checkCastingDamagePercent;
	}

	public int GetDeBuffCnt( EUnitDebuffType debuffType )
	{
		int checkCastingDamagePercent = 0;
		foreach(ClDebuff debuff in listDebuff)
		{
			if(debuff.type == debuffType)
			{
				++checkCastingDamagePercent;
			}
		}
		return checkCastingDamagePercent;
	}
	
}
