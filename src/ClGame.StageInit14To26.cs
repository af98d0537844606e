/*
 * Builds the setup for a group of stages, one StageInit_ method per stage, each editing the
 * caller's StageInfo through ref. A battle stage makes a NexusInfo for each nexus and always calls
 * InitPlaceInfo, InitSpawnInfo and InitSpawnWaveInfo in that order. It then fills wave 0's unit
 * and delay slots, appends the nexus to si.listNexusInfo and usually places a turret next to it
 * with AddTurret. The dungeon-style stages add a single DungeonSpawn nexus with a wave-0 count of
 * zero and no turret. Stages 18, 24 and 25 finish by calling their own UniqueSetNexus after the
 * shared setup.
 */
using UnityEngine;

public partial class ClGame : MonoBehaviour
{
    /// <summary>
    /// Dungeon-style stage: sets the stage file name and adds one blue DungeonSpawn nexus, with no
    /// turret and no units listed for wave 0.
    /// </summary>
    private void StageInit_1404(ref StageInfo si)
    {
        si.stageFileName = "Goblin Ruin B4";
        NexusInfo ni;
        ni = new NexusInfo();
        ni.InitPlaceInfo(42, 43, EUnitID.UIDS_DungeonSpawn, ETeamType.TT_BLUE);
        // The first argument here is 1e+10f, where the battle stages pass 5.0f. The stages 2101 to
        // 2105 use 5e+11f in the same slot.
        ni.InitSpawnInfo(1e+10f, 26, 26, 45.0f);
        ni.InitSpawnWaveInfo(1, 6);
        // The count is zero and no spawnUnitID or spawnDelay slot is written. Wave 0 of this nexus
        // therefore lists no units.
        ni.spawnNumPerWave[0] = 0;
        // This is the only entry this stage adds to listNexusInfo.
        si.listNexusInfo.Add(ni);
    }
    private void StageInit_1405(ref StageInfo si)
    {
        float defaultRespawnTimer = 1e+31f;
    }
    /// <summary>
    /// Leaves si exactly as the caller passed it. There is no file name, no nexus and no turret.
    /// </summary>
    private void StageInit_15(ref StageInfo si)
    {
        //no data to load
    }
    /// <summary>
    /// Two-nexus battle stage, one blue and one red. Each nexus has a five-unit wave 0 and an HQ
    /// turret beside it.
    /// </summary>
    private void StageInit_16(ref StageInfo si)
    {
        // Slots 0 to 3 of each wave use nexusDelay and slot 4 uses nexusDelayLast. The five delays
        // of one nexus add up to 4 × 1.5 + 20.0 = 26.0.
        float nexusDelay = 1.5f;
        float nexusDelayLast = 20.0f;
        si.stageFileName = "Maginot Line";
        NexusInfo ni;
        ni = new NexusInfo();
        ni.InitPlaceInfo(53, 48, EUnitID.UIDS_Museum, ETeamType.TT_BLUE);
        // The last argument is 45.0f or 225.0f in every InitSpawnInfo call in these stages, two
        // values 180 apart.
        ni.InitSpawnInfo(5.0f, 32, 31, 45.0f);
        // Every stage here makes this call before writing spawnNumPerWave, spawnUnitID or
        // spawnDelay, and the writes only index wave 0 after a first argument of 1. Keep that
        // order when adding a nexus.
        ni.InitSpawnWaveInfo(1, 6);
        // This count equals the number of spawnUnitID and spawnDelay slots filled below, which is
        // 0 to 4 here. Change the count and the filled slots together.
        ni.spawnNumPerWave[0] = 5;
        // The first index is the wave (0 here) and the second is the slot within that wave.
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_Durante_1;
        ni.spawnUnitID[0, 2] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 3] = EUnitID.UIDM_Andi_2;
        ni.spawnUnitID[0, 4] = EUnitID.UIDM_Vanara_2;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelay;
        ni.spawnDelay[0, 2] = nexusDelay;
        ni.spawnDelay[0, 3] = nexusDelay;
        // Only the last slot of the wave gets the longer delay of 20.0.
        ni.spawnDelay[0, 4] = nexusDelayLast;
        // The nexus is appended to the list before its turret is added. Entries keep the order in
        // which nexuses are written in the method.
        si.listNexusInfo.Add(ni);
        // In every stage here, each team's first AddTurret passes CAMPTYPE.HQ and any later turret
        // of that team passes CAMPTYPE.CAMP.
        AddTurret(ref si, 32, 32, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);
        // A new NexusInfo is built for each nexus. Only the local name ni is reused.
        ni = new NexusInfo();
        // The red nexus uses the AzraelTemple unit and the 225.0f value below. Its roster is two
        // Leo_1 followed by three Corpus_2.
        ni.InitPlaceInfo(6, 47, EUnitID.UIDS_AzraelTemple, ETeamType.TT_RED);
        ni.InitSpawnInfo(5.0f, 6, 47, 225.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 5;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_Leo_1;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_Leo_1;
        ni.spawnUnitID[0, 2] = EUnitID.UIDM_Corpus_2;
        ni.spawnUnitID[0, 3] = EUnitID.UIDM_Corpus_2;
        ni.spawnUnitID[0, 4] = EUnitID.UIDM_Corpus_2;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelay;
        ni.spawnDelay[0, 2] = nexusDelay;
        ni.spawnDelay[0, 3] = nexusDelay;
        ni.spawnDelay[0, 4] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        // Red HQ turret. It is this stage's second and last turret.
        AddTurret(ref si, 6, 42, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);
    }
    /// <summary>
    /// Same roster and delays as stage 16 with other positions. No stageFileName is assigned, so si
    /// keeps whatever the caller had set there.
    /// </summary>
    private void StageInit_17(ref StageInfo si)
    {
        float nexusDelay = 1.5f;
        float nexusDelayLast = 20.0f;
        NexusInfo ni;
        ni = new NexusInfo();
        ni.InitPlaceInfo(48, 54, EUnitID.UIDS_Museum, ETeamType.TT_BLUE);
        ni.InitSpawnInfo(5.0f, 45, 54, 45.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 5;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_Durante_1;
        ni.spawnUnitID[0, 2] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 3] = EUnitID.UIDM_Andi_2;
        ni.spawnUnitID[0, 4] = EUnitID.UIDM_Vanara_2;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelay;
        ni.spawnDelay[0, 2] = nexusDelay;
        ni.spawnDelay[0, 3] = nexusDelay;
        ni.spawnDelay[0, 4] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        // Blue HQ turret, placed near the blue nexus's InitSpawnInfo pair (45, 54).
        AddTurret(ref si, 43, 54, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);

        // Red nexus. Its InitSpawnInfo pair (15, 4) is 3 away from its place pair (12, 4) along
        // the first value.
        ni = new NexusInfo();
        ni.InitPlaceInfo(12, 4, EUnitID.UIDS_AzraelTemple, ETeamType.TT_RED);
        ni.InitSpawnInfo(5.0f, 15, 4, 225.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 5;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_Leo_1;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_Leo_1;
        ni.spawnUnitID[0, 2] = EUnitID.UIDM_Corpus_2;
        ni.spawnUnitID[0, 3] = EUnitID.UIDM_Corpus_2;
        ni.spawnUnitID[0, 4] = EUnitID.UIDM_Corpus_2;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelay;
        ni.spawnDelay[0, 2] = nexusDelay;
        ni.spawnDelay[0, 3] = nexusDelay;
        ni.spawnDelay[0, 4] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        // Red HQ turret. It ends the shared setup of this stage.
        AddTurret(ref si, 17, 4, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);
    }
    /// <summary>
    /// Two-nexus stage. The blue roster is three PlayerUnit_1 then two PlayerUnit_2, and the red
    /// roster is three Faustus_1 then two Aeshma_1.
    /// </summary>
    private void StageInit_18(ref StageInfo si)
    {
        float nexusDelay = 1.5f;
        float nexusDelayLast = 20.0f;
        NexusInfo ni;
        ni = new NexusInfo();
        ni.InitPlaceInfo(51, 49, EUnitID.UIDS_Museum, ETeamType.TT_BLUE);
        // The pair (51, 46) differs from the place pair (51, 49) only in the second value, by 3.
        ni.InitSpawnInfo(5.0f, 51, 46, 45.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 5;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 2] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 3] = EUnitID.UIDM_PlayerUnit_2;
        ni.spawnUnitID[0, 4] = EUnitID.UIDM_PlayerUnit_2;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelay;
        ni.spawnDelay[0, 2] = nexusDelay;
        ni.spawnDelay[0, 3] = nexusDelay;
        ni.spawnDelay[0, 4] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        AddTurret(ref si, 47, 45, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);

        ni = new NexusInfo();
        // This red nexus is mirrored by stages 19 and 22, which reuse the same roster and delays.
        ni.InitPlaceInfo(8, 10, EUnitID.UIDS_AzraelTemple, ETeamType.TT_RED);
        ni.InitSpawnInfo(5.0f, 8, 13, 225.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 5;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 2] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 3] = EUnitID.UIDM_Aeshma_1;
        ni.spawnUnitID[0, 4] = EUnitID.UIDM_Aeshma_1;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelay;
        ni.spawnDelay[0, 2] = nexusDelay;
        ni.spawnDelay[0, 3] = nexusDelay;
        ni.spawnDelay[0, 4] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        AddTurret(ref si, 12, 15, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);
        // Runs last, after both nexuses and turrets are in si, so any change it makes to si comes
        // after the shared setup.
        Stage18_UniqueSetNexus(ref si);
    }
    /// <summary>
    /// Three nexuses: the blue and first red nexus match stage 18 exactly, and a second red nexus
    /// is added further along.
    /// </summary>
    private void StageInit_19(ref StageInfo si)
    {
        float nexusDelay = 1.5f;
        float nexusDelayLast = 20.0f;
        NexusInfo ni;
        ni = new NexusInfo();
        ni.InitPlaceInfo(51, 49, EUnitID.UIDS_Museum, ETeamType.TT_BLUE);
        ni.InitSpawnInfo(5.0f, 51, 46, 45.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 5;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 2] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 3] = EUnitID.UIDM_PlayerUnit_2;
        ni.spawnUnitID[0, 4] = EUnitID.UIDM_PlayerUnit_2;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelay;
        ni.spawnDelay[0, 2] = nexusDelay;
        ni.spawnDelay[0, 3] = nexusDelay;
        ni.spawnDelay[0, 4] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        AddTurret(ref si, 47, 45, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);

        ni = new NexusInfo();
        ni.InitPlaceInfo(8, 10, EUnitID.UIDS_AzraelTemple, ETeamType.TT_RED);
        ni.InitSpawnInfo(5.0f, 8, 13, 225.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 5;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 2] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 3] = EUnitID.UIDM_Aeshma_1;
        ni.spawnUnitID[0, 4] = EUnitID.UIDM_Aeshma_1;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelay;
        ni.spawnDelay[0, 2] = nexusDelay;
        ni.spawnDelay[0, 3] = nexusDelay;
        ni.spawnDelay[0, 4] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        // First red turret, so it is the red HQ.
        AddTurret(ref si, 12, 15, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);

        // Second red nexus. It has the same roster and delays as the first, with only the place
        // and spawn pairs changed.
        ni = new NexusInfo();
        ni.InitPlaceInfo(12, 45, EUnitID.UIDS_AzraelTemple, ETeamType.TT_RED);
        ni.InitSpawnInfo(5.0f, 15, 45, 225.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 5;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 2] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 3] = EUnitID.UIDM_Aeshma_1;
        ni.spawnUnitID[0, 4] = EUnitID.UIDM_Aeshma_1;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelay;
        ni.spawnDelay[0, 2] = nexusDelay;
        ni.spawnDelay[0, 3] = nexusDelay;
        ni.spawnDelay[0, 4] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        // Red's second turret of the stage, so it uses CAMPTYPE.CAMP instead of HQ.
        AddTurret(ref si, 16, 42, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.CAMP);
    }
    /// <summary>
    /// Leaves si unchanged. This stage adds nothing.
    /// </summary>
    private void StageInit_20(ref StageInfo si)
    {
        //no data to load
    }
    /// <summary>
    /// Dungeon-style stage with a single blue DungeonSpawn nexus. The place pair and the
    /// InitSpawnInfo pair are both (5, 5).
    /// </summary>
    private void StageInit_2101(ref StageInfo si)
    {
        si.stageFileName = "Valley of Antiquity 1";
        NexusInfo ni;
        ni = new NexusInfo();
        ni.InitPlaceInfo(5, 5, EUnitID.UIDS_DungeonSpawn, ETeamType.TT_BLUE);
        // 5e+11f in the slot where the battle stages pass 5.0f.
        ni.InitSpawnInfo(5e+11f, 5, 5, 45.0f);
        ni.InitSpawnWaveInfo(1, 6);
        // Zero units for wave 0, and no spawn slots are filled.
        ni.spawnNumPerWave[0] = 0;
        si.listNexusInfo.Add(ni);
    }
    /// <summary>
    /// Stages 2102 to 2105 have identical bodies. Each matches stage 1404 except for the first
    /// InitSpawnInfo argument, 5e+11f here against 1e+10f there.
    /// </summary>
    private void StageInit_2102(ref StageInfo si)
    {
        si.stageFileName = "Goblin Ruin B1";
        NexusInfo ni;
        ni = new NexusInfo();
        ni.InitPlaceInfo(42, 43, EUnitID.UIDS_DungeonSpawn, ETeamType.TT_BLUE);
        ni.InitSpawnInfo(5e+11f, 26, 26, 45.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 0;
        si.listNexusInfo.Add(ni);
    }
    /// <summary>
    /// Same body as stage 2102.
    /// </summary>
    private void StageInit_2103(ref StageInfo si)
    {
        si.stageFileName = "Goblin Ruin B1";
        NexusInfo ni;
        ni = new NexusInfo();
        ni.InitPlaceInfo(42, 43, EUnitID.UIDS_DungeonSpawn, ETeamType.TT_BLUE);
        ni.InitSpawnInfo(5e+11f, 26, 26, 45.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 0;
        si.listNexusInfo.Add(ni);
    }
    /// <summary>
    /// Same body as stage 2102.
    /// </summary>
    private void StageInit_2104(ref StageInfo si)
    {
        si.stageFileName = "Goblin Ruin B1";
        NexusInfo ni;
        ni = new NexusInfo();
        ni.InitPlaceInfo(42, 43, EUnitID.UIDS_DungeonSpawn, ETeamType.TT_BLUE);
        ni.InitSpawnInfo(5e+11f, 26, 26, 45.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 0;
        si.listNexusInfo.Add(ni);
    }
    /// <summary>
    /// Same body as stage 2102.
    /// </summary>
    private void StageInit_2105(ref StageInfo si)
    {
        si.stageFileName = "Goblin Ruin B1";
        NexusInfo ni;
        ni = new NexusInfo();
        ni.InitPlaceInfo(42, 43, EUnitID.UIDS_DungeonSpawn, ETeamType.TT_BLUE);
        ni.InitSpawnInfo(5e+11f, 26, 26, 45.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 0;
        si.listNexusInfo.Add(ni);
    }
    /// <summary>
    /// Three nexuses: one blue Museum, one red AzraelTemple and a second AzraelTemple assigned to
    /// the blue team.
    /// </summary>
    private void StageInit_22(ref StageInfo si)
    {
        float nexusDelay = 1.5f;
        float nexusDelayLast = 20.0f;
        NexusInfo ni;
        ni = new NexusInfo();
        ni.InitPlaceInfo(49, 49, EUnitID.UIDS_Museum, ETeamType.TT_BLUE);
        ni.InitSpawnInfo(5.0f, 49, 46, 45.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 5;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 2] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 3] = EUnitID.UIDM_PlayerUnit_2;
        ni.spawnUnitID[0, 4] = EUnitID.UIDM_PlayerUnit_2;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelay;
        ni.spawnDelay[0, 2] = nexusDelay;
        ni.spawnDelay[0, 3] = nexusDelay;
        ni.spawnDelay[0, 4] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        AddTurret(ref si, 47, 45, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);

        ni = new NexusInfo();
        // Red nexus. Its spawn pair (12, 24) is 3 below its place pair (12, 27) in the second
        // value.
        ni.InitPlaceInfo(12, 27, EUnitID.UIDS_AzraelTemple, ETeamType.TT_RED);
        ni.InitSpawnInfo(5.0f, 12, 24, 225.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 5;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 2] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 3] = EUnitID.UIDM_Aeshma_1;
        ni.spawnUnitID[0, 4] = EUnitID.UIDM_Aeshma_1;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelay;
        ni.spawnDelay[0, 2] = nexusDelay;
        ni.spawnDelay[0, 3] = nexusDelay;
        ni.spawnDelay[0, 4] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        // The only call here to the longer AddTurret form, which passes three extra integers (0,
        // 0, 5) before the camp type. It is also the only EnergyTurret in these stages.
        AddTurret(ref si, 17, 27, EUnitID.UIDT_EnergyTurret, ETeamType.TT_RED, 0, 0, 5, TurretInfo.CAMPTYPE.HQ);

        // This nexus is TT_BLUE but uses the AzraelTemple unit, the Faustus/Aeshma roster and
        // 225.0f, which the other stages pair with red nexuses.
        ni = new NexusInfo();
        ni.InitPlaceInfo(50, 10, EUnitID.UIDS_AzraelTemple, ETeamType.TT_BLUE);
        ni.InitSpawnInfo(5.0f, 47, 10, 225.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 5;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 2] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 3] = EUnitID.UIDM_Aeshma_1;
        ni.spawnUnitID[0, 4] = EUnitID.UIDM_Aeshma_1;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelay;
        ni.spawnDelay[0, 2] = nexusDelay;
        ni.spawnDelay[0, 3] = nexusDelay;
        ni.spawnDelay[0, 4] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        // Blue's second turret, so it uses CAMPTYPE.CAMP.
        AddTurret(ref si, 46, 14, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.CAMP);
    }
    /// <summary>
    /// Four nexuses, two per team, and seven turrets. Three red turrets stand without any nexus of
    /// their own.
    /// </summary>
    private void StageInit_23(ref StageInfo si)
    {
        float nexusDelay = 1.5f;
        float nexusDelayLast = 20.0f;
        NexusInfo ni;
        ni = new NexusInfo();
        ni.InitPlaceInfo(52, 43, EUnitID.UIDS_Museum, ETeamType.TT_BLUE);
        ni.InitSpawnInfo(5.0f, 52, 40, 45.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 5;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 2] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 3] = EUnitID.UIDM_PlayerUnit_2;
        ni.spawnUnitID[0, 4] = EUnitID.UIDM_PlayerUnit_2;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelay;
        ni.spawnDelay[0, 2] = nexusDelay;
        ni.spawnDelay[0, 3] = nexusDelay;
        ni.spawnDelay[0, 4] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        AddTurret(ref si, 52, 37, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);

        // Second blue nexus. It copies the first blue nexus's roster and delays.
        ni = new NexusInfo();
        ni.InitPlaceInfo(44, 50, EUnitID.UIDS_Museum, ETeamType.TT_BLUE);
        ni.InitSpawnInfo(5.0f, 41, 50, 45.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 5;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 2] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 3] = EUnitID.UIDM_PlayerUnit_2;
        ni.spawnUnitID[0, 4] = EUnitID.UIDM_PlayerUnit_2;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelay;
        ni.spawnDelay[0, 2] = nexusDelay;
        ni.spawnDelay[0, 3] = nexusDelay;
        ni.spawnDelay[0, 4] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        // Blue's second turret, so it uses CAMP.
        AddTurret(ref si, 38, 50, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.CAMP);

        ni = new NexusInfo();
        // First red nexus. Its spawn pair (20, 10) is 3 past its place pair along the first value.
        ni.InitPlaceInfo(17, 10, EUnitID.UIDS_AzraelTemple, ETeamType.TT_RED);
        ni.InitSpawnInfo(5.0f, 20, 10, 225.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 5;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 2] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 3] = EUnitID.UIDM_Aeshma_1;
        ni.spawnUnitID[0, 4] = EUnitID.UIDM_Aeshma_1;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelay;
        ni.spawnDelay[0, 2] = nexusDelay;
        ni.spawnDelay[0, 3] = nexusDelay;
        ni.spawnDelay[0, 4] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        // Red HQ turret.
        AddTurret(ref si, 23, 10, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);

        ni = new NexusInfo();
        ni.InitPlaceInfo(8, 17, EUnitID.UIDS_AzraelTemple, ETeamType.TT_RED);
        ni.InitSpawnInfo(5.0f, 8, 20, 225.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 5;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 2] = EUnitID.UIDM_Faustus_1;
        ni.spawnUnitID[0, 3] = EUnitID.UIDM_Aeshma_1;
        ni.spawnUnitID[0, 4] = EUnitID.UIDM_Aeshma_1;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelay;
        ni.spawnDelay[0, 2] = nexusDelay;
        ni.spawnDelay[0, 3] = nexusDelay;
        ni.spawnDelay[0, 4] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        // Red CAMP turret placed with the second red nexus.
        AddTurret(ref si, 8, 23, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.CAMP);

        // Turrets at this line and the next two are added with no NexusInfo of their own. All
        // three are red CAMP turrets, so red ends with five turrets.
        AddTurret(ref si, 9, 34, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.CAMP);
        AddTurret(ref si, 11, 45, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.CAMP);
        // Last turret of stage 23.
        AddTurret(ref si, 20, 49, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.CAMP);
    }
    /// <summary>
    /// Two-nexus stage whose red side is an EternianBarrack with a two-unit wave 0.
    /// </summary>
    private void StageInit_24(ref StageInfo si)
    {
        float nexusDelay = 1.5f;
        float nexusDelayLast = 20.0f;
        // File name "Scout". Only stages 16, 24, 25 and 26 among the battle stages assign one.
        si.stageFileName = "Scout";
        NexusInfo ni;
        ni = new NexusInfo();
        ni.InitPlaceInfo(48, 52, EUnitID.UIDS_Museum, ETeamType.TT_BLUE);
        ni.InitSpawnInfo(5.0f, 45, 52, 45.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 5;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_Durante_1;
        ni.spawnUnitID[0, 2] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 3] = EUnitID.UIDM_Andi_2;
        ni.spawnUnitID[0, 4] = EUnitID.UIDM_Vanara_2;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelay;
        ni.spawnDelay[0, 2] = nexusDelay;
        ni.spawnDelay[0, 3] = nexusDelay;
        ni.spawnDelay[0, 4] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        AddTurret(ref si, 42, 52, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);

        ni = new NexusInfo();
        // Red EternianBarrack nexus.
        ni.InitPlaceInfo(9, 9, EUnitID.UIDS_EternianBarrack, ETeamType.TT_RED);
        ni.InitSpawnInfo(5.0f, 9, 12, 225.0f);
        ni.InitSpawnWaveInfo(1, 6);
        // Only two slots are used, so slot 1 takes nexusDelayLast and the two delays add up to 1.5
        // + 20.0 = 21.5.
        ni.spawnNumPerWave[0] = 2;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_Corpus_2;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_Corpus_2;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        // Red HQ turret.
        AddTurret(ref si, 14, 9, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);

        // Runs after both nexuses and turrets are added, so it sees this stage's full shared
        // setup.
        Stage24_UniqueSetNexus(ref si);
    }
    /// <summary>
    /// Same layout as stage 24: a blue Museum with five units and a red EternianBarrack with two
    /// Corpus_2, each with an HQ turret.
    /// </summary>
    private void StageInit_25(ref StageInfo si)
    {
        float nexusDelay = 1.5f;
        float nexusDelayLast = 20.0f;
        si.stageFileName = "Deadly Canyon";
        NexusInfo ni;
        ni = new NexusInfo();
        ni.InitPlaceInfo(50, 50, EUnitID.UIDS_Museum, ETeamType.TT_BLUE);
        // The spawn pair (50, 47) sits 3 below the place pair (50, 50).
        ni.InitSpawnInfo(5.0f, 50, 47, 45.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 5;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_Durante_1;
        ni.spawnUnitID[0, 2] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 3] = EUnitID.UIDM_Andi_2;
        ni.spawnUnitID[0, 4] = EUnitID.UIDM_Vanara_2;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelay;
        ni.spawnDelay[0, 2] = nexusDelay;
        ni.spawnDelay[0, 3] = nexusDelay;
        ni.spawnDelay[0, 4] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        AddTurret(ref si, 46, 46, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);

        ni = new NexusInfo();
        // Red EternianBarrack nexus. Its spawn pair (10, 10) is 3 above its place pair (10, 7).
        ni.InitPlaceInfo(10, 7, EUnitID.UIDS_EternianBarrack, ETeamType.TT_RED);
        ni.InitSpawnInfo(5.0f, 10, 10, 225.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 2;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_Corpus_2;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_Corpus_2;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        AddTurret(ref si, 15, 10, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);

        // Called last, as in stages 18 and 24.
        Stage25_UniqueSetNexus(ref si);
    }
    /// <summary>
    /// Four nexuses: a blue Museum, a blue EternianBarrack and two red EternianBarracks. Each has
    /// one turret, for four turrets in all.
    /// </summary>
    private void StageInit_26(ref StageInfo si)
    {
        float nexusDelay = 1.5f;
        float nexusDelayLast = 20.0f;
        // Uses the same file name as stage 25.
        si.stageFileName = "Deadly Canyon";
        NexusInfo ni;
        ni = new NexusInfo();
        ni.InitPlaceInfo(21, 32, EUnitID.UIDS_Museum, ETeamType.TT_BLUE);
        ni.InitSpawnInfo(5.0f, 21, 35, 45.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 5;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_Durante_1;
        ni.spawnUnitID[0, 2] = EUnitID.UIDM_PlayerUnit_1;
        ni.spawnUnitID[0, 3] = EUnitID.UIDM_Andi_2;
        ni.spawnUnitID[0, 4] = EUnitID.UIDM_Vanara_2;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelay;
        ni.spawnDelay[0, 2] = nexusDelay;
        ni.spawnDelay[0, 3] = nexusDelay;
        ni.spawnDelay[0, 4] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        AddTurret(ref si, 21, 41, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.HQ);

        ni = new NexusInfo();
        // Blue EternianBarrack with a two-unit wave 0. The 225.0f value below is the one most
        // other stages give red nexuses.
        ni.InitPlaceInfo(37, 32, EUnitID.UIDS_EternianBarrack, ETeamType.TT_BLUE);
        ni.InitSpawnInfo(5.0f, 37, 29, 225.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 2;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_Corpus_2;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_Corpus_2;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        // Blue's second turret, so it uses CAMP.
        AddTurret(ref si, 37, 26, EUnitID.UIDT_StandardTurret, ETeamType.TT_BLUE, TurretInfo.CAMPTYPE.CAMP);

        ni = new NexusInfo();
        // First red nexus, which gets the red HQ turret below.
        ni.InitPlaceInfo(7, 11, EUnitID.UIDS_EternianBarrack, ETeamType.TT_RED);
        ni.InitSpawnInfo(5.0f, 7, 14, 225.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 2;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_Corpus_2;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_Corpus_2;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        AddTurret(ref si, 6, 17, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.HQ);

        ni = new NexusInfo();
        // Second red nexus. Its roster and delays are the same as the other barracks in this
        // stage.
        ni.InitPlaceInfo(52, 49, EUnitID.UIDS_EternianBarrack, ETeamType.TT_RED);
        ni.InitSpawnInfo(5.0f, 52, 46, 225.0f);
        ni.InitSpawnWaveInfo(1, 6);
        ni.spawnNumPerWave[0] = 2;
        ni.spawnUnitID[0, 0] = EUnitID.UIDM_Corpus_2;
        ni.spawnUnitID[0, 1] = EUnitID.UIDM_Corpus_2;
        ni.spawnDelay[0, 0] = nexusDelay;
        ni.spawnDelay[0, 1] = nexusDelayLast;
        si.listNexusInfo.Add(ni);
        // Red's second turret, which uses CAMP. It is the last entry added for stage 26.
        AddTurret(ref si, 52, 43, EUnitID.UIDT_StandardTurret, ETeamType.TT_RED, TurretInfo.CAMPTYPE.CAMP);
    }
}
