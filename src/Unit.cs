using UnityEngine;

//////////////////////////////////////////////////
public enum EUnitState
{
	US_INVALID = 0,
	US_IDLE,
	US_MOVE,
	US_BASE_ATTACK,
	US_DEAD,
	US_SKILL,
	US_DONT,			//기절효과 등..
}

//유닛의 현재 커맨드 상태
public enum EUnitCommandState
{
	UCS_NONE,		//명령 없음
	UCS_MOVE_FORCE,	//이동
	UCS_ATTACK_GROUND,	//공격이동
	UCS_ATTACK_GROUND_ATTACK_TARGET,	//공격이동 중 공격명령
	UCS_ATTACK_TARGET,	//공격
	UCS_SKILL_TARGET,		//타겟형 스킬
	UCS_SKILL_GROUND,		//지역형 스킬
	UCS_SKILL_DIR,		//방향형 스킬
	UCS_SKILL_NONTARGET,	//논타겟형 스킬
}

/// <summary>
/// Flag values are sparse single bits, one per hex digit or nibble group, so kinds can be
/// OR-combined and tested with a mask.
/// </summary>
public enum EUnitType
{
	UT_INVALID = 0,
	UT_CHAMP = 0x0001,
	UT_MINION = 0x0010,
	UT_MINION_RANGE = 0x0100,
	UT_SUMMON_CREATURE = 0x1000,
	UT_TURRET = 0x1 << 16,
	UT_NEXUS = 0x1 << 20,
	UT_STRUCTURE = 0x1 << 24,
	/// <summary>
	/// 0x1111111 sets exactly the seven single-bit kinds above, so a new kind needs a new bit here
	/// too.
	/// </summary>
	UT_ALL = 0x1111111,
	/// <summary>
	/// Combines the four moving unit kinds; turrets, nexus and structures are excluded.
	/// </summary>
	UT_LIFE = UT_CHAMP | UT_MINION | UT_MINION_RANGE | UT_SUMMON_CREATURE,
	UT_MONSTER = UT_MINION_RANGE,
	UT_GUARDIAN = UT_SUMMON_CREATURE,
	UT_DEPLOYABLE = UT_NEXUS,
	UT_BUILDING = UT_STRUCTURE,
};

public enum EUnitID
{
	/// <summary>
	/// -1 marks no unit, so the first hero below takes value 0.
	/// </summary>
	UIDC_NONE = -1,

	//////////////////// front end용 //////////////////////
	//영웅
	UIDC_Aeshma,
	/// <summary>
	/// Heroes are numbered implicitly from 0 in declaration order; inserting or reordering one
	/// shifts every hero after it.
	/// </summary>
	UIDC_Amur,
	UIDC_Andi,
	UIDC_Avalon,
	UIDC_Burlock,
	UIDC_CaptainRafael,
	UIDC_Corpus,
	UIDC_CountStein,
	UIDC_Cyclone,
	UIDC_DarkHand,
	UIDC_Dora,
	UIDC_DrAtrahasis,
	UIDC_Durante,
	UIDC_Esmeralda,
	UIDC_Faustus,
	UIDC_Flora,
	UIDC_Julia,
	UIDC_Kael,
	UIDC_Kunlun,
	UIDC_Lamia,
	UIDC_Leo,
	UIDC_Mahisha,
	UIDC_Max,
	UIDC_Nemesis,
	UIDC_PrototypeEve,
	UIDC_Taara,
	UIDC_Tangra,
	UIDC_Vanara,
	UIDC_DuranteDemon,

	UIDC_DragonKnight,
	UIDC_Vagabond,
	UIDC_BovineCaptain,

	UIDC_Siren,			// 포스오브스피릿
	UIDC_ForestHunter,

	UIDC_Sirena,
	UIDC_ForestArcher,

	UIDC_Atlas,
	UIDC_Pele,
	UIDC_Griffin,

	UIDC_AncientDoll,
	UIDC_DrTerror,
	UIDC_Elvira,
	UIDC_Dahlia,
	UIDC_Grim,
	UIDC_DoomCaster,
	UIDC_BerserkKing,
	UIDC_OgreChamp,
	UIDC_OgreGuard,
	UIDC_Astaroth,
	UIDC_BrokenDoll,

	UIDC_Frosty,
	UIDC_Harpooner,

	UIDC_BambooWarrior,

	UIDC_Driller,

	///////////////////////////////////////////////////////
	//미니언.은총을 받은 (m)inion
	UIDM_Aeshma_1 = 1000,
	UIDM_Aeshma_2,
	UIDM_Amur_1,
	UIDM_Amur_2,
	UIDM_Andi_1,
	UIDM_Andi_2,
	UIDM_Avalon_1,
	UIDM_Avalon_2,
	UIDM_Burlock_1,
	UIDM_Burlock_2,
	UIDM_CaptainRafael_1,
	UIDM_CaptainRafael_2,
	UIDM_Corpus_1,
	UIDM_Corpus_2,
	UIDM_CountStein_1,
	UIDM_CountStein_2,
	UIDM_Cyclone_1,
	UIDM_Cyclone_2,
	UIDM_DarkHand_1,
	UIDM_DarkHand_2,
	UIDM_Dora_1,
	UIDM_Dora_2,
	UIDM_DrAtrahasis_1,
	UIDM_DrAtrahasis_2,
	UIDM_Durante_1,
	UIDM_Durante_2,
	UIDM_Esmeralda_1,
	UIDM_Esmeralda_2,
	UIDM_Faustus_1,
	UIDM_Faustus_2,
	UIDM_Flora_1,
	UIDM_Flora_2,
	UIDM_Julia_1,
	UIDM_Julia_2,
	UIDM_Kael_1,
	UIDM_Kael_2,
	UIDM_Kunlun_1,
	UIDM_Kunlun_2,
	UIDM_Lamia_1,
	UIDM_Lamia_2,
	UIDM_Leo_1,
	UIDM_Leo_2,
	UIDM_Mahisha_1,
	UIDM_Mahisha_2,
	UIDM_Max_1,
	UIDM_Max_2,
	UIDM_Nemesis_1,
	UIDM_Nemesis_2,
	UIDM_PrototypeEve_1,
	UIDM_PrototypeEve_2,
	UIDM_Taara_1,
	UIDM_Taara_2,
	UIDM_Tangra_1,
	UIDM_Tangra_2,
	UIDM_Vanara_1,
	UIDM_Vanara_2,
	UIDM_PlayerUnit_1,
	UIDM_PlayerUnit_2,
	UIDM_ElviraClone,
	UIDM_StoneAzrael,
	UIDM_Ogre,
	UIDM_StonePazuzu,
	UIDM_BerserkerShaman,
	UIDM_BerserkerWarrior,
	UIDM_MetalJaw,
	UIDM_Patrol,
	UIDM_EliteSkeleton,
	UIDM_EliteGhoul,
	UIDM_OgreMage,

	//몹
	UIDN_CrystalGolem = 2000,
	UIDN_DesertDragon,
	UIDN_StoneGolem,
	UIDN_IronGolem,
	UIDN_DesertDragonBlue,	//하급
	UIDN_DesertDragonRed,	//상급
	UIDN_WaterElemental,
	UIDN_WindElemental,
	UIDN_PoisonElemental,
	UIDN_TempleGuardian,
	UIDN_GhostKnight,
	UIDN_GhostArcher,
	UIDN_FireElemental,
	UIDN_HellCrowd,
	UIDN_Fluffy,
	UIDN_Stinger,
	UIDN_Wulf,
	UIDN_CorruptedTree,
	UIDN_ForestGuard,
	UIDN_SwampGuard,
	UIDN_ForestKing,
	UIDN_SwampQueen,
	
	//strucat.
	UIDS_EternianCastle = 3000,
	UIDS_RoninInn,
	UIDS_Graveyard,
	UIDS_MotherTree,
	UIDS_Museum,
	UIDS_Ganesh,
	UIDS_Monastery,
	UIDS_TaoSchool,
	UIDS_MachineCity,
	UIDS_SpartanCamp,
	UIDS_SentryGuardBarrack,
	UIDS_OutwardNexus,
	UIDS_Schooner,
	UIDS_DoraLab,
	UIDS_AuraTemple,
	UIDS_MonkeyComplex,
	UIDS_Union,
	UIDS_OgreCamp,
	UIDS_NorthernFortress,
	UIDS_CowKingTower,
	UIDS_Tenshu,
	UIDS_WitchTower,
	UIDS_NeoMachineCity,
	UIDS_AzraelTemple,
	UIDS_DarkNexus,

	UIDS_EternianBarrack,
	UIDS_DungeonSpawn,		// 던전스폰

	//터렛
	UIDT_EnergyTurret = 15000,
	UIDT_SplashTurret,		//laser
	UIDT_StandardTurret,	//cannon
	UIDT_PoisonTurret,		//plasma
	UIDT_JingleTurret,		//jingle
	//////////////////////////////////////////////////////////
	UID_MAX_COUNT = 15005,
}

//UnitBuff 종류
public enum EUnitBuffType
{
	UB_INCREASE_MOVE,	//이속증가
	UB_INCREASE_ARMOR,	//방어력 증가
	UB_INCREASE_ATTACK_SPEED,	//공격속도 증가
	UB_INCREASE_AD,	// 물공 증감
	UB_INCREASE_AP, // 마공 증감
	UB_INCREASE_MR,	//마방 증감
	UB_DOT_HEAL,		//도트 치유
	UB_PENETRATING_PROJECTILES, //뚫고나가는 발사체
	UB_DODGE_STANDARD_ATTACKS, // 일반공격 회피 UB_DODGE_STANDARD_ATTACKS"
	UB_LIFESTEAL,
	UB_INCREASE_CRITICAL,	
	UB_DECREASE_COOLDOWN,
	UB_INCREASE_AD_POWERSCROLL,
	UB_INCREASE_AP_POWERSCROLL,
	UB_INCREASE_ARMOR_POWERSCROLL,
	UB_INCREASE_MR_POWERSCROLL,
	UB_INCREASE_ATTACK_SPEED_POWERSCROLL,
	UB_Perfect_Defense,
}

// Unit Debuff 종류
public enum EUnitDebuffType
{
	UDB_DECREASE_MOVE,	// 이속 감소
	UDB_DECREASE_ARMOR,	// 방어력 감소
	UDB_DECREASE_ATTACK_SPEED,	// 공격속도 감소
	UDB_DECREASE_AD, // 물공 감소
	UDB_DOT_PHYSICAL_DAMAGE, // 도트 피해
	UDB_DOT_SENTINEL,
	UDB_DOT_BUTCHER,
	UDB_DOT_ELVIRACLONE,
	UDB_DOT_POISONELEMENTAL,
	UDB_DOT_GRIM,
	UDB_DOT_BESERKERKING,

	/// <summary>
	/// Set to 11, the count of dot entries above it, so the dot entries hold values 0 to 10 and the
	/// entries after it continue from 12.
	/// </summary>
	UDB_DOT_MAX = 11,   // dot spirte count define
	UDB_DOT_ELVIRA, // elvira 도트 (독)
	UDB_DOT_TRUE_DAMAGE,		// 고정 피해
	UDB_STUN,		// 기절 (이동 불가, 스킬 사용불가, 일반 공격 불가)
	UDB_AIRBORNE,	// 공중에 뜸 (이동 불가, 스킬 사용불가, 일반 공격 가능)
	UDB_FEAR,		// 공포 (이동시 반대방향, 스킬사용불가, 일반공격 불가)
	UDB_KNOCKBACK,	// 넉백 (이동 불가, 스킬 사용불가, 일반 공격 불가)
	UDB_BLIND,		// 실명 (일반 공격 사거리 감소, 스킬 가능)
	UDB_SILENCE,	// 침묵 (스킬 사용불가, 일반 공격 가능)
	UDB_CURSE,		// 저주 (회복 불가, 궁극기 사용 불가)
	// 21 ~ 27
	UDB_DECREASE_MAX_HP, // 최대 체력 감소
	UDB_LOCK_SHIELD_PROTECTION, // 보호막 사용 못함
	UDB_DECREASE_MOVE_POWERSCROLL, // 이속 감소 파워스크롤
	UDB_DECREASE_ARMOR_POWERSCROLL,	// 방어력 감소 파워스크롤
	UDB_DECREASE_ATTACK_SPEED_POWERSCROLL,	// 공격속도 감소 파워스크롤
	UDB_DECREASE_MAGICRESIST_POWERSCROLL,
	UDB_DECREASE_MAGICRESIST,
	// 28 ~30
	UDB_DONT_USE_INVENTORY,
	UDB_INCREASE_MANA_COST,
	UDB_INCREASE_COOLDOWN,
}

//해당 유닛이 어떤 팀인지...
public enum ETeamType
{
	/// <summary>
	/// Single bits, so a mask can hold several teams and be tested with a bitwise and.
	/// </summary>
	TT_BLUE	= 1 << 0,	//파랑팀
	TT_RED = 1 << 1,		// 레드팀
	
	TT_NEUTRAL = 1 << 2,	// 중립
	
	/// <summary>
	/// All three team bits set, value 7.
	/// </summary>
	TT_ALL = (TT_BLUE) | (TT_RED) | (TT_NEUTRAL),	//모든팀
}


#region 미니맵
public enum UNIT_TYPE
{
	NONE,
	HERO,
	MINION,
	NEUTRAL,
	NEXUS,
	TURRET
}
#endregion

public enum StoreID
{
	NoNetwork,
	TStoreLight,
	TStorePremium,
	OllehMarketLight,
	OllehMarketPremium,
	LGUPlusLight,
	LGUPlusPremium,
	AppleKRPhone,
	AppleKRPad,
	AppleGlobalPhone,
	AppleGlobalPad,
	GooglePlayKR,
	GooglePlayGlobal,
}


/// <summary>
/// 용도 : 목업, 배틀
/// </summary>
public enum GameMode
{
	Collection,
	Campaign,
	Challenge,
	Raid,
	Main, //default
	PvP,
}
