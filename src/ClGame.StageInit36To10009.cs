using UnityEngine;
using P31RestKit;

#if UNITY_EDITOR
using UnityEditor;
#endif
public partial class ClGame : MonoBehaviour {



	void StageInit_36(ref StageInfo si)
	{
		float animalSpawnDelay = 0.2f * 7.5f * 1;
		float champSpawnDelay = 20.0f;

		si.stageFileName = "stage 36";

		NexusInfo newInfo;

		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(53, 10,
							  EUnitID.UIDS_EternianCastle,
							  ETeamType.TT_BLUE);

		newInfo.InitSpawnInfo(5.0f,
							  50, 13,
							  45.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_Max_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_PlayerUnit_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_PlayerUnit_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 53, 14, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);



		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(52, 50,
							  EUnitID.UIDS_EternianCastle,
							  ETeamType.TT_BLUE);

		newInfo.InitSpawnInfo( 5.0f,
							  52, 47,
							  45.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_Max_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_PlayerUnit_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_PlayerUnit_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 52, 46, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.CAMP);




		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(3, 33,
							  EUnitID.UIDS_CowKingTower,
							  ETeamType.TT_RED);

		newInfo.InitSpawnInfo(5.0f,
							  3, 30,
							  225.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_DrAtrahasis_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_DrAtrahasis_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 7, 33, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);



		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(3, 25,
							  EUnitID.UIDS_Tenshu,
							  ETeamType.TT_RED);
		newInfo.InitSpawnInfo(5.0f,
							  3, 28,
							  225.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_DrAtrahasis_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_DrAtrahasis_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 7, 25, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.CAMP);





		Stage36_UniqueSetNexus(ref si);

	}


	void StageInit_37(ref StageInfo si)
	{
		float animalSpawnDelay = 0.2f * 7.5f * 1;
		float champSpawnDelay = 20.0f;

		si.stageFileName = "stage 36";

		NexusInfo newInfo;

		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(46, 51,
							  EUnitID.UIDS_EternianCastle,
							  ETeamType.TT_BLUE);

		newInfo.InitSpawnInfo(5.0f,
							  45, 48,
							  45.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_Max_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_PlayerUnit_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_PlayerUnit_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 41, 51, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);



		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(51, 47,
							  EUnitID.UIDS_EternianCastle,
							  ETeamType.TT_BLUE);

		newInfo.InitSpawnInfo(5.0f,
							  48, 46,
							  45.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_Max_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_PlayerUnit_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_PlayerUnit_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 51, 42, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.CAMP);






		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(17, 17,
							  EUnitID.UIDS_DarkNexus,
							  ETeamType.TT_RED);

		newInfo.InitSpawnInfo(5.0f,
							  20, 20,
							  225.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_DrAtrahasis_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_DrAtrahasis_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 22, 22, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);






		Stage37_UniqueSetNexus(ref si);

	}




	void StageInit_38(ref StageInfo si)
	{
		float animalSpawnDelay = 0.2f * 7.5f * 1;
		float champSpawnDelay = 20.0f;

		si.stageFileName = "stage 38";

		NexusInfo newInfo;

		//아군 기지
		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(49, 48,
							  EUnitID.UIDS_EternianCastle,
							  ETeamType.TT_BLUE);

		newInfo.InitSpawnInfo(5.0f,
							  49, 45,
							  45.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_Max_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_PlayerUnit_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_PlayerUnit_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 45, 44, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);


		//아군 베이스캠프
		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(50, 15,
							  EUnitID.UIDS_EternianCastle,
							  ETeamType.TT_BLUE);

		newInfo.InitSpawnInfo(5.0f,
							  47, 15,
							  45.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_Max_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_PlayerUnit_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_PlayerUnit_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 46, 19, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.CAMP);



		//적 본진
		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(9, 12,
							  EUnitID.UIDS_DarkNexus,
							  ETeamType.TT_RED);
		newInfo.InitSpawnInfo(5.0f,
							  9, 15,
							  225.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_DrAtrahasis_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_DrAtrahasis_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 14, 15, EUnitID.UIDT_EnergyTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 19, 20, EUnitID.UIDT_EnergyTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);


		//적 전초기지
		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(9, 50,
							  EUnitID.UIDS_DarkNexus,
							  ETeamType.TT_RED);
		newInfo.InitSpawnInfo(5.0f,
							  9, 47,
							  225.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_DrAtrahasis_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_DrAtrahasis_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 14, 46, EUnitID.UIDT_PoisonTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.CAMP);
		AddTurret(ref si, 22, 39, EUnitID.UIDT_PoisonTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.CAMP);
	}


	void StageInit_39(ref StageInfo si)
	{
		float animalSpawnDelay = 0.2f * 7.5f * 1;
		float champSpawnDelay = 20.0f;

		si.stageFileName = "stage 38";

		NexusInfo newInfo;

		//아군 기지
		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(49, 48,
							  EUnitID.UIDS_EternianCastle,
							  ETeamType.TT_BLUE);

		newInfo.InitSpawnInfo(5.0f,
							  49, 45,
							  45.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_Max_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_PlayerUnit_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_PlayerUnit_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 45, 44, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);


		//아군 베이스캠프
		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(50, 15,
							  EUnitID.UIDS_EternianCastle,
							  ETeamType.TT_BLUE);

		newInfo.InitSpawnInfo(5.0f,
							  47, 15,
							  45.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_Max_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_PlayerUnit_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_PlayerUnit_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 46, 19, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.CAMP);



		//적 본진
		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(9, 12,
							  EUnitID.UIDS_DarkNexus,
							  ETeamType.TT_RED);
		newInfo.InitSpawnInfo(5.0f,
							  9, 15,
							  225.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_DrAtrahasis_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_DrAtrahasis_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 14, 15, EUnitID.UIDT_EnergyTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 19, 20, EUnitID.UIDT_EnergyTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);


		//적 전초기지
		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(9, 50,
							  EUnitID.UIDS_DarkNexus,
							  ETeamType.TT_RED);
		newInfo.InitSpawnInfo(5.0f,
							  9, 47,
							  225.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_DrAtrahasis_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_DrAtrahasis_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 14, 46, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.CAMP);
		AddTurret(ref si, 22, 39, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.CAMP);
	}


	void StageInit_40(ref StageInfo si)
	{
		float animalSpawnDelay = 0.2f * 7.5f * 1;
		float champSpawnDelay = 20.0f;

		si.stageFileName = "stage 38";

		NexusInfo newInfo;

		//아군 기지
		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(49, 48,
							  EUnitID.UIDS_EternianCastle,
							  ETeamType.TT_BLUE);

		newInfo.InitSpawnInfo(5.0f,
							  49, 45,
							  45.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_Max_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_PlayerUnit_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_PlayerUnit_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 45, 44, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);


		//아군 베이스캠프
		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(50, 15,
							  EUnitID.UIDS_EternianCastle,
							  ETeamType.TT_BLUE);

		newInfo.InitSpawnInfo(5.0f,
							  47, 15,
							  45.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_Max_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_PlayerUnit_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_PlayerUnit_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 46, 19, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.CAMP);



		//적 전초기지
		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(23, 25,
							  EUnitID.UIDS_AzraelTemple,
							  ETeamType.TT_RED);
		newInfo.InitSpawnInfo(5.0f,
							  23, 28,
							  225.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_DrAtrahasis_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_DrAtrahasis_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 27, 21, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 27, 29, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 19, 29, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);
		AddTurret(ref si, 19, 21, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);
	}




	void StageInit_10005(ref StageInfo si)
	{
		float animalSpawnDelay = 1.5f;
		float champSpawnDelay = 20.0f;

		NexusInfo newInfo;

		//아군 기지
		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(51, 49,
							  EUnitID.UIDS_Museum,
							  ETeamType.TT_BLUE);

		newInfo.InitSpawnInfo(5.0f,
							  51, 46,
							  45.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_PlayerUnit_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_PlayerUnit_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_PlayerUnit_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_PlayerUnit_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_PlayerUnit_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 47, 45, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);


		//적 본진
		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(8, 10,
							  EUnitID.UIDS_AzraelTemple,
							  ETeamType.TT_RED);
		newInfo.InitSpawnInfo(5.0f,
							  8, 13,
							  225.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_Faustus_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_Faustus_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_Faustus_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_Aeshma_1;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_Aeshma_1;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 12, 15, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);
	}
	void StageInit_10006(ref StageInfo si)
	{
		float animalSpawnDelay = 0.2f * 7.5f * 1;
		float champSpawnDelay = 20.0f;

		si.stageFileName = "Deadly Canyon";

		NexusInfo newInfo;

		//아군 기지
		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(52, 49,
							  EUnitID.UIDS_Museum,
							  ETeamType.TT_BLUE);

		newInfo.InitSpawnInfo(5.0f,
							  52, 46,
							  45.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_PlayerUnit_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_Durante_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_PlayerUnit_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_Andi_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_Vanara_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 52, 43, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);


		//적 본진
		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(7, 11,
							  EUnitID.UIDS_EternianBarrack,
							  ETeamType.TT_RED);
		newInfo.InitSpawnInfo(5.0f,
							  7, 14,
							  225.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 2;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_Corpus_2;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_Corpus_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 6, 17, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);
	}

	void StageInit_10008(ref StageInfo si)
	{
		Stage10008_UniqueSetNexus(ref si);
	}

	void StageInit_10009(ref StageInfo si)
	{
		float animalSpawnDelay = 0.2f * 7.5f * 1;
		float champSpawnDelay = 20.0f;

		si.stageFileName = "stage 36";

		NexusInfo newInfo;

		//아군 기지
		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(47, 46,
							  EUnitID.UIDS_EternianCastle,
							  ETeamType.TT_BLUE);

		newInfo.InitSpawnInfo(5.0f,
							  47, 43,
							  45.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_Amur_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_Max_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_PlayerUnit_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_PlayerUnit_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 43, 42, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);


		//적 본진
		newInfo = new NexusInfo();
		newInfo.InitPlaceInfo(16, 15,
							  EUnitID.UIDS_DarkNexus,
							  ETeamType.TT_RED);

		// animal spawn pos
		newInfo.InitSpawnInfo(5.0f,
							  16, 18,
							  225.0f);

		newInfo.InitSpawnWaveInfo(1, 6);

		newInfo.spawnNumPerWave[0] = 5;
		newInfo.spawnUnitID[0, 0] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 1] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 2] = EUnitID.UIDM_DrAtrahasis_1;
		newInfo.spawnUnitID[0, 3] = EUnitID.UIDM_DrAtrahasis_2;
		newInfo.spawnUnitID[0, 4] = EUnitID.UIDM_DrAtrahasis_2;

		newInfo.spawnDelay[0, 0] = animalSpawnDelay;
		newInfo.spawnDelay[0, 1] = animalSpawnDelay;
		newInfo.spawnDelay[0, 2] = animalSpawnDelay;
		newInfo.spawnDelay[0, 3] = animalSpawnDelay;
		newInfo.spawnDelay[0, 4] = champSpawnDelay;

		si.listNexusInfo.Add(newInfo);
		AddTurret(ref si, 20, 19, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);
		Stage10009_UniqueSetNexus(ref si);
	}
}
