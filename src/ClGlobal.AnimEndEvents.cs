/*
 * Registers, for each of a fixed list of unit IDs, a set of entries by fetching that unit's info
 * through GetUnitInfo and calling AnimEndEvt on the result with a name string, a float and an int.
 * Everything runs in the single method InitAnimEventAnimEnd, which takes no input, returns nothing
 * and has its whole effect through those calls. Every statement repeats the GetUnitInfo lookup for
 * its unit instead of keeping the returned object. The int follows one scheme throughout: 0 for
 * the "attack" entry and mostly rising multiples of 100 for each further entry of a unit.
 */
using UnityEngine;

#region Scripts\Assembly-CSharp\Global\ClGlobal.cs
public static partial class ClGlobal
{
    /// <summary>
    /// The method body is straight-line code of literal arguments with no branches, loops or reads
    /// of other state. The outcome depends only on what GetUnitInfo returns for each ID and on what
    /// AnimEndEvt does with its three arguments. Calling it a second time repeats every call with
    /// the same values. To add or change an entry, add or edit one line for that unit; each line
    /// names its own ID, so edits stay local to that unit.
    /// </summary>
    private static void InitAnimEventAnimEnd()
    {
        // AncientDoll here and BrokenDoll below pass identical name, float and int triples, five
        // each, with the ints 0, 100, 200, 300, 400 in that order. Since each line names its own
        // ID, changing one doll's values leaves the other as it is.
        GetUnitInfo(EUnitID.UIDC_AncientDoll).AnimEndEvt("attack", 1f, 0);
        GetUnitInfo(EUnitID.UIDC_AncientDoll).AnimEndEvt("fire finger", 0.8f, 100);
        GetUnitInfo(EUnitID.UIDC_AncientDoll).AnimEndEvt("frost laser", 1.4f, 200);
        GetUnitInfo(EUnitID.UIDC_AncientDoll).AnimEndEvt("rocket punch", 1.13f, 300);
        GetUnitInfo(EUnitID.UIDC_AncientDoll).AnimEndEvt("homing laser", 1.06f, 400);
        GetUnitInfo(EUnitID.UIDC_BrokenDoll).AnimEndEvt("attack", 1f, 0);
        GetUnitInfo(EUnitID.UIDC_BrokenDoll).AnimEndEvt("fire finger", 0.8f, 100);
        GetUnitInfo(EUnitID.UIDC_BrokenDoll).AnimEndEvt("frost laser", 1.4f, 200);
        GetUnitInfo(EUnitID.UIDC_BrokenDoll).AnimEndEvt("rocket punch", 1.13f, 300);
        GetUnitInfo(EUnitID.UIDC_BrokenDoll).AnimEndEvt("homing laser", 1.06f, 400);
        // Aeshma has seven entries, the most any unit here gets along with Max and CountStein. Its
        // ints run 0 to 600 in steps of 100, and its "attack" float of 1.7 is higher than any of
        // its six named entries, which range from 0.33 to 1.
        GetUnitInfo(EUnitID.UIDC_Aeshma).AnimEndEvt("attack", 1.7f, 0);
        GetUnitInfo(EUnitID.UIDC_Aeshma).AnimEndEvt("dark pentagram", 0.5f, 100);
        GetUnitInfo(EUnitID.UIDC_Aeshma).AnimEndEvt("spear of fury", 0.7f, 200);
        GetUnitInfo(EUnitID.UIDC_Aeshma).AnimEndEvt("lord over", 0.83f, 300);
        GetUnitInfo(EUnitID.UIDC_Aeshma).AnimEndEvt("gaze of torment", 0.33f, 400);
        GetUnitInfo(EUnitID.UIDC_Aeshma).AnimEndEvt("chain of fury", 0.63f, 500);
        GetUnitInfo(EUnitID.UIDC_Aeshma).AnimEndEvt("command of pit lord", 1f, 600);
        // Astaroth registers only three entries, with ints 0, 100 and 200. Both named entries
        // carry floats above its "attack" value of 1.73.
        GetUnitInfo(EUnitID.UIDC_Astaroth).AnimEndEvt("attack", 1.73f, 0);
        GetUnitInfo(EUnitID.UIDC_Astaroth).AnimEndEvt("fire breath", 2.33f, 100);
        GetUnitInfo(EUnitID.UIDC_Astaroth).AnimEndEvt("fire ball", 1.93f, 200);
        GetUnitInfo(EUnitID.UIDC_BerserkKing).AnimEndEvt("attack", 0.93f, 0);
        GetUnitInfo(EUnitID.UIDC_BerserkKing).AnimEndEvt("attack2", 0.9f, 0);
        // Griffin's five entries use ints 0 to 400. "pledge" gets 2, the largest float for this
        // unit, and "holy lance" gets 0.6, the smallest.
        GetUnitInfo(EUnitID.UIDC_Griffin).AnimEndEvt("attack", 1f, 0);
        GetUnitInfo(EUnitID.UIDC_Griffin).AnimEndEvt("holy lance", 0.6f, 100);
        GetUnitInfo(EUnitID.UIDC_Griffin).AnimEndEvt("lightning dash", 1.16f, 200);
        GetUnitInfo(EUnitID.UIDC_Griffin).AnimEndEvt("pledge", 2f, 300);
        GetUnitInfo(EUnitID.UIDC_Griffin).AnimEndEvt("aerial suppression", 0.83f, 400);
        // Pele's ints run 0 to 400 without gaps. Only "fire blow" shares the 1-range of the
        // "attack" entry; the other three named entries sit between 0.5 and 0.63.
        GetUnitInfo(EUnitID.UIDC_Pele).AnimEndEvt("attack", 1.06f, 0);
        GetUnitInfo(EUnitID.UIDC_Pele).AnimEndEvt("fire blow", 1f, 100);
        GetUnitInfo(EUnitID.UIDC_Pele).AnimEndEvt("fire elemental", 0.5f, 200);
        GetUnitInfo(EUnitID.UIDC_Pele).AnimEndEvt("fire trap", 0.63f, 300);
        GetUnitInfo(EUnitID.UIDC_Pele).AnimEndEvt("volcano", 0.56f, 400);
        // DoomCaster's ints jump from 100 to 300, so none of its four calls carries 200; the
        // values passed are 0, 100, 300 and 400.
        GetUnitInfo(EUnitID.UIDC_DoomCaster).AnimEndEvt("attack", 1.2f, 0);
        GetUnitInfo(EUnitID.UIDC_DoomCaster).AnimEndEvt("necrosis", 0.53f, 100);
        // The apostrophe in this name is an ordinary character inside a C# string literal and
        // needs no escape, so the string reaches AnimEndEvt exactly as written.
        GetUnitInfo(EUnitID.UIDC_DoomCaster).AnimEndEvt("tangra's promise", 0.66f, 300);
        GetUnitInfo(EUnitID.UIDC_DoomCaster).AnimEndEvt("outer space", 0.53f, 400);
        GetUnitInfo(EUnitID.UIDC_Grim).AnimEndEvt("attack", 1.2f, 0);
        GetUnitInfo(EUnitID.UIDC_Grim).AnimEndEvt("harvest", 0.8f, 100);
        GetUnitInfo(EUnitID.UIDC_Grim).AnimEndEvt("death skull", 0.46f, 200);
        // The int passed here is 301, the only value in this method that is not a multiple of 100.
        // Grim's other entries use 0, 100, 200 and 400.
        GetUnitInfo(EUnitID.UIDC_Grim).AnimEndEvt("under ground journey out", 0.26f, 301);
        GetUnitInfo(EUnitID.UIDC_Grim).AnimEndEvt("reserved death", 0.6f, 400);
        // Max passes 1.85 for "attack" and for each of the four blade entries, 1.66 for "sword
        // prison" and 2.9 for "ulti". Its ints run 0 to 600, seven entries in all.
        GetUnitInfo(EUnitID.UIDC_Max).AnimEndEvt("attack", 1.85f, 0);
        GetUnitInfo(EUnitID.UIDC_Max).AnimEndEvt("fire blade", 1.85f, 100);
        GetUnitInfo(EUnitID.UIDC_Max).AnimEndEvt("poison blade", 1.85f, 200);
        GetUnitInfo(EUnitID.UIDC_Max).AnimEndEvt("radiant blade", 1.85f, 300);
        GetUnitInfo(EUnitID.UIDC_Max).AnimEndEvt("ice blade", 1.85f, 400);
        GetUnitInfo(EUnitID.UIDC_Max).AnimEndEvt("sword prison", 1.66f, 500);
        GetUnitInfo(EUnitID.UIDC_Max).AnimEndEvt("ulti", 2.9f, 600);
        // CountStein has seven entries with ints 0 to 600. "jump" gets 3.13, the largest float
        // among all entries whose name is not "attack" or "attack2".
        GetUnitInfo(EUnitID.UIDC_CountStein).AnimEndEvt("attack", 1.06f, 0);
        GetUnitInfo(EUnitID.UIDC_CountStein).AnimEndEvt("drill rocket", 1.99f, 100);
        GetUnitInfo(EUnitID.UIDC_CountStein).AnimEndEvt("charged punch", 1.93f, 200);
        GetUnitInfo(EUnitID.UIDC_CountStein).AnimEndEvt("adamant", 2.1f, 300);
        GetUnitInfo(EUnitID.UIDC_CountStein).AnimEndEvt("war cry", 1.6f, 400);
        GetUnitInfo(EUnitID.UIDC_CountStein).AnimEndEvt("jump", 3.13f, 500);
        GetUnitInfo(EUnitID.UIDC_CountStein).AnimEndEvt("reign of terror", 1.6f, 600);
        // Dahlia's ints run 0 to 400 without gaps. "head shot" at 1.5 is the only entry of this
        // unit above the 1 passed for "attack".
        GetUnitInfo(EUnitID.UIDC_Dahlia).AnimEndEvt("attack", 1f, 0);
        GetUnitInfo(EUnitID.UIDC_Dahlia).AnimEndEvt("exploding shot", 0.66f, 100);
        GetUnitInfo(EUnitID.UIDC_Dahlia).AnimEndEvt("4way shot", 0.63f, 200);
        GetUnitInfo(EUnitID.UIDC_Dahlia).AnimEndEvt("tumble shot", 0.6f, 300);
        GetUnitInfo(EUnitID.UIDC_Dahlia).AnimEndEvt("head shot", 1.5f, 400);
        // Sirena skips 200: its ints are 0, 100, 300 and 400. "hypnotic music" gets 3, one of
        // three calls in this method that pass exactly 3.
        GetUnitInfo(EUnitID.UIDC_Sirena).AnimEndEvt("attack", 1.06f, 0);
        GetUnitInfo(EUnitID.UIDC_Sirena).AnimEndEvt("jam session", 0.86f, 100);
        GetUnitInfo(EUnitID.UIDC_Sirena).AnimEndEvt("discordance", 0.66f, 300);
        GetUnitInfo(EUnitID.UIDC_Sirena).AnimEndEvt("hypnotic music", 3f, 400);
        // DragonKnight passes 0.33 for both "counter attack" and "shield mastery". Every float for
        // this unit is below 1, including the 0.86 for "attack".
        GetUnitInfo(EUnitID.UIDC_DragonKnight).AnimEndEvt("attack", 0.86f, 0);
        GetUnitInfo(EUnitID.UIDC_DragonKnight).AnimEndEvt("counter attack", 0.33f, 100);
        GetUnitInfo(EUnitID.UIDC_DragonKnight).AnimEndEvt("jump attack", 0.66f, 200);
        GetUnitInfo(EUnitID.UIDC_DragonKnight).AnimEndEvt("shield mastery", 0.33f, 300);
        GetUnitInfo(EUnitID.UIDC_DragonKnight).AnimEndEvt("dragon slash", 0.56f, 400);
        // BovineCaptain's ints run 0 to 400 without gaps. "screw pound" at 1.23 is its only entry
        // above the 1 passed for "attack".
        GetUnitInfo(EUnitID.UIDC_BovineCaptain).AnimEndEvt("attack", 1f, 0);
        GetUnitInfo(EUnitID.UIDC_BovineCaptain).AnimEndEvt("pound", 0.66f, 100);
        GetUnitInfo(EUnitID.UIDC_BovineCaptain).AnimEndEvt("endurance", 0.43f, 200);
        GetUnitInfo(EUnitID.UIDC_BovineCaptain).AnimEndEvt("bull rush", 0.8f, 300);
        GetUnitInfo(EUnitID.UIDC_BovineCaptain).AnimEndEvt("screw pound", 1.23f, 400);
        // Elvira has four entries with ints 0, 100, 300 and 400, so 200 is not used for this unit.
        // The clone registered near the end under UIDM_ElviraClone has its own calls and does not
        // share these.
        GetUnitInfo(EUnitID.UIDC_Elvira).AnimEndEvt("attack", 1.33f, 0);
        GetUnitInfo(EUnitID.UIDC_Elvira).AnimEndEvt("weakness", 0.53f, 100);
        GetUnitInfo(EUnitID.UIDC_Elvira).AnimEndEvt("crimson pillar", 0.66f, 300);
        GetUnitInfo(EUnitID.UIDC_Elvira).AnimEndEvt("illusion space", 0.6f, 400);
        // Vagabond also leaves out 200, passing 0, 100, 300 and 400. "danger zone" gets 2, above
        // the 0.93 passed for "attack".
        GetUnitInfo(EUnitID.UIDC_Vagabond).AnimEndEvt("attack", 0.93f, 0);
        GetUnitInfo(EUnitID.UIDC_Vagabond).AnimEndEvt("throwing knife", 0.33f, 100);
        GetUnitInfo(EUnitID.UIDC_Vagabond).AnimEndEvt("moon throw", 0.53f, 300);
        GetUnitInfo(EUnitID.UIDC_Vagabond).AnimEndEvt("danger zone", 2f, 400);
        // ForestArcher has only three entries, with ints 0, 100 and 400. Nothing for this unit
        // passes 200 or 300.
        GetUnitInfo(EUnitID.UIDC_ForestArcher).AnimEndEvt("attack", 1f, 0);
        GetUnitInfo(EUnitID.UIDC_ForestArcher).AnimEndEvt("triple arrow", 0.83f, 100);
        GetUnitInfo(EUnitID.UIDC_ForestArcher).AnimEndEvt("arrow shower", 0.53f, 400);
        // Atlas uses ints 0, 100, 300 and 400, again without 200. "rock smash" and "knockoff" both
        // pass 0.6.
        GetUnitInfo(EUnitID.UIDC_Atlas).AnimEndEvt("attack", 1.33f, 0);
        GetUnitInfo(EUnitID.UIDC_Atlas).AnimEndEvt("rock smash", 0.6f, 100);
        GetUnitInfo(EUnitID.UIDC_Atlas).AnimEndEvt("knockoff", 0.6f, 300);
        GetUnitInfo(EUnitID.UIDC_Atlas).AnimEndEvt("spinning shards", 0.5f, 400);
        // DrTerror's ints run 0 to 400 without gaps. "smoke grenade" and "land mine" both pass
        // 0.46, and "death cone" passes 3.
        GetUnitInfo(EUnitID.UIDC_DrTerror).AnimEndEvt("attack", 1.27f, 0);
        // "EMP grenade" is the only name in this method with capital letters; the string is passed
        // with its case exactly as written.
        GetUnitInfo(EUnitID.UIDC_DrTerror).AnimEndEvt("EMP grenade", 0.86f, 100);
        GetUnitInfo(EUnitID.UIDC_DrTerror).AnimEndEvt("smoke grenade", 0.46f, 200);
        GetUnitInfo(EUnitID.UIDC_DrTerror).AnimEndEvt("land mine", 0.46f, 300);
        GetUnitInfo(EUnitID.UIDC_DrTerror).AnimEndEvt("death cone", 3f, 400);
        // DuranteDemon registers only three entries with ints 0, 100 and 200. Its "attack" float
        // of 1.83 is larger than both named entries.
        GetUnitInfo(EUnitID.UIDC_DuranteDemon).AnimEndEvt("attack", 1.83f, 0);
        GetUnitInfo(EUnitID.UIDC_DuranteDemon).AnimEndEvt("gravity sphere", 0.66f, 100);
        GetUnitInfo(EUnitID.UIDC_DuranteDemon).AnimEndEvt("tongue bite", 0.96f, 200);
        // Frosty's named entries pass small floats from 0.3 to 0.46, except "hibernation" at 2.
        // Ints run 0 to 400.
        GetUnitInfo(EUnitID.UIDC_Frosty).AnimEndEvt("attack", 0.8f, 0);
        GetUnitInfo(EUnitID.UIDC_Frosty).AnimEndEvt("ice blossom", 0.46f, 100);
        GetUnitInfo(EUnitID.UIDC_Frosty).AnimEndEvt("ice field", 0.3f, 200);
        GetUnitInfo(EUnitID.UIDC_Frosty).AnimEndEvt("ice age", 0.4f, 300);
        GetUnitInfo(EUnitID.UIDC_Frosty).AnimEndEvt("hibernation", 2f, 400);
        // Harpooner's "far throw" passes 0.2, the smallest float in this method. "fishing net" and
        // "giant harpoon" both pass 0.3.
        GetUnitInfo(EUnitID.UIDC_Harpooner).AnimEndEvt("attack", 0.8f, 0);
        GetUnitInfo(EUnitID.UIDC_Harpooner).AnimEndEvt("far throw", 0.2f, 100);
        GetUnitInfo(EUnitID.UIDC_Harpooner).AnimEndEvt("fishing net", 0.3f, 200);
        GetUnitInfo(EUnitID.UIDC_Harpooner).AnimEndEvt("boat jump", 0.66f, 300);
        GetUnitInfo(EUnitID.UIDC_Harpooner).AnimEndEvt("giant harpoon", 0.3f, 400);
        // BambooWarrior's ints run 0 to 400 without gaps; "stirring" passes 1, the highest of its
        // named entries.
        GetUnitInfo(EUnitID.UIDC_BambooWarrior).AnimEndEvt("attack", 0.96f, 0);
        GetUnitInfo(EUnitID.UIDC_BambooWarrior).AnimEndEvt("discipline", 0.83f, 100);
        GetUnitInfo(EUnitID.UIDC_BambooWarrior).AnimEndEvt("turnaround shot", 0.4f, 200);
        GetUnitInfo(EUnitID.UIDC_BambooWarrior).AnimEndEvt("stirring", 1f, 300);
        GetUnitInfo(EUnitID.UIDC_BambooWarrior).AnimEndEvt("ground swing", 0.8f, 400);
        // Driller passes ints 0, 100, 200 and 400, so 300 is the value left out for this unit.
        GetUnitInfo(EUnitID.UIDC_Driller).AnimEndEvt("attack", 1f, 0);
        GetUnitInfo(EUnitID.UIDC_Driller).AnimEndEvt("precise drilling", 0.73f, 100);
        GetUnitInfo(EUnitID.UIDC_Driller).AnimEndEvt("mega drill", 0.7f, 200);
        GetUnitInfo(EUnitID.UIDC_Driller).AnimEndEvt("tunneling in", 0.33f, 400);
        // From this point most IDs carry the UIDM or UIDN prefix instead of UIDC and register only
        // "attack" and "attack2" with ints 0 and 100. The two CountStein variants here are
        // exceptions: each registers "attack" alone. Their floats are written with seven decimal
        // digits, while most others have two or three.
        GetUnitInfo(EUnitID.UIDM_CountStein_1).AnimEndEvt("attack", 1.6333333f, 0);
        GetUnitInfo(EUnitID.UIDM_CountStein_2).AnimEndEvt("attack", 2.3666666f, 0);
        // Amur_1 passes 1.366 for both its entries, one of the few floats written with three
        // decimals; Esmeralda_2 below uses 0.966 the same way. Amur_2 passes 1 for both.
        GetUnitInfo(EUnitID.UIDM_Amur_1).AnimEndEvt("attack", 1.366f, 0);
        GetUnitInfo(EUnitID.UIDM_Amur_1).AnimEndEvt("attack2", 1.366f, 100);
        GetUnitInfo(EUnitID.UIDM_Amur_2).AnimEndEvt("attack", 1f, 0);
        GetUnitInfo(EUnitID.UIDM_Amur_2).AnimEndEvt("attack2", 1f, 100);
        // StonePazuzu and Aeshma_1 below pass the same pair of floats, 1.33 and 1.76, with the
        // same ints.
        GetUnitInfo(EUnitID.UIDM_StonePazuzu).AnimEndEvt("attack", 1.33f, 0);
        GetUnitInfo(EUnitID.UIDM_StonePazuzu).AnimEndEvt("attack2", 1.76f, 100);
        GetUnitInfo(EUnitID.UIDM_Aeshma_1).AnimEndEvt("attack", 1.33f, 0);
        GetUnitInfo(EUnitID.UIDM_Aeshma_1).AnimEndEvt("attack2", 1.76f, 100);
        GetUnitInfo(EUnitID.UIDM_Andi_1).AnimEndEvt("attack", 1.06f, 0);
        GetUnitInfo(EUnitID.UIDM_Andi_1).AnimEndEvt("attack2", 0.9f, 100);
        GetUnitInfo(EUnitID.UIDM_Andi_2).AnimEndEvt("attack", 0.96f, 0);
        GetUnitInfo(EUnitID.UIDM_Andi_2).AnimEndEvt("attack2", 1.36f, 100);
        GetUnitInfo(EUnitID.UIDM_CaptainRafael_1).AnimEndEvt("attack", 1.33f, 0);
        GetUnitInfo(EUnitID.UIDM_CaptainRafael_1).AnimEndEvt("attack2", 1.33f, 100);
        GetUnitInfo(EUnitID.UIDM_CaptainRafael_2).AnimEndEvt("attack", 1.33f, 0);
        GetUnitInfo(EUnitID.UIDM_CaptainRafael_2).AnimEndEvt("attack2", 1.33f, 100);
        GetUnitInfo(EUnitID.UIDM_Burlock_1).AnimEndEvt("attack", 1f, 0);
        GetUnitInfo(EUnitID.UIDM_Burlock_1).AnimEndEvt("attack2", 0.83f, 100);
        GetUnitInfo(EUnitID.UIDM_Burlock_2).AnimEndEvt("attack", 1f, 0);
        GetUnitInfo(EUnitID.UIDM_Burlock_2).AnimEndEvt("attack2", 1f, 100);
        GetUnitInfo(EUnitID.UIDM_Corpus_1).AnimEndEvt("attack", 0.96f, 0);
        GetUnitInfo(EUnitID.UIDM_Corpus_1).AnimEndEvt("attack2", 0.96f, 100);
        // UIDN_GhostKnight sits between UIDM entries; the units in this method are not grouped by
        // prefix, so a unit's lines are found by searching for its ID.
        GetUnitInfo(EUnitID.UIDN_GhostKnight).AnimEndEvt("attack", 1.2f, 0);
        GetUnitInfo(EUnitID.UIDN_GhostKnight).AnimEndEvt("attack2", 0.96f, 100);
        GetUnitInfo(EUnitID.UIDM_Cyclone_1).AnimEndEvt("attack", 1.06f, 0);
        GetUnitInfo(EUnitID.UIDM_Cyclone_1).AnimEndEvt("attack2", 1.06f, 100);
        GetUnitInfo(EUnitID.UIDM_Cyclone_2).AnimEndEvt("attack", 1.13f, 0);
        GetUnitInfo(EUnitID.UIDM_Cyclone_2).AnimEndEvt("attack2", 1.13f, 100);
        // Corpus_2 passes 2.36 for both entries, more than twice the 0.96 that Corpus_1 passes
        // above.
        GetUnitInfo(EUnitID.UIDM_Corpus_2).AnimEndEvt("attack", 2.36f, 0);
        GetUnitInfo(EUnitID.UIDM_Corpus_2).AnimEndEvt("attack2", 2.36f, 100);
        GetUnitInfo(EUnitID.UIDM_Dora_1).AnimEndEvt("attack", 1.66f, 0);
        GetUnitInfo(EUnitID.UIDM_Dora_1).AnimEndEvt("attack2", 1.8f, 100);
        GetUnitInfo(EUnitID.UIDM_Dora_2).AnimEndEvt("attack", 1f, 0);
        GetUnitInfo(EUnitID.UIDM_Dora_2).AnimEndEvt("attack2", 0.5f, 100);
        GetUnitInfo(EUnitID.UIDM_DrAtrahasis_1).AnimEndEvt("attack", 1.5f, 0);
        GetUnitInfo(EUnitID.UIDM_DrAtrahasis_1).AnimEndEvt("attack2", 1.5f, 100);
        GetUnitInfo(EUnitID.UIDM_DrAtrahasis_2).AnimEndEvt("attack", 1.43f, 0);
        GetUnitInfo(EUnitID.UIDM_DrAtrahasis_2).AnimEndEvt("attack2", 1.43f, 100);
        GetUnitInfo(EUnitID.UIDM_Durante_1).AnimEndEvt("attack", 1.27f, 0);
        GetUnitInfo(EUnitID.UIDM_Durante_1).AnimEndEvt("attack2", 1.66f, 100);
        GetUnitInfo(EUnitID.UIDM_Durante_2).AnimEndEvt("attack", 1.33f, 0);
        GetUnitInfo(EUnitID.UIDM_Durante_2).AnimEndEvt("attack2", 1.33f, 100);
        GetUnitInfo(EUnitID.UIDM_EliteSkeleton).AnimEndEvt("attack", 1.27f, 0);
        GetUnitInfo(EUnitID.UIDM_EliteSkeleton).AnimEndEvt("attack2", 1.66f, 100);
        GetUnitInfo(EUnitID.UIDM_EliteGhoul).AnimEndEvt("attack", 1.33f, 0);
        GetUnitInfo(EUnitID.UIDM_EliteGhoul).AnimEndEvt("attack2", 1.33f, 100);
        GetUnitInfo(EUnitID.UIDM_Esmeralda_1).AnimEndEvt("attack", 1.23f, 0);
        GetUnitInfo(EUnitID.UIDM_Esmeralda_1).AnimEndEvt("attack2", 1.56f, 100);
        GetUnitInfo(EUnitID.UIDM_Esmeralda_2).AnimEndEvt("attack", 0.966f, 0);
        GetUnitInfo(EUnitID.UIDM_Esmeralda_2).AnimEndEvt("attack2", 0.966f, 100);
        // Faustus_1 and StoneAzrael below pass the same floats, 1.66 and 2.16, with ints 0 and
        // 100.
        GetUnitInfo(EUnitID.UIDM_Faustus_1).AnimEndEvt("attack", 1.66f, 0);
        GetUnitInfo(EUnitID.UIDM_Faustus_1).AnimEndEvt("attack2", 2.16f, 100);
        GetUnitInfo(EUnitID.UIDM_StoneAzrael).AnimEndEvt("attack", 1.66f, 0);
        GetUnitInfo(EUnitID.UIDM_StoneAzrael).AnimEndEvt("attack2", 2.16f, 100);
        GetUnitInfo(EUnitID.UIDM_Flora_1).AnimEndEvt("attack", 1.93f, 0);
        GetUnitInfo(EUnitID.UIDM_Flora_1).AnimEndEvt("attack2", 1f, 100);
        GetUnitInfo(EUnitID.UIDM_Flora_2).AnimEndEvt("attack", 1.2f, 0);
        GetUnitInfo(EUnitID.UIDM_Flora_2).AnimEndEvt("attack2", 1.2f, 100);
        GetUnitInfo(EUnitID.UIDM_Kael_1).AnimEndEvt("attack", 1.13f, 0);
        GetUnitInfo(EUnitID.UIDM_Kael_1).AnimEndEvt("attack2", 1.4f, 100);
        GetUnitInfo(EUnitID.UIDM_Kael_2).AnimEndEvt("attack", 2.33f, 0);
        GetUnitInfo(EUnitID.UIDM_Kael_2).AnimEndEvt("attack2", 2.33f, 100);
        GetUnitInfo(EUnitID.UIDM_Kunlun_1).AnimEndEvt("attack", 1.33f, 0);
        GetUnitInfo(EUnitID.UIDM_Kunlun_1).AnimEndEvt("attack2", 1.63f, 100);
        GetUnitInfo(EUnitID.UIDM_Kunlun_2).AnimEndEvt("attack", 1.66f, 0);
        GetUnitInfo(EUnitID.UIDM_Kunlun_2).AnimEndEvt("attack2", 1.66f, 100);
        GetUnitInfo(EUnitID.UIDM_Leo_1).AnimEndEvt("attack", 1.66f, 0);
        GetUnitInfo(EUnitID.UIDM_Leo_1).AnimEndEvt("attack2", 2.36f, 100);
        GetUnitInfo(EUnitID.UIDM_Mahisha_2).AnimEndEvt("attack", 1.2f, 0);
        GetUnitInfo(EUnitID.UIDM_Mahisha_2).AnimEndEvt("attack2", 1f, 100);
        GetUnitInfo(EUnitID.UIDM_Max_1).AnimEndEvt("attack", 1.36f, 0);
        GetUnitInfo(EUnitID.UIDM_Max_1).AnimEndEvt("attack2", 1.36f, 100);
        GetUnitInfo(EUnitID.UIDM_Max_2).AnimEndEvt("attack", 2.13f, 0);
        GetUnitInfo(EUnitID.UIDM_Max_2).AnimEndEvt("attack2", 1.2f, 100);
        // Nemesis_1 and BerserkerWarrior below share 1.93 for "attack" and 1.37 for "attack2".
        GetUnitInfo(EUnitID.UIDM_Nemesis_1).AnimEndEvt("attack", 1.93f, 0);
        GetUnitInfo(EUnitID.UIDM_Nemesis_1).AnimEndEvt("attack2", 1.37f, 100);
        GetUnitInfo(EUnitID.UIDM_Nemesis_2).AnimEndEvt("attack", 1.56f, 0);
        GetUnitInfo(EUnitID.UIDM_Nemesis_2).AnimEndEvt("attack2", 1.56f, 100);
        GetUnitInfo(EUnitID.UIDM_BerserkerShaman).AnimEndEvt("attack", 1.13f, 0);
        GetUnitInfo(EUnitID.UIDM_BerserkerShaman).AnimEndEvt("attack2", 1f, 100);
        GetUnitInfo(EUnitID.UIDM_BerserkerWarrior).AnimEndEvt("attack", 1.93f, 0);
        GetUnitInfo(EUnitID.UIDM_BerserkerWarrior).AnimEndEvt("attack2", 1.37f, 100);
        GetUnitInfo(EUnitID.UIDM_PrototypeEve_1).AnimEndEvt("attack", 1.36f, 0);
        GetUnitInfo(EUnitID.UIDM_PrototypeEve_1).AnimEndEvt("attack2", 0.93f, 100);
        GetUnitInfo(EUnitID.UIDM_PrototypeEve_2).AnimEndEvt("attack", 1.2f, 0);
        GetUnitInfo(EUnitID.UIDM_PrototypeEve_2).AnimEndEvt("attack2", 1.2f, 100);
        GetUnitInfo(EUnitID.UIDM_Taara_1).AnimEndEvt("attack", 1.13f, 0);
        GetUnitInfo(EUnitID.UIDM_Taara_1).AnimEndEvt("attack2", 1f, 100);
        GetUnitInfo(EUnitID.UIDM_Taara_2).AnimEndEvt("attack", 1.66f, 0);
        GetUnitInfo(EUnitID.UIDM_Taara_2).AnimEndEvt("attack2", 1.66f, 100);
        GetUnitInfo(EUnitID.UIDM_Vanara_1).AnimEndEvt("attack", 1.56f, 0);
        GetUnitInfo(EUnitID.UIDM_Vanara_1).AnimEndEvt("attack2", 1.56f, 100);
        GetUnitInfo(EUnitID.UIDM_Vanara_2).AnimEndEvt("attack", 1.33f, 0);
        GetUnitInfo(EUnitID.UIDM_Vanara_2).AnimEndEvt("attack2", 1.33f, 100);
        // OgreChamp returns to the UIDC prefix with named entries and ints 0, 100 and 400.
        // OgreGuard below uses the same names, ints and first two floats, and differs only in
        // "ogre swing": 0.96 here, 0.75 there.
        GetUnitInfo(EUnitID.UIDC_OgreChamp).AnimEndEvt("attack", 1.16f, 0);
        GetUnitInfo(EUnitID.UIDC_OgreChamp).AnimEndEvt("crush", 0.83f, 100);
        GetUnitInfo(EUnitID.UIDC_OgreChamp).AnimEndEvt("ogre swing", 0.96f, 400);
        GetUnitInfo(EUnitID.UIDC_OgreGuard).AnimEndEvt("attack", 1.16f, 0);
        GetUnitInfo(EUnitID.UIDC_OgreGuard).AnimEndEvt("crush", 0.83f, 100);
        GetUnitInfo(EUnitID.UIDC_OgreGuard).AnimEndEvt("ogre swing", 0.75f, 400);
        // Ogre and OgreMage each pass one float for both entries: 1.33 for Ogre, 1 for OgreMage.
        GetUnitInfo(EUnitID.UIDM_Ogre).AnimEndEvt("attack", 1.33f, 0);
        GetUnitInfo(EUnitID.UIDM_Ogre).AnimEndEvt("attack2", 1.33f, 100);
        GetUnitInfo(EUnitID.UIDM_OgreMage).AnimEndEvt("attack", 1f, 0);
        GetUnitInfo(EUnitID.UIDM_OgreMage).AnimEndEvt("attack2", 1f, 100);
        // The three golem IDs register identical values: 3 for "attack" and 2 for "attack2".
        GetUnitInfo(EUnitID.UIDN_CrystalGolem).AnimEndEvt("attack", 3f, 0);
        GetUnitInfo(EUnitID.UIDN_CrystalGolem).AnimEndEvt("attack2", 2f, 100);
        GetUnitInfo(EUnitID.UIDN_StoneGolem).AnimEndEvt("attack", 3f, 0);
        GetUnitInfo(EUnitID.UIDN_StoneGolem).AnimEndEvt("attack2", 2f, 100);
        GetUnitInfo(EUnitID.UIDN_IronGolem).AnimEndEvt("attack", 3f, 0);
        GetUnitInfo(EUnitID.UIDN_IronGolem).AnimEndEvt("attack2", 2f, 100);
        // The three desert dragon IDs pass 3.33 for "attack2", the largest float in this method,
        // and 2.33 for "attack".
        GetUnitInfo(EUnitID.UIDN_DesertDragon).AnimEndEvt("attack", 2.33f, 0);
        GetUnitInfo(EUnitID.UIDN_DesertDragon).AnimEndEvt("attack2", 3.33f, 100);
        GetUnitInfo(EUnitID.UIDN_DesertDragonBlue).AnimEndEvt("attack", 2.33f, 0);
        GetUnitInfo(EUnitID.UIDN_DesertDragonBlue).AnimEndEvt("attack2", 3.33f, 100);
        GetUnitInfo(EUnitID.UIDN_DesertDragonRed).AnimEndEvt("attack", 2.33f, 0);
        GetUnitInfo(EUnitID.UIDN_DesertDragonRed).AnimEndEvt("attack2", 3.33f, 100);
        // PlayerUnit_1 passes the same floats as GhostKnight, 1.2 and 0.96. PlayerUnit_2 matches
        // Corpus_2 and GhostArcher with 2.36 for both entries.
        GetUnitInfo(EUnitID.UIDM_PlayerUnit_1).AnimEndEvt("attack", 1.2f, 0);
        GetUnitInfo(EUnitID.UIDM_PlayerUnit_1).AnimEndEvt("attack2", 0.96f, 100);
        GetUnitInfo(EUnitID.UIDM_PlayerUnit_2).AnimEndEvt("attack", 2.36f, 0);
        GetUnitInfo(EUnitID.UIDM_PlayerUnit_2).AnimEndEvt("attack2", 2.36f, 100);
        GetUnitInfo(EUnitID.UIDM_ElviraClone).AnimEndEvt("attack", 1.33f, 0);
        GetUnitInfo(EUnitID.UIDM_ElviraClone).AnimEndEvt("attack2", 1.2f, 100);
        GetUnitInfo(EUnitID.UIDN_GhostArcher).AnimEndEvt("attack", 2.36f, 0);
        GetUnitInfo(EUnitID.UIDN_GhostArcher).AnimEndEvt("attack2", 2.36f, 100);
        GetUnitInfo(EUnitID.UIDM_Julia_2).AnimEndEvt("attack", 1.33f, 0);
        GetUnitInfo(EUnitID.UIDM_Julia_2).AnimEndEvt("attack2", 1.33f, 100);
        // The four elemental IDs pass identical values: 1.2 for both "attack" and "attack2".
        GetUnitInfo(EUnitID.UIDN_FireElemental).AnimEndEvt("attack", 1.2f, 0);
        GetUnitInfo(EUnitID.UIDN_FireElemental).AnimEndEvt("attack2", 1.2f, 100);
        GetUnitInfo(EUnitID.UIDN_PoisonElemental).AnimEndEvt("attack", 1.2f, 0);
        GetUnitInfo(EUnitID.UIDN_PoisonElemental).AnimEndEvt("attack2", 1.2f, 100);
        GetUnitInfo(EUnitID.UIDN_WindElemental).AnimEndEvt("attack", 1.2f, 0);
        GetUnitInfo(EUnitID.UIDN_WindElemental).AnimEndEvt("attack2", 1.2f, 100);
        GetUnitInfo(EUnitID.UIDN_WaterElemental).AnimEndEvt("attack", 1.2f, 0);
        GetUnitInfo(EUnitID.UIDN_WaterElemental).AnimEndEvt("attack2", 1.2f, 100);
        GetUnitInfo(EUnitID.UIDN_HellCrowd).AnimEndEvt("attack", 1.03f, 0);
        GetUnitInfo(EUnitID.UIDN_HellCrowd).AnimEndEvt("attack2", 1.06f, 100);
        GetUnitInfo(EUnitID.UIDM_MetalJaw).AnimEndEvt("attack", 1f, 0);
        GetUnitInfo(EUnitID.UIDM_MetalJaw).AnimEndEvt("attack2", 0.86f, 100);
        GetUnitInfo(EUnitID.UIDM_Patrol).AnimEndEvt("attack", 1f, 0);
        GetUnitInfo(EUnitID.UIDM_Patrol).AnimEndEvt("attack2", 1.13f, 100);
        GetUnitInfo(EUnitID.UIDN_TempleGuardian).AnimEndEvt("attack", 1.2f, 0);
        GetUnitInfo(EUnitID.UIDN_TempleGuardian).AnimEndEvt("attack2", 1f, 100);
        // From here on, the floats of each unit's "attack" and "attack2" entries differ by no more
        // than 0.07.
        GetUnitInfo(EUnitID.UIDN_Fluffy).AnimEndEvt("attack", 1.2f, 0);
        GetUnitInfo(EUnitID.UIDN_Fluffy).AnimEndEvt("attack2", 1.2f, 100);
        GetUnitInfo(EUnitID.UIDN_Wulf).AnimEndEvt("attack", 1.13f, 0);
        GetUnitInfo(EUnitID.UIDN_Wulf).AnimEndEvt("attack2", 1.06f, 100);
        GetUnitInfo(EUnitID.UIDN_Stinger).AnimEndEvt("attack", 1f, 0);
        GetUnitInfo(EUnitID.UIDN_Stinger).AnimEndEvt("attack2", 1f, 100);
        GetUnitInfo(EUnitID.UIDN_ForestGuard).AnimEndEvt("attack", 1.06f, 0);
        GetUnitInfo(EUnitID.UIDN_ForestGuard).AnimEndEvt("attack2", 1.06f, 100);
        GetUnitInfo(EUnitID.UIDN_SwampGuard).AnimEndEvt("attack", 1.06f, 0);
        GetUnitInfo(EUnitID.UIDN_SwampGuard).AnimEndEvt("attack2", 1.13f, 100);
        GetUnitInfo(EUnitID.UIDN_ForestKing).AnimEndEvt("attack", 1f, 0);
        GetUnitInfo(EUnitID.UIDN_ForestKing).AnimEndEvt("attack2", 1f, 100);
        GetUnitInfo(EUnitID.UIDN_SwampQueen).AnimEndEvt("attack", 1.06f, 0);
        GetUnitInfo(EUnitID.UIDN_SwampQueen).AnimEndEvt("attack2", 1.06f, 100);
        // CorruptedTree is the last unit in this method; like ForestKing above, it passes 1 for
        // both entries.
        GetUnitInfo(EUnitID.UIDN_CorruptedTree).AnimEndEvt("attack", 1f, 0);
        GetUnitInfo(EUnitID.UIDN_CorruptedTree).AnimEndEvt("attack2", 1f, 100);
    }
}
#endregion
