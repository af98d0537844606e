/*
 * ClGlobal is a static partial class that holds game-wide data: a unit table keyed by EUnitID, two
 * level experience tables, the current stage and a debug log writer. Start fills all of these once
 * per process, behind the initGameData flag. It first resets the fields and then runs the setup
 * steps in a fixed order: level tables, unit and structure prefab paths, then the animation-event
 * and sound setup calls. Every setup step goes through GetUnitInfo, which finds or creates the
 * UnitInfo record for an id, so later steps add fields to the same records. Logging must run
 * LogStart, then LogWrite or LogWriteLine, then LogEnd.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// This class is used for the Global purpose
/// For example, UnitDB
/// </summary>

public static partial class ClGlobal
{
    /// <summary>
    /// Stays false until Start has run once. No code here sets it back to false, so every later
    /// call to Start does nothing.
    /// </summary>
    public static bool initGameData = false;
    /// <summary>
    /// Records are added on demand by GetUnitInfo, not in bulk. Start swaps in a fresh dictionary,
    /// so any records created before Start are dropped.
    /// </summary>
    public static Dictionary<EUnitID, UnitInfo> unitDB = new Dictionary<EUnitID, UnitInfo>();

    // The require exp for each level in the table
    public static int[] levelEXPNeedTable = new int[15];
    // The accumulated exp for each level in the table
    public static int[] levelEXPAccumTable = new int[16];

    // Current loading level
    public static StageInfo currentStageInfo = null;

    // Log File
    public static bool logGoalInfo = false;
    /// <summary>
    /// Stays null until LogStart runs. LogEnd closes the writer but does not null the field, so a
    /// new LogStart is needed before writing again.
    /// </summary>
    public static TextWriter logTextWriter = null;
	
    /// <summary>
    /// This is the single entry point for filling the global tables. Call it before any code reads
    /// unitDB or the level tables, or those readers will see empty arrays and missing records.
    /// </summary>
    public static void Start()
    {
        // The guard makes repeated calls cheap no-ops. For example, Start can be called from more
        // than one scene's startup and the tables are built only once.
        if (initGameData == false) // avoid to initialize more than one time
        {
            // The flag is set before the setup calls run, so if any of them calls Start again,
            // that inner call returns at once instead of starting a second initialization.
            initGameData = true;

            // The arrays are rebuilt at the same sizes as their declarations, 15 and 16. If one
            // size changes, the declarations, these lines and the loop in InitGamePreference must
            // all change together.
            levelEXPNeedTable = new int[15];
            levelEXPAccumTable = new int[16];
            currentStageInfo = null;
            logGoalInfo = false;
            logTextWriter = null;

            // A fresh dictionary means every prefab and event assignment below starts from new
            // UnitInfo records.
            unitDB = new Dictionary<EUnitID, UnitInfo>();

            // The level tables come first; they do not depend on unitDB.
            InitGamePreference();
            // Prefab paths for characters are assigned before the animation-event and sound steps
            // add their data to the same UnitInfo records.
            InitPrefabName();
            InitPrefabStructureName();
            InitAnimEventBaseAttack();
            InitAnimEventAnimEnd();
            InitAnimEventSkill();
            InitAnimEventParticle();
            InitSoundEvent();
            
        }
    }

    /// <summary>
    /// This is a lookup-or-create method. If the id has no entry, TryGetValue leaves info null, so
    /// a new UnitInfo is built, stored under that id and returned. The caller gets the record held
    /// in the table, so setting a field on the result, as the setup methods do with prefabName,
    /// changes the stored entry. A later call for the same id returns that same instance.
    /// </summary>
    public static UnitInfo GetUnitInfo(EUnitID uid)
    {
        UnitInfo info;
        unitDB.TryGetValue(uid, out info);

        // This branch also runs the first time each id is seen during Start, which is how every
        // setup line creates its entry.
        if (info == null)
        {
            info = new UnitInfo();
            unitDB.Add(uid, info);
        }
        return info;
    }

    /// <summary>
    /// Find a Child recursively to obtain the specific part from the parent's object
    /// </summary>
    public static Transform FindChild(Transform parent, string name)
    {
        // The search is depth-first and checks the parent's own name never, only its descendants.
        // Each child is compared first, and then its whole subtree is searched before the next
        // sibling. For example, if the name matches both a grandchild under child 0 and child 1
        // itself, the grandchild is returned. The method returns null when parent has no children
        // or nothing matches.
        for (int i = 0; i < parent.GetChildCount(); ++i)
        {
            Transform child = parent.GetChild(i);
            if (child.name == name)
                return child;

            // The recursion depth equals the depth of the hierarchy. Only a non-null result stops
            // the loop; otherwise the search goes on to the next sibling.
            Transform result = FindChild(child, name);
            if (result != null)
                return result;
        }

        return null;
    }

    /// <summary>
    /// Start to log the detail
    /// </summary>
    public static void LogStart()
    {
        // The scene name becomes part of the file name, so each scene writes to its own log file.
        string sceneName = Application.loadedLevelName;

        // Application.dataPath is the project's Assets folder in the editor and the data folder in
        // a built player, so the log location differs between the two.
        string path = Application.dataPath;

        // For example, a scene named Arena gives dataPath + "/scene file/RawData/Arenadebug.txt".
        // There is no separator before "debug". FileMode.Append creates the file if it is missing
        // and places writes at its end, so earlier runs are kept. The RawData folder must already
        // exist, or the FileStream constructor throws.
        FileStream fileStream = new FileStream(path + "/scene file/RawData/" + sceneName + "debug.txt", FileMode.Append);
        // StreamWriter buffers its output, so text may not appear in the file until LogEnd closes
        // the writer. Calling LogStart again without LogEnd replaces the field and leaves the
        // earlier writer unclosed.
        logTextWriter = new StreamWriter(fileStream);
    }

    /// <summary>
    /// Write the log details
    /// </summary>
    public static void LogWriteLine(string str)
    {
        // LogStart must have run first, or logTextWriter is null and this throws
        // NullReferenceException. A line terminator is added after str.
        logTextWriter.WriteLine(str);
    }

    /// <summary>
    /// Write the log details
    /// </summary>
    public static void LogWrite(string str)
    {
        // No line terminator is added, so several LogWrite calls followed by LogWriteLine build up
        // one line of output.
        logTextWriter.Write(str);
    }

    /// <summary>
    /// End the log file section
    /// </summary>
    public static void LogEnd()
    {
        // Closing flushes any buffered text and releases the file. Like the write methods, this
        // needs LogStart to have run first.
        logTextWriter.Close();
    }

    
    /// <summary>
    /// This fills the per-level cost table and then derives the running-total table from it. Entry
    /// i of levelEXPNeedTable is the experience listed for level i + 1. Entry k of
    /// levelEXPAccumTable is the sum of the first k costs, which is the total experience held on
    /// reaching level k + 1.
    /// </summary>
    private static void InitGamePreference()
    {
        // Table for Level Upgrade
        levelEXPNeedTable[0] = 150;    // Lv 1
        levelEXPNeedTable[1] = 200;    // Lv 2
        levelEXPNeedTable[2] = 250;     // Lv 3
        levelEXPNeedTable[3] = 300;     // Lv 4
        levelEXPNeedTable[4] = 350;     // Lv 5
        levelEXPNeedTable[5] = 400;    // Lv 6
        levelEXPNeedTable[6] = 450;    // Lv 7
        levelEXPNeedTable[7] = 500;    // Lv 8
        levelEXPNeedTable[8] = 550;    // Lv 9
        levelEXPNeedTable[9] = 600;    // Lv 10
        levelEXPNeedTable[10] = 700;    // Lv 11
        levelEXPNeedTable[11] = 750;    // Lv 12
        levelEXPNeedTable[12] = 800;    // Lv 13
        levelEXPNeedTable[13] = 850;    // Lv 14
        levelEXPNeedTable[14] = 900;   // Lv 15

        // Table for accumulated exp
        int totalLevelEXP = 0;
        // Level 1 starts at zero total experience, so the running-total table has one more slot
        // than the cost table.
        levelEXPAccumTable[0] = 0; // Lv 1 (without any EXP)

        // For example, the first three passes give accum[1] = 150, accum[2] = 150 + 200 = 350 and
        // accum[3] = 350 + 250 = 600. After all 15 passes, accum[15] = 7750, the sum of every
        // cost. The fixed bound of 15 must match the length of levelEXPNeedTable, and i + 1
        // reaches 15, the last index of the 16-slot table.
        for (int i = 0; i < 15; i++)
        {
            totalLevelEXP += levelEXPNeedTable[i];
            levelEXPAccumTable[i + 1] = totalLevelEXP;
        }
    }

    /// <summary>
    /// This assigns the asset path of each character unit. Each line creates the id's record
    /// through GetUnitInfo and sets its prefabName. Hero ids, prefixed UIDC, point under
    /// "character/hero"; minion ids, prefixed UIDM, and most other UIDN ids point under
    /// "character/minion". These strings are stored as written, including spaces and mixed case.
    /// </summary>
    private static void InitPrefabName()
    {
        // The ids and the last path segments do not always share a name. For example, UIDC_Flora
        // maps to "soulpainter" and UIDC_Max maps to "slasher", so search by the path, not by the
        // id.
        GetUnitInfo(EUnitID.UIDC_Aeshma).prefabName = "character/hero/aeshma";
        GetUnitInfo(EUnitID.UIDC_Amur).prefabName = "character/hero/amur";
        GetUnitInfo(EUnitID.UIDC_Andi).prefabName = "character/hero/andi";
        GetUnitInfo(EUnitID.UIDC_BerserkKing).prefabName = "character/hero/berserker king";
        GetUnitInfo(EUnitID.UIDC_Corpus).prefabName = "character/hero/corpus";
        GetUnitInfo(EUnitID.UIDC_CountStein).prefabName = "character/hero/stein";
        GetUnitInfo(EUnitID.UIDC_Cyclone).prefabName = "character/hero/cyclone";
        GetUnitInfo(EUnitID.UIDC_Durante).prefabName = "character/hero/durante";
        GetUnitInfo(EUnitID.UIDC_Flora).prefabName = "character/hero/soulpainter";
        GetUnitInfo(EUnitID.UIDC_Kunlun).prefabName = "character/hero/kunlun";
        GetUnitInfo(EUnitID.UIDC_Lamia).prefabName = "character/hero/lamia";
        GetUnitInfo(EUnitID.UIDC_Max).prefabName = "character/hero/slasher";
        GetUnitInfo(EUnitID.UIDC_Nemesis).prefabName = "character/hero/nemesis";
        GetUnitInfo(EUnitID.UIDC_PrototypeEve).prefabName = "character/hero/eve";
        GetUnitInfo(EUnitID.UIDC_Taara).prefabName = "character/hero/taara";
        GetUnitInfo(EUnitID.UIDC_Vanara).prefabName = "character/hero/vanara";
        GetUnitInfo(EUnitID.UIDC_DragonKnight).prefabName = "character/hero/dragon knight";
        GetUnitInfo(EUnitID.UIDC_Vagabond).prefabName = "character/hero/vagabond";
        GetUnitInfo(EUnitID.UIDC_BovineCaptain).prefabName = "character/hero/bovine captain";
        GetUnitInfo(EUnitID.UIDC_ForestArcher).prefabName = "character/hero/forest archer";
        GetUnitInfo(EUnitID.UIDC_Atlas).prefabName = "character/hero/Atlas";
        GetUnitInfo(EUnitID.UIDC_Pele).prefabName = "character/hero/pele";
        GetUnitInfo(EUnitID.UIDC_DrTerror).prefabName = "character/hero/Dr terror";
        GetUnitInfo(EUnitID.UIDC_Dahlia).prefabName = "character/hero/dahlia";
        GetUnitInfo(EUnitID.UIDC_AncientDoll).prefabName = "character/hero/ancient doll";
        GetUnitInfo(EUnitID.UIDC_BrokenDoll).prefabName = "character/hero/broken doll";
        GetUnitInfo(EUnitID.UIDC_Griffin).prefabName = "character/hero/griffin";
        GetUnitInfo(EUnitID.UIDC_Elvira).prefabName = "character/hero/Elvira";
        GetUnitInfo(EUnitID.UIDC_Grim).prefabName = "character/hero/grim";
        GetUnitInfo(EUnitID.UIDC_DoomCaster).prefabName = "character/hero/doom caster";
        GetUnitInfo(EUnitID.UIDC_Sirena).prefabName = "character/hero/sirena";
        GetUnitInfo(EUnitID.UIDC_Astaroth).prefabName = "character/hero/astaroth";
        GetUnitInfo(EUnitID.UIDC_Frosty).prefabName = "character/hero/frosty";
        GetUnitInfo(EUnitID.UIDC_Harpooner).prefabName = "character/hero/harpooner";
        GetUnitInfo(EUnitID.UIDC_BambooWarrior).prefabName = "character/hero/bamboo warrior";
        GetUnitInfo(EUnitID.UIDC_Driller).prefabName = "character/hero/driller";

        // Minion ids are mostly paired per owner as _1 and _2. Some owners list only one, such as
        // UIDM_Julia_2, UIDM_Leo_1 and UIDM_Mahisha_2, and each id only gets a path if it appears
        // here.
        GetUnitInfo(EUnitID.UIDM_Aeshma_1).prefabName = "character/minion/pazuzu";
        GetUnitInfo(EUnitID.UIDM_StonePazuzu).prefabName = "character/minion/stone pazuzu";
        GetUnitInfo(EUnitID.UIDM_Amur_1).prefabName = "character/minion/panther assault";
        GetUnitInfo(EUnitID.UIDM_Amur_2).prefabName = "character/minion/bear hunter";
        GetUnitInfo(EUnitID.UIDM_Andi_1).prefabName = "character/minion/butcher";
        GetUnitInfo(EUnitID.UIDM_Andi_2).prefabName = "character/minion/hitman";
        GetUnitInfo(EUnitID.UIDM_Burlock_1).prefabName = "character/minion/spartan vanguard";
        GetUnitInfo(EUnitID.UIDM_Burlock_2).prefabName = "character/minion/spartan marks";
        GetUnitInfo(EUnitID.UIDM_CaptainRafael_1).prefabName = "character/minion/marine assault";
        GetUnitInfo(EUnitID.UIDM_CaptainRafael_2).prefabName = "character/minion/grenade launcher";
        GetUnitInfo(EUnitID.UIDM_Corpus_1).prefabName = "character/minion/black knight";
        GetUnitInfo(EUnitID.UIDM_Corpus_2).prefabName = "character/minion/black archer";
        GetUnitInfo(EUnitID.UIDM_Cyclone_1).prefabName = "character/minion/sentry guard";
        GetUnitInfo(EUnitID.UIDM_Cyclone_2).prefabName = "character/minion/sentinel";
        GetUnitInfo(EUnitID.UIDM_Dora_1).prefabName = "character/minion/crusher";
        GetUnitInfo(EUnitID.UIDM_Dora_2).prefabName = "character/minion/spider";
        GetUnitInfo(EUnitID.UIDM_DrAtrahasis_1).prefabName = "character/minion/neoprototype_iron";
        GetUnitInfo(EUnitID.UIDM_DrAtrahasis_2).prefabName = "character/minion/neoprototype_cannon";
        GetUnitInfo(EUnitID.UIDM_Durante_1).prefabName = "character/minion/skeleton knight";
        GetUnitInfo(EUnitID.UIDM_Durante_2).prefabName = "character/minion/ghoul";
        GetUnitInfo(EUnitID.UIDM_Esmeralda_1).prefabName = "character/minion/pelican";
        GetUnitInfo(EUnitID.UIDM_Esmeralda_2).prefabName = "character/minion/condor";
        GetUnitInfo(EUnitID.UIDM_Faustus_1).prefabName = "character/minion/azrael";
        GetUnitInfo(EUnitID.UIDM_StoneAzrael).prefabName = "character/minion/stone azrael";
        GetUnitInfo(EUnitID.UIDM_Flora_1).prefabName = "character/minion/soul painter";
        GetUnitInfo(EUnitID.UIDM_Flora_2).prefabName = "character/minion/soul musician";
        GetUnitInfo(EUnitID.UIDM_Julia_2).prefabName = "character/minion/GOV agent";
        GetUnitInfo(EUnitID.UIDM_Kael_1).prefabName = "character/minion/devourer";
        GetUnitInfo(EUnitID.UIDM_Kael_2).prefabName = "character/minion/escort";
        GetUnitInfo(EUnitID.UIDM_Kunlun_1).prefabName = "character/minion/iron fist";
        GetUnitInfo(EUnitID.UIDM_Kunlun_2).prefabName = "character/minion/fan dancer";
        GetUnitInfo(EUnitID.UIDM_Leo_1).prefabName = "character/minion/beast army";
        GetUnitInfo(EUnitID.UIDM_Mahisha_2).prefabName = "character/minion/cowkingcrowd";
        GetUnitInfo(EUnitID.UIDM_Max_1).prefabName = "character/minion/ronin";
        GetUnitInfo(EUnitID.UIDM_Max_2).prefabName = "character/minion/ronin flame";
        GetUnitInfo(EUnitID.UIDM_Nemesis_1).prefabName = "character/minion/berserker";
        GetUnitInfo(EUnitID.UIDM_Nemesis_2).prefabName = "character/minion/aura enchanter";
        GetUnitInfo(EUnitID.UIDM_PrototypeEve_1).prefabName = "character/minion/shinobi";
        GetUnitInfo(EUnitID.UIDM_PrototypeEve_2).prefabName = "character/minion/kunoich";
        GetUnitInfo(EUnitID.UIDM_Taara_1).prefabName = "character/minion/paladin";
        GetUnitInfo(EUnitID.UIDM_Taara_2).prefabName = "character/minion/cleric";
        // UIDM_Tangra_1 uses "character/minion/dragon knight", a different path from
        // UIDC_DragonKnight's "character/hero/dragon knight", so the two ids point to separate
        // assets.
        GetUnitInfo(EUnitID.UIDM_Tangra_1).prefabName = "character/minion/dragon knight";
        GetUnitInfo(EUnitID.UIDM_Vanara_1).prefabName = "character/minion/gladiator";
        GetUnitInfo(EUnitID.UIDM_Vanara_2).prefabName = "character/minion/shocker";
        GetUnitInfo(EUnitID.UIDM_PlayerUnit_1).prefabName = "character/minion/steel knight";
        GetUnitInfo(EUnitID.UIDM_PlayerUnit_2).prefabName = "character/minion/archer";
        GetUnitInfo(EUnitID.UIDM_ElviraClone).prefabName = "character/minion/elvira clone";

        // NPC character and mission-related minions
        GetUnitInfo(EUnitID.UIDC_DuranteDemon).prefabName = "character/hero/demon";

        // The golems and the other UIDN ids from here on use the minion folder.
        GetUnitInfo(EUnitID.UIDN_CrystalGolem).prefabName = "character/minion/crystalgolem";
        GetUnitInfo(EUnitID.UIDN_StoneGolem).prefabName = "character/minion/stonegolem";
        GetUnitInfo(EUnitID.UIDN_IronGolem).prefabName = "character/minion/irongolem";

        // The ogre champion and ogre guard use UIDC ids and the hero folder, while the plain ogre
        // and ogre mage use UIDM ids and the minion folder.
        GetUnitInfo(EUnitID.UIDC_OgreChamp).prefabName = "character/hero/ogre champ";
        GetUnitInfo(EUnitID.UIDC_OgreGuard).prefabName = "character/hero/ogre guard";
        GetUnitInfo(EUnitID.UIDM_Ogre).prefabName = "character/minion/ogre";
        GetUnitInfo(EUnitID.UIDM_OgreMage).prefabName = "character/minion/ogre mage";

        GetUnitInfo(EUnitID.UIDN_DesertDragon).prefabName = "character/minion/desert dragon";
        GetUnitInfo(EUnitID.UIDN_DesertDragonBlue).prefabName = "character/minion/desert dragon blue";
        GetUnitInfo(EUnitID.UIDN_DesertDragonRed).prefabName = "character/minion/desert dragon red";

        GetUnitInfo(EUnitID.UIDM_BerserkerShaman).prefabName = "character/minion/berserker shaman";
        GetUnitInfo(EUnitID.UIDM_BerserkerWarrior).prefabName = "character/minion/berserker warrior";

        GetUnitInfo(EUnitID.UIDM_EliteSkeleton).prefabName = "character/minion/elite skeleton";
        GetUnitInfo(EUnitID.UIDM_EliteGhoul).prefabName = "character/minion/elite ghoul";

        GetUnitInfo(EUnitID.UIDN_GhostKnight).prefabName = "character/minion/ghost knight";
        GetUnitInfo(EUnitID.UIDN_GhostArcher).prefabName = "character/minion/ghost archer";

        GetUnitInfo(EUnitID.UIDN_FireElemental).prefabName = "character/minion/fire elemental";
        GetUnitInfo(EUnitID.UIDN_WaterElemental).prefabName = "character/minion/water elemental";
        GetUnitInfo(EUnitID.UIDN_WindElemental).prefabName = "character/minion/wind elemental";
        GetUnitInfo(EUnitID.UIDN_PoisonElemental).prefabName = "character/minion/poison elemental";

        GetUnitInfo(EUnitID.UIDN_HellCrowd).prefabName = "character/minion/hell crowd";

        GetUnitInfo(EUnitID.UIDM_MetalJaw).prefabName = "character/minion/guard dog";

        GetUnitInfo(EUnitID.UIDM_Patrol).prefabName = "character/minion/patrol";
        GetUnitInfo(EUnitID.UIDN_TempleGuardian).prefabName = "character/minion/guardian";

        GetUnitInfo(EUnitID.UIDN_Fluffy).prefabName = "character/minion/fluffy";
        GetUnitInfo(EUnitID.UIDN_Wulf).prefabName = "character/minion/werewolf";
        GetUnitInfo(EUnitID.UIDN_Stinger).prefabName = "character/minion/blow cheek";
        GetUnitInfo(EUnitID.UIDN_ForestGuard).prefabName = "character/minion/forest guard";
        GetUnitInfo(EUnitID.UIDN_SwampGuard).prefabName = "character/minion/swamp guard";
        GetUnitInfo(EUnitID.UIDN_ForestKing).prefabName = "character/minion/forest king";
        GetUnitInfo(EUnitID.UIDN_SwampQueen).prefabName = "character/minion/swamp queen";
        GetUnitInfo(EUnitID.UIDN_CorruptedTree).prefabName = "character/minion/corrupted tree";
    }

    /// <summary>
    /// Structures, prefixed UIDS, and turrets, prefixed UIDT, are stored in the same unitDB as
    /// characters, so one GetUnitInfo lookup serves units and buildings alike. Buildings point
    /// under "environment/building", split into "enemy build" and "hero build" folders.
    /// </summary>
    private static void InitPrefabStructureName()
    {
        GetUnitInfo(EUnitID.UIDS_NorthernFortress).prefabName = "environment/building/enemy build/NorthernFortress";
        GetUnitInfo(EUnitID.UIDS_WitchTower).prefabName = "environment/building/enemy build/Witch Tower";
        GetUnitInfo(EUnitID.UIDS_OgreCamp).prefabName = "environment/building/enemy build/ogre camp";
        GetUnitInfo(EUnitID.UIDS_DoraLab).prefabName = "environment/building/hero build/dora lab";
        GetUnitInfo(EUnitID.UIDS_SentryGuardBarrack).prefabName = "environment/building/hero build/Sentry Guard";
        GetUnitInfo(EUnitID.UIDS_TaoSchool).prefabName = "environment/building/hero build/Tao_Dojof";
        GetUnitInfo(EUnitID.UIDS_AzraelTemple).prefabName = "environment/building/enemy build/AzraelTemple";
        GetUnitInfo(EUnitID.UIDS_DarkNexus).prefabName = "environment/building/enemy build/DarkNexus";
        GetUnitInfo(EUnitID.UIDS_CowKingTower).prefabName = "environment/building/enemy build/CowkingTower";
        GetUnitInfo(EUnitID.UIDS_Tenshu).prefabName = "environment/building/enemy build/Tenshu";
        GetUnitInfo(EUnitID.UIDS_NeoMachineCity).prefabName = "environment/building/enemy build/Neo machine City";
        GetUnitInfo(EUnitID.UIDS_WitchTower).prefabName = "environment/building/enemy build/Witch Tower";
        GetUnitInfo(EUnitID.UIDS_Ganesh).prefabName = "environment/building/hero build/ganesh";
        GetUnitInfo(EUnitID.UIDS_MonkeyComplex).prefabName = "environment/building/hero build/MonkeyComplex";
        GetUnitInfo(EUnitID.UIDS_EternianCastle).prefabName = "environment/building/hero build/EternianCastle";
        GetUnitInfo(EUnitID.UIDS_EternianBarrack).prefabName = "environment/building/hero build/EternianBarrack";
        GetUnitInfo(EUnitID.UIDS_Museum).prefabName = "environment/building/hero build/FloraMuseum";
        GetUnitInfo(EUnitID.UIDS_RoninInn).prefabName = "environment/building/hero build/RoninInn";
        GetUnitInfo(EUnitID.UIDS_Monastery).prefabName = "environment/building/hero build/Monastery";
        GetUnitInfo(EUnitID.UIDS_AuraTemple).prefabName = "environment/building/hero build/AuraTemple";
        GetUnitInfo(EUnitID.UIDS_OutwardNexus).prefabName = "environment/building/hero build/OutwardNexus";
        GetUnitInfo(EUnitID.UIDS_MachineCity).prefabName = "environment/building/hero build/MachineCity";
        GetUnitInfo(EUnitID.UIDS_SpartanCamp).prefabName = "environment/building/hero build/SpartanCamp";
        GetUnitInfo(EUnitID.UIDS_Schooner).prefabName = "environment/building/hero build/schooner";
        GetUnitInfo(EUnitID.UIDS_MotherTree).prefabName = "environment/building/hero build/MotherTree";
        GetUnitInfo(EUnitID.UIDS_Graveyard).prefabName = "environment/building/hero build/Graveyard";
        GetUnitInfo(EUnitID.UIDS_Union).prefabName = "environment/building/hero build/union";
        // The dungeon spawn entry points to the "spawn point" folder, not to either building
        // group.
        GetUnitInfo(EUnitID.UIDS_DungeonSpawn).prefabName = "environment/building/spawn point/Dungeon_Spawn_Temp";

        // Turrets point under "environment/object/turret", with camel-case file names, unlike the
        // building paths above.
        GetUnitInfo(EUnitID.UIDT_StandardTurret).prefabName = "environment/object/turret/standardTurret";
        GetUnitInfo(EUnitID.UIDT_PoisonTurret).prefabName = "environment/object/turret/poisonTurret";
        GetUnitInfo(EUnitID.UIDT_EnergyTurret).prefabName = "environment/object/turret/energyTurret";
        GetUnitInfo(EUnitID.UIDT_SplashTurret).prefabName = "environment/object/turret/splashTurret";
        GetUnitInfo(EUnitID.UIDT_JingleTurret).prefabName = "environment/object/turret/jingleTurret";
    }
}
