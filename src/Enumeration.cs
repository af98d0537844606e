/*
 * Declares the shared enums for the game's UI text, items, skills, stats, targeting, units,
 * tweens, trails and path requests, and holds no logic. Several enums are numbered to line up with
 * each other. PowerScroll item IDs are 40000 plus the ItemEnchantment value, strategy item IDs are
 * 79999 plus the StrategyID value, and TurretID matches the UIDT_ entries of EUnitID. Hero numbers
 * differ between HeroID and the 600000 block of ItemID, so casting one to the other does not carry
 * a hero across.
 */
using UnityEngine;

#region UIText
//유닛이 피해를 입었을 때 띄우는 글씨들..데미지 이런거..
public enum UITEXTTYPE
{
	/// <summary>
	/// Members take implicit values 0 to 20 in order, so DAMAGE is also the default value of this
	/// enum.
	/// </summary>
	DAMAGE,
	XP,
	GOLD,
	AIRBORNED,
	CRITICAL,
	LEVELUP,
	FEARED,
	BLINDED,
	STUNNED,
	SILENCED,
	MISS,
	DODGE,
	SLOWED,
	BLOCKED,
	IMMUNE,
	KNOCKBACK,
	NOMANA,
	RECOVERHP,
	STAGETITLE,
	STACK,
	SECOND
}
#endregion

#region Item

public enum ItemType
{
	/// <summary>
	/// Hero is 11 by implicit numbering; the trailing aliases add no new values.
	/// </summary>
	HeroItem, // 영웅
	Potion, // 포션
	Spell, // 스펠 스크롤
	TurretUpgradeParts, // 전술지원
	PowerScroll, // 상급강화석
	Etc, // 기타
	CELPack,
	GoldPack,
	ItemPack, // 강화석, trainning
	Strategy, // 업무대행
	Quest,	// 퀘스트

	Hero,

	/// <summary>
	/// Every alias here equals HeroItem (0), so None and All are not distinct values and a switch
	/// cannot give them separate cases.
	/// </summary>
	Weapon = HeroItem, Artifact = HeroItem, Item = HeroItem, Upgrade = HeroItem, All = HeroItem, None = HeroItem, // other names for hero equipment
}
public enum ITEMBOX_ITEM
{
	HEALTHPOTION,       // 포션
	MANAPOTION,
	REJUVENATIONPOTION,
	MIRACLEITEM_1,
	MIRACLEITEM_2,

	/// <summary>
	/// MAX_ITEMBOX is 5, one past the last real entry, so it works as the item count.
	/// </summary>
	MAX_ITEMBOX
}

public enum ItemEnchantment
{
	/// <summary>
	/// None is -1, outside the 0 to 29 span that the 30 real enchantments fill.
	/// </summary>
	None = -1,

	// 상급 강화석 파워 스크롤
	Destruction = 0,
	Gravity = 1,
	Vengeance = 2,
	Enchantment = 3,
	Frost = 4,
	Sorcery = 5,
	Weaken = 6,
	Piercing = 7,
	Curse = 8,
	MagicPenetration = 9,
	Protection = 10,
	Assasin = 11,
	Archmage = 12,
	Silence = 13,
	Titan = 14,
	Fortune = 15,
	Saint = 16,
	Commander = 17,
	Thunder = 18,
	Purification = 19,
	Savage = 20,
	Phoenix = 21,
	Talent = 22,
	Witchcraft = 23,
	Wisdom = 24,
	Ravage = 25,
	Apocalypse = 26,
	Adamant = 27,
	Divinity = 28,
	/// <summary>
	/// Flash is 29; its PowerScroll item is 40000 + 29 = 40029.
	/// </summary>
	Flash = 29, // 30개임 29 까지만 채우기...
}

public enum ItemID
{
	// Hero (ID <= 10000)
	Sword,
	Gloves,
	Bow,
	Tome,
	Belt,

	Lifestone,
	Armor,
	Robe,
	Claw,
	Ring,

	Crystal,
	Gem,
	Boots,

	// Potions (10000 <= ID <= 20000)
	HealthPotion = 10000,
	ManaPotion = 10001,
	RejuvenationPotion = 10002,

	// Spell (20000 <= ID <= 30000)
	Spell_Resurrection = 20000,
	Spell_Healing = 20001,
	Spell_Escape = 20002,
	Spell_Strength = 20003,
	Spell_Protection = 20004,
	Spell_Punishment = 20005,
	Spell_Purification = 20006,
	Spell_Salvation = 20007,
	Spell_Reinforcement = 20008,
	Spell_Weakness = 20009,
	Spell_Blind = 20010,
	Spell_Shield = 20011,
	Spell_Thief = 20012,
	Spell_Dullness = 20013,
	Spell_Clumsiness = 20014,

	// Turret Upgrade Parts (runtime user)
	Radar = 30000,
	Amplifier = 30001,
	Material = 30002,

	// PowerScroll 40000 ~ 50000
	PowerScroll_Destruction = 40000,
	PowerScroll_Gravity = 40001,
	PowerScroll_Vengeance = 40002,
	PowerScroll_Enchantment = 40003,
	PowerScroll_Frost = 40004,
	PowerScroll_Sorcery = 40005,
	PowerScroll_Weaken = 40006,
	PowerScroll_Piercing = 40007,
	PowerScroll_Curse = 40008,
	PowerScroll_MagicPenetration = 40009,
	PowerScroll_Protection = 40010,

	PowerScroll_Assasin = 40011,
	PowerScroll_Archmage = 40012,
	PowerScroll_Silence = 40013,
	PowerScroll_Titan = 40014,
	PowerScroll_Fortune = 40015,

	PowerScroll_Saint = 40016,
	PowerScroll_Commander = 40017,
	PowerScroll_Thunder = 40018,
	PowerScroll_Purification = 40019,
	PowerScroll_Savage = 40020,

	PowerScroll_Phoenix = 40021,
	PowerScroll_Talent = 40022,
	PowerScroll_Witchcraft = 40023,
	PowerScroll_Wisdom = 40024,
	PowerScroll_Ravage = 40025,

	PowerScroll_Apocalypse = 40026,
	PowerScroll_Adamant = 40027,
	PowerScroll_Divinity = 40028,
	PowerScroll_Flash = 40029,

	// EtC 50000~ 60000
	EnhancementStone = 50000,
	TrainingBoost = 50001,
	TrainingBoost_Max = 50002,
	AncientDoll_AI_Parts_A = 55000,
	AncientDoll_AI_Parts_B = 55001,
	AncientDoll_AI_Parts_C = 55002,
	AncientDoll_AI = 55003,

	// CEL 70000 ~ 80000
	CEL_Pack_1 = 70000,
	CEL_Pack_2 = 70001,
	CEL_Pack_3 = 70002,
	CEL_Pack_4 = 70003,
	CEL_Pack_5 = 70004,
	CEL_Pack_6 = 70005,
	CEL_Pack_11 = 70006,
	CEL_Pack_12 = 70007,
	CEL_Pack_13 = 70008,
	CEL_Pack_14 = 70009,
	CEL_Pack_15 = 70010,
	CEL_Pack_16 = 70011,

	// Gold 70100 ~ 70200
	Gold_Pack_1 = 70100,
	Gold_Pack_2 = 70101,
	Gold_Pack_3 = 70102,

	// Strategy 80000~ 90000
	MaterialResearch = 80000,
	FirstAid = 80001,
	ArmorResearch = 80002,
	ConstructionResearch = 80003,
	Repair = 80004,

	BootCamp = 80005,
	MartialArtAcademy = 80006,
	MagicAcademy = 80007,
	TrainingAct = 80008,
	InductionCenter = 80009,

	Morale = 80010,
	Encouragement = 80011,
	Wisdom = 80012,
	Valor = 80013,
	Experience = 80014,

	/// <summary>
	/// These pack IDs lie above 500000, outside every range named above.
	/// </summary>
	EnhancementStone_Pack_1 = 500001,//재도입 되었지롱~
	TrainingBoost_Pack_1 = 500011,
	#region 영혼각성석 개별판매

	/// <summary>
	/// The order follows the list of heroes, but the numbers are not HeroID values (DragonKnight is
	/// 600000 here and 29 in HeroID).
	/// </summary>
	DragonKnight = 600000,
	ForestArcher = 600001,
	Sirena = 600002,
	Atlas = 600003,
	Pele = 600004,
	Griffin = 600005,
	AncientDoll = 600006,
	Dahlia = 600007,
	OgreChamp = 600008,
	BovineCaptain=600009,
	Vagabond = 600010,
	DrTerror = 600011,
	Elvira = 600012,
	Grim = 600013,
	DoomCaster = 600014,
	Frosty = 600015,//이전 모든 숫자와 겹치지 않는다 (판매 페인트)
	Harpooner = 600016,//이전 모든 숫자와 겹치지 않는다 (판매 페인트)
	BambooWarrior = 600017,
	Driller = 600018
	#endregion


}

public enum StrategyID
{
	/// <summary>
	/// Numbering starts at 1, so 0 is not a named strategy.
	/// </summary>
	MaterialResearch = 1,
	FirstAid = 2,
	ArmorResearch = 3,
	ConstructionResearch = 4,
	Repair = 5,
	BootCamp = 6,
	MartialArtAcademy = 7,
	MagicAcademy = 8,
	TrainingAct = 9,
	InductionCenter = 10,
	Morale = 11,
	Encouragement = 12,
	Wisdom = 13,
	Valor = 14,
	Experience = 15,
}
#endregion
/// <summary>
/// StoreUnit. 상점에서 현금으로 구매하는 화폐의 단위를 나타낸다.
/// </summary>
public enum StoreUnit
{
	US_Dollar,  // 달러
	KR_Won, // 원화
};
#region Skill
// 스킬 사용 타입
public enum SkillType
{
	/// <summary>
	/// Values are explicit, so inserting a member does not shift the others.
	/// </summary>
	ST_TARGET = 0,	// Left Battle 에서 사용되던 Target
	ST_SELF_BUFF = 1,	// Original: 자신 체력/보호막 회복
	ST_GROUND = 2,
	ST_DIRECTION = 3,
	ST_PASSIVE = 4, // Original: 지속 스킬
	ST_TOGGLE = 5,	// Original 항시 발동형 스킬
	ST_DIRECTION_SECTOR = 6,	// Original 회전형 스킬
	ST_GROUND_BOX = 7,	// Original 박스형 스킬
	ST_TARGET_SECTOR = 8,	// Directed Target Selection	
	ST_GROUND_SECTOR = 9, // Original 지역 부채꼴 효과
	ST_SELF_OFFENSIVE = 10,	// Original 자신 스킬 (예: Tangra Q)
}
public enum ESkillUIStatus
{
	/// <summary>
	/// READY states are the aiming stage before the matching ST_TARGET, ST_GROUND or ST_DIRECTION
	/// state.
	/// </summary>
	ST_NONE = 0,
	ST_TARGET_READY = 1,
	ST_TARGET_SECTOR_READY = 2,
	ST_TARGET = 3,
	ST_GROUND_READY = 4,
	ST_GROUND_BOX_READY = 5,
	ST_GROUND_SECTOR_READY = 6,
	ST_GROUND = 7,
	ST_DIRECTION_READY = 8,
	ST_DIRECTION_SECTOR_READY = 9,
	ST_DIRECTION = 10,
	ST_SELF = 11,
}
#endregion Skill

#region Unit
// 유닛의 스탯들
public enum Stat
{
	/// <summary>
	/// Implicit values run 0 to 13 in this order.
	/// </summary>
	HP,
	Mana,
	AttackDamage,
	AbilityPower,
	Armor,
	MagicResist,
	AttackRange,
	CriticalDamage,
	AttackSpeed,
	DrainHP,	//vital_absorptionRatio
	RegenMana,
	CoolDown,
	RegenHP,
	MoveSpeed
}

public enum ESubPointType
{
	SPT_MANA,
	SPT_ENERGY,
	SPT_FURY,
	/// <summary>
	/// SPT_NONE is 3, so the default value of this enum is SPT_MANA, not SPT_NONE.
	/// </summary>
	SPT_NONE,
}
#endregion

#region SkillTargetFilter
// target에 필터를 씌우고 싶을 때.... 예) 힐은 우리팀에게만..
public enum SkillTargetFilter
{
	/// <summary>
	/// Each base filter is its own bit, so members can be tested with bitwise AND; no member is 0,
	/// so default(SkillTargetFilter) has no name.
	/// </summary>
	STF_OPPOSITE_TEAM = 1 << 0,				// 상대팀
	STF_ALLIES = 1 << 1,					// 아군
	STF_NEUTRAL = 1 << 2,					// 중립
	STF_HEROES_ONLY = 1 << 3,				// 영웅마저 타겟이 된다.... 필터에 삽입하면 영웅들만 타겟이 되어진다. filterType으로는 상대팀에만 사용한다.

	// Multiple filter
	STF_OPPOSITE_TEAM_AND_NEUTRAL = (1 << 0) | (1 << 2),
	STF_ALLIES_AND_NEUTRAL = (1 << 1) | (1 << 2),

	/// <summary>
	/// Opposite team plus heroes only is 1 | 8 = 9.
	/// </summary>
	STF_OPPOSITE_TEAM_HEROES_ONLY = (1 << 0) | (1 << 3),
	STF_ALLIES_HEROES_ONLY = (1 << 1) | (1 << 3),
}
#endregion

public enum HeroID
{
	/// <summary>
	/// Values are explicit and not in declaration order; Aeshma is 0 and so is the default value.
	/// </summary>
	DragonKnight = 29,
	ForestArcher = 35,
	Sirena = 34,

	Atlas = 36,
	Pele = 37,
	Griffin = 38,

	AncientDoll = 39,

	Dahlia = 42,

	Frosty = 50,

	Harpooner = 51,

	BambooWarrior = 52,

	Driller = 53,

	OgreChamp = 46,

	BovineCaptain = 31,
	Vagabond = 30,

	DrTerror = 40,
	Elvira = 41,

	Grim = 43,
	DoomCaster = 44,

	Aeshma = 0,

	ShadowOfDurante = 28,
	OgreGuard = 47,
	BerserkerKing = 45,

	Astaroth = 48,
	BrokenDoll = 49,

	/// <summary>
	/// These entries use negative numbers, apart from the positive hero IDs.
	/// </summary>
	KA_EL = -2000,
	DarkHand = -1999,

	Goblin = -1998,	// Fake Hero for tutorial
}

#region Animation or tween
namespace AnimationOrTween
{
	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}

	public enum Direction
	{
		/// <summary>
		/// Values are signs: Reverse -1, Toggle 0, Forward 1.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	public enum DisableCondition
	{
		/// <summary>
		/// Values match Direction numerically, so DisableAfterReverse shares -1 with
		/// Direction.Reverse.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
#endregion

#region Event Trail
public enum ETrailEventType
{
	FadeIn,
	FadeOut
}

public enum ETrailApplyFlag
{
	TAF_NONE = 0,
	/// <summary>
	/// Each flag is 1 &lt;&lt; (4n), one bit per hex digit, e.g. TAF_3 = 4096 = 0x1000 and TAF_0 |
	/// TAF_1 = 0x11.
	/// </summary>
	TAF_0 = 1,
	TAF_1 = 16,
	TAF_2 = 256,
	TAF_3 = 4096,
	TAF_4 = 65536,
	TAF_5 = 1048576,
	TAF_6 = 16777216,
	/// <summary>
	/// TAF_7 is 0x10000000 and still fits in a positive int.
	/// </summary>
	TAF_7 = 268435456
}
#endregion

#region UISHOWSTATE
public enum UISHOWSTATE
{
	SHOW,
	HIDE
}
#endregion


public enum MinionID
{
	/// <summary>
	/// IDs are explicit and unordered; some in the 2000s match EUnitID, e.g. CrystalGolem 2000 and
	/// UIDN_CrystalGolem 2000.
	/// </summary>
	SteelKnight = 1056,
	Archer = 1057,
	Ronin = 1044,
	RoninFlame = 1045,
	SkeletonKnight = 1024,
	Ghoul = 1025,
	PantherAssault = 1002,
	BearHunter = 1003,
	SoulPainter = 1030,
	SoulMusician = 1031,
	MarineAssault = 1010,
	GrenadeLauncher = 1011,
	Paladin = 1050,
	Cleric = 1051,
	IronFist = 1036,
	FanDancer = 1037,
	Shinobi = 1048,
	Kunoich = 1049,
	SpartanVanguards = 1008,
	SpartanMarks = 1009,
	SentryGuard = 1016,
	Sentinel = 1017,
	Escort = 1035,
	Devourer = 1034,
	Condor = 1027,
	Pelican = 1026,
	Crusher = 1020,
	Spider = 1021,
	Berserker = 1046,
	AuraEnchanter = 1047,
	Gladiator = 1054,
	Shocker = 1055,
	Butcher = 1004,
	Hitman = 1005,
	Pazuzu = 1000,
	Azrael = 1028,
	NeoPrototypeI = 1022,
	NeoPrototypeII = 1023,
	BeastArmy = 1040,
	Wicked = 1043,
	ElviraClone = 1058,
	SummitGuardian = 2009,
	Ogre = 1060,
	OgreMage = 1068,
	MetalJaw = 1064,
	Patrol = 1065,
	BerserkerWarrior = 1063,
	BerserkerShaman = 1062,
	BlackKnight = 1012,
	BlackArcher = 1013,
	GOVAgent = 1033,
	StonePazuzu = 1061,
	StoneAzrael = 1059,
	DesertDragon = 2001,
	BlueDragon = 2004,
	RedDragon = 2005,
	IronGolem = 2003,
	StoneGolem = 2002,
	CrystalGolem = 2000,
	WaterElemental = 2006,
	WindElemental = 2007,
	PoisonElemental = 2008,
	EliteSkeleton = 1066,
	EliteGhoul = 1067,
	GhostKnight = 2010,
	GhostArcher = 2011,
	HellCrowd = 2013,
	Fluffy = 2014,
	Stinger = 2015,
	Wulf = 2016,
	CorruptedTree = 2017,
	ForestGuard = 2018,
	SwampGuard = 2019,
	ForestKing = 2020,
	SwampQueen = 2021,
}
// 타워의 종류
public enum TurretID
{
	/// <summary>
	/// These numbers match UIDT_EnergyTurret 15000 through UIDT_PoisonTurret 15003 in EUnitID.
	/// </summary>
	EnergyTurret = 15000,
	SplashTurret = 15001,
	StandardTurret = 15002,
	PoisonTurret = 15003,
}

#region Friends
public enum FriendsType
{
	None,
	Friends,
	Facebook,
	Phonebook,
	Search
}
#endregion

public enum SEARCH_PATH_RESULT
{
	/// <summary>
	/// SPR_FAIL is 0, so an unset result reads as a failure.
	/// </summary>
	SPR_FAIL = 0,
	SPR_TARGET_FOUND = 1,
	SPR_TARGET_NOT_FOUND = 2,
	SPR_INCOMPLETE = 3
}

public enum TILE_MOVE_DIR
{
	/// <summary>
	/// TILE_MOVE_NONE is -1 and lies outside the 0 to 15 direction indexes.
	/// </summary>
	TILE_MOVE_NONE = -1,	// 오류, 또는 이동 같은 타일 벗어나는 경우
	/// <summary>
	/// Index n stands for n × 22.5 degrees with the name truncated, e.g. TILE_MOVE_67 is 3, meaning
	/// 67.5 degrees.
	/// </summary>
	TILE_MOVE_0 = 0,
	TILE_MOVE_22,
	TILE_MOVE_45,
	TILE_MOVE_67,
	TILE_MOVE_90,
	TILE_MOVE_112,
	TILE_MOVE_135,
	TILE_MOVE_157,
	TILE_MOVE_180,
	TILE_MOVE_202,
	TILE_MOVE_225,
	TILE_MOVE_247,
	TILE_MOVE_270,
	TILE_MOVE_292,
	TILE_MOVE_315,
	TILE_MOVE_337,

	/// <summary>
	/// TILE_MOVE_INIT is 16, one past the last direction.
	/// </summary>
	TILE_MOVE_INIT
}

public enum REQUEST_PATH_RESULT
{
	RPR_FAILED = 0,	// 실피패 
	/// <summary>
	/// This alias has the same value as RPR_FAILED, so the two results cannot be told apart.
	/// </summary>
	RPR_NO_PATH_AVAILABLE = RPR_FAILED,
	RPR_REGISTERED = 1,	// 등록됨 ( 남은 이동 경로 계속 이동함 )
	RPR_AT_DESTINATION = 2,	// 목적지 도착 ( stop() 호출 없이 이동 멈춤 )
	RPR_STRAIGHT_PATH_IS_CLEAR = 3	// 장애물이 없어 직선 이동 ( 남은 경로 계속 이동함 )
}


public enum SCRIPTTYPE
{
	/// <summary>
	/// Explicit values 0 to 4.
	/// </summary>
	_Opening_ = 0,
	_BossLevel_ = 1,
	_Ending_ = 2,
	_MiddleEvent_ = 3,
	_MiddleEnding_ = 4,
}
