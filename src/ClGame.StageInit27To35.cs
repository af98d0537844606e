/*
 * Builds stage layouts by filling a StageInfo passed by reference: each StageInit method sets
 * stageFileName, appends one NexusInfo per spawning building to si.listNexusInfo, and places
 * turrets through AddTurret. Every nexus block keeps the same order: create a fresh NexusInfo,
 * call InitPlaceInfo, InitSpawnInfo and InitSpawnWaveInfo, fill wave 0's unit count, unit IDs and
 * delays, then add it to the list. Several methods set the same stageFileName with different
 * building sets. The 29xx and 35xx methods each add a single DungeonSpawn entry with an empty
 * wave, and StageInit_33 leaves si untouched.
 */
using UnityEngine;

public partial class ClGame : MonoBehaviour 
{
	/// <summary>
	/// Sets up the "Deadly Canyon" stage with two blue buildings (a museum and a barrack) and two
	/// red barracks, each guarded by one red turret; blue gets no turret here. Entries are appended
	/// to si.listNexusInfo in the order written, so reordering the blocks changes the list order.
	/// </summary>
	private void StageInit_27(ref StageInfo si)
	{
		// Both delay values are shared by every nexus in this stage, so editing one changes all of
		// them at once. A is used for the early slots of a wave and B only for its last slot.
		float fSpawnDelayA = 1.5f;
		float fSpawnDelayB = 20.0f;
		// Only the file name is set on si itself; everything else this method does goes through
		// listNexusInfo and AddTurret.
		si.stageFileName = "Deadly Canyon";
		
		//blue Flag
		NexusInfo Ninfo = new NexusInfo();
		// Placement comes first: tile (24, 44), building type and team. The team is fixed by this
		// enum argument, not by the comment headings in this method.
		Ninfo.InitPlaceInfo(24, 44, EUnitID.UIDS_Museum, ETeamType.TT_BLUE);
		// The spawn tile (27, 44) sits 3 tiles along x from the building at (24, 44); the other
		// barracks in this stage use the same 3-tile offset, either toward +x or toward -x.
		Ninfo.InitSpawnInfo(5.0f, 27, 44, 45.0f);                                         // spawn unit
		// Called before any spawnNumPerWave, spawnUnitID or spawnDelay write, as in every block in
		// this file; keep that order when adding new entries.
		Ninfo.InitSpawnWaveInfo(1, 6);
		// Wave 0 lists five units, so slots 0 to 4 of spawnUnitID and spawnDelay are filled below;
		// the count and the filled slots should match when units are added or removed.
		Ninfo.spawnNumPerWave[0] = 5;
		// Slots are written in order 0..4; PlayerUnit_1 appears twice, in slots 0 and 2, so
		// duplicate IDs within a wave are allowed.
		Ninfo.spawnUnitID[0,0] = EUnitID.UIDM_PlayerUnit_1;
		Ninfo.spawnUnitID[0,1] = EUnitID.UIDM_Durante_1;
		Ninfo.spawnUnitID[0,2] = EUnitID.UIDM_PlayerUnit_1;
		Ninfo.spawnUnitID[0,3] = EUnitID.UIDM_Andi_2;
		Ninfo.spawnUnitID[0,4] = EUnitID.UIDM_Vanara_2;
		// Traced for this wave: slots 0 to 3 get 1.5 and slot 4 gets 20.0, so the five delays add
		// up to 4 × 1.5 + 20.0 = 26.0.
		Ninfo.spawnDelay[0,0] = fSpawnDelayA;
		Ninfo.spawnDelay[0,1] = fSpawnDelayA;
		Ninfo.spawnDelay[0,2] = fSpawnDelayA;
		Ninfo.spawnDelay[0,3] = fSpawnDelayA;
		// The last slot of the wave takes the long delay B rather than A.
		Ninfo.spawnDelay[0,4] = fSpawnDelayB;
		// The configured entry is appended here; the variable is then reassigned to a new
		// NexusInfo before the next building is set up.
		si.listNexusInfo.Add(Ninfo);
		
		// A fresh instance is made before configuring the next building, so this entry's values
		// are set from scratch rather than carried over from the museum block.
		Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(29, 12, EUnitID.UIDS_EternianBarrack, ETeamType.TT_BLUE);
		Ninfo.InitSpawnInfo(5.0f, 26, 12, 225.0f);                                        // spawn unit
		Ninfo.InitSpawnWaveInfo(1, 6);
		
		// Two-unit wave: both slots hold Corpus_2, slot 0 gets delay A and slot 1 gets delay B,
		// giving 1.5 + 20.0 = 21.5 in total.
		Ninfo.spawnNumPerWave[0] = 2;
		Ninfo.spawnUnitID[0,0] = EUnitID.UIDM_Corpus_2;
		Ninfo.spawnUnitID[0,1] = EUnitID.UIDM_Corpus_2;
		Ninfo.spawnDelay[0,0] = fSpawnDelayA;
		Ninfo.spawnDelay[0,1] = fSpawnDelayB;
		si.listNexusInfo.Add(Ninfo);

		Ninfo = new NexusInfo();
		// Although it sits under the blue heading, this barrack is placed for TT_RED, as is the
		// turret added right after it.
		Ninfo.InitPlaceInfo(47, 29, EUnitID.UIDS_EternianBarrack, ETeamType.TT_RED);
		Ninfo.InitSpawnInfo(5.0f, 44, 29, 225.0f);                                        // spawn unit
		Ninfo.InitSpawnWaveInfo(1, 6);
		
		Ninfo.spawnNumPerWave[0] = 2;
		Ninfo.spawnUnitID[0,0] = EUnitID.UIDM_Corpus_2;
		Ninfo.spawnUnitID[0,1] = EUnitID.UIDM_Corpus_2;
		Ninfo.spawnDelay[0,0] = fSpawnDelayA;
		Ninfo.spawnDelay[0,1] = fSpawnDelayB;
		si.listNexusInfo.Add(Ninfo);
		
		// The turret at (41, 29) stands 6 tiles along x from the red barrack at (47, 29) and is
		// tagged as the HQ camp type.
		AddTurret(ref si, 41, 29, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);
		
		//red
		
		Ninfo = new NexusInfo();
		// Second red barrack; its spawn tile (14, 28) is 3 tiles along +x from (11, 28), mirroring
		// the (47, 29) to (44, 29) offset of the first one.
		Ninfo.InitPlaceInfo(11, 28, EUnitID.UIDS_EternianBarrack, ETeamType.TT_RED);
		Ninfo.InitSpawnInfo(5.0f, 14, 28, 225.0f);                                        // spawn unit
		Ninfo.InitSpawnWaveInfo(1, 6);
		
		Ninfo.spawnNumPerWave[0] = 2;
		Ninfo.spawnUnitID[0,0] = EUnitID.UIDM_Corpus_2;
		Ninfo.spawnUnitID[0,1] = EUnitID.UIDM_Corpus_2;
		Ninfo.spawnDelay[0,0] = fSpawnDelayA;
		Ninfo.spawnDelay[0,1] = fSpawnDelayB;
		si.listNexusInfo.Add(Ninfo);
		
		// The second red turret uses CAMPTYPE.CAMP, so this stage has one HQ and one CAMP turret,
		// both red.
		AddTurret(ref si, 17, 28, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.CAMP);
	}

	/// <summary>
	/// Fills a "stage 16" layout with two blue EternianCastle buildings and two red DarkNexus
	/// buildings, each followed by one turret; on each side the first turret is HQ and the second
	/// is CAMP. Every wave has five units with the A, A, A, A, B delay pattern.
	/// </summary>
	private void StageInit_28(ref StageInfo si)
	{
		float fSpawnDelayA = 1.5f;
		float fSpawnDelayB = 20.0f;
		// StageInit_34 sets this same file name but places buildings and turrets at different
		// tiles.
		si.stageFileName = "stage 16";
		
		NexusInfo Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(49, 49, EUnitID.UIDS_EternianCastle, ETeamType.TT_BLUE);
		Ninfo.InitSpawnInfo(5.0f, 49, 46, 45.0f);                                         // spawn unit
		Ninfo.InitSpawnWaveInfo(1, 6);
		Ninfo.spawnNumPerWave[0] = 5;
		Ninfo.spawnUnitID[0,0] = EUnitID.UIDM_Amur_1;
		Ninfo.spawnUnitID[0,1] = EUnitID.UIDM_Amur_1;
		Ninfo.spawnUnitID[0,2] = EUnitID.UIDM_Max_1;
		Ninfo.spawnUnitID[0,3] = EUnitID.UIDM_PlayerUnit_2;
		Ninfo.spawnUnitID[0,4] = EUnitID.UIDM_PlayerUnit_2;
		Ninfo.spawnDelay[0,0] = fSpawnDelayA;
		Ninfo.spawnDelay[0,1] = fSpawnDelayA;
		Ninfo.spawnDelay[0,2] = fSpawnDelayA;
		Ninfo.spawnDelay[0,3] = fSpawnDelayA;
		Ninfo.spawnDelay[0,4] = fSpawnDelayB;
		si.listNexusInfo.Add(Ninfo);
		
		// Blue HQ turret at (45, 45), added after the castle entry; AddTurret takes si by
		// reference, so it modifies the same StageInfo.
		AddTurret(ref si, 45, 45, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);
		
		Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(8, 47, EUnitID.UIDS_EternianCastle, ETeamType.TT_BLUE);
		Ninfo.InitSpawnInfo(5.0f, 8, 44, 45.0f);                                         // spawn unit
		Ninfo.InitSpawnWaveInfo(1, 6);
		Ninfo.spawnNumPerWave[0] = 5;
		Ninfo.spawnUnitID[0,0] = EUnitID.UIDM_Amur_1;
		Ninfo.spawnUnitID[0,1] = EUnitID.UIDM_Amur_1;
		Ninfo.spawnUnitID[0,2] = EUnitID.UIDM_Max_1;
		Ninfo.spawnUnitID[0,3] = EUnitID.UIDM_PlayerUnit_2;
		Ninfo.spawnUnitID[0,4] = EUnitID.UIDM_PlayerUnit_2;
		Ninfo.spawnDelay[0,0] = fSpawnDelayA;
		Ninfo.spawnDelay[0,1] = fSpawnDelayA;
		Ninfo.spawnDelay[0,2] = fSpawnDelayA;
		Ninfo.spawnDelay[0,3] = fSpawnDelayA;
		Ninfo.spawnDelay[0,4] = fSpawnDelayB;
		si.listNexusInfo.Add(Ninfo);
		
		// CAMP turret for the second blue castle; changing the CAMPTYPE here changes only this
		// turret's tag.
		AddTurret(ref si, 12, 43, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.CAMP);
		
		//red
		
		Ninfo = new NexusInfo();
		// Red buildings use 225.0 as the last InitSpawnInfo argument, 180 more than the 45.0 used
		// by the blue castles above.
		Ninfo.InitPlaceInfo(53, 12, EUnitID.UIDS_DarkNexus, ETeamType.TT_RED);
		Ninfo.InitSpawnInfo(5.0f, 50, 12, 225.0f);                                         // spawn unit
		Ninfo.InitSpawnWaveInfo(1, 6);
		Ninfo.spawnNumPerWave[0] = 5;
		Ninfo.spawnUnitID[0,0] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,1] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,2] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,3] = EUnitID.UIDM_DrAtrahasis_2;
		Ninfo.spawnUnitID[0,4] = EUnitID.UIDM_DrAtrahasis_2;
		Ninfo.spawnDelay[0,0] = fSpawnDelayA;
		Ninfo.spawnDelay[0,1] = fSpawnDelayA;
		Ninfo.spawnDelay[0,2] = fSpawnDelayA;
		Ninfo.spawnDelay[0,3] = fSpawnDelayA;
		Ninfo.spawnDelay[0,4] = fSpawnDelayB;
		si.listNexusInfo.Add(Ninfo);
		
		// Red HQ turret at (49, 16), paired with the DarkNexus at (53, 12).
		AddTurret(ref si, 49, 16, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);

		Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(10, 10, EUnitID.UIDS_DarkNexus, ETeamType.TT_RED);
		Ninfo.InitSpawnInfo(5.0f, 13, 10, 225.0f);                                         // spawn unit
		Ninfo.InitSpawnWaveInfo(1, 6);
		Ninfo.spawnNumPerWave[0] = 5;
		Ninfo.spawnUnitID[0,0] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,1] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,2] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,3] = EUnitID.UIDM_DrAtrahasis_2;
		Ninfo.spawnUnitID[0,4] = EUnitID.UIDM_DrAtrahasis_2;
		Ninfo.spawnDelay[0,0] = fSpawnDelayA;
		Ninfo.spawnDelay[0,1] = fSpawnDelayA;
		Ninfo.spawnDelay[0,2] = fSpawnDelayA;
		Ninfo.spawnDelay[0,3] = fSpawnDelayA;
		Ninfo.spawnDelay[0,4] = fSpawnDelayB;
		si.listNexusInfo.Add(Ninfo);
		
		// Red CAMP turret; with this call the stage has four nexus entries and four turrets.
		AddTurret(ref si, 14, 14, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.CAMP);

	}
	
	/// <summary>
	/// Sets up a single blue DungeonSpawn entry with an empty wave; StageInit_2902 through 2905 and
	/// 3501 through 3505 have exactly the same body, so a change here is not applied to them.
	/// </summary>
	private void StageInit_2901(ref StageInfo si)	
	{
		si.stageFileName = "Berserker City B2";
		NexusInfo Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(42, 43, EUnitID.UIDS_DungeonSpawn, ETeamType.TT_BLUE);
		// Unlike the 5.0 passed by the other stages, the first argument here is 5.0e+11, and the
		// spawn tile (26, 26) lies far from the building at (42, 43) rather than at a 3-tile
		// offset.
		Ninfo.InitSpawnInfo(5.0e+11f, 26, 26, 45.0f);                         // spawn unit 
		Ninfo.InitSpawnWaveInfo(1, 6);
		
		// Zero units in wave 0, so no spawnUnitID or spawnDelay slots are filled for this entry.
		Ninfo.spawnNumPerWave[0] = 0;
		// The list ends up holding just this one entry for the stage, and no turret is added.
		si.listNexusInfo.Add(Ninfo);
	}
	/// <summary>
	/// Same body as StageInit_2901: one DungeonSpawn entry with an empty wave.
	/// </summary>
	private void StageInit_2902(ref StageInfo si)	
	{
		si.stageFileName = "Berserker City B2";
		NexusInfo Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(42, 43, EUnitID.UIDS_DungeonSpawn, ETeamType.TT_BLUE);
		Ninfo.InitSpawnInfo(5.0e+11f, 26, 26, 45.0f);                         // spawn unit 
		Ninfo.InitSpawnWaveInfo(1, 6);
		
		Ninfo.spawnNumPerWave[0] = 0;
		si.listNexusInfo.Add(Ninfo);
	}
	/// <summary>
	/// Same body as StageInit_2901: one DungeonSpawn entry with an empty wave.
	/// </summary>
	private void StageInit_2903(ref StageInfo si)	
	{
		si.stageFileName = "Berserker City B2";
		NexusInfo Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(42, 43, EUnitID.UIDS_DungeonSpawn, ETeamType.TT_BLUE);
		Ninfo.InitSpawnInfo(5.0e+11f, 26, 26, 45.0f);                         // spawn unit 
		Ninfo.InitSpawnWaveInfo(1, 6);
		
		Ninfo.spawnNumPerWave[0] = 0;
		si.listNexusInfo.Add(Ninfo);
	}
	/// <summary>
	/// Same body as StageInit_2901: one DungeonSpawn entry with an empty wave.
	/// </summary>
	private void StageInit_2904(ref StageInfo si)	
	{
		si.stageFileName = "Berserker City B2";
		NexusInfo Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(42, 43, EUnitID.UIDS_DungeonSpawn, ETeamType.TT_BLUE);
		Ninfo.InitSpawnInfo(5.0e+11f, 26, 26, 45.0f);                         // spawn unit 
		Ninfo.InitSpawnWaveInfo(1, 6);
		
		Ninfo.spawnNumPerWave[0] = 0;
		si.listNexusInfo.Add(Ninfo);
	}
	/// <summary>
	/// Same body as StageInit_2901: one DungeonSpawn entry with an empty wave.
	/// </summary>
	private void StageInit_2905(ref StageInfo si)	
	{
		si.stageFileName = "Berserker City B2";
		NexusInfo Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(42, 43, EUnitID.UIDS_DungeonSpawn, ETeamType.TT_BLUE);
		Ninfo.InitSpawnInfo(5.0e+11f, 26, 26, 45.0f);                         // spawn unit 
		Ninfo.InitSpawnWaveInfo(1, 6);
		
		Ninfo.spawnNumPerWave[0] = 0;
		si.listNexusInfo.Add(Ninfo);
	}
	
	/// <summary>
	/// Sets up the "Choice" stage with two blue castles and two red DarkNexus buildings; blue gets
	/// one HQ and one CAMP turret, while both red turrets are HQ.
	/// </summary>
	private void StageInit_30(ref StageInfo si)
	{
		float fSpawnDelayA = 1.5f;
		float fSpawnDelayB = 20.0f;
		si.stageFileName = "Choice";
		
		NexusInfo Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(50, 36, EUnitID.UIDS_EternianCastle, ETeamType.TT_BLUE);
		// Spawn tile (50, 33) is 3 tiles below the castle at (50, 36) along y, whereas the second
		// castle offsets along x.
		Ninfo.InitSpawnInfo(5.0f, 50, 33, 45.0f);                                         // spawn unit
		Ninfo.InitSpawnWaveInfo(1, 6);
		Ninfo.spawnNumPerWave[0] = 5;
		Ninfo.spawnUnitID[0,0] = EUnitID.UIDM_Amur_1;
		Ninfo.spawnUnitID[0,1] = EUnitID.UIDM_Amur_1;
		Ninfo.spawnUnitID[0,2] = EUnitID.UIDM_Max_1;
		Ninfo.spawnUnitID[0,3] = EUnitID.UIDM_PlayerUnit_2;
		Ninfo.spawnUnitID[0,4] = EUnitID.UIDM_PlayerUnit_2;
		Ninfo.spawnDelay[0,0] = fSpawnDelayA;
		Ninfo.spawnDelay[0,1] = fSpawnDelayA;
		Ninfo.spawnDelay[0,2] = fSpawnDelayA;
		Ninfo.spawnDelay[0,3] = fSpawnDelayA;
		Ninfo.spawnDelay[0,4] = fSpawnDelayB;
		si.listNexusInfo.Add(Ninfo);
		
		AddTurret(ref si, 50, 30, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);

		Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(36, 52, EUnitID.UIDS_EternianCastle, ETeamType.TT_BLUE);
		Ninfo.InitSpawnInfo(5.0f, 33, 52, 45.0f);                                         // spawn unit
		Ninfo.InitSpawnWaveInfo(1, 6);
		Ninfo.spawnNumPerWave[0] = 5;
		Ninfo.spawnUnitID[0,0] = EUnitID.UIDM_Amur_1;
		Ninfo.spawnUnitID[0,1] = EUnitID.UIDM_Amur_1;
		Ninfo.spawnUnitID[0,2] = EUnitID.UIDM_Max_1;
		Ninfo.spawnUnitID[0,3] = EUnitID.UIDM_PlayerUnit_2;
		Ninfo.spawnUnitID[0,4] = EUnitID.UIDM_PlayerUnit_2;
		Ninfo.spawnDelay[0,0] = fSpawnDelayA;
		Ninfo.spawnDelay[0,1] = fSpawnDelayA;
		Ninfo.spawnDelay[0,2] = fSpawnDelayA;
		Ninfo.spawnDelay[0,3] = fSpawnDelayA;
		Ninfo.spawnDelay[0,4] = fSpawnDelayB;
		si.listNexusInfo.Add(Ninfo);
		
		// The only CAMP turret in this stage; the other three turrets are HQ.
		AddTurret(ref si, 30, 52, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.CAMP);
		
		//red

		Ninfo = new NexusInfo();
		// For the red DarkNexus at (23, 9), the spawn tile (26, 9) is 3 tiles along +x.
		Ninfo.InitPlaceInfo(23, 9, EUnitID.UIDS_DarkNexus, ETeamType.TT_RED);
		Ninfo.InitSpawnInfo(5.0f, 26,9, 225.0f);                                         // spawn unit
		Ninfo.InitSpawnWaveInfo(1, 6);
		Ninfo.spawnNumPerWave[0] = 5;
		Ninfo.spawnUnitID[0,0] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,1] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,2] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,3] = EUnitID.UIDM_DrAtrahasis_2;
		Ninfo.spawnUnitID[0,4] = EUnitID.UIDM_DrAtrahasis_2;
		Ninfo.spawnDelay[0,0] = fSpawnDelayA;
		Ninfo.spawnDelay[0,1] = fSpawnDelayA;
		Ninfo.spawnDelay[0,2] = fSpawnDelayA;
		Ninfo.spawnDelay[0,3] = fSpawnDelayA;
		Ninfo.spawnDelay[0,4] = fSpawnDelayB;
		si.listNexusInfo.Add(Ninfo);
		
		// Red HQ turret at (29, 9), 6 tiles along x from the DarkNexus at (23, 9).
		AddTurret(ref si, 29, 9, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);

		Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(7, 24, EUnitID.UIDS_DarkNexus, ETeamType.TT_RED);
		Ninfo.InitSpawnInfo(5.0f, 7, 27, 225.0f);                                         // spawn unit
		Ninfo.InitSpawnWaveInfo(1, 6);
		Ninfo.spawnNumPerWave[0] = 5;
		Ninfo.spawnUnitID[0,0] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,1] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,2] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,3] = EUnitID.UIDM_DrAtrahasis_2;
		Ninfo.spawnUnitID[0,4] = EUnitID.UIDM_DrAtrahasis_2;
		Ninfo.spawnDelay[0,0] = fSpawnDelayA;
		Ninfo.spawnDelay[0,1] = fSpawnDelayA;
		Ninfo.spawnDelay[0,2] = fSpawnDelayA;
		Ninfo.spawnDelay[0,3] = fSpawnDelayA;
		Ninfo.spawnDelay[0,4] = fSpawnDelayB;
		si.listNexusInfo.Add(Ninfo);
		
		// Also tagged HQ, so red ends up with two HQ turrets and no CAMP turret in this stage.
		AddTurret(ref si, 7, 30, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);
	}
	
	/// <summary>
	/// A smaller "Choice" layout: one blue castle with an HQ turret and one red DarkNexus with an
	/// HQ turret. StageInit_32 has the same body, so an edit here must be repeated there to keep
	/// them alike.
	/// </summary>
	private void StageInit_31(ref StageInfo si)
	{
		float fSpawnDelayA = 1.5f;
		float fSpawnDelayB = 20.0f;
		si.stageFileName = "Choice";
		
		NexusInfo Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(49, 47, EUnitID.UIDS_EternianCastle, ETeamType.TT_BLUE);
		// As in the larger castle blocks, the spawn tile (49, 44) is 3 tiles along y from the
		// castle at (49, 47).
		Ninfo.InitSpawnInfo(5.0f, 49, 44, 45.0f);                                         // spawn unit
		Ninfo.InitSpawnWaveInfo(1, 6);
		Ninfo.spawnNumPerWave[0] = 5;
		Ninfo.spawnUnitID[0,0] = EUnitID.UIDM_Amur_1;
		Ninfo.spawnUnitID[0,1] = EUnitID.UIDM_Amur_1;
		Ninfo.spawnUnitID[0,2] = EUnitID.UIDM_Max_1;
		Ninfo.spawnUnitID[0,3] = EUnitID.UIDM_PlayerUnit_2;
		Ninfo.spawnUnitID[0,4] = EUnitID.UIDM_PlayerUnit_2;
		Ninfo.spawnDelay[0,0] = fSpawnDelayA;
		Ninfo.spawnDelay[0,1] = fSpawnDelayA;
		Ninfo.spawnDelay[0,2] = fSpawnDelayA;
		Ninfo.spawnDelay[0,3] = fSpawnDelayA;
		Ninfo.spawnDelay[0,4] = fSpawnDelayB;
		si.listNexusInfo.Add(Ninfo);
		
		AddTurret(ref si, 45, 43, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);

		Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(9, 12, EUnitID.UIDS_DarkNexus, ETeamType.TT_RED);
		// The red spawn tile (9, 15) is 3 tiles along +y from the DarkNexus at (9, 12).
		Ninfo.InitSpawnInfo(5.0f, 9,15, 225.0f);                                         // spawn unit
		Ninfo.InitSpawnWaveInfo(1, 6);
		Ninfo.spawnNumPerWave[0] = 5;
		Ninfo.spawnUnitID[0,0] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,1] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,2] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,3] = EUnitID.UIDM_DrAtrahasis_2;
		Ninfo.spawnUnitID[0,4] = EUnitID.UIDM_DrAtrahasis_2;
		Ninfo.spawnDelay[0,0] = fSpawnDelayA;
		Ninfo.spawnDelay[0,1] = fSpawnDelayA;
		Ninfo.spawnDelay[0,2] = fSpawnDelayA;
		Ninfo.spawnDelay[0,3] = fSpawnDelayA;
		Ninfo.spawnDelay[0,4] = fSpawnDelayB;
		si.listNexusInfo.Add(Ninfo);
		
		// Red HQ turret; the stage ends with two nexus entries and two turrets.
		AddTurret(ref si, 13, 16, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);
	}
	
	/// <summary>
	/// Same buildings, waves, delays and turrets as StageInit_31, line for line.
	/// </summary>
	private void StageInit_32(ref StageInfo si)
	{
		float fSpawnDelayA = 1.5f;
		float fSpawnDelayB = 20.0f;
		si.stageFileName = "Choice";
		
		NexusInfo Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(49, 47, EUnitID.UIDS_EternianCastle, ETeamType.TT_BLUE);
		Ninfo.InitSpawnInfo(5.0f, 49, 44, 45.0f);                                         // spawn unit
		Ninfo.InitSpawnWaveInfo(1, 6);
		Ninfo.spawnNumPerWave[0] = 5;
		Ninfo.spawnUnitID[0,0] = EUnitID.UIDM_Amur_1;
		Ninfo.spawnUnitID[0,1] = EUnitID.UIDM_Amur_1;
		Ninfo.spawnUnitID[0,2] = EUnitID.UIDM_Max_1;
		Ninfo.spawnUnitID[0,3] = EUnitID.UIDM_PlayerUnit_2;
		Ninfo.spawnUnitID[0,4] = EUnitID.UIDM_PlayerUnit_2;
		Ninfo.spawnDelay[0,0] = fSpawnDelayA;
		Ninfo.spawnDelay[0,1] = fSpawnDelayA;
		Ninfo.spawnDelay[0,2] = fSpawnDelayA;
		Ninfo.spawnDelay[0,3] = fSpawnDelayA;
		Ninfo.spawnDelay[0,4] = fSpawnDelayB;
		si.listNexusInfo.Add(Ninfo);
		
		AddTurret(ref si, 45, 43, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);
		
		Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(9, 12, EUnitID.UIDS_DarkNexus, ETeamType.TT_RED);
		Ninfo.InitSpawnInfo(5.0f, 9,15, 225.0f);                                         // spawn unit
		Ninfo.InitSpawnWaveInfo(1, 6);
		Ninfo.spawnNumPerWave[0] = 5;
		Ninfo.spawnUnitID[0,0] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,1] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,2] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,3] = EUnitID.UIDM_DrAtrahasis_2;
		Ninfo.spawnUnitID[0,4] = EUnitID.UIDM_DrAtrahasis_2;
		Ninfo.spawnDelay[0,0] = fSpawnDelayA;
		Ninfo.spawnDelay[0,1] = fSpawnDelayA;
		Ninfo.spawnDelay[0,2] = fSpawnDelayA;
		Ninfo.spawnDelay[0,3] = fSpawnDelayA;
		Ninfo.spawnDelay[0,4] = fSpawnDelayB;
		si.listNexusInfo.Add(Ninfo);
		
		AddTurret(ref si, 13, 16, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);
	}
	
	/// <summary>
	/// Empty body: si keeps whatever stageFileName and listNexusInfo it already held when passed
	/// in, and no turret is added.
	/// </summary>
	private void StageInit_33(ref StageInfo si)
	{
	}
	
	/// <summary>
	/// A second "stage 16" layout, with the same building and turret counts as StageInit_28 but all
	/// at different tiles. Each side has two buildings; on each side the first turret is HQ and the
	/// second is CAMP.
	/// </summary>
	private void StageInit_34(ref StageInfo si)
	{
		float fSpawnDelayA = 1.5f;
		float fSpawnDelayB = 20.0f;
		// Same file name as StageInit_28; the tiles below are the ones that set this stage apart.
		si.stageFileName = "stage 16";
		
		NexusInfo Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(48, 42, EUnitID.UIDS_EternianCastle, ETeamType.TT_BLUE);
		// Spawn tile (48, 39) is 3 tiles along y from the castle at (48, 42); the second castle
		// instead offsets 3 tiles along x.
		Ninfo.InitSpawnInfo(5.0f, 48, 39, 45.0f);                                         // spawn unit
		Ninfo.InitSpawnWaveInfo(1, 6);
		Ninfo.spawnNumPerWave[0] = 5;
		Ninfo.spawnUnitID[0,0] = EUnitID.UIDM_Amur_1;
		Ninfo.spawnUnitID[0,1] = EUnitID.UIDM_Amur_1;
		Ninfo.spawnUnitID[0,2] = EUnitID.UIDM_Max_1;
		Ninfo.spawnUnitID[0,3] = EUnitID.UIDM_PlayerUnit_2;
		Ninfo.spawnUnitID[0,4] = EUnitID.UIDM_PlayerUnit_2;
		Ninfo.spawnDelay[0,0] = fSpawnDelayA;
		Ninfo.spawnDelay[0,1] = fSpawnDelayA;
		Ninfo.spawnDelay[0,2] = fSpawnDelayA;
		Ninfo.spawnDelay[0,3] = fSpawnDelayA;
		Ninfo.spawnDelay[0,4] = fSpawnDelayB;
		si.listNexusInfo.Add(Ninfo);
		
		AddTurret(ref si, 44, 40, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);
		
		Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(49, 13, EUnitID.UIDS_EternianCastle, ETeamType.TT_BLUE);
		Ninfo.InitSpawnInfo(5.0f, 46, 13, 45.0f);                                         // spawn unit
		Ninfo.InitSpawnWaveInfo(1, 6);
		Ninfo.spawnNumPerWave[0] = 5;
		Ninfo.spawnUnitID[0,0] = EUnitID.UIDM_Amur_1;
		Ninfo.spawnUnitID[0,1] = EUnitID.UIDM_Amur_1;
		Ninfo.spawnUnitID[0,2] = EUnitID.UIDM_Max_1;
		Ninfo.spawnUnitID[0,3] = EUnitID.UIDM_PlayerUnit_2;
		Ninfo.spawnUnitID[0,4] = EUnitID.UIDM_PlayerUnit_2;
		Ninfo.spawnDelay[0,0] = fSpawnDelayA;
		Ninfo.spawnDelay[0,1] = fSpawnDelayA;
		Ninfo.spawnDelay[0,2] = fSpawnDelayA;
		Ninfo.spawnDelay[0,3] = fSpawnDelayA;
		Ninfo.spawnDelay[0,4] = fSpawnDelayB;
		si.listNexusInfo.Add(Ninfo);
		
		// Blue CAMP turret at (43, 13), 6 tiles along x from the second castle at (49, 13).
		AddTurret(ref si, 43, 13, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.CAMP);
		
		//red
		Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(10, 15, EUnitID.UIDS_DarkNexus, ETeamType.TT_RED);
		// Red spawn tile (13, 15) is 3 tiles along +x from the DarkNexus at (10, 15).
		Ninfo.InitSpawnInfo(5.0f, 13,15, 225.0f);                                         // spawn unit
		Ninfo.InitSpawnWaveInfo(1, 6);
		Ninfo.spawnNumPerWave[0] = 5;
		Ninfo.spawnUnitID[0,0] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,1] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,2] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,3] = EUnitID.UIDM_DrAtrahasis_2;
		Ninfo.spawnUnitID[0,4] = EUnitID.UIDM_DrAtrahasis_2;
		Ninfo.spawnDelay[0,0] = fSpawnDelayA;
		Ninfo.spawnDelay[0,1] = fSpawnDelayA;
		Ninfo.spawnDelay[0,2] = fSpawnDelayA;
		Ninfo.spawnDelay[0,3] = fSpawnDelayA;
		Ninfo.spawnDelay[0,4] = fSpawnDelayB;
		si.listNexusInfo.Add(Ninfo);
		
		// First red turret, HQ, near the DarkNexus at (10, 15).
		AddTurret(ref si, 15, 16, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ); 

		//2nd
		Ninfo = new NexusInfo();
		// Second red DarkNexus; its wave is identical to the first red wave, so both red buildings
		// send the same five units with the same delays.
		Ninfo.InitPlaceInfo(10, 41, EUnitID.UIDS_DarkNexus, ETeamType.TT_RED);
		Ninfo.InitSpawnInfo(5.0f, 13, 41, 225.0f);                                         // spawn unit
		Ninfo.InitSpawnWaveInfo(1, 6);
		Ninfo.spawnNumPerWave[0] = 5;
		Ninfo.spawnUnitID[0,0] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,1] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,2] = EUnitID.UIDM_DrAtrahasis_1;
		Ninfo.spawnUnitID[0,3] = EUnitID.UIDM_DrAtrahasis_2;
		Ninfo.spawnUnitID[0,4] = EUnitID.UIDM_DrAtrahasis_2;
		Ninfo.spawnDelay[0,0] = fSpawnDelayA;
		Ninfo.spawnDelay[0,1] = fSpawnDelayA;
		Ninfo.spawnDelay[0,2] = fSpawnDelayA;
		Ninfo.spawnDelay[0,3] = fSpawnDelayA;
		Ninfo.spawnDelay[0,4] = fSpawnDelayB;
		si.listNexusInfo.Add(Ninfo);
		
		// Red CAMP turret; the stage ends with four nexus entries and four turrets.
		AddTurret(ref si, 16, 40, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.CAMP); 
	}
	
	/// <summary>
	/// One blue DungeonSpawn entry with an empty wave, a copy of StageInit_2901.
	/// </summary>
	private void StageInit_3501(ref StageInfo si)	
	{
		si.stageFileName = "Berserker City B2";
		NexusInfo Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(42, 43, EUnitID.UIDS_DungeonSpawn, ETeamType.TT_BLUE);
		// Same 5.0e+11 first argument and (26, 26) spawn tile as the 29xx methods.
		Ninfo.InitSpawnInfo(5.0e+11f, 26, 26, 45.0f);                         // spawn unit 
		Ninfo.InitSpawnWaveInfo(1, 6);
		
		// No units in wave 0, so the spawn slot arrays stay unwritten here.
		Ninfo.spawnNumPerWave[0] = 0;
		si.listNexusInfo.Add(Ninfo);
	}
	/// <summary>
	/// Same body as StageInit_3501: one DungeonSpawn entry with an empty wave.
	/// </summary>
	private void StageInit_3502(ref StageInfo si)	
	{
		si.stageFileName = "Berserker City B2";
		NexusInfo Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(42, 43, EUnitID.UIDS_DungeonSpawn, ETeamType.TT_BLUE);
		Ninfo.InitSpawnInfo(5.0e+11f, 26, 26, 45.0f);                         // spawn unit 
		Ninfo.InitSpawnWaveInfo(1, 6);
		
		Ninfo.spawnNumPerWave[0] = 0;
		si.listNexusInfo.Add(Ninfo);
	}
	/// <summary>
	/// Same body as StageInit_3501: one DungeonSpawn entry with an empty wave.
	/// </summary>
	private void StageInit_3503(ref StageInfo si)	
	{
		si.stageFileName = "Berserker City B2";
		NexusInfo Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(42, 43, EUnitID.UIDS_DungeonSpawn, ETeamType.TT_BLUE);
		Ninfo.InitSpawnInfo(5.0e+11f, 26, 26, 45.0f);                         // spawn unit 
		Ninfo.InitSpawnWaveInfo(1, 6);
		
		Ninfo.spawnNumPerWave[0] = 0;
		si.listNexusInfo.Add(Ninfo);
	}
	/// <summary>
	/// Same body as StageInit_3501: one DungeonSpawn entry with an empty wave.
	/// </summary>
	private void StageInit_3504(ref StageInfo si)	
	{
		si.stageFileName = "Berserker City B2";
		NexusInfo Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(42, 43, EUnitID.UIDS_DungeonSpawn, ETeamType.TT_BLUE);
		Ninfo.InitSpawnInfo(5.0e+11f, 26, 26, 45.0f);                         // spawn unit 
		Ninfo.InitSpawnWaveInfo(1, 6);
		
		Ninfo.spawnNumPerWave[0] = 0;
		si.listNexusInfo.Add(Ninfo);
	}
	/// <summary>
	/// Same body as StageInit_3501: one DungeonSpawn entry with an empty wave.
	/// </summary>
	private void StageInit_3505(ref StageInfo si)	
	{
		si.stageFileName = "Berserker City B2";
		NexusInfo Ninfo = new NexusInfo();
		Ninfo.InitPlaceInfo(42, 43, EUnitID.UIDS_DungeonSpawn, ETeamType.TT_BLUE);
		Ninfo.InitSpawnInfo(5.0e+11f, 26, 26, 45.0f);                         // spawn unit 
		Ninfo.InitSpawnWaveInfo(1, 6);
		
		Ninfo.spawnNumPerWave[0] = 0;
		si.listNexusInfo.Add(Ninfo);
	}
}
