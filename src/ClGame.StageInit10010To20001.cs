/*
 * Fills the StageInfo passed by ref for stage IDs 10010 and 20001. Each method sets the stage file
 * name and builds a blue and a red NexusInfo, each with one spawn wave of five units. It adds each
 * nexus to si.listNexusInfo and places HQ turrets for that team with AddTurret. On every nexus the
 * placement, spawn and wave Init calls come before the per-slot writes, which use wave index 0 and
 * slots 0 to 4.
 */
using UnityEngine;

public partial class ClGame : MonoBehaviour
{
	void StageInit_10010( ref StageInfo si )
	{
		// Both nexuses share these delays: slots 0 to 3 get termDelay (1.5) and slot 4, the last
		// slot filled, gets termWaveDelay (20).
		float termDelay = 1.5f;
		float termWaveDelay = 20f;
		si.stageFileName = "stage 38";

		NexusInfo nexusInfo;
		nexusInfo = new NexusInfo();
		nexusInfo.InitPlaceInfo( 49, 48, EUnitID.UIDS_EternianCastle, ETeamType.TT_BLUE );
		// The spawn point (49,45) differs from the castle at (49,48) by three in the second
		// coordinate. The red spawn below mirrors this at (23,28) against (23,25), and its angle
		// 225 is this 45 plus 180.
		nexusInfo.InitSpawnInfo( 5.0f, 49, 45, 45.0f );
		nexusInfo.InitSpawnWaveInfo( 1, 6 );
		
		nexusInfo.spawnNumPerWave[ 0 ] = 5;
		nexusInfo.spawnUnitID[ 0, 0 ] = EUnitID.UIDM_Amur_1;
		nexusInfo.spawnUnitID[ 0, 1 ] = EUnitID.UIDM_Amur_1;
		nexusInfo.spawnUnitID[ 0, 2 ] = EUnitID.UIDM_Max_1;
		nexusInfo.spawnUnitID[ 0, 3 ] = EUnitID.UIDM_PlayerUnit_2;
		nexusInfo.spawnUnitID[ 0, 4 ] = EUnitID.UIDM_PlayerUnit_2;
		nexusInfo.spawnDelay[ 0, 0 ] = termDelay;
		nexusInfo.spawnDelay[ 0, 1 ] = termDelay;
		nexusInfo.spawnDelay[ 0, 2 ] = termDelay;
		nexusInfo.spawnDelay[ 0, 3 ] = termDelay;
		nexusInfo.spawnDelay[ 0, 4 ] = termWaveDelay;

		si.listNexusInfo.Add( nexusInfo );
		// Blue gets a single turret in this stage, while red gets four below.
		AddTurret( ref si, 45, 44, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ );

		nexusInfo = new NexusInfo();
		nexusInfo.InitPlaceInfo( 23, 25, EUnitID.UIDS_AzraelTemple, ETeamType.TT_RED );
		nexusInfo.InitSpawnInfo( 5.0f, 23, 28, 225.0f );
		nexusInfo.InitSpawnWaveInfo( 1, 6 );

		nexusInfo.spawnNumPerWave[ 0 ] = 5;
		nexusInfo.spawnUnitID[ 0, 0 ] = EUnitID.UIDM_DrAtrahasis_1;
		nexusInfo.spawnUnitID[ 0, 1 ] = EUnitID.UIDM_DrAtrahasis_1;
		nexusInfo.spawnUnitID[ 0, 2 ] = EUnitID.UIDM_DrAtrahasis_1;
		nexusInfo.spawnUnitID[ 0, 3 ] = EUnitID.UIDM_DrAtrahasis_2;
		nexusInfo.spawnUnitID[ 0, 4 ] = EUnitID.UIDM_DrAtrahasis_2;
		nexusInfo.spawnDelay[ 0, 0 ] = termDelay;
		nexusInfo.spawnDelay[ 0, 1 ] = termDelay;
		nexusInfo.spawnDelay[ 0, 2 ] = termDelay;
		nexusInfo.spawnDelay[ 0, 3 ] = termDelay;
		nexusInfo.spawnDelay[ 0, 4 ] = termWaveDelay;

		si.listNexusInfo.Add( nexusInfo );
		// The four red turrets form a square around the temple at (23,25), with x at 23 ± 4 and y
		// at 25 ± 4.
		AddTurret( ref si, 27, 21, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ );
		AddTurret( ref si, 27, 29, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ );
		AddTurret( ref si, 19, 29, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ );
		AddTurret( ref si, 19, 21, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ );
	}

	void StageInit_20001( ref StageInfo si )
	{
		float termDelay = 1.5f;
		float termWaveDelay = 20f;

		// This layout is point-symmetric about (37,37): each blue coordinate c has a red
		// counterpart 74 − c. For example, castle 62 pairs with temple 12, spawn 59 with 15, and
		// turrets 57 and 47 with 17 and 27.
		si.stageFileName = "Multiplay 1";

		NexusInfo nexusInfo;
		nexusInfo = new NexusInfo();
		nexusInfo.InitPlaceInfo( 62, 62, EUnitID.UIDS_EternianCastle, ETeamType.TT_BLUE );
		nexusInfo.InitSpawnInfo( 5.0f, 59, 59, 45.0f );
		nexusInfo.InitSpawnWaveInfo( 1, 6 );
		// The unit lists and delays match the nexuses of StageInit_10010; only the positions
		// differ.
		nexusInfo.spawnNumPerWave[ 0 ] = 5;
		nexusInfo.spawnUnitID[ 0, 0 ] = EUnitID.UIDM_Amur_1;
		nexusInfo.spawnUnitID[ 0, 1 ] = EUnitID.UIDM_Amur_1;
		nexusInfo.spawnUnitID[ 0, 2 ] = EUnitID.UIDM_Max_1;
		nexusInfo.spawnUnitID[ 0, 3 ] = EUnitID.UIDM_PlayerUnit_2;
		nexusInfo.spawnUnitID[ 0, 4 ] = EUnitID.UIDM_PlayerUnit_2;
		nexusInfo.spawnDelay[ 0, 0 ] = termDelay;
		nexusInfo.spawnDelay[ 0, 1 ] = termDelay;
		nexusInfo.spawnDelay[ 0, 2 ] = termDelay;
		nexusInfo.spawnDelay[ 0, 3 ] = termDelay;
		nexusInfo.spawnDelay[ 0, 4 ] = termWaveDelay;

		si.listNexusInfo.Add( nexusInfo );
		AddTurret( ref si, 57, 57, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ );
		AddTurret( ref si, 47, 47, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ );

		nexusInfo = new NexusInfo();
		nexusInfo.InitPlaceInfo( 12, 12, EUnitID.UIDS_AzraelTemple, ETeamType.TT_RED );
		// As in stage 10010, the red spawn angle 225 differs by 180 from the blue 45.
		nexusInfo.InitSpawnInfo( 5.0f, 15, 15, 225.0f );
		nexusInfo.InitSpawnWaveInfo( 1, 6 );
		nexusInfo.spawnNumPerWave[ 0 ] = 5;
		nexusInfo.spawnUnitID[ 0, 0 ] = EUnitID.UIDM_DrAtrahasis_1;
		nexusInfo.spawnUnitID[ 0, 1 ] = EUnitID.UIDM_DrAtrahasis_1;
		nexusInfo.spawnUnitID[ 0, 2 ] = EUnitID.UIDM_DrAtrahasis_1;
		nexusInfo.spawnUnitID[ 0, 3 ] = EUnitID.UIDM_DrAtrahasis_2;
		nexusInfo.spawnUnitID[ 0, 4 ] = EUnitID.UIDM_DrAtrahasis_2;
		nexusInfo.spawnDelay[ 0, 0 ] = termDelay;
		nexusInfo.spawnDelay[ 0, 1 ] = termDelay;
		nexusInfo.spawnDelay[ 0, 2 ] = termDelay;
		nexusInfo.spawnDelay[ 0, 3 ] = termDelay;
		nexusInfo.spawnDelay[ 0, 4 ] = termWaveDelay;
		
		si.listNexusInfo.Add( nexusInfo );
		AddTurret( ref si, 17, 17, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ );
		// Both red turrets lie on the line x = y, like every position in this stage.
		AddTurret( ref si, 27, 27, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ );
	}
}
