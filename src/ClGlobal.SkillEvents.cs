/*
 * Registers skill animation events for the UIDC_ units. Each statement looks up a unit through
 * GetUnitInfo and calls SkillEvt with a skill name, a time value and an integer tag. Tags are
 * grouped in hundreds, one hundred for each skill slot. Further events for the same skill take the
 * next tags in that hundred, and the later tag carries the later time. Like
 * InitAnimEventBaseAttack, the method only makes calls in sequence and keeps no locals.
 */
using UnityEngine;

public static partial class ClGlobal
{
    /// <summary>
    /// Every call passes its tag explicitly. The hundreds in use differ from unit to unit and have
    /// gaps: Sirena uses 100, 300 and 400, while Aeshma runs up to 600. So a hundred is not a
    /// running count of a unit's skills.
    /// </summary>
    private static void InitAnimEventSkill()
    {
        // Ancient Doll
        ClGlobal.GetUnitInfo(EUnitID.UIDC_AncientDoll).SkillEvt("fire finger", 0.45f, 100);
        // Each of Ancient Doll's four skills sits in its own hundred, 100 to 400. Broken Doll
        // below repeats the same names, times and tags as separate literals, so editing one unit
        // leaves the other unchanged.
        ClGlobal.GetUnitInfo(EUnitID.UIDC_AncientDoll).SkillEvt("frost laser", 0.4f, 200);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_AncientDoll).SkillEvt("rocket punch", 0.38f, 300);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_AncientDoll).SkillEvt("homing laser", 0.6f, 400);

        // Broken Doll
        ClGlobal.GetUnitInfo(EUnitID.UIDC_BrokenDoll).SkillEvt("fire finger", 0.45f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_BrokenDoll).SkillEvt("frost laser", 0.4f, 200);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_BrokenDoll).SkillEvt("rocket punch", 0.38f, 300);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_BrokenDoll).SkillEvt("homing laser", 0.6f, 400);

        // Astaroth
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Astaroth).SkillEvt("fire breath", 0.44f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Astaroth).SkillEvt("fire ball", 0.7f, 200);

        // Doom Caster
        ClGlobal.GetUnitInfo(EUnitID.UIDC_DoomCaster).SkillEvt("necrosis", 0.15f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_DoomCaster).SkillEvt("tangra's promise", 0.15f, 300);
        // outer space fires at 0.01, close to the start. DoomCaster registers nothing in the 200
        // hundred.
        ClGlobal.GetUnitInfo(EUnitID.UIDC_DoomCaster).SkillEvt("outer space", 0.01f, 400);

        // Griffin
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Griffin).SkillEvt("holy lance", 0.3f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Griffin).SkillEvt("lightning dash", 0.43f, 200);
        // A second lightning dash event takes tag 201 at 0.72, after tag 200 at 0.43. The same
        // step of one gives aerial suppression tags 400 and 401 at 0.15 and 0.82.
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Griffin).SkillEvt("lightning dash", 0.72f, 201);
        // pledge's time of 2 is the largest of Griffin's values.
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Griffin).SkillEvt("pledge", 2f, 300);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Griffin).SkillEvt("aerial suppression", 0.15f, 400);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Griffin).SkillEvt("aerial suppression", 0.82f, 401);

        // Pele
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Pele).SkillEvt("fire blow", 0.35f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Pele).SkillEvt("fire elemental", 0.22f, 200);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Pele).SkillEvt("fire trap", 0.38f, 300);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Pele).SkillEvt("volcano", 0.46f, 400);


        // Grim Reaper
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Grim).SkillEvt("harvest", 0.35f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Grim).SkillEvt("death skull", 0.29f, 200);
        // The two underground journey events have different names but share the 300 hundred (300
        // and 301), so one hundred can span more than one name. The "out" event's 0.13 is earlier
        // than the "in" event's 0.18.
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Grim).SkillEvt("under ground journey in", 0.18f, 300);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Grim).SkillEvt("under ground journey out", 0.13f, 301);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Grim).SkillEvt("reserved death", 0.3f, 400);

        // Aeshma
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Aeshma).SkillEvt("dark pentagram", 0.25f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Aeshma).SkillEvt("spear of fury", 0.2f, 200);
        // Aeshma's skills run from 100 to 600. That is the highest hundred in this method, shared
        // only with Max and Count Stein.
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Aeshma).SkillEvt("lord over", 0.75f, 300);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Aeshma).SkillEvt("gaze of torment", 0.07f, 400);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Aeshma).SkillEvt("chain of fury", 0.35f, 500);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Aeshma).SkillEvt("command of pit lord", 0.69f, 600);

        // Durante Demon
        ClGlobal.GetUnitInfo(EUnitID.UIDC_DuranteDemon).SkillEvt("tongue bite", 0.96f, 200);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_DuranteDemon).SkillEvt("gravity sphere", 0.1f, 100);

        // Max
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Max).SkillEvt("fire blade", 0.7f, 100);
        // Each of Max's four blades has two events, at 0.7 and 1.3. These are the same two times
        // as Max's "attack" events in InitAnimEventBaseAttack, repeated there as separate
        // literals.
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Max).SkillEvt("fire blade", 1.3f, 101);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Max).SkillEvt("poison blade", 0.7f, 200);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Max).SkillEvt("poison blade", 1.3f, 201);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Max).SkillEvt("radiant blade", 0.7f, 300);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Max).SkillEvt("radiant blade", 1.3f, 301);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Max).SkillEvt("ice blade", 0.7f, 400);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Max).SkillEvt("ice blade", 1.3f, 401);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Max).SkillEvt("sword prison", 1.1f, 500);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Max).SkillEvt("ulti", 1.2f, 600);
        // ulti's second event at 2.65 is the latest time among Max's skills.
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Max).SkillEvt("ulti", 2.65f, 601);

        // Count Stein
        ClGlobal.GetUnitInfo(EUnitID.UIDC_CountStein).SkillEvt("drill rocket", 1.09f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_CountStein).SkillEvt("charged punch", 0.4f, 200);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_CountStein).SkillEvt("adamant", 1.2f, 300);
        // war cry and reign of terror share the time 1.05, as separate literals.
        ClGlobal.GetUnitInfo(EUnitID.UIDC_CountStein).SkillEvt("war cry", 1.05f, 400);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_CountStein).SkillEvt("jump", 0.59f, 500);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_CountStein).SkillEvt("jump", 1.64f, 501);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_CountStein).SkillEvt("reign of terror", 1.05f, 600);


        // Dahlia
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Dahlia).SkillEvt("exploding shot", 0.14f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Dahlia).SkillEvt("4way shot", 0.18f, 200);
        // A time of 0 is used here: tumble shot's first event is at 0 and its second at 0.6.
        // Sirena, Frosty and Harpooner also register events at 0.
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Dahlia).SkillEvt("tumble shot", 0f, 300);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Dahlia).SkillEvt("tumble shot", 0.6f, 301);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Dahlia).SkillEvt("head shot", 1f, 400);

        // Sirena
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Sirena).SkillEvt("jam session", 0.44f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Sirena).SkillEvt("discordance", 0.34f, 300);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Sirena).SkillEvt("hypnotic music", 0f, 400);

        // Dragon Knight
        ClGlobal.GetUnitInfo(EUnitID.UIDC_DragonKnight).SkillEvt("counter attack", 0.13333334f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_DragonKnight).SkillEvt("jump attack", 0.05f, 200);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_DragonKnight).SkillEvt("jump attack", 0.4f, 201);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_DragonKnight).SkillEvt("dragon slash", 0.41f, 400);

        // Elvira
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Elvira).SkillEvt("weakness", 0.12f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Elvira).SkillEvt("crimson pillar", 0.4f, 300);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Elvira).SkillEvt("illusion space", 0.2f, 400);

        // BovineCaptain
        ClGlobal.GetUnitInfo(EUnitID.UIDC_BovineCaptain).SkillEvt("pound", 0.45f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_BovineCaptain).SkillEvt("endurance", 0.1f, 200);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_BovineCaptain).SkillEvt("bull rush", 0.1f, 300);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_BovineCaptain).SkillEvt("bull rush", 0.5f, 301);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_BovineCaptain).SkillEvt("screw pound", 0.05f, 400);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_BovineCaptain).SkillEvt("screw pound", 0.85f, 401);

        // Vagabond
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Vagabond).SkillEvt("throwing knife", 0.11f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Vagabond).SkillEvt("moon throw", 0.34f, 300);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Vagabond).SkillEvt("danger zone", 0.06f, 400);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Vagabond).SkillEvt("danger zone", 1.9f, 401);

        // ForestArcher
        ClGlobal.GetUnitInfo(EUnitID.UIDC_ForestArcher).SkillEvt("triple arrow", 0.4f, 100);
        // triple arrow spreads three events 0.1 apart (0.4, 0.5 and 0.6) under tags 100 to 102.
        ClGlobal.GetUnitInfo(EUnitID.UIDC_ForestArcher).SkillEvt("triple arrow", 0.5f, 101);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_ForestArcher).SkillEvt("triple arrow", 0.6f, 102);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_ForestArcher).SkillEvt("arrow shower", 0.5f, 400);

        // Atlas
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Atlas).SkillEvt("rock smash", 0.34f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Atlas).SkillEvt("knockoff", 0.31f, 300);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Atlas).SkillEvt("spinning shards", 0.01f, 400);

        // OgreChamp
        ClGlobal.GetUnitInfo(EUnitID.UIDC_OgreChamp).SkillEvt("crush", 0.48f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_OgreChamp).SkillEvt("ogre swing", 0.28f, 400);

        // OgreGuard
        ClGlobal.GetUnitInfo(EUnitID.UIDC_OgreGuard).SkillEvt("crush", 0.48f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_OgreGuard).SkillEvt("ogre swing", 0.28f, 400);

        ClGlobal.GetUnitInfo(EUnitID.UIDC_DrTerror).SkillEvt("EMP grenade", 0.5f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_DrTerror).SkillEvt("smoke grenade", 0.3f, 200);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_DrTerror).SkillEvt("land mine", 0.2f, 300);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_DrTerror).SkillEvt("death cone", 0.5f, 400);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_DrTerror).SkillEvt("death cone", 1.5f, 400);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_DrTerror).SkillEvt("death cone", 2.5f, 400);

        // BerserkTurret
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Frosty).SkillEvt("ice blossom", 0.15f, 100);
        // These four calls register Frosty's skills across 100 to 400. Hibernation is one of the
        // events at 0.
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Frosty).SkillEvt("ice field", 0.1f, 200);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Frosty).SkillEvt("ice age", 0.1f, 300);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Frosty).SkillEvt("hibernation", 0f, 400);

        ClGlobal.GetUnitInfo(EUnitID.UIDC_Harpooner).SkillEvt("far throw", 0.15f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Harpooner).SkillEvt("fishing net", 0.05f, 200);
        // Harpooner's fishing net and boat jump each register a start event at 0.05, then a later
        // one under the next tag (0.3 and 0.4).
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Harpooner).SkillEvt("fishing net", 0.3f, 201);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Harpooner).SkillEvt("boat jump", 0.05f, 300);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Harpooner).SkillEvt("boat jump", 0.4f, 301);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Harpooner).SkillEvt("giant harpoon", 0f, 400);

        ClGlobal.GetUnitInfo(EUnitID.UIDC_BambooWarrior).SkillEvt("discipline", 0.2f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_BambooWarrior).SkillEvt("turnaround shot", 0.1f, 200);
        // Bamboo Warrior uses one event per skill, across four hundreds from 100 to 400.
        ClGlobal.GetUnitInfo(EUnitID.UIDC_BambooWarrior).SkillEvt("stirring", 0.18f, 300);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_BambooWarrior).SkillEvt("ground swing", 0.28f, 400);

        ClGlobal.GetUnitInfo(EUnitID.UIDC_Driller).SkillEvt("precise drilling", 0.28f, 100);
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Driller).SkillEvt("mega drill", 0.31f, 200);
        // Driller goes from the 200 hundred straight to 400 with tunneling in and registers
        // nothing under 300.
        ClGlobal.GetUnitInfo(EUnitID.UIDC_Driller).SkillEvt("tunneling in", 0.27f, 400);
    }
}
