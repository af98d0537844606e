/*
 * Builds the table that maps integer stage IDs to stage-setup delegates, and defines a group of
 * those setup methods. Each setup method fills a StageInfo passed by reference. Most set
 * si.stageFileName. The battle stages also append NexusInfo entries to si.listNexusInfo, and
 * TurretInfo entries to si.listTurretInfo through AddTurret. Those battle stages share one order:
 * build and add the blue nexus, build a fresh NexusInfo for red and add it, and add turrets either
 * after the nexus they belong to or after the red nexus. Dungeon and district stages set only the
 * file name or a single blue nexus with no spawn slots.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class ClGame : MonoBehaviour {

	// game stage state machine
	void CreateStateDictionary() {
		// A new dictionary is assigned on every call, so any entries registered earlier are
		// dropped and only the keys below remain. Keys are not contiguous: 3, 8, 14, 20, 21 and 29
		// are never added, and reading a missing key through the Dictionary indexer throws
		// KeyNotFoundException.
		gameStageInit = new Dictionary< int, GameStageInit >();
		// Entries use indexer assignment rather than Add, so registering the same key twice would
		// silently keep the last delegate instead of throwing ArgumentException.
		gameStageInit[0] = new GameStageInit( StageInit_00 );
		gameStageInit[1] = new GameStageInit( StageInit_01 );	// mobs
		gameStageInit[2] = new GameStageInit( StageInit_02 ); 	// tower defense
		gameStageInit[4] = new GameStageInit( StageInit_04 ); 	// clan war
		gameStageInit[5] = new GameStageInit( StageInit_05 ); 	// golem field
		gameStageInit[6] = new GameStageInit( StageInit_06 ); 	// ogre champ
		gameStageInit[7] = new GameStageInit( StageInit_07 ); 	// backer
		//map08, unused
		gameStageInit[9] = new GameStageInit( StageInit_09 ); 	//warning
		gameStageInit[10 ] = new GameStageInit( StageInit_10 ); 	//aura
		gameStageInit[11] = new GameStageInit( StageInit_11 ); 	//holy
		gameStageInit[12] = new GameStageInit( StageInit_12 ); 	//two towers
		gameStageInit[13 ] = new GameStageInit( StageInit_13 );	//witch tower
		// Key 14 is skipped here, so the registered IDs jump from 13 to 15.
		gameStageInit[15] = new GameStageInit( StageInit_15 );
		
		gameStageInit[16] = new GameStageInit( StageInit_16 );
		//world boss map
		gameStageInit[17] = new GameStageInit( StageInit_17 ); 
		gameStageInit[18] = new GameStageInit( StageInit_18 ); 
		gameStageInit[19] = new GameStageInit( StageInit_19 ); 
		//red ogre cave map
		gameStageInit[22] = new GameStageInit( StageInit_22 ); 
		gameStageInit[23] = new GameStageInit( StageInit_23 ); 
		gameStageInit[24] = new GameStageInit( StageInit_24 ); 
		gameStageInit[25] = new GameStageInit( StageInit_25 ); 
		gameStageInit[26] = new GameStageInit( StageInit_26 ); 
		gameStageInit[27] = new GameStageInit( StageInit_27 ); 
		gameStageInit[28] = new GameStageInit( StageInit_28 ); 
		
		gameStageInit[30] = new GameStageInit( StageInit_30 );
		gameStageInit[31] = new GameStageInit( StageInit_31 );
		gameStageInit[32] = new GameStageInit( StageInit_32 );
		gameStageInit[33] = new GameStageInit( StageInit_33 );
		gameStageInit[34] = new GameStageInit( StageInit_34 );

		// Keys from 301 upward form groups of five consecutive IDs per area (301-305, 801-805,
		// 1401-1405, 2101-2105, 2901-2905, 3501-3505). Each group is registered with its own
		// methods.
		gameStageInit[301] = new GameStageInit( StageInit_301 ); 	//ogre cave dungeon 
		gameStageInit[302] = new GameStageInit( StageInit_302 );
		gameStageInit[303] = new GameStageInit( StageInit_303 );
		gameStageInit[304] = new GameStageInit( StageInit_304 );
		gameStageInit[305] = new GameStageInit( StageInit_305 );
		
		gameStageInit[801] = new GameStageInit( StageInit_801 ); 	//berzerker city district  
		gameStageInit[802] = new GameStageInit( StageInit_802 );
		gameStageInit[803] = new GameStageInit( StageInit_803 );
		gameStageInit[804] = new GameStageInit( StageInit_804 );
		gameStageInit[805] = new GameStageInit( StageInit_805 ); 	//berzerker arena 
		
		//goblin ruin
		gameStageInit[1401] = new GameStageInit( StageInit_1401 );
		gameStageInit[1402] = new GameStageInit( StageInit_1402 );
		gameStageInit[1403] = new GameStageInit( StageInit_1403 );
		gameStageInit[1404] = new GameStageInit( StageInit_1404 );
		gameStageInit[1405] = new GameStageInit( StageInit_1405 );
		
		gameStageInit[2101] = new GameStageInit( StageInit_2101 );
		gameStageInit[2102] = new GameStageInit( StageInit_2102 );
		gameStageInit[2103] = new GameStageInit( StageInit_2103 );
		gameStageInit[2104] = new GameStageInit( StageInit_2104 );
		gameStageInit[2105] = new GameStageInit( StageInit_2105 );
		
		gameStageInit[2901] = new GameStageInit( StageInit_2901 ); 	//fire  
		gameStageInit[2902] = new GameStageInit( StageInit_2902 );
		gameStageInit[2903] = new GameStageInit( StageInit_2903 );
		gameStageInit[2904] = new GameStageInit( StageInit_2904 );
		gameStageInit[2905] = new GameStageInit( StageInit_2905 );

		gameStageInit[3501] = new GameStageInit( StageInit_3501 ); 	//bushay  
		gameStageInit[3502] = new GameStageInit( StageInit_3502 );
		gameStageInit[3503] = new GameStageInit( StageInit_3503 );
		gameStageInit[3504] = new GameStageInit( StageInit_3504 );
		gameStageInit[3505] = new GameStageInit( StageInit_3505 );
		
		// These keys are registered after the larger IDs. Insertion order has no effect on
		// Dictionary lookup, so where a line sits in this method does not change which delegate a
		// stage ID resolves to.
		gameStageInit[36] = new GameStageInit( StageInit_36 );
		gameStageInit[37] = new GameStageInit( StageInit_37 );
		gameStageInit[38] = new GameStageInit( StageInit_38 );
		gameStageInit[39] = new GameStageInit( StageInit_39 );
		gameStageInit[40] = new GameStageInit( StageInit_40 );
		// The five-digit IDs are not consecutive either: 10007 has no entry between 10006 and
		// 10008.
		gameStageInit[10005] = new GameStageInit( StageInit_10005 );
		gameStageInit[10006] = new GameStageInit( StageInit_10006 );
		gameStageInit[10008] = new GameStageInit( StageInit_10008 );
		gameStageInit[10009] = new GameStageInit( StageInit_10009 );
		gameStageInit[10010] = new GameStageInit( StageInit_10010 );
		gameStageInit[20001] = new GameStageInit( StageInit_20001 );
	}
	
	/// <summary>
	/// Copies every argument into a new TurretInfo and appends it to si.listTurretInfo. Turrets
	/// therefore appear in the list in the order the stage methods call this. No position or team
	/// is checked, so two calls with the same coordinates add two entries.
	/// </summary>
	void AddTurret( ref StageInfo si, int posX, int posZ, EUnitID unitID, ETeamType teamType, int upgradeRangeLevel, int upgradeAttakDamageLevel, int upgradeDefenseLevel, TurretInfo.CAMPTYPE campType )
	{
		// A new TurretInfo per call keeps each list entry separate from the previous ones.
		TurretInfo	si_turretInfo = new TurretInfo();
		si_turretInfo.posX = posX;
		si_turretInfo.posZ = posZ;
		si_turretInfo.unitID = unitID;
		si_turretInfo.teamType = teamType;
		si_turretInfo.upgradeRangeLevel = upgradeRangeLevel;
        si_turretInfo.upgradeAttackDamageLevel = upgradeAttakDamageLevel;
        si_turretInfo.upgradeDefenseLevel = upgradeDefenseLevel;				
		si_turretInfo.campType = campType;

		(si.listTurretInfo).Add( si_turretInfo );		
	}

	/// <summary>
	/// Convenience overload for turrets without upgrades. It forwards zero for the range,
	/// attack-damage and defense upgrade levels. Every stage method in this file uses this form.
	/// </summary>
	void AddTurret( ref StageInfo si, int posX, int posZ, EUnitID unitID, ETeamType teamType, TurretInfo.CAMPTYPE campType )
	{
		AddTurret( ref si, posX, posZ, unitID, teamType, 0, 0, 0, campType );
	}
		
	/// <summary>
	/// Two-sided stage: one blue and one red nexus, each with a single five-slot wave, plus one HQ
	/// turret per team.
	/// </summary>
	void StageInit_00( ref StageInfo si )
	{
		// The first four slots of each wave use waveStartDelayTime. The last slot uses the longer
		// waveFinalDelayTime.
		float	waveStartDelayTime = 1.5f;
		float	waveFinalDelayTime = 20.0f;
		
		si.stageFileName = "Mini Eternia";

		// A nexus is configured in three steps: place it with InitPlaceInfo, set spawn parameters
		// with InitSpawnInfo, then size the wave data with InitSpawnWaveInfo. The per-slot arrays
		// are filled only after that last call.
		NexusInfo nexusInfo = new NexusInfo();
		
		// blue spawn 
		nexusInfo.InitPlaceInfo( 35, 35, EUnitID.UIDS_EternianCastle, ETeamType.TT_BLUE );	
		nexusInfo.InitSpawnInfo( 5.0f, 33, 32, 90.0f );							
		// The first argument matches the single wave index 0 written below. The second is at least
		// the number of slots filled; here it is 6 for 5 slots.
		nexusInfo.InitSpawnWaveInfo( 1, 5+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] = 5;
		// spawnNumPerWave[0] is set to 5 just above, matching slots 0 to 4 filled here. The first
		// index of spawnUnitID and spawnDelay is the wave, the second the slot within it.
		nexusInfo.spawnUnitID[0,0] = EUnitID.UIDM_PlayerUnit_1;
		nexusInfo.spawnUnitID[0,1] = EUnitID.UIDM_PlayerUnit_2;
		nexusInfo.spawnUnitID[0,2] = EUnitID.UIDM_Taara_1;
		nexusInfo.spawnUnitID[0,3] = EUnitID.UIDM_Taara_2;
		nexusInfo.spawnUnitID[0,4] = EUnitID.UIDM_Kunlun_1;

		nexusInfo.spawnDelay[0,0] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,1] = waveStartDelayTime;		
		nexusInfo.spawnDelay[0,2] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,3] = waveStartDelayTime;
		// Only the final slot of the wave gets the long delay. For example, blue here is 1.5, 1.5,
		// 1.5, 1.5, then 20.0.
		nexusInfo.spawnDelay[0,4] = waveFinalDelayTime;

		// The blue nexus is added before red, so blue sits at index 0 of si.listNexusInfo and red
		// at index 1.
		si.listNexusInfo.Add( nexusInfo );
		
		// The blue turret is appended between the two nexus entries, which does not affect
		// listNexusInfo order.
		AddTurret( ref si, 33, 30, EUnitID.UIDT_PoisonTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ );
		
		// red spawn 
		nexusInfo = new NexusInfo();
		
		// A new NexusInfo is created for red instead of editing the blue one just added, so the
		// red settings cannot change the entry already in the list.
		nexusInfo.InitPlaceInfo( 10, 7, EUnitID.UIDS_NorthernFortress, ETeamType.TT_RED );	
		nexusInfo.InitSpawnInfo( 5.0f, 14, 9, 225.0f );							
		nexusInfo.InitSpawnWaveInfo( 1, 5+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] = 5;
		nexusInfo.spawnUnitID[0,0] = EUnitID.UIDM_CaptainRafael_2;
		nexusInfo.spawnUnitID[0,1] = EUnitID.UIDM_CaptainRafael_2;
		nexusInfo.spawnUnitID[0,2] = EUnitID.UIDM_Mahisha_2;
		nexusInfo.spawnUnitID[0,3] = EUnitID.UIDM_Vanara_1;
		nexusInfo.spawnUnitID[0,4] = EUnitID.UIDM_Vanara_2;

		nexusInfo.spawnDelay[0,0] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,1] = waveStartDelayTime;		
		nexusInfo.spawnDelay[0,2] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,3] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,4] = waveFinalDelayTime;

		si.listNexusInfo.Add( nexusInfo );		
		
		AddTurret( ref si, 16, 10, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ );
	}
	
	/// <summary>
	/// Same two-nexus layout as StageInit_00, with smaller waves and no turrets: blue has 2 slots
	/// and red has 3 Ogre slots.
	/// </summary>
	void StageInit_01( ref StageInfo si )
	{
		float	waveStartDelayTime = 1.5f;
		float	waveFinalDelayTime = 28.0f;
		// Used only by the red side. Its last slot waits 26.0, while blue's last slot uses
		// waveFinalDelayTime (28.0).
		float	waveAdditinalDelayTime = 26.0f;
		
		si.stageFileName = "Mobs";

		NexusInfo nexusInfo = new NexusInfo();
		
		// blue spawn 
		nexusInfo.InitPlaceInfo( 21, 20, EUnitID.UIDS_EternianCastle, ETeamType.TT_BLUE );	
		nexusInfo.InitSpawnInfo( 5.0f, 20, 17, 90.0f );							
		nexusInfo.InitSpawnWaveInfo( 1, 1+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] = 2;
		nexusInfo.spawnUnitID[0,0] = EUnitID.UIDM_PlayerUnit_1;
		nexusInfo.spawnUnitID[0,1] = EUnitID.UIDM_PlayerUnit_2;

		nexusInfo.spawnDelay[0,0] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,1] = waveFinalDelayTime;

		si.listNexusInfo.Add( nexusInfo );
				
		// red spawn 
		nexusInfo = new NexusInfo();
		
		nexusInfo.InitPlaceInfo( 5, 5, EUnitID.UIDS_OgreCamp, ETeamType.TT_RED );	
		nexusInfo.InitSpawnInfo( 5.0f, 8, 6, 225.0f );							
		// Written as highest slot index plus one: slots 0 to 2 give 3, matching spawnNumPerWave[0]
		// = 3.
		nexusInfo.InitSpawnWaveInfo( 1, 2+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] = 3;
		nexusInfo.spawnUnitID[0,0] = EUnitID.UIDM_Ogre;
		nexusInfo.spawnUnitID[0,1] = EUnitID.UIDM_Ogre;
		nexusInfo.spawnUnitID[0,2] = EUnitID.UIDM_Ogre;

		nexusInfo.spawnDelay[0,0] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,1] = waveStartDelayTime;		
		// The red sequence here is 1.5, 1.5, then 26.0.
		nexusInfo.spawnDelay[0,2] = waveAdditinalDelayTime;

		si.listNexusInfo.Add( nexusInfo );		
	}
	
	/// <summary>
	/// Same nexus setup as StageInit_01 except for red's place and spawn coordinates. It adds one
	/// red HQ turret after both nexus entries.
	/// </summary>
	void StageInit_02( ref StageInfo si )
	{
		float	waveStartDelayTime = 1.5f;
		float	waveFinalDelayTime = 28.0f;
		float	waveAdditinalDelayTime = 26.0f;
		
		si.stageFileName = "Tower Defense";

		NexusInfo nexusInfo = new NexusInfo();
		
		// blue spawn 
		nexusInfo.InitPlaceInfo( 21, 20, EUnitID.UIDS_EternianCastle, ETeamType.TT_BLUE );	
		nexusInfo.InitSpawnInfo( 5.0f, 20, 17, 90.0f );							
		nexusInfo.InitSpawnWaveInfo( 1, 1+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] = 2;
		nexusInfo.spawnUnitID[0,0] = EUnitID.UIDM_PlayerUnit_1;
		nexusInfo.spawnUnitID[0,1] = EUnitID.UIDM_PlayerUnit_2;

		nexusInfo.spawnDelay[0,0] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,1] = waveFinalDelayTime;

		si.listNexusInfo.Add( nexusInfo );
				
		// red spawn 
		nexusInfo = new NexusInfo();
		
		// Red's placement differs from StageInit_01 (4,4 instead of 5,5), and its spawn point
		// differs too (7,4 instead of 8,6).
		nexusInfo.InitPlaceInfo( 4, 4, EUnitID.UIDS_OgreCamp, ETeamType.TT_RED );	
		nexusInfo.InitSpawnInfo( 5.0f, 7, 4, 225.0f );							
		nexusInfo.InitSpawnWaveInfo( 1, 2+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] = 3;
		nexusInfo.spawnUnitID[0,0] = EUnitID.UIDM_Ogre;
		nexusInfo.spawnUnitID[0,1] = EUnitID.UIDM_Ogre;
		nexusInfo.spawnUnitID[0,2] = EUnitID.UIDM_Ogre;

		nexusInfo.spawnDelay[0,0] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,1] = waveStartDelayTime;		
		nexusInfo.spawnDelay[0,2] = waveAdditinalDelayTime;

		si.listNexusInfo.Add( nexusInfo );		
		// The only turret in this stage is red, so si.listTurretInfo ends with one entry.
		AddTurret( ref si, 7, 7, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ );
	}
	
	/// <summary>
	/// Dungeon floor stages 301 to 305 set only the file name. They add no nexus and no turret, so
	/// both lists stay as the caller passed them.
	/// </summary>
	void StageInit_301( ref StageInfo si )
	{		
		si.stageFileName = "Ogre Cave B1";		
	}

	void StageInit_302( ref StageInfo si )
	{		
		si.stageFileName = "Ogre Cave B2";		
	}
	void StageInit_303( ref StageInfo si )
	{		
		si.stageFileName = "Ogre Cave B3";		
	}
	void StageInit_304( ref StageInfo si )
	{		
		si.stageFileName = "Ogre Cave B4";		
	}
	void StageInit_305( ref StageInfo si )
	{		
		si.stageFileName = "Ogre Cave Chamber";		
	}

	/// <summary>
	/// Blue has a 2-slot wave and a blue HQ turret. Red has a 4-slot wave and a red HQ turret. Each
	/// turret is added right after its own nexus.
	/// </summary>
	void StageInit_04( ref StageInfo si )
	{
		float	waveStartDelayTime = 1.5f;
		float	waveFinalDelayTime = 28.0f;
		float	waveAdditinalDelayTime = 24.0f;
		
		si.stageFileName = "Clan War #1";

		NexusInfo nexusInfo = new NexusInfo();
		
		// blue spawn 
		nexusInfo.InitPlaceInfo( 35, 35, EUnitID.UIDS_EternianCastle, ETeamType.TT_BLUE);	
		nexusInfo.InitSpawnInfo( 5.0f, 34, 32, 45.0f );							
		nexusInfo.InitSpawnWaveInfo( 1, 1+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] = 2;
		nexusInfo.spawnUnitID[0,0] = EUnitID.UIDM_PlayerUnit_1;
		nexusInfo.spawnUnitID[0,1] = EUnitID.UIDM_PlayerUnit_2;

		nexusInfo.spawnDelay[0,0] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,1] = waveFinalDelayTime;

		si.listNexusInfo.Add( nexusInfo );
		AddTurret( ref si, 31, 31, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ );
				
		// red spawn 
		nexusInfo = new NexusInfo();
		
		// Red is placed as a Monastery here rather than the castle or camp used by the other
		// stages.
		nexusInfo.InitPlaceInfo( 6, 6, EUnitID.UIDS_Monastery, ETeamType.TT_RED );	
		nexusInfo.InitSpawnInfo( 5.0f, 9, 6, 225.0f );							
		// 3+1 gives 4, matching the four slots 0 to 3 filled below.
		nexusInfo.InitSpawnWaveInfo( 1, 3+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] = 4;
		nexusInfo.spawnUnitID[0,0] = EUnitID.UIDM_Taara_1;
		nexusInfo.spawnUnitID[0,1] = EUnitID.UIDM_Taara_1;
		nexusInfo.spawnUnitID[0,2] = EUnitID.UIDM_Taara_2;
		nexusInfo.spawnUnitID[0,3] = EUnitID.UIDM_Taara_2;

		nexusInfo.spawnDelay[0,0] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,1] = waveStartDelayTime;		
		nexusInfo.spawnDelay[0,2] = waveStartDelayTime;
		// The last red slot waits waveAdditinalDelayTime (24.0), giving the sequence 1.5, 1.5,
		// 1.5, 24.0.
		nexusInfo.spawnDelay[0,3] = waveAdditinalDelayTime;

		si.listNexusInfo.Add( nexusInfo );		
		AddTurret( ref si, 11, 9, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ );
	}

	/// <summary>
	/// Only the file name is set, with no nexus or turret entries, even though this ID sits among
	/// the battle stages.
	/// </summary>
	void StageInit_05( ref StageInfo si )
	{		
		si.stageFileName = "Golem Field";		
	}
	/// <summary>
	/// Follows the StageInit_04 order: each side's HQ turret is added after its own nexus. Red's
	/// turret here is a PoisonTurret.
	/// </summary>
	void StageInit_06( ref StageInfo si )
	{		
		float	waveStartDelayTime = 1.5f;
		float	waveFinalDelayTime = 28.0f;
		float	waveAdditinalDelayTime = 26.0f;
		
		si.stageFileName = "Ogre Champ";

		NexusInfo nexusInfo = new NexusInfo();
		
		// blue spawn 
		nexusInfo.InitPlaceInfo( 35, 35, EUnitID.UIDS_EternianCastle, ETeamType.TT_BLUE );	
		nexusInfo.InitSpawnInfo( 5.0f, 35, 32, 45.0f );							
		nexusInfo.InitSpawnWaveInfo( 1, 1+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] = 2;
		nexusInfo.spawnUnitID[0,0] = EUnitID.UIDM_PlayerUnit_1;
		nexusInfo.spawnUnitID[0,1] = EUnitID.UIDM_PlayerUnit_2;

		nexusInfo.spawnDelay[0,0] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,1] = waveFinalDelayTime;

		si.listNexusInfo.Add( nexusInfo );
		AddTurret( ref si, 30, 31, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ );
				
		// red spawn 
		nexusInfo = new NexusInfo();
		
		nexusInfo.InitPlaceInfo( 10, 7, EUnitID.UIDS_OgreCamp, ETeamType.TT_RED );	
		nexusInfo.InitSpawnInfo( 5.0f, 13, 7, 225.0f );							
		nexusInfo.InitSpawnWaveInfo( 1, 2+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] = 3;
		nexusInfo.spawnUnitID[0,0] = EUnitID.UIDM_Ogre;
		nexusInfo.spawnUnitID[0,1] = EUnitID.UIDM_Ogre;
		nexusInfo.spawnUnitID[0,2] = EUnitID.UIDM_Ogre;

		nexusInfo.spawnDelay[0,0] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,1] = waveStartDelayTime;		
		nexusInfo.spawnDelay[0,2] = waveAdditinalDelayTime;

		si.listNexusInfo.Add( nexusInfo );	
		
		AddTurret( ref si, 14, 12, EUnitID.UIDT_PoisonTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ );
	}
	
	/// <summary>
	/// Red mixes two unit types across its four slots: Ogre in slots 0 and 1, Mahisha_2 in slots 2
	/// and 3.
	/// </summary>
	void StageInit_07( ref StageInfo si )
	{		
		float	waveStartDelayTime = 1.5f;
		float	waveFinalDelayTime = 28.0f;
		float	waveAdditinalDelayTime = 24.0f;
		
		si.stageFileName = "Backer";

		NexusInfo nexusInfo = new NexusInfo();
		
		// blue spawn 
		nexusInfo.InitPlaceInfo( 35, 35, EUnitID.UIDS_EternianCastle, ETeamType.TT_BLUE );	
		nexusInfo.InitSpawnInfo( 5.0f, 35, 32, 45.0f );							
		nexusInfo.InitSpawnWaveInfo( 1, 1+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] = 2;
		nexusInfo.spawnUnitID[0,0] = EUnitID.UIDM_PlayerUnit_1;
		nexusInfo.spawnUnitID[0,1] = EUnitID.UIDM_PlayerUnit_2;

		nexusInfo.spawnDelay[0,0] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,1] = waveFinalDelayTime;

		si.listNexusInfo.Add( nexusInfo );
		AddTurret( ref si, 31, 31, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ );
				
		// red spawn 
		nexusInfo = new NexusInfo();
		
		nexusInfo.InitPlaceInfo( 10, 7, EUnitID.UIDS_NorthernFortress, ETeamType.TT_RED );	
		nexusInfo.InitSpawnInfo( 5.0f, 13, 7, 225.0f );							
		nexusInfo.InitSpawnWaveInfo( 1, 3+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] = 4;
		nexusInfo.spawnUnitID[0,0] = EUnitID.UIDM_Ogre;
		nexusInfo.spawnUnitID[0,1] = EUnitID.UIDM_Ogre;
		// Slot 2 still uses the start delay. Only slot 3 takes the 24.0 additional delay.
		nexusInfo.spawnUnitID[0,2] = EUnitID.UIDM_Mahisha_2;
		nexusInfo.spawnUnitID[0,3] = EUnitID.UIDM_Mahisha_2;

		nexusInfo.spawnDelay[0,0] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,1] = waveStartDelayTime;		
		nexusInfo.spawnDelay[0,2] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,3] = waveAdditinalDelayTime;
		

		si.listNexusInfo.Add( nexusInfo );	
		// The red HQ turret in this stage is a SplashTurret.
		AddTurret( ref si, 13, 13, EUnitID.UIDT_SplashTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ );
	}
	
	/// <summary>
	/// City district stages 801 to 805 set only the file name and leave both lists untouched.
	/// </summary>
	void StageInit_801( ref StageInfo si )
	{		
		si.stageFileName = "Berserker City District #1";	
	}
	
	void StageInit_802( ref StageInfo si )
	{		
		si.stageFileName = "Berserker City District #2";	
	}

	void StageInit_803( ref StageInfo si )
	{		
		si.stageFileName = "Berserker City District #3";	
	}

	void StageInit_804( ref StageInfo si )
	{		
		si.stageFileName = "Berserker City District #4";	
	}
	
	void StageInit_805( ref StageInfo si )
	{		
		si.stageFileName = "Berserker City Arena";	
	}
	
	/// <summary>
	/// Both sides are placed as the same structure type, CowKingTower, with different teams and
	/// coordinates. Red's wave is larger than blue's: 6 slots against 5.
	/// </summary>
	void StageInit_09( ref StageInfo si )
	{		
		float	waveStartDelayTime = 1.5f;
		float	waveFinalDelayTime = 22.0f;
		float	waveAdditinalDelayTime = 20.0f;
		
		si.stageFileName = "Warning";

		NexusInfo nexusInfo = new NexusInfo();
		
		// blue spawn 
		nexusInfo.InitPlaceInfo( 35, 35, EUnitID.UIDS_CowKingTower, ETeamType.TT_BLUE );	
		nexusInfo.InitSpawnInfo( 5.0f, 35, 32, 45.0f );							
		// 4+1 gives 5, matching spawnNumPerWave[0] = 5 and slots 0 to 4.
		nexusInfo.InitSpawnWaveInfo( 1, 4+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] =5;
		nexusInfo.spawnUnitID[0,0] = EUnitID.UIDM_PlayerUnit_1;
		nexusInfo.spawnUnitID[0,1] = EUnitID.UIDM_Taara_1;
		nexusInfo.spawnUnitID[0,2] = EUnitID.UIDM_PlayerUnit_1;
		nexusInfo.spawnUnitID[0,3] = EUnitID.UIDM_PlayerUnit_2;
		nexusInfo.spawnUnitID[0,4] = EUnitID.UIDM_Taara_2;
		
		nexusInfo.spawnDelay[0,0] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,1] = waveStartDelayTime;		
		nexusInfo.spawnDelay[0,2] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,3] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,4] = waveFinalDelayTime;

		si.listNexusInfo.Add( nexusInfo );
		AddTurret( ref si, 31, 31, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ );
				
		// red spawn 
		nexusInfo = new NexusInfo();
		
		nexusInfo.InitPlaceInfo( 10, 7, EUnitID.UIDS_CowKingTower, ETeamType.TT_RED );	
		nexusInfo.InitSpawnInfo( 5.0f, 13, 7, 225.0f );							
		// 5+1 gives 6, matching the six red slots 0 to 5.
		nexusInfo.InitSpawnWaveInfo( 1, 5+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] = 6;
		nexusInfo.spawnUnitID[0,0] = EUnitID.UIDM_Leo_1;
		nexusInfo.spawnUnitID[0,1] = EUnitID.UIDM_Leo_1;
		nexusInfo.spawnUnitID[0,2] = EUnitID.UIDM_Leo_1;
		nexusInfo.spawnUnitID[0,3] = EUnitID.UIDM_Mahisha_2;
		nexusInfo.spawnUnitID[0,4] = EUnitID.UIDM_Mahisha_2;
		nexusInfo.spawnUnitID[0,5] = EUnitID.UIDM_Mahisha_2;

		nexusInfo.spawnDelay[0,0] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,1] = waveStartDelayTime;		
		nexusInfo.spawnDelay[0,2] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,3] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,4] = waveStartDelayTime;
		// Only the sixth red slot waits 20.0. Slots 0 to 4 each wait 1.5.
		nexusInfo.spawnDelay[0,5] = waveAdditinalDelayTime;

		si.listNexusInfo.Add( nexusInfo );
		
		// The red HQ turret in this stage is an EnergyTurret.
		AddTurret( ref si, 14, 11, EUnitID.UIDT_EnergyTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ );	
	}
	
	/// <summary>
	/// Two-sided stage with five-slot waves on both sides, and sizing calls of 5+1 for 5 slots as
	/// in StageInit_00.
	/// </summary>
	void StageInit_10( ref StageInfo si )
	{
		//Aura
		float	waveStartDelayTime = 1.5f;
		float	waveFinalDelayTime = 20.0f;
		
		// Uses the same stageFileName as StageInit_06, while its nexus types and unit lists
		// differ.
		si.stageFileName = "Ogre Champ";	

		NexusInfo nexusInfo = new NexusInfo();
		
		// blue spawn 
		nexusInfo.InitPlaceInfo( 35, 35, EUnitID.UIDS_AuraTemple, ETeamType.TT_BLUE );	
		nexusInfo.InitSpawnInfo( 5.0f, 35, 32, 45.0f );							
		nexusInfo.InitSpawnWaveInfo( 1, 5+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] = 5;
		
		
		nexusInfo.spawnUnitID[0,0] = EUnitID.UIDM_PlayerUnit_1;
		nexusInfo.spawnUnitID[0,1] = EUnitID.UIDM_Durante_1;
		nexusInfo.spawnUnitID[0,2] = EUnitID.UIDM_Kael_1;
		nexusInfo.spawnUnitID[0,3] = EUnitID.UIDM_Andi_2;
		nexusInfo.spawnUnitID[0,4] = EUnitID.UIDM_Burlock_2;
		

		nexusInfo.spawnDelay[0,0] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,1] = waveStartDelayTime;		
		nexusInfo.spawnDelay[0,2] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,3] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,4] = waveFinalDelayTime;

		si.listNexusInfo.Add( nexusInfo );		
		AddTurret( ref si, 31, 31, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ );
				
		// red spawn 
		nexusInfo = new NexusInfo();
		
		// Red is placed as MotherTree. Its three Ogre and two Mahisha_2 slots end with the 20.0
		// final delay.
		nexusInfo.InitPlaceInfo( 10, 7, EUnitID.UIDS_MotherTree, ETeamType.TT_RED );	
		nexusInfo.InitSpawnInfo( 5.0f, 13, 7, 225.0f );							
		nexusInfo.InitSpawnWaveInfo( 1, 5+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] = 5;
		nexusInfo.spawnUnitID[0,0] = EUnitID.UIDM_Ogre;
		nexusInfo.spawnUnitID[0,1] = EUnitID.UIDM_Ogre;
		nexusInfo.spawnUnitID[0,2] = EUnitID.UIDM_Ogre;
		nexusInfo.spawnUnitID[0,3] = EUnitID.UIDM_Mahisha_2;
		nexusInfo.spawnUnitID[0,4] = EUnitID.UIDM_Mahisha_2;
		

		nexusInfo.spawnDelay[0,0] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,1] = waveStartDelayTime;		
		nexusInfo.spawnDelay[0,2] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,3] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,4] = waveFinalDelayTime;

		si.listNexusInfo.Add( nexusInfo );		
		
		AddTurret( ref si, 14, 11, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ );	
	}
	
	/// <summary>
	/// Has an empty body, so si reaches the caller exactly as passed in, with no file name and no
	/// entries.
	/// </summary>
	void StageInit_11( ref StageInfo si )
	{		
	}
	
	/// <summary>
	/// Same blue and red nexus setup as StageInit_10. The difference is that red gets two HQ
	/// turrets.
	/// </summary>
	void StageInit_12( ref StageInfo si )
	{		
		float	waveStartDelayTime = 1.5f;
		float	waveFinalDelayTime = 20.0f;
		
		si.stageFileName = "Two Towers";
 
		NexusInfo nexusInfo = new NexusInfo();
		
		// blue spawn 
		nexusInfo.InitPlaceInfo( 35, 35, EUnitID.UIDS_AuraTemple, ETeamType.TT_BLUE );	
		nexusInfo.InitSpawnInfo( 5.0f, 35, 32, 45.0f );							
		nexusInfo.InitSpawnWaveInfo( 1, 5+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] = 5;
		
		nexusInfo.spawnUnitID[0,0] = EUnitID.UIDM_PlayerUnit_1;
		nexusInfo.spawnUnitID[0,1] = EUnitID.UIDM_Durante_1;
		nexusInfo.spawnUnitID[0,2] = EUnitID.UIDM_Kael_1;
		nexusInfo.spawnUnitID[0,3] = EUnitID.UIDM_Andi_2;
		nexusInfo.spawnUnitID[0,4] = EUnitID.UIDM_Burlock_2;
		

		nexusInfo.spawnDelay[0,0] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,1] = waveStartDelayTime;		
		nexusInfo.spawnDelay[0,2] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,3] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,4] = waveFinalDelayTime;

		si.listNexusInfo.Add( nexusInfo );		
		AddTurret( ref si, 31, 31, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ );
				
		// red spawn 
		nexusInfo = new NexusInfo();
		
		nexusInfo.InitPlaceInfo( 10, 7, EUnitID.UIDS_MotherTree, ETeamType.TT_RED );	
		nexusInfo.InitSpawnInfo( 5.0f, 13, 7, 225.0f );							
		nexusInfo.InitSpawnWaveInfo( 1, 5+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] = 5;
		nexusInfo.spawnUnitID[0,0] = EUnitID.UIDM_Ogre;
		nexusInfo.spawnUnitID[0,1] = EUnitID.UIDM_Ogre;
		nexusInfo.spawnUnitID[0,2] = EUnitID.UIDM_Ogre;
		nexusInfo.spawnUnitID[0,3] = EUnitID.UIDM_Mahisha_2;
		nexusInfo.spawnUnitID[0,4] = EUnitID.UIDM_Mahisha_2;
		

		nexusInfo.spawnDelay[0,0] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,1] = waveStartDelayTime;		
		nexusInfo.spawnDelay[0,2] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,3] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,4] = waveFinalDelayTime;

		si.listNexusInfo.Add( nexusInfo );		
		// Two red turrets are appended in this order, so the first sits before the second in
		// si.listTurretInfo.
		AddTurret( ref si, 17, 8, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ );
		AddTurret( ref si, 11, 14, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ );
	}

	/// <summary>
	/// Blue's wave mixes PlayerUnit_1 in slots 0 and 2 with three other unit types. Red is placed
	/// as AzraelTemple with Leo_1 and Corpus_2 slots.
	/// </summary>
	void StageInit_13( ref StageInfo si )
	{		
		float	waveStartDelayTime = 1.5f;
		float	waveFinalDelayTime = 20.0f;
		
		si.stageFileName = "Witch Tower";

		NexusInfo nexusInfo = new NexusInfo();
		
		// blue spawn 
		nexusInfo.InitPlaceInfo( 35, 35, EUnitID.UIDS_Museum, ETeamType.TT_BLUE );	
		nexusInfo.InitSpawnInfo( 5.0f, 32, 31, 45.0f );							
		nexusInfo.InitSpawnWaveInfo( 1, 5+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] = 5;
		nexusInfo.spawnUnitID[0,0] = EUnitID.UIDM_PlayerUnit_1;
		nexusInfo.spawnUnitID[0,1] = EUnitID.UIDM_Durante_1;
		nexusInfo.spawnUnitID[0,2] = EUnitID.UIDM_PlayerUnit_1;
		nexusInfo.spawnUnitID[0,3] = EUnitID.UIDM_Andi_2;
		nexusInfo.spawnUnitID[0,4] = EUnitID.UIDM_Vanara_2;

		nexusInfo.spawnDelay[0,0] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,1] = waveStartDelayTime;		
		nexusInfo.spawnDelay[0,2] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,3] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,4] = waveFinalDelayTime;

		si.listNexusInfo.Add( nexusInfo );
		AddTurret( ref si, 32, 32, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ );
				
		// red spawn 
		nexusInfo = new NexusInfo();
		
		// Red's spawn point (14,10) differs from the 13,7 used by several other stages placing red
		// at 10,7.
		nexusInfo.InitPlaceInfo( 10, 7, EUnitID.UIDS_AzraelTemple, ETeamType.TT_RED );	
		nexusInfo.InitSpawnInfo( 5.0f, 14, 10, 225.0f );							
		nexusInfo.InitSpawnWaveInfo( 1, 5+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] = 5;
		nexusInfo.spawnUnitID[0,0] = EUnitID.UIDM_Leo_1;
		nexusInfo.spawnUnitID[0,1] = EUnitID.UIDM_Leo_1;
		// Slots 2 to 4 repeat Corpus_2. The last of them carries the 20.0 final delay.
		nexusInfo.spawnUnitID[0,2] = EUnitID.UIDM_Corpus_2;
		nexusInfo.spawnUnitID[0,3] = EUnitID.UIDM_Corpus_2;
		nexusInfo.spawnUnitID[0,4] = EUnitID.UIDM_Corpus_2;

		nexusInfo.spawnDelay[0,0] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,1] = waveStartDelayTime;		
		nexusInfo.spawnDelay[0,2] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,3] = waveStartDelayTime;
		nexusInfo.spawnDelay[0,4] = waveFinalDelayTime;

		si.listNexusInfo.Add( nexusInfo );	
		AddTurret( ref si, 13, 10, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ );
	}
	
	/// <summary>
	/// Dungeon floors set the file name and a single blue DungeonSpawn nexus. spawnNumPerWave[0] is
	/// zero, so no unit or delay slots are written and no red nexus or turret is added.
	/// </summary>
	void StageInit_1401( ref StageInfo si )
	{		
		si.stageFileName = "Goblin Ruin B1";
		
		NexusInfo nexusInfo = new NexusInfo();
		
		// blue spawn 
		nexusInfo.InitPlaceInfo( 42, 43, EUnitID.UIDS_DungeonSpawn, ETeamType.TT_BLUE );	
		// Wave storage is still sized with 5+1 even though the wave count set below is zero.
		nexusInfo.InitSpawnInfo( 500000000000.0f, 26, 26, 45.0f );							
		nexusInfo.InitSpawnWaveInfo( 1, 5+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] =0;
		// The lone blue nexus ends up at index 0 of si.listNexusInfo.
		si.listNexusInfo.Add( nexusInfo );
	}

	/// <summary>
	/// Identical setup to StageInit_1401; only the file name differs.
	/// </summary>
	void StageInit_1402( ref StageInfo si )
	{		
		si.stageFileName = "Goblin Ruin B2";
		
		NexusInfo nexusInfo = new NexusInfo();
		
		// blue spawn 
		nexusInfo.InitPlaceInfo( 42, 43, EUnitID.UIDS_DungeonSpawn, ETeamType.TT_BLUE );	
		nexusInfo.InitSpawnInfo( 500000000000.0f, 26, 26, 45.0f );							
		nexusInfo.InitSpawnWaveInfo( 1, 5+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] =0;
		si.listNexusInfo.Add( nexusInfo );
	}
	
	/// <summary>
	/// Identical setup to StageInit_1401 and StageInit_1402; only the file name differs.
	/// </summary>
	void StageInit_1403( ref StageInfo si )
	{		
		si.stageFileName = "Goblin Ruin B3";
		
		NexusInfo nexusInfo = new NexusInfo();
		
		// blue spawn 
		nexusInfo.InitPlaceInfo( 42, 43, EUnitID.UIDS_DungeonSpawn, ETeamType.TT_BLUE );	
		nexusInfo.InitSpawnInfo( 500000000000.0f, 26, 26, 45.0f );							
		nexusInfo.InitSpawnWaveInfo( 1, 5+1 );		
		//each spawn 
		nexusInfo.spawnNumPerWave[0] =0;
		si.listNexusInfo.Add( nexusInfo );
	}
}
