/*
 * Holds the shared state of a Unity MonoBehaviour that runs a match, and builds the StageInfo that
 * says which nexuses and turrets a stage starts with. InitStageInfo picks the source. With no
 * HQ.instance it runs a per-stage initializer from the gameStageInit dictionary. Otherwise it
 * builds from mission data, calling InitTeamSetting for each team and camp to turn a Placement
 * into a NexusInfo plus, for the HQ camp, a row of turrets. StageInitForUniqueSetting then appends
 * fixed extras chosen by the stageID field. Every builder writes into one StageInfo passed by ref,
 * and missionInfo must be set before the mission-data path runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class ClGame : MonoBehaviour {

	private static ClGame instance = null;

	public const int preCalcSightRange = 15;

	private LimitTimer limitTimer;


	[NonSerialized]
	public bool dontmove;
	[NonSerialized]
	public ESkillUIStatus selectedSkillStatus;
	[NonSerialized]
	public ESkillUIStatus lastSelectedSkillStatus;
	[NonSerialized]
	public int selectedSkillIndex = -1;

	public float animBlendTime = 0.05f;
	public float trailUpdateInterval = 0.003f;

	public float EXPRange = 10.0f;
	public float RebirthInitTime = 8f;
	public float RebirthAddTimePerLevel = 2f;

	[NonSerialized]
	public ClCamera clCamera;
	[NonSerialized]
	public ClGameUI gameUI;

	#region current control unit
	[NonSerialized]
	public ClUnit currentControlUnit;
	[NonSerialized]
	public ClUnit myTeamAiChamp;
	[NonSerialized]
	public ClUnit enemyChamp;
    #endregion

	#region normal nexus info
	[NonSerialized]
	public ClUnit enemyChamp2;
	public ClNexus blueNexus;
	public ClNexus blueNexus2;
	public ClNexus redNexus;
	public ClNexus redNexus2;

    /// <summary>
    /// The four nexus references above are serialized and set in the Inspector, but these Live
    /// flags are NonSerialized, so each one starts false on every run.
    /// </summary>
    [NonSerialized]
	public bool blueNexusLive;
	[NonSerialized]
	public bool blueNexus2Live;
	[NonSerialized]
	public bool redNexusLive;
	[NonSerialized]
	public bool redNexus2Live;
	#endregion

	#region dungeon info
	[NonSerialized]
	public StageInfo currentStageInfo;

	[NonSerialized]
	public float deltaTime;
	/// <summary>
	/// CreateStargeInitByMissionDB branches on missionInfo.type, not on this field, so setting
	/// missionType alone does not change which buildings are built.
	/// </summary>
	public MissionInfo.Type missionType;
	public string nextDungeonMissionName;

	private static MidPlayData	testMidData;

	public int missionTime; // Mission Time

	/// <summary>
	/// StageInitForUniqueSetting reads this field. InitStageInfo's parameter of the same name
	/// shadows it inside that method and is never written back here, so the per-stage extras follow
	/// this field even when the two differ.
	/// </summary>
	public int stageID;

	/// <summary>
	/// Maps a stage ID to an initializer that fills a StageInfo by ref; it is consulted only when
	/// HQ.instance is null, right after CreateStateDictionary runs.
	/// </summary>
	private Dictionary<int, GameStageInit> gameStageInit;

	public GameObject levelUpEffect;
	public GameObject bluePotionEffect;
	public GameObject redPotionEffect;

	public GameObject spawnEffect;
	public GameObject lightBulbEffect;

	public AudioClip levelUpSound;
	public AudioClip spawnSound;
	public AudioClip nexusDestroySound;

	[NonSerialized]
	public List<TreasureBoxData> listTreasureBox = new List<TreasureBoxData>();

	[NonSerialized]
	public Vector3 dungeonSpawnPos = Vector3.zero;
	private float revivalDungeonMaxTime = 3f;
	private float revivalRegularMaxTime = 2f;
	[NonSerialized]
	public Vector3 blueFirstPos = Vector3.zero;
	[NonSerialized]
	public Vector3 redFirstPos = Vector3.zero;

	private float gcCollectCallTime = 5.0f;

	private float rebirthEncouragementTimeSec = 20.0f;

	private bool userDebugDungeonUi;
	private bool alreadeShowRevivalWindow;
	public DungeonRevivalWindow dungeonRevivalWindow;
	[NonSerialized]
	public bool wasSpawnDungeonBoss;
	private float revivalDeltaTime;
	public DungeonNoRevivalWindow dungeonNoRevivalWindow;
	[NonSerialized]
	public bool finishProcess;
	private float gcDeltaTime;
	private bool encouragementActOn;
	private float rebirthEncouragementDeltaTime;

	#endregion

	private GrayscaleEffect grayScaleEffect;

	public bool fogUseOn = true;
	private Camera gameCamera;

	public Transform sceneActorGroup;
	public Transform sceneActorGroup2;
	public bool showScript;

	private float gameStartTime;
	private float gameEndTime;
	private UIDialogRoot uiDialogRoot;

	#region actors
	[NonSerialized]
	public ClUnit meleeActor;
	[NonSerialized]
	public ClUnit rangedActor;
	[NonSerialized]
	public ClUnit enemyMeleeActor;
	[NonSerialized]
	public ClUnit enemyRangedActor;

	private ClUnit dungeonMelee;
	private ClUnit dungeonRanged;

	private List<ClUnit> listActor = new List<ClUnit>();
	#endregion

	#region in game ui
	[NonSerialized]
	public SkillUiManager skillUiManager;

	private Transform inGameUiHpPanelTransform;
	[NonSerialized]
	public Transform inGameUiPanelTransform;
	[NonSerialized]
	public Transform inGameUiEtcPanelTransform;
	private ExitUiWindow exitUiWindow;
	private Transform inGameMinimapAnchorTransform;
	[NonSerialized]
	public HeroInfoUiManager heroInfoUiManager;
	[NonSerialized]
	public ItemBoxUiAnchorManager itemBoxUiAnchorManager;
	[NonSerialized]
	private OptionButton optionButton;
	[NonSerialized]
	private BattleInfo battleinfoButton;
	[NonSerialized]
	public TargetBoxUiManager targetBoxUiManager;
	[NonSerialized]
	public UiIngameGold uiIngameGold;
	[NonSerialized]
	public UiSimpleTargetHero uiSimpleTargetHero;
	[NonSerialized]
	public UiSpawnTimer uiBlueSpawnTimer;
	[NonSerialized]
	public UiSpawnTimer uiRedSpawnTimer;
	private bool drawSkillCursorOn;
	private bool endReadyTimer;
	private UiTreasureMapStartTimer uiTreasureMapStartTimer;
	private UiTreasureBoxCounter uiTreasureBoxCounter;
	[NonSerialized]
	public HeroKillUi heroKillUi;
	#endregion

	private int lastLoadedSceneIdx;
	private int getGoldBoxCnt;
	private List<AchievementInfo.Type> listAchievement;
	private int produceIndex = 50;
	private float phoenixCoolTime = 500f;
	private float skillHeightOffset = 0.2f;

	#region editor
	public bool isEditorMode;
	public bool isNetworkMode;
	public Material editorBlockMaterial;
	public Material editorLineMaterial;
	[NonSerialized]
	public UNIT_TYPE editorTBUnitType;
	[NonSerialized]
	public ClUnit editorEnemy;
	[NonSerialized]
	public bool editorEditBlock;
	private ANIMPLAY_MODE editorAnimPlayMode;
	private float editorAnimPlaySlider;
	private bool isSpawnEnemyMode;
	private bool editorLineAdded;
	private bool editorSmallLineDraw;
	private bool editorBlockViewAdded;
	private bool editorObjectHide;
	private bool editorStructureHide;
	[NonSerialized]
	public EDITOR_MODE editorTBMode = EDITOR_MODE.NONE;
	private int editorTBCamState = 1;
	private EUnitID editorTBUnitIndex = EUnitID.UIDC_NONE;
	private EUnitID editorTBEnemyIndex = EUnitID.UIDC_NONE;
	private ANIMATION_SPEED editorAnimPlaySpeed = ANIMATION_SPEED.ANIMSPEED_100;
	private string editorCurrentPlayString = "run";
	private float editorEnemyDistance = 0.2f;
	private Dictionary<ANIMATION_SPEED, float> animSpeedDB = new Dictionary<ANIMATION_SPEED, float>();
	#endregion

	#region tiles
	/// <summary>
	/// The map defaults to 120 by 120 tiles; as serialized public fields these can be overridden in
	/// the Inspector.
	/// </summary>
	public int tileWidthNum = 120;
	public int tileHeightNum = 120;
	public int patchSize = 5;
	/// <summary>
	/// The defaults keep smallTileSize times smallDividePer equal to tileWidth and tileHeight (0.9
	/// × 3 = 2.7), with halfSmallTileSize at half of smallTileSize (0.45). NonSerialized keeps them
	/// out of the Inspector, so changing one means changing the related values in code too.
	/// </summary>
	[NonSerialized]
	public int smallDividePer = 3;
	[NonSerialized]
	public float smallTileSize = 0.9f;
	[NonSerialized]
	public float halfSmallTileSize = 0.45f;
	[NonSerialized]
	public float tileWidth = 2.7f;
	[NonSerialized]
	public float tileHeight = 2.7f;
	[NonSerialized]
	public int smallTileWidthNum;
	[NonSerialized]
	public int smallTileHeightNum;
	[NonSerialized]
	public TileDistanceInfo[,] tileDistanceInfo;
	[NonSerialized]
	public SmallTileInfo[,] smallTileInfo;
	[NonSerialized]
	public List<ClTerrainPatch> listTerrainPatch = new List<ClTerrainPatch>();
	#endregion

	#region fog
	public float fogUpdateTimeDelay = 0.15f;

	public float fogLevel1_DistanceRatio = 0.6f;

	/// <summary>
	/// Has no initializer, so it is 0 unless the Inspector sets it, unlike fogLevel2_Alpha and
	/// fogMaxAlpha, which default to 0.4 and 0.65.
	/// </summary>
	public float fogLevel1_Alpha;

	public float fogLevel2_Alpha = 0.4f;

	public float fogMaxAlpha = 0.65f;

	public Material mapFogMaterial;

	[NonSerialized]
	public FogTileCornerInfo[,] fogTileCornerInfoCurrent;


	[NonSerialized]
	public Dictionary<int, ClTerrainPatch> dicTerrainPatch = new Dictionary<int, ClTerrainPatch>();

	[NonSerialized]
	public Dictionary<int, FogCalcInfo> dicFogInfo = new Dictionary<int, FogCalcInfo>();

	[NonSerialized]
	public List<ClTerrainPatch> listInSightTerrainPatch = new List<ClTerrainPatch>();

	List<GameObject> listFogMesh = new List<GameObject>();

	private int unitSightRange;
	private float sight100;
	private float sightLevel2;
	private int baseValue;
	private int maxValue;
	private int cornerZ;
	private int cornerX;
	private int mz;
	private ClMobileUnit clMobileUnitTemp1;
	private int index;
	private float xd;
	private float zd;
	#endregion

	#region teams
	[NonSerialized]
	public List<ClUnit> listUnitTeamBlue = new List<ClUnit>();
	[NonSerialized]
	public List<ClUnit> listUnitTeamRed = new List<ClUnit>();
	[NonSerialized]
	public List<ClUnit> listNeutral = new List<ClUnit>();

	[NonSerialized]
	public List<ClChamp> listChampTeamBlue = new List<ClChamp>(); 
	/// <summary>
	/// Unlike listChampTeamBlue this list lacks NonSerialized, so as a public field Unity
	/// serializes it and shows it in the Inspector.
	/// </summary>
	public List<ClChamp> listChampTeamRed = new List<ClChamp>(); 

	[NonSerialized]
	public Dictionary<int, ClUnit> dicUnits = new Dictionary<int, ClUnit>();
	#endregion

	#region Target Set Info

	[NonSerialized]
	public List<ClUnit> listTurretTeamBlue = new List<ClUnit>();
	[NonSerialized]
	public List<ClUnit> listTurretTeamRed = new List<ClUnit>();
	#endregion

	[NonSerialized]
	public List<ClUnit> listSightTeamBlue = new List<ClUnit>();
	[NonSerialized]
	public List<ClUnit> listSightTeamRed = new List<ClUnit>();

	#region searching unit info
	[NonSerialized]
	public List<ClMobileUnit> listSearchRequestUnits = new List<ClMobileUnit>();
	private SEARCH_PATH_RESULT searchPathResult = SEARCH_PATH_RESULT.SPR_INCOMPLETE;
	private int NumCyclesRemaining = 40;
	#endregion

	#region skill cursor
	[NonSerialized]
	public Transform targetSelectionImgTransform;

	[NonSerialized]
	public SkillAreaMesh skillAreaMesh;

	[NonSerialized]
	public EditAreaMesh editAreaMesh;

	[NonSerialized]
	public Transform skillTargetCursorMeshTransform;

	[NonSerialized]
	public Transform skillGroundAreaCursorMeshTransform;

	[NonSerialized]
	public Transform skillGroundBoxAreaCursorMeshTransform;

	[NonSerialized]
	public Transform skillGroundSectorAreaCursorMeshTransform;

	[NonSerialized]
	public Transform skillDirectionCursorMeshTransform;

	[NonSerialized]
	public ScaleEaseOutExpo[] scaleEaseOutExpoForSkillCursor = new ScaleEaseOutExpo[6];

	[NonSerialized]
	public Transform skillSectorCursorMeshTransform;

	#endregion



	[NonSerialized]
	public MissionInfo missionInfo;

	[NonSerialized]
	public int allTtreasureBoxCount;
	[NonSerialized]
	public int dahliaGetBoxCount;

	private ChallengeMissionInfo challangeMissionInfo;

	#region game flow control
	private bool bUseStraightLinePathing;
	private CelUnitDB celUnitDb;
	[NonSerialized]
	public bool isWaitForStart = true;
	#endregion

	private Transform myTransform;

	private List<ClAIBehavior> listBlueAiController = new List<ClAIBehavior>();

	private List<ClAIBehavior> listRedAiController = new List<ClAIBehavior>();

	[NonSerialized]
	public ETeamType selfTeamType = ETeamType.TT_BLUE;

	[NonSerialized]
	public ClUnit[] teamClosestUnit = new ClUnit[2];//0 : blue 1: red

	// 정보 출력
	public bool drawFPS = true;
	public bool drawGoalInfo = true;

	/// <summary>
	/// Builds the stage description and publishes it to currentStageInfo. Example: with HQ.instance
	/// null and a stageID that has no entry in gameStageInit, the result carries only its
	/// stageIndex. With HQ.instance set, this method neither creates nor reads the dictionary.
	/// </summary>
	private void InitStageInfo(int stageID)
	{
		StageInfo stageInfo1 = new StageInfo();

		stageInfo1.stageIndex = stageID;

		if (HQ.instance == null)
		{
			// Runs each time this branch is taken, before the lookup; ContainsKey then skips IDs
			// that have no initializer instead of throwing.
			CreateStateDictionary();

			if ( gameStageInit.ContainsKey(stageID) )
			{
				// The initializer receives stageInfo1 by ref, so it may fill its fields or replace
				// it outright; whatever it leaves is what gets stored below.
				gameStageInit[stageID]( ref stageInfo1 );
			}
		}
		else
		{
			// Keeps the stageIndex set above and adds the scene file name and the buildings from
			// mission data.
			CreateStargeInitByMissionDB( ref stageInfo1 );
		}

		// Assigned only once building ends, so currentStageInfo keeps its previous value while the
		// initializers run.
		currentStageInfo = stageInfo1;
	}

	/// <summary>
	/// Turns one camp of a Placement into a NexusInfo appended to si.listNexusInfo. For the HQ camp
	/// it also places that team's turrets. Tiles come from MissionBuildingPosition; the building,
	/// minion and turret choices and their levels come from the Placement.
	/// </summary>
	private void InitTeamSetting(ref StageInfo si, Placement placement, Placement.CampType camp, ETeamType teamType)
	{
		BuildingData buildingData = placement.GetBuilding(camp);

		// A camp with no building adds nothing: no nexus, no spawn wave and, for HQ, no turrets.
		if( buildingData == null )
		{
			return;
		}

		BuildingID buildingID = buildingData.ID;

		MissionBuildingPosition.TileIdx tileIdx = MissionBuildingPosition.Instance().GetTileIdx(teamType, camp);

		NexusInfo nexusInfo1 = new NexusInfo();

		// The BuildingID is cast straight to EUnitID, so the nexus takes the unit ID with the same
		// numeric value.
		nexusInfo1.InitPlaceInfo(tileIdx.x, tileIdx.y, (EUnitID)buildingID, teamType);
		
		nexusInfo1.buildingLevel = placement.GetBuilding(camp).level;

		MissionBuildingPosition.TileIdx spawnTileIdx = MissionBuildingPosition.Instance().GetSpawnTileIdx( teamType, camp);

		nexusInfo1.InitSpawnInfo(5f, spawnTileIdx.x, spawnTileIdx.y, spawnTileIdx.yRotation);

		MinionData[] minions = placement.GetMinions(camp);

		// One spawn slot per minion entry. An empty array still adds the nexus, but its single
		// wave has zero slots and the loop below does not run.
		int waveCount = minions.Length;

		// Creates one wave of waveCount slots; every write below goes to wave row 0, slot i.
		nexusInfo1.InitSpawnWaveInfo(1, waveCount);

		nexusInfo1.spawnNumPerWave[0] = waveCount;

		// The interval comes from the building prefab at the placed level, looked up through
		// HQ.instance.database. This method is reached only from the mission-data path, where
		// HQ.instance is set.
		float interval = HQ.instance.database.GetBuilding(buildingID).prefab.GetUnitProductionInterval(buildingData.level);

		// Each slot copies the minion's ID and its HP, offense and defense training counts.
		for ( int i = 0; i < waveCount; i++ )
		{
			nexusInfo1.spawnUnitID[0, i] = (EUnitID)minions[i].ID;
			nexusInfo1.trainingHpLevel[0, i] = minions[i].GetTrainingCount( MinionData.TrainingType.HP );
			nexusInfo1.trainingAttackDamageLevel[0, i] = minions[i].GetTrainingCount( MinionData.TrainingType.Offense );
			nexusInfo1.trainingDefenseLevel[0, i] = minions[i].GetTrainingCount( MinionData.TrainingType.Defense );

			// Every slot before the last waits 1.5, and the last waits the building's interval.
			// Example: three minions and an interval of 10 give delays 1.5, 1.5 and 10; a single
			// minion gets only the interval.
			if( i < ( waveCount - 1 ) )
			{
				nexusInfo1.spawnDelay[0, i] = 1.5f;
			}
			else
			{
				nexusInfo1.spawnDelay[0, i] = interval;
			}
		}

		si.listNexusInfo.Add( nexusInfo1 );

		// Turrets hang off the HQ call only, so the Camp call never adds turrets.
		if( camp == Placement.CampType.HQ )
		{
			MissionBuildingPosition.TileIdx[] turrets = MissionBuildingPosition.Instance().GetTurretPos( teamType );

			// With no turret tiles listed for the team, the owned turrets are ignored.
			if( turrets.Length > 0 )
			{
				int i = 0;

				TurretData[] currTurrets = placement.GetTurrets();

				// A list, so padded copies can be appended without resizing the array that
				// GetTurrets returned.
				System.Collections.Generic.List<TurretData> addList = new System.Collections.Generic.List<TurretData>();

				addList.AddRange(currTurrets);

				// An empty turret list skips padding and linking, and the loop below then places
				// nothing even when tiles exist.
				if( addList.Count > 0 )
				{
					// Pads the list with copies of the first turret until it matches the tile
					// count. With 5 tiles and 2 owned turrets, 3 copies of turret 0 are added. If
					// the player owns more turrets than tiles, count is negative, nothing is
					// added, and the turrets beyond the last tile are not built.
					int count = turrets.Length - addList.Count;

					for( int j=0; j<count; j++ )
					{
						// Each copy takes turret 0's ID and its Range, Offense and Defense upgrade
						// counts.
						TurretData turretTmp = new TurretData(addList[0].ID);

						turretTmp.SetUpgradeCount( TurretData.UpgradePart.Range, addList[0].GetUpgradeCount( TurretData.UpgradePart.Range) ); 
						turretTmp.SetUpgradeCount( TurretData.UpgradePart.Offense, addList[0].GetUpgradeCount( TurretData.UpgradePart.Offense) ); 
						turretTmp.SetUpgradeCount( TurretData.UpgradePart.Defense, addList[0].GetUpgradeCount( TurretData.UpgradePart.Defense) ); 

						addList.Add( turretTmp );

					}

					// Only blue links turrets here: the first to the HQ camp and the second, if
					// present, to the Camp. Red turrets and the remaining blue ones keep whatever
					// link state they arrived with.
					if ( teamType == ETeamType.TT_BLUE )
					{
						addList[0].isLink = true;
						addList[0].linkCamp = Placement.CampType.HQ;

						if (addList.Count > 1)
						{
							addList[1].isLink = true;
							addList[1].linkCamp = Placement.CampType.Camp;
						}
					}
				}

				// i indexes the turret tiles in step with the list, pairing the n-th turret with
				// the n-th tile.
				foreach (TurretData turretCur in addList)
				{
					if (i >= turrets.Length)
					{
						break;
					}

					int range = turretCur.GetUpgradeCount( TurretData.UpgradePart.Range );
					int offense = turretCur.GetUpgradeCount( TurretData.UpgradePart.Offense );
					int defense = turretCur.GetUpgradeCount( TurretData.UpgradePart.Defense );

					TurretInfo.CAMPTYPE linkCampType = TurretInfo.CAMPTYPE.NONE;

					// Only HQ and Camp link targets map to a CAMPTYPE; an unlinked turret or any
					// other linkCamp stays NONE.
					if (turretCur.isLink == true)
					{
						if (turretCur.linkCamp == Placement.CampType.HQ)
						{
							linkCampType = TurretInfo.CAMPTYPE.HQ;
						}
						else if (turretCur.linkCamp == Placement.CampType.Camp)
						{
							linkCampType = TurretInfo.CAMPTYPE.CAMP;
						}
					}

					// The argument order is tile x, tile y, unit ID, team, then the range, offense
					// and defense upgrade counts and the link camp; the fixed stage setups below
					// use the same order.
					AddTurret(ref si, turrets[i].x, turrets[i].y, (EUnitID)turretCur.ID, teamType, range, offense, defense, linkCampType);

					i++;
				}


			}
		}
	}

	/// <summary>
	/// Fills si from HQ.instance's player placement for blue and its enemy placement for red, then
	/// adds stage-specific extras. Blue gets its HQ and Camp whenever its placement exists.
	/// </summary>
	private void CreateStargeInitByMissionDB(ref StageInfo si)
	{
		// Set before any branch, so every mission type gets the scene file name.
		si.stageFileName = GetCurrentScene();

		// RegularWar and ClanWar share the else branch; PvP is handled here; any other mission type
		// leaves the stage with only its file name and no buildings or turrets.
		if (missionInfo.type != MissionInfo.Type.RegularWar && missionInfo.type != MissionInfo.Type.ClanWar)
		{
			// PvP builds blue's HQ and Camp but only red's HQ, whatever the game mode.
			if (missionInfo.type == MissionInfo.Type.PvP)
			{
				Placement blueTeam = HQ.instance.playerData.placement;

				if (blueTeam != null)
				{
					InitTeamSetting(ref si, blueTeam, Placement.CampType.HQ, ETeamType.TT_BLUE);

					InitTeamSetting(ref si, blueTeam, Placement.CampType.Camp, ETeamType.TT_BLUE);
				}

				// A null enemy placement leaves red with no nexus or turrets, while blue is still
				// built.
				Placement redTeam = HQ.instance.enemyPlacement;

				if (redTeam != null)
				{
					InitTeamSetting(ref si, redTeam, Placement.CampType.HQ, ETeamType.TT_RED);
				}

				StageInitForUniqueSetting(ref si);
			}
		}
		else
		{
			Placement blueTeam = HQ.instance.playerData.placement;

			if (blueTeam != null)
			{
				InitTeamSetting(ref si, blueTeam, Placement.CampType.HQ, ETeamType.TT_BLUE);

				InitTeamSetting(ref si, blueTeam, Placement.CampType.Camp, ETeamType.TT_BLUE);
			}

			Placement redTeam = HQ.instance.enemyPlacement;

			if (redTeam != null)
			{
				InitTeamSetting(ref si, redTeam, Placement.CampType.HQ, ETeamType.TT_RED);

				// For RegularWar and ClanWar, red's Camp is added only in Campaign mode; in other
				// modes red gets just its HQ.
				if (HQ.instance.gameMode == GameMode.Campaign)
				{
					InitTeamSetting(ref si, redTeam, Placement.CampType.Camp, ETeamType.TT_RED);
				}
			}

			// Runs even when both placements are null, so the fixed per-stage buildings are still
			// added.
			StageInitForUniqueSetting(ref si);
		}
	}

	/// <summary>
	/// Appends fixed nexuses or turrets for a few stage IDs, keyed on the stageID field. Each test
	/// is separate and the IDs all differ, so at most one setup runs, and any other stage adds
	/// nothing.
	/// </summary>
	void StageInitForUniqueSetting (ref StageInfo si)
	{
		// 18_DarkForest 던전의 오우거 차아창 유닛
		if ( stageID == 18 )
		{
			Stage18_UniqueSetNexus(ref si);
		}

		// 24 왕좌의 전쟁 던전 이터니아 잔당
		if ( stageID == 24 )
		{
			Stage24_UniqueSetNexus(ref si);
		}

		//25 번 스테이지는  이터니아 잔당이 너무 적은 듯.. 유닛 소환해주면 좋겠음
		if ( stageID == 25 )
		{
			Stage25_UniqueSetNexus(ref si);
		}


		//36번 클랜전 이터니아 잔당
		if ( stageID == 36 )
		{
			Stage36_UniqueSetNexus(ref si);
		}
		//37번 클랜전 킹 이터니아 잔당
		if ( stageID == 37 )
		{
			Stage37_UniqueSetNexus(ref si);
		}

		// 타워디펜스 데몬+킹 이터니아
		if ( stageID == 10008 )
		{
			Stage10008_UniqueSetNexus(ref si);
		}

		if ( stageID == 10009 )
		{
			Stage10009_UniqueSetNexus(ref si);
		}

	}
	/// <summary>
	/// Two red UIDS_OgreCamp nexuses, each with one wave of two UIDM_Ogre and one UIDM_OgreMage at
	/// delays 1.5, 1.5 and 20. Also one blue energy turret with range 0, offense 5 and defense 8
	/// and no link.
	/// </summary>
	void Stage18_UniqueSetNexus (ref StageInfo si)
	{
		float delayTime_1 = 1.5f; //웨이브1
		float delayTime_2 = 20f; //웨이브2
		NexusInfo nexusInfo1 = new NexusInfo();
		// Cleared here, while InitTeamSetting leaves isMissionBuilding at the NexusInfo default.
		nexusInfo1.isMissionBuilding = false;

		nexusInfo1.InitPlaceInfo(4, 54, EUnitID.UIDS_OgreCamp, ETeamType.TT_RED);
		// The spawn tile (7,54) sits three tiles from the camp at (4,54); the second camp at
		// (52,6) spawns two tiles away, at (52,8).
		nexusInfo1.InitSpawnInfo(5.0f, 7, 54, 225.0f);
		nexusInfo1.InitSpawnWaveInfo(1, 3);

		nexusInfo1.spawnNumPerWave[0] = 3;
		nexusInfo1.spawnUnitID[0, 0] = EUnitID.UIDM_Ogre;
		nexusInfo1.spawnUnitID[0, 1] = EUnitID.UIDM_Ogre;
		nexusInfo1.spawnUnitID[0, 2] = EUnitID.UIDM_OgreMage;
		nexusInfo1.spawnDelay[0, 0] = delayTime_1;
		nexusInfo1.spawnDelay[0, 1] = delayTime_1;
		nexusInfo1.spawnDelay[0, 2] = delayTime_2;

		si.listNexusInfo.Add(nexusInfo1);

		nexusInfo1 = new NexusInfo();
		nexusInfo1.isMissionBuilding = false;

		nexusInfo1.InitPlaceInfo(52, 6, EUnitID.UIDS_OgreCamp, ETeamType.TT_RED);
		nexusInfo1.InitSpawnInfo(5.0f, 52, 8, 225.0f);
		nexusInfo1.InitSpawnWaveInfo(1, 3);

		nexusInfo1.spawnNumPerWave[0] = 3;
		nexusInfo1.spawnUnitID[0, 0] = EUnitID.UIDM_Ogre;
		nexusInfo1.spawnUnitID[0, 1] = EUnitID.UIDM_Ogre;
		nexusInfo1.spawnUnitID[0, 2] = EUnitID.UIDM_OgreMage;
		nexusInfo1.spawnDelay[0, 0] = delayTime_1;
		nexusInfo1.spawnDelay[0, 1] = delayTime_1;
		nexusInfo1.spawnDelay[0, 2] = delayTime_2;

		si.listNexusInfo.Add(nexusInfo1);

		AddTurret(ref si, 29, 32, EUnitID.UIDT_EnergyTurret, ETeamType.TT_BLUE, 0, 5, 8, TurretInfo.CAMPTYPE.NONE );

	}
	/// <summary>
	/// Three red barracks, each spawning three UIDM_Corpus_1 at delays 1.5, 1.5 and 30. Each spawn
	/// tile is three tiles along the second coordinate from its barrack, so (6,27) spawns at
	/// (6,30).
	/// </summary>
	void Stage24_UniqueSetNexus (ref StageInfo si)
	{
		float delayTime_1 = 1.5f; //웨이브1
		float delayTime_2 = 30f; //웨이브2
		NexusInfo nexusInfo1 = new NexusInfo();
		nexusInfo1.isMissionBuilding = false;

		nexusInfo1.InitPlaceInfo(6, 27, EUnitID.UIDS_EternianBarrack, ETeamType.TT_RED);
		nexusInfo1.InitSpawnInfo(5.0f, 6, 30, 225.0f);
		nexusInfo1.InitSpawnWaveInfo(1, 3);

		nexusInfo1.spawnNumPerWave[0] = 3;
		nexusInfo1.spawnUnitID[0, 0] = EUnitID.UIDM_Corpus_1;
		nexusInfo1.spawnUnitID[0, 1] = EUnitID.UIDM_Corpus_1;
		nexusInfo1.spawnUnitID[0, 2] = EUnitID.UIDM_Corpus_1;		
		nexusInfo1.spawnDelay[0, 0] = delayTime_1;
		nexusInfo1.spawnDelay[0, 1] = delayTime_1;
		nexusInfo1.spawnDelay[0, 2] = delayTime_2;

		si.listNexusInfo.Add(nexusInfo1);

		nexusInfo1 = new NexusInfo();
		nexusInfo1.isMissionBuilding = false;

		nexusInfo1.InitPlaceInfo(23, 17, EUnitID.UIDS_EternianBarrack, ETeamType.TT_RED);
		nexusInfo1.InitSpawnInfo(5.0f, 23, 20, 225.0f);
		nexusInfo1.InitSpawnWaveInfo(1, 3);

		nexusInfo1.spawnNumPerWave[0] = 3;
		nexusInfo1.spawnUnitID[0, 0] = EUnitID.UIDM_Corpus_1;
		nexusInfo1.spawnUnitID[0, 1] = EUnitID.UIDM_Corpus_1;
		nexusInfo1.spawnUnitID[0, 2] = EUnitID.UIDM_Corpus_1;		
		nexusInfo1.spawnDelay[0, 0] = delayTime_1;
		nexusInfo1.spawnDelay[0, 1] = delayTime_1;
		nexusInfo1.spawnDelay[0, 2] = delayTime_2;

		si.listNexusInfo.Add(nexusInfo1);

		nexusInfo1 = new NexusInfo();
		nexusInfo1.isMissionBuilding = false;

		nexusInfo1.InitPlaceInfo(37, 11, EUnitID.UIDS_EternianBarrack, ETeamType.TT_RED);
		nexusInfo1.InitSpawnInfo(5.0f, 37, 14, 225.0f);
		nexusInfo1.InitSpawnWaveInfo(1, 3);

		nexusInfo1.spawnNumPerWave[0] = 3;
		nexusInfo1.spawnUnitID[0, 0] = EUnitID.UIDM_Corpus_1;
		nexusInfo1.spawnUnitID[0, 1] = EUnitID.UIDM_Corpus_1;
		nexusInfo1.spawnUnitID[0, 2] = EUnitID.UIDM_Corpus_1;		
		nexusInfo1.spawnDelay[0, 0] = delayTime_1;
		nexusInfo1.spawnDelay[0, 1] = delayTime_1;
		nexusInfo1.spawnDelay[0, 2] = delayTime_2;

		si.listNexusInfo.Add(nexusInfo1);
	}

	/// <summary>
	/// Two red barracks with one wave of four: two UIDM_Corpus_1, then two UIDM_Corpus_2, at delays
	/// 1.5, 1.5, 1.5 and 20. The spawn tiles sit three tiles off each barrack, from (7,51) to
	/// (10,51) and from (51,6) to (48,6).
	/// </summary>
	void Stage25_UniqueSetNexus (ref StageInfo si)
	{
		float delayTime_1 = 1.5f; //웨이브1
		float delayTime_2 = 20f; //웨이브2
		NexusInfo nexusInfo1 = new NexusInfo();
		nexusInfo1.isMissionBuilding = false;

		nexusInfo1.InitPlaceInfo(7, 51, EUnitID.UIDS_EternianBarrack, ETeamType.TT_RED);
		nexusInfo1.InitSpawnInfo(5.0f, 10, 51, 225.0f);
		nexusInfo1.InitSpawnWaveInfo(1, 4);

		nexusInfo1.spawnNumPerWave[0] = 4;
		nexusInfo1.spawnUnitID[0, 0] = EUnitID.UIDM_Corpus_1;
		nexusInfo1.spawnUnitID[0, 1] = EUnitID.UIDM_Corpus_1;
		nexusInfo1.spawnUnitID[0, 2] = EUnitID.UIDM_Corpus_2;	
		nexusInfo1.spawnUnitID[0, 3] = EUnitID.UIDM_Corpus_2;		
		nexusInfo1.spawnDelay[0, 0] = delayTime_1;
		nexusInfo1.spawnDelay[0, 1] = delayTime_1;
		nexusInfo1.spawnDelay[0, 2] = delayTime_1;
		nexusInfo1.spawnDelay[0, 3] = delayTime_2;

		si.listNexusInfo.Add(nexusInfo1);

		nexusInfo1 = new NexusInfo();
		nexusInfo1.isMissionBuilding = false;

		nexusInfo1.InitPlaceInfo(51, 6, EUnitID.UIDS_EternianBarrack, ETeamType.TT_RED);
		nexusInfo1.InitSpawnInfo(5.0f, 48, 6, 225.0f);
		nexusInfo1.InitSpawnWaveInfo(1, 4);

		nexusInfo1.spawnNumPerWave[0] = 4;
		nexusInfo1.spawnUnitID[0, 0] = EUnitID.UIDM_Corpus_1;
		nexusInfo1.spawnUnitID[0, 1] = EUnitID.UIDM_Corpus_1;
		nexusInfo1.spawnUnitID[0, 2] = EUnitID.UIDM_Corpus_2;	
		nexusInfo1.spawnUnitID[0, 3] = EUnitID.UIDM_Corpus_2;		
		nexusInfo1.spawnDelay[0, 0] = delayTime_1;
		nexusInfo1.spawnDelay[0, 1] = delayTime_1;
		nexusInfo1.spawnDelay[0, 2] = delayTime_1;
		nexusInfo1.spawnDelay[0, 3] = delayTime_2;

		si.listNexusInfo.Add(nexusInfo1);
	}


	/// <summary>
	/// Eight red standard turrets at 6 in range, offense and defense, at first coordinates 16, 21,
	/// 28 and 34. The four with second coordinate 24 link to CAMP and the four with 35 link to HQ.
	/// </summary>
	void Stage36_UniqueSetNexus (ref StageInfo si)
	{
		AddTurret(ref si, 34 , 24, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, 6, 6, 6, TurretInfo.CAMPTYPE.CAMP);
		AddTurret(ref si, 34 , 35, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, 6, 6, 6, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 28 , 35, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, 6, 6, 6, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 21 , 35, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, 6, 6, 6, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 28 , 24, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, 6, 6, 6, TurretInfo.CAMPTYPE.CAMP);
		AddTurret(ref si, 21 , 24, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, 6, 6, 6, TurretInfo.CAMPTYPE.CAMP);
		AddTurret(ref si, 16 , 35, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, 6, 6, 6, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 16 , 24, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, 6, 6, 6, TurretInfo.CAMPTYPE.CAMP);
	}
	/// <summary>
	/// One red energy turret at (31,31) and five splash turrets whose positions stay the same set
	/// when x and y are swapped. All are at 7 in every upgrade and all link to HQ.
	/// </summary>
	void Stage37_UniqueSetNexus (ref StageInfo si)
	{
		AddTurret(ref si, 31, 31, EUnitID.UIDT_EnergyTurret, ETeamType.TT_RED, 7,7,7, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 27, 27, EUnitID.UIDT_SplashTurret, ETeamType.TT_RED, 7,7,7, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 35, 27, EUnitID.UIDT_SplashTurret, ETeamType.TT_RED, 7,7,7, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 27, 35, EUnitID.UIDT_SplashTurret, ETeamType.TT_RED, 7,7,7, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 35, 18, EUnitID.UIDT_SplashTurret, ETeamType.TT_RED, 7,7,7, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 18, 35, EUnitID.UIDT_SplashTurret, ETeamType.TT_RED, 7,7,7, TurretInfo.CAMPTYPE.HQ);
	}

	//타워디펜스 데몬 컬트 이터니아 
	void Stage10008_UniqueSetNexus (ref StageInfo si)
	{

		// Uses the same six tiles and link types as the first six turrets of stage 36, but with
		// jingle turrets at 10 in range, offense and defense.
		AddTurret(ref si, 34 , 24, EUnitID.UIDT_JingleTurret, ETeamType.TT_RED, 10, 10, 10, TurretInfo.CAMPTYPE.CAMP);
		AddTurret(ref si, 34 , 35, EUnitID.UIDT_JingleTurret, ETeamType.TT_RED, 10, 10, 10, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 28 , 35, EUnitID.UIDT_JingleTurret, ETeamType.TT_RED, 10, 10, 10, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 21 , 35, EUnitID.UIDT_JingleTurret, ETeamType.TT_RED, 10, 10, 10, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 28 , 24, EUnitID.UIDT_JingleTurret, ETeamType.TT_RED, 10, 10, 10, TurretInfo.CAMPTYPE.CAMP);
		AddTurret(ref si, 21 , 24, EUnitID.UIDT_JingleTurret, ETeamType.TT_RED, 10, 10, 10, TurretInfo.CAMPTYPE.CAMP);
	}

	//타워디펜스 킹 컬트 이터니아 
	void Stage10009_UniqueSetNexus (ref StageInfo si)
	{
		// Same layout as stage 37 with every tile three less in both coordinates, so the energy
		// turret sits at (28,28). Every upgrade is 10 and all six turrets link to HQ.
		AddTurret(ref si, 28, 28, EUnitID.UIDT_EnergyTurret, ETeamType.TT_RED, 10 ,10, 10, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 24, 24, EUnitID.UIDT_SplashTurret, ETeamType.TT_RED, 10 ,10, 10, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 32, 24, EUnitID.UIDT_SplashTurret, ETeamType.TT_RED, 10 ,10, 10, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 24, 32, EUnitID.UIDT_SplashTurret, ETeamType.TT_RED, 10 ,10, 10, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 32, 15, EUnitID.UIDT_SplashTurret, ETeamType.TT_RED, 10 ,10, 10, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 15, 32, EUnitID.UIDT_SplashTurret, ETeamType.TT_RED, 10 ,10, 10, TurretInfo.CAMPTYPE.HQ);
	}
}
