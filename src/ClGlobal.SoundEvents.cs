public static partial class ClGlobal
{
    /// <summary>
    /// Registers sound entries on unit info objects. Each line looks up a unit by EUnitID with
    /// GetUnitInfo, then calls SoundEvt with three arguments: an animation or skill name, a float,
    /// and a resource path under "Sound/". Two independent settings flags each gate one block, so
    /// either set, both or neither may be registered. The method returns nothing and keeps no state
    /// of its own; whatever it builds lives in the objects GetUnitInfo returns. Being private, it
    /// can only be called from inside ClGlobal.
    /// </summary>
    private static void InitSoundEvent()
    {
        // The minion flag is read once, when this method runs, and nothing here reads it again.
        // When it is false, none of the lines down to the end of this block run. The block an
        // entry sits in decides which flag gates it, not the prefix of its EUnitID. UIDN_ units
        // such as the ghost knight, the golems, the dragons and the elementals are placed here.
        // The fire elemental and the hell crowd sit under the hero flag further down.
        if (SettingsMan.Instance.bPlayMinionEffects)
        {
            //// Amur
            GetUnitInfo(EUnitID.UIDM_Amur_1).SoundEvt("attack2", 0.78f, "Sound/Punch_Super03");
            // Amur's attack has two entries with the same path, at 0.77 and 1.34, which are 0.57
            // apart. Its attack2 has one entry, at 0.78. Each entry is its own call rather than
            // part of a list, so adding a sound to an existing animation takes one more line of
            // this same form.
            GetUnitInfo(EUnitID.UIDM_Amur_1).SoundEvt("attack", 0.77f, "Sound/Swish_Swing_Baseball_Bat1");
            // The key and path match the line above and only the float differs. Repeated sounds
            // within one animation are written this way throughout the method.
            GetUnitInfo(EUnitID.UIDM_Amur_1).SoundEvt("attack", 1.34f, "Sound/Swish_Swing_Baseball_Bat1");
            //// Aeshma
            GetUnitInfo(EUnitID.UIDM_Aeshma_1).SoundEvt("attack", 0.82f, "Sound/Swish_Swing_Baseball_Bat1");
            // Aeshma_1's attack2 pairs two different paths: a swing at 0.61 and a hit at 1.09,
            // which are 0.48 apart. One key can therefore carry sounds from several files.
            GetUnitInfo(EUnitID.UIDM_Aeshma_1).SoundEvt("attack2", 0.61f, "Sound/Swish_Swing_Baseball_Bat1");
            GetUnitInfo(EUnitID.UIDM_Aeshma_1).SoundEvt("attack2", 1.09f, "Sound/pazuzu_attackhit");
            /// Stone Pazuzu
            GetUnitInfo(EUnitID.UIDM_StonePazuzu).SoundEvt("attack", 0.82f, "Sound/Swish_Swing_Baseball_Bat1");
            // The stone pazuzu repeats Aeshma_1's entries value for value: attack at 0.82, and
            // attack2 at 0.61 and 1.09. Nothing links the two units, so editing one leaves the
            // other unchanged.
            GetUnitInfo(EUnitID.UIDM_StonePazuzu).SoundEvt("attack2", 0.61f, "Sound/Swish_Swing_Baseball_Bat1");
            GetUnitInfo(EUnitID.UIDM_StonePazuzu).SoundEvt("attack2", 1.09f, "Sound/pazuzu_attackhit");
            //// Andi
            GetUnitInfo(EUnitID.UIDM_Andi_2).SoundEvt("attack2", 0.7f, "Sound/Gun_Pistol_Shot15");
            // Andi_2 registers the same pistol shot twice per key. For attack2 the two entries are
            // at 0.7 and 0.75, which are 0.05 apart. For attack they are at 0.41 and 0.5, which
            // are 0.09 apart.
            GetUnitInfo(EUnitID.UIDM_Andi_2).SoundEvt("attack2", 0.75f, "Sound/Gun_Pistol_Shot15");
            GetUnitInfo(EUnitID.UIDM_Andi_2).SoundEvt("attack", 0.41f, "Sound/Gun_Pistol_Shot15");
            GetUnitInfo(EUnitID.UIDM_Andi_2).SoundEvt("attack", 0.5f, "Sound/Gun_Pistol_Shot15");
            // Andi_1 and Andi_2 are separate EUnitID values with their own entries. Nothing in
            // this method shares entries between numbered variants of the same unit.
            GetUnitInfo(EUnitID.UIDM_Andi_1).SoundEvt("attack", 0.5f, "Sound/basic attack");
            GetUnitInfo(EUnitID.UIDM_Andi_1).SoundEvt("attack2", 0.23f, "Sound/Magic_SpellImpact28");
            //// CaptainRafael
            GetUnitInfo(EUnitID.UIDM_CaptainRafael_2).SoundEvt("attack", 0.05f, "Sound/Explo_Small_04");
            // CaptainRafael_2 uses the same explosion path for attack and for attack2, both at
            // 0.05. Its attack2 then adds a flamethrower burst 0.13 later, at 0.18.
            GetUnitInfo(EUnitID.UIDM_CaptainRafael_2).SoundEvt("attack2", 0.05f, "Sound/Explo_Small_04");
            GetUnitInfo(EUnitID.UIDM_CaptainRafael_2).SoundEvt("attack2", 0.18f, "Sound/FlameThrower_ShotBurst4");
            // CaptainRafael_1 registers both of its sounds at 0.01, one per key. Each key gets a
            // different looping path.
            GetUnitInfo(EUnitID.UIDM_CaptainRafael_1).SoundEvt("attack", 0.01f, "Sound/AssaultRifle_ShotLoop15");
            GetUnitInfo(EUnitID.UIDM_CaptainRafael_1).SoundEvt("attack2", 0.01f, "Sound/LaserBeam_Charge_Loop3");
            /// Corpus
            GetUnitInfo(EUnitID.UIDM_PlayerUnit_1).SoundEvt("attack2", 0.46f, "Sound/MagicWeapon_EnergyShot");
            // PlayerUnit_1, Corpus_1 and the ghost knight below register identical pairs. Attack2
            // takes the energy shot at 0.46, and attack takes "Sound/basic attack" at 0.54. That
            // path contains a space.
            GetUnitInfo(EUnitID.UIDM_PlayerUnit_1).SoundEvt("attack", 0.54f, "Sound/basic attack");
            // Corpus_1 writes out PlayerUnit_1's two entries again rather than referring to them,
            // so each unit's lines have to be edited separately.
            GetUnitInfo(EUnitID.UIDM_Corpus_1).SoundEvt("attack2", 0.46f, "Sound/MagicWeapon_EnergyShot");
            GetUnitInfo(EUnitID.UIDM_Corpus_1).SoundEvt("attack", 0.54f, "Sound/basic attack");
            ///GhostKnight
            GetUnitInfo(EUnitID.UIDN_GhostKnight).SoundEvt("attack2", 0.46f, "Sound/MagicWeapon_EnergyShot");
            // The ghost knight has a UIDN_ id but sits in this block, so bPlayMinionEffects
            // decides whether its two entries are registered.
            GetUnitInfo(EUnitID.UIDN_GhostKnight).SoundEvt("attack", 0.54f, "Sound/basic attack");
            //Dora
            GetUnitInfo(EUnitID.UIDM_Dora_1).SoundEvt("attack2", 0.81f, "Sound/paladin_attack1");
            // Dora_1's attack2 has four entries with one path, at 0.81, 0.95, 1.14 and 1.3. The
            // gaps are 0.14, 0.19 and 0.16. Its attack has a single entry with the same path at
            // 0.74.
            GetUnitInfo(EUnitID.UIDM_Dora_1).SoundEvt("attack2", 0.95f, "Sound/paladin_attack1");
            GetUnitInfo(EUnitID.UIDM_Dora_1).SoundEvt("attack2", 1.14f, "Sound/paladin_attack1");
            GetUnitInfo(EUnitID.UIDM_Dora_1).SoundEvt("attack2", 1.3f, "Sound/paladin_attack1");
            GetUnitInfo(EUnitID.UIDM_Dora_1).SoundEvt("attack", 0.74f, "Sound/paladin_attack1");
            // Dora_2 uses two different assault-rifle paths, one per key. Its attack2 entry uses
            // 0.0f, one of the few zero floats in this block.
            GetUnitInfo(EUnitID.UIDM_Dora_2).SoundEvt("attack", 0.19f, "Sound/AssaultRifle_ShotLoop15");
            GetUnitInfo(EUnitID.UIDM_Dora_2).SoundEvt("attack2", 0.0f, "Sound/AssaultRifle_ShotLoop08");
            // DrAtrahasis
            GetUnitInfo(EUnitID.UIDM_DrAtrahasis_1).SoundEvt("attack2", 0.01f, "Sound/Robot_Servo_SpinAttack02");
            // DrAtrahasis_1's attack2 starts with a servo spin at 0.01 and adds the neo_attack2
            // path at 1.09. Its attack uses that same neo_attack2 path at 0.94.
            GetUnitInfo(EUnitID.UIDM_DrAtrahasis_1).SoundEvt("attack2", 1.09f, "Sound/neo_attack2");
            GetUnitInfo(EUnitID.UIDM_DrAtrahasis_1).SoundEvt("attack", 0.94f, "Sound/neo_attack2");
            // DrAtrahasis_2 uses only the fireball launch path. Attack2 has entries at 0.97 and
            // 1.1, and attack sits between them at 1.02.
            GetUnitInfo(EUnitID.UIDM_DrAtrahasis_2).SoundEvt("attack2", 0.97f, "Sound/Fireball_Launch4");
            GetUnitInfo(EUnitID.UIDM_DrAtrahasis_2).SoundEvt("attack2", 1.1f, "Sound/Fireball_Launch4");
            GetUnitInfo(EUnitID.UIDM_DrAtrahasis_2).SoundEvt("attack", 1.02f, "Sound/Fireball_Launch4");
            // Durante
            GetUnitInfo(EUnitID.UIDM_Durante_1).SoundEvt("attack", 0.36f, "Sound/Hit_Sword_Shield1");
            // Durante_1's attack plays the sword-on-shield hit once, at 0.36. Its attack2 plays
            // the same hit three times, at 0.54, 0.74 and 1.01, which are 0.20 and then 0.27
            // apart.
            GetUnitInfo(EUnitID.UIDM_Durante_1).SoundEvt("attack2", 0.54f, "Sound/Hit_Sword_Shield1");
            GetUnitInfo(EUnitID.UIDM_Durante_1).SoundEvt("attack2", 0.74f, "Sound/Hit_Sword_Shield1");
            GetUnitInfo(EUnitID.UIDM_Durante_1).SoundEvt("attack2", 1.01f, "Sound/Hit_Sword_Shield1");
            // EliteSkeleton
            GetUnitInfo(EUnitID.UIDM_EliteSkeleton).SoundEvt("attack", 0.58f, "Sound/Hit_Sword_Shield2");
            // The elite skeleton copies Durante_1's three attack2 floats and their path. Its
            // attack differs: it uses Hit_Sword_Shield2 at 0.58 instead of Hit_Sword_Shield1 at
            // 0.36.
            GetUnitInfo(EUnitID.UIDM_EliteSkeleton).SoundEvt("attack2", 0.54f, "Sound/Hit_Sword_Shield1");
            GetUnitInfo(EUnitID.UIDM_EliteSkeleton).SoundEvt("attack2", 0.74f, "Sound/Hit_Sword_Shield1");
            GetUnitInfo(EUnitID.UIDM_EliteSkeleton).SoundEvt("attack2", 1.01f, "Sound/Hit_Sword_Shield1");
            // Durante_2
            GetUnitInfo(EUnitID.UIDM_Durante_2).SoundEvt("attack2", 0.63f, "Sound/Blood_Splat_Gib07");
            // Durante_2 registers one gib-splat path at 0.63 under both keys, written attack2
            // first. The elite ghoul below has the same two entries in the opposite order.
            GetUnitInfo(EUnitID.UIDM_Durante_2).SoundEvt("attack", 0.63f, "Sound/Blood_Splat_Gib07");
            // EliteGhoul
            GetUnitInfo(EUnitID.UIDM_EliteGhoul).SoundEvt("attack", 0.63f, "Sound/Blood_Splat_Gib07");
            // The order in which keys are written changes from unit to unit, so no fixed sequence
            // of keys should be assumed when reading or adding lines.
            GetUnitInfo(EUnitID.UIDM_EliteGhoul).SoundEvt("attack2", 0.63f, "Sound/Blood_Splat_Gib07");
            // Faustus
            GetUnitInfo(EUnitID.UIDM_Faustus_1).SoundEvt("attack2", 0.52f, "Sound/Magic_SpellImpact28");
            // Faustus_1's attack2 combines a spell impact at 0.52 with a mace swipe at 0.93, which
            // are 0.41 apart. Its attack uses the mace swipe alone at 0.70.
            GetUnitInfo(EUnitID.UIDM_Faustus_1).SoundEvt("attack2", 0.93f, "Sound/Swing_LargeMace_Swipe");
            GetUnitInfo(EUnitID.UIDM_Faustus_1).SoundEvt("attack", 0.70f, "Sound/Swing_LargeMace_Swipe");
            // StoneAzrael
            GetUnitInfo(EUnitID.UIDM_StoneAzrael).SoundEvt("attack2", 0.52f, "Sound/Magic_SpellImpact28");
            // The stone azrael repeats Faustus_1's three entries exactly, with the same keys,
            // floats and paths.
            GetUnitInfo(EUnitID.UIDM_StoneAzrael).SoundEvt("attack2", 0.93f, "Sound/Swing_LargeMace_Swipe");
            GetUnitInfo(EUnitID.UIDM_StoneAzrael).SoundEvt("attack", 0.70f, "Sound/Swing_LargeMace_Swipe");
            // Kunlun
            GetUnitInfo(EUnitID.UIDM_Kunlun_2).SoundEvt("attack", 0.75f, "Sound/Window_Slide_Open");
            // Kunlun_2 gives both keys the float 0.75 but a different path each, so a shared float
            // does not imply a shared sound.
            GetUnitInfo(EUnitID.UIDM_Kunlun_2).SoundEvt("attack2", 0.75f, "Sound/Magic_Spell_Tornado2");
            // Kunlun_1's attack2 layers a grunt at 0.77 and a stone-column smash at 0.85, which
            // are 0.08 apart. Its attack uses a different smash path at 1.00.
            GetUnitInfo(EUnitID.UIDM_Kunlun_1).SoundEvt("attack2", 0.77f, "Sound/Male_NinjaAttack_Grunt01");
            GetUnitInfo(EUnitID.UIDM_Kunlun_1).SoundEvt("attack2", 0.85f, "Sound/Smash_StoneColumn2");
            GetUnitInfo(EUnitID.UIDM_Kunlun_1).SoundEvt("attack", 1.00f, "Sound/Smash_Gravestone4");
            // Leo
            GetUnitInfo(EUnitID.UIDM_Leo_1).SoundEvt("attack", 0.67f, "Sound/Swish_Swing_Baseball_Bat1");
            // Leo_1's attack2 entries at 0.70 and 1.61 are 0.91 apart. They use the same swing
            // path as its attack at 0.67.
            GetUnitInfo(EUnitID.UIDM_Leo_1).SoundEvt("attack2", 0.70f, "Sound/Swish_Swing_Baseball_Bat1");
            GetUnitInfo(EUnitID.UIDM_Leo_1).SoundEvt("attack2", 1.61f, "Sound/Swish_Swing_Baseball_Bat1");
            // Cyclone
            GetUnitInfo(EUnitID.UIDM_Cyclone_1).SoundEvt("attack2", 0.32f, "Sound/Male_LS_G_AttackGrunt10");
            // Cyclone_1's attack2 has three entries close together, at 0.32, 0.49 and 0.53. The
            // spell-impact path appears under both keys, at 0.49 for attack2 and at 0.51 for
            // attack.
            GetUnitInfo(EUnitID.UIDM_Cyclone_1).SoundEvt("attack2", 0.49f, "Sound/Magic_SpellImpact28");
            GetUnitInfo(EUnitID.UIDM_Cyclone_1).SoundEvt("attack2", 0.53f, "Sound/Magic_Respawn25");
            GetUnitInfo(EUnitID.UIDM_Cyclone_1).SoundEvt("attack", 0.51f, "Sound/Magic_SpellImpact28");
            // Cyclone_2 registers only attack2; no attack entry for it appears anywhere in this
            // method.
            GetUnitInfo(EUnitID.UIDM_Cyclone_2).SoundEvt("attack2", 0.59f, "Sound/Female_LS_D_AttackGrunt06");
            // Esmeralda
            GetUnitInfo(EUnitID.UIDM_Esmeralda_1).SoundEvt("attack", 0.53f, "Sound/Explo_Small_04");
            // Esmeralda_1's attack2 repeats the bomb-fall whistle at 0.38, 0.68 and 0.98, a steady
            // 0.30 apart. Its attack uses a small explosion at 0.53.
            GetUnitInfo(EUnitID.UIDM_Esmeralda_1).SoundEvt("attack2", 0.38f, "Sound/Cartoon_BombFall_Whistle4");
            GetUnitInfo(EUnitID.UIDM_Esmeralda_1).SoundEvt("attack2", 0.68f, "Sound/Cartoon_BombFall_Whistle4");
            GetUnitInfo(EUnitID.UIDM_Esmeralda_1).SoundEvt("attack2", 0.98f, "Sound/Cartoon_BombFall_Whistle4");
            // PrototypeEve
            GetUnitInfo(EUnitID.UIDM_PrototypeEve_1).SoundEvt("attack", 0.60f, "Sound/Sword_Shing_Quick_Rev");
            // PrototypeEve_1's attack2 lines are written 0.47 first, then 0.31, then a shield hit
            // at 0.63. Entries for one key are not kept in ascending order of the float in this
            // method.
            GetUnitInfo(EUnitID.UIDM_PrototypeEve_1).SoundEvt("attack2", 0.47f, "Sound/Sword_Shing_Quick_Rev");
            GetUnitInfo(EUnitID.UIDM_PrototypeEve_1).SoundEvt("attack2", 0.31f, "Sound/Sword_Shing_Quick_Rev");
            GetUnitInfo(EUnitID.UIDM_PrototypeEve_1).SoundEvt("attack2", 0.63f, "Sound/Hit_Sword_Shield1");
            // PrototypeEve_2 uses the big-throw path at 0.48 under both attack and attack2. Its
            // attack2 also carries a spell impact at 0.31.
            GetUnitInfo(EUnitID.UIDM_PrototypeEve_2).SoundEvt("attack", 0.48f, "Sound/Swish_BigThrow");
            GetUnitInfo(EUnitID.UIDM_PrototypeEve_2).SoundEvt("attack2", 0.31f, "Sound/Magic_SpellImpact28");
            GetUnitInfo(EUnitID.UIDM_PrototypeEve_2).SoundEvt("attack2", 0.48f, "Sound/Swish_BigThrow");
            // Taara
            GetUnitInfo(EUnitID.UIDM_Taara_1).SoundEvt("attack", 0.39f, "Sound/Paladin_attack1");
            // Taara_1 and Taara_2 each register exactly one entry per key. Taara_2 gives both of
            // its keys the float 0.77.
            GetUnitInfo(EUnitID.UIDM_Taara_1).SoundEvt("attack2", 0.55f, "Sound/Magic_Spell_Shield1");
            GetUnitInfo(EUnitID.UIDM_Taara_2).SoundEvt("attack", 0.77f, "Sound/Cleric_attack1");
            GetUnitInfo(EUnitID.UIDM_Taara_2).SoundEvt("attack2", 0.77f, "Sound/Magic_Spell_Heal6");
            // Max
            GetUnitInfo(EUnitID.UIDM_Max_1).SoundEvt("attack", 0.6f, "Sound/basic attack");
            // Max_1 pairs "Sound/basic attack" for attack at 0.6 with a spell impact for attack2
            // at 0.52.
            GetUnitInfo(EUnitID.UIDM_Max_1).SoundEvt("attack2", 0.52f, "Sound/Magic_SpellImpact28");
            // Max_2's attack float of 1.1 is larger than its attack2 float of 0.8, and each key
            // uses a different path.
            GetUnitInfo(EUnitID.UIDM_Max_2).SoundEvt("attack", 1.1f, "Sound/Fire_ronin_attack1");
            GetUnitInfo(EUnitID.UIDM_Max_2).SoundEvt("attack2", 0.8f, "Sound/Explo_Small_04");
            // Flora
            GetUnitInfo(EUnitID.UIDM_Flora_1).SoundEvt("attack", 1.07f, "Sound/Blood_Splat_Gib07");
            // Flora_1's attack2 layers the gib splat at 0.5 and a respawn sound at 0.55, which are
            // 0.05 apart. The same splat path serves its attack at 1.07.
            GetUnitInfo(EUnitID.UIDM_Flora_1).SoundEvt("attack2", 0.5f, "Sound/Blood_Splat_Gib07");
            GetUnitInfo(EUnitID.UIDM_Flora_1).SoundEvt("attack2", 0.55f, "Sound/Magic_Respawn25");
            // Flora_2 uses two different harp paths, one for each key. The attack2 float of 0.51
            // is lower than the attack float of 0.65.
            GetUnitInfo(EUnitID.UIDM_Flora_2).SoundEvt("attack", 0.65f, "Sound/HarpWindChimes_S08MU_690");
            GetUnitInfo(EUnitID.UIDM_Flora_2).SoundEvt("attack2", 0.51f, "Sound/HeavenlyHarp_S08MU_694");
            // Kael
            GetUnitInfo(EUnitID.UIDM_Kael_1).SoundEvt("attack", 0.77f, "Sound/Magic_SpellImpact28");
            // Kael_1 has a single entry per key. The stomp for attack2 comes at 0.86, 0.09 after
            // the spell impact for attack at 0.77.
            GetUnitInfo(EUnitID.UIDM_Kael_1).SoundEvt("attack2", 0.86f, "Sound/Smash_Stomp2");
            // Nemesis
            GetUnitInfo(EUnitID.UIDM_Nemesis_2).SoundEvt("attack", 0.03f, "Sound/Magic_SpiritBlast_Ricochet4");
            // Nemesis_2 registers both keys at 0.03, each with a different spirit-blast path.
            GetUnitInfo(EUnitID.UIDM_Nemesis_2).SoundEvt("attack2", 0.03f, "Sound/Magic_SpiritBlast03");
            // Burlock
            GetUnitInfo(EUnitID.UIDM_Burlock_1).SoundEvt("attack", 0.23f, "Sound/Electricity_Spark_Activate");
            // Burlock_1's attack2 float of 0.21 sits just 0.02 below its attack float of 0.23.
            GetUnitInfo(EUnitID.UIDM_Burlock_1).SoundEvt("attack2", 0.21f, "Sound/lightsaber3");
            // Nemesis
            GetUnitInfo(EUnitID.UIDM_Nemesis_1).SoundEvt("attack", 0.66f, "Sound/ScalyCreature_AttackGrowl13");
            // Nemesis_1 and the berserker warrior below register identical pairs: both keys at
            // 0.66, each with a different growl path.
            GetUnitInfo(EUnitID.UIDM_Nemesis_1).SoundEvt("attack2", 0.66f, "Sound/ScalyCreature_SpeechGrowl3");
            // BerserkerWarrior
            GetUnitInfo(EUnitID.UIDM_BerserkerWarrior).SoundEvt("attack", 0.66f, "Sound/ScalyCreature_AttackGrowl13");
            // These are the same two entries as Nemesis_1 above, written as separate lines for
            // this unit's own EUnitID.
            GetUnitInfo(EUnitID.UIDM_BerserkerWarrior).SoundEvt("attack2", 0.66f, "Sound/ScalyCreature_SpeechGrowl3");
            // Vanara
            GetUnitInfo(EUnitID.UIDM_Vanara_2).SoundEvt("attack", 0.7f, "Sound/Electricity_Spark_Activate");
            // Vanara_2 gives both keys the float 0.7, with a spark for attack and a
            // lightning-shield path for attack2.
            GetUnitInfo(EUnitID.UIDM_Vanara_2).SoundEvt("attack2", 0.7f, "Sound/Pickup_LightningShield2");
            // Vanara_1's attack registers the same spark path twice, at 0.44 and 0.72, which are
            // 0.28 apart. Its attack2 has one shock impact at 0.32.
            GetUnitInfo(EUnitID.UIDM_Vanara_1).SoundEvt("attack", 0.44f, "Sound/Hit_ElectricPowerBoxSpark1");
            GetUnitInfo(EUnitID.UIDM_Vanara_1).SoundEvt("attack", 0.72f, "Sound/Hit_ElectricPowerBoxSpark1");
            GetUnitInfo(EUnitID.UIDM_Vanara_1).SoundEvt("attack2", 0.32f, "Sound/ElecEnergy_Impact_Shock");
            // PlayerUnit
            GetUnitInfo(EUnitID.UIDM_PlayerUnit_2).SoundEvt("attack", 1.43f, "Sound/bow_attack");
            // PlayerUnit_2, Corpus_2 and the ghost archer below each register the same two lines.
            // A bow sound goes under attack and an airy hit under attack2, both at 1.43.
            GetUnitInfo(EUnitID.UIDM_PlayerUnit_2).SoundEvt("attack2", 1.43f, "Sound/Magic_AiryHit2");
            // Corpus
            GetUnitInfo(EUnitID.UIDM_Corpus_2).SoundEvt("attack", 1.43f, "Sound/bow_attack");
            // Corpus_2 writes out the same two entries as PlayerUnit_2 again, so each of these
            // units must be changed separately.
            GetUnitInfo(EUnitID.UIDM_Corpus_2).SoundEvt("attack2", 1.43f, "Sound/Magic_AiryHit2");
            // GhostArcher
            GetUnitInfo(EUnitID.UIDN_GhostArcher).SoundEvt("attack", 1.43f, "Sound/bow_attack");
            // The ghost archer has a UIDN_ id but sits in the minion block, so the minion flag
            // gates it, as it does the ghost knight.
            GetUnitInfo(EUnitID.UIDN_GhostArcher).SoundEvt("attack2", 1.43f, "Sound/Magic_AiryHit2");
            // Julia_2
            GetUnitInfo(EUnitID.UIDM_Julia_2).SoundEvt("attack", 0.35f, "Sound/LaserBeam_Loop19");
            // Elvira Clone
            GetUnitInfo(EUnitID.UIDM_ElviraClone).SoundEvt("attack", 0.71f, "Sound/Magic_WishingWellSelect2");
            // The Elvira clone's attack uses the same wishing-well path as the hero Elvira's
            // attack further down, at 0.71 here and 0.64 there. The two are separate EUnitID
            // values under different flags.
            GetUnitInfo(EUnitID.UIDM_ElviraClone).SoundEvt("attack2", 0.52f, "Sound/Magic_Respawn25");
            /// Ogre
            GetUnitInfo(EUnitID.UIDM_Ogre).SoundEvt("attack2", 0.74f, "Sound/Swish_Swing_Baseball_Bat1");
            // The ogre's attack2, at 0.74, is written before its attack, at 0.82, both in line
            // order and in float value.
            GetUnitInfo(EUnitID.UIDM_Ogre).SoundEvt("attack", 0.82f, "Sound/Hit_SwordStabWood_Rumble1");
            /// MetalJaw
            GetUnitInfo(EUnitID.UIDM_MetalJaw).SoundEvt("attack2", 0.49f, "Sound/neo_attack2");
            // MetalJaw reuses the neo_attack2 and paladin_attack1 paths that other units above
            // also use. Paths are plain strings, so sharing one needs nothing beyond writing it
            // again.
            GetUnitInfo(EUnitID.UIDM_MetalJaw).SoundEvt("attack", 0.17f, "Sound/paladin_attack1");
            /// Patrol
            GetUnitInfo(EUnitID.UIDM_Patrol).SoundEvt("attack", 0.42f, "Sound/Beep22");
            // The patrol uses two beep paths, with attack2 at 0.26 below attack at 0.42. This is
            // the last unit in the minion block before the neutral units.
            GetUnitInfo(EUnitID.UIDM_Patrol).SoundEvt("attack2", 0.26f, "Sound/Beep_SynthTone05");
            
            ////////////////////////////////////// NEUTRAL
            /// Boss
            GetUnitInfo(EUnitID.UIDN_CrystalGolem).SoundEvt("dead", 0.01f, "Sound/RockMonster_HurtGrowl2");
            // The crystal golem is the first unit in this method with "dead" entries: a growl at
            // 0.01, then the same shatter path at 0.42 and 1.39, which are 0.97 apart. Keys other
            // than attack and attack2 appear only for some units.
            GetUnitInfo(EUnitID.UIDN_CrystalGolem).SoundEvt("dead", 0.42f, "Sound/Smash_RockShatter");
            GetUnitInfo(EUnitID.UIDN_CrystalGolem).SoundEvt("dead", 1.39f, "Sound/Smash_RockShatter");
            // The golem's attack has three entries: a grunt at 0.01, then the same swing path at
            // 1.15 and 1.93, which are 0.78 apart.
            GetUnitInfo(EUnitID.UIDN_CrystalGolem).SoundEvt("attack", 0.01f, "Sound/RockMonster_Grunt2");
            GetUnitInfo(EUnitID.UIDN_CrystalGolem).SoundEvt("attack", 1.15f, "Sound/Swish_SwingLavaFist");
            GetUnitInfo(EUnitID.UIDN_CrystalGolem).SoundEvt("attack", 1.93f, "Sound/Swish_SwingLavaFist");
            // Attack2 opens with the grunt at 0.05. It then has a shatter at 1.06 and a rock fall
            // 0.02 later, at 1.08.
            GetUnitInfo(EUnitID.UIDN_CrystalGolem).SoundEvt("attack2", 0.05f, "Sound/RockMonster_Grunt2");
            GetUnitInfo(EUnitID.UIDN_CrystalGolem).SoundEvt("attack2", 1.06f, "Sound/Smash_RockShatter");
            GetUnitInfo(EUnitID.UIDN_CrystalGolem).SoundEvt("attack2", 1.08f, "Sound/Rock_Fall1");
            /////////////////////
            GetUnitInfo(EUnitID.UIDN_StoneGolem).SoundEvt("dead", 0.01f, "Sound/RockMonster_HurtGrowl2");
            // The stone golem registers the same nine entries as the crystal golem: three each
            // under dead, attack and attack2, with identical floats and paths.
            GetUnitInfo(EUnitID.UIDN_StoneGolem).SoundEvt("dead", 0.42f, "Sound/Smash_RockShatter");
            GetUnitInfo(EUnitID.UIDN_StoneGolem).SoundEvt("dead", 1.39f, "Sound/Smash_RockShatter");
            GetUnitInfo(EUnitID.UIDN_StoneGolem).SoundEvt("attack", 0.01f, "Sound/RockMonster_Grunt2");
            GetUnitInfo(EUnitID.UIDN_StoneGolem).SoundEvt("attack", 1.15f, "Sound/Swish_SwingLavaFist");
            GetUnitInfo(EUnitID.UIDN_StoneGolem).SoundEvt("attack", 1.93f, "Sound/Swish_SwingLavaFist");
            GetUnitInfo(EUnitID.UIDN_StoneGolem).SoundEvt("attack2", 0.05f, "Sound/RockMonster_Grunt2");
            GetUnitInfo(EUnitID.UIDN_StoneGolem).SoundEvt("attack2", 1.06f, "Sound/Smash_RockShatter");
            GetUnitInfo(EUnitID.UIDN_StoneGolem).SoundEvt("attack2", 1.08f, "Sound/Rock_Fall1");
            /////////////////////
            GetUnitInfo(EUnitID.UIDN_IronGolem).SoundEvt("dead", 0.01f, "Sound/RockMonster_HurtGrowl2");
            // The iron golem repeats those nine entries a third time. Each golem is written out
            // separately, so a change to one leaves the other two unchanged.
            GetUnitInfo(EUnitID.UIDN_IronGolem).SoundEvt("dead", 0.42f, "Sound/Smash_RockShatter");
            GetUnitInfo(EUnitID.UIDN_IronGolem).SoundEvt("dead", 1.39f, "Sound/Smash_RockShatter");
            GetUnitInfo(EUnitID.UIDN_IronGolem).SoundEvt("attack", 0.01f, "Sound/RockMonster_Grunt2");
            GetUnitInfo(EUnitID.UIDN_IronGolem).SoundEvt("attack", 1.15f, "Sound/Swish_SwingLavaFist");
            GetUnitInfo(EUnitID.UIDN_IronGolem).SoundEvt("attack", 1.93f, "Sound/Swish_SwingLavaFist");
            GetUnitInfo(EUnitID.UIDN_IronGolem).SoundEvt("attack2", 0.05f, "Sound/RockMonster_Grunt2");
            GetUnitInfo(EUnitID.UIDN_IronGolem).SoundEvt("attack2", 1.06f, "Sound/Smash_RockShatter");
            GetUnitInfo(EUnitID.UIDN_IronGolem).SoundEvt("attack2", 1.08f, "Sound/Rock_Fall1");
            /////////////////////
            GetUnitInfo(EUnitID.UIDN_DesertDragon).SoundEvt("spawn", 0.01f, "Sound/LizardGiant_Roar2");
            // The desert dragon adds spawn, run and idle2 keys to dead, attack and attack2, nine
            // entries in all. Its single run entry is at 1.32.
            GetUnitInfo(EUnitID.UIDN_DesertDragon).SoundEvt("run", 1.32f, "Sound/Footstep_GiantCreature3");
            GetUnitInfo(EUnitID.UIDN_DesertDragon).SoundEvt("idle2", 1.75f, "Sound/LizardGiant_DeathRoar");
            // The dead key has a hurt roar at 0.01 and a large rock impact at 1.66, which are 1.65
            // apart.
            GetUnitInfo(EUnitID.UIDN_DesertDragon).SoundEvt("dead", 0.01f, "Sound/LizardGiant_HurtRoar");
            GetUnitInfo(EUnitID.UIDN_DesertDragon).SoundEvt("dead", 1.66f, "Sound/Smash_HugeRockImpact2");
            // The dragon's attack registers the same growl twice, only 0.05 apart, at 0.95 and
            // 1.00.
            GetUnitInfo(EUnitID.UIDN_DesertDragon).SoundEvt("attack", 0.95f, "Sound/LizardGiant_Growl");
            GetUnitInfo(EUnitID.UIDN_DesertDragon).SoundEvt("attack", 1.00f, "Sound/LizardGiant_Growl");
            // Attack2 opens with a spike-attack roar at 0.01, and the swing follows at 1.71.
            GetUnitInfo(EUnitID.UIDN_DesertDragon).SoundEvt("attack2", 0.01f, "Sound/LizardGiant_RoarSpikeAttack");
            GetUnitInfo(EUnitID.UIDN_DesertDragon).SoundEvt("attack2", 1.71f, "Sound/Swish_SwingLavaFist");
            ///
            GetUnitInfo(EUnitID.UIDN_DesertDragonBlue).SoundEvt("spawn", 0.01f, "Sound/LizardGiant_Roar2");
            // The blue dragon has eight entries: the desert dragon's entries except the run entry,
            // with the same floats and paths.
            GetUnitInfo(EUnitID.UIDN_DesertDragonBlue).SoundEvt("idle2", 1.75f, "Sound/LizardGiant_DeathRoar");
            GetUnitInfo(EUnitID.UIDN_DesertDragonBlue).SoundEvt("dead", 0.01f, "Sound/LizardGiant_HurtRoar");
            GetUnitInfo(EUnitID.UIDN_DesertDragonBlue).SoundEvt("dead", 1.66f, "Sound/Smash_HugeRockImpact2");
            GetUnitInfo(EUnitID.UIDN_DesertDragonBlue).SoundEvt("attack", 0.95f, "Sound/LizardGiant_Growl");
            GetUnitInfo(EUnitID.UIDN_DesertDragonBlue).SoundEvt("attack", 1.00f, "Sound/LizardGiant_Growl");
            GetUnitInfo(EUnitID.UIDN_DesertDragonBlue).SoundEvt("attack2", 0.01f, "Sound/LizardGiant_RoarSpikeAttack");
            GetUnitInfo(EUnitID.UIDN_DesertDragonBlue).SoundEvt("attack2", 1.71f, "Sound/Swish_SwingLavaFist");
            ///
            GetUnitInfo(EUnitID.UIDN_DesertDragonRed).SoundEvt("spawn", 0.01f, "Sound/LizardGiant_Roar2");
            // The red dragon repeats the blue dragon's eight entries exactly, again with no run
            // entry.
            GetUnitInfo(EUnitID.UIDN_DesertDragonRed).SoundEvt("idle2", 1.75f, "Sound/LizardGiant_DeathRoar");
            GetUnitInfo(EUnitID.UIDN_DesertDragonRed).SoundEvt("dead", 0.01f, "Sound/LizardGiant_HurtRoar");
            GetUnitInfo(EUnitID.UIDN_DesertDragonRed).SoundEvt("dead", 1.66f, "Sound/Smash_HugeRockImpact2");
            GetUnitInfo(EUnitID.UIDN_DesertDragonRed).SoundEvt("attack", 0.95f, "Sound/LizardGiant_Growl");
            GetUnitInfo(EUnitID.UIDN_DesertDragonRed).SoundEvt("attack", 1.00f, "Sound/LizardGiant_Growl");
            GetUnitInfo(EUnitID.UIDN_DesertDragonRed).SoundEvt("attack2", 0.01f, "Sound/LizardGiant_RoarSpikeAttack");
            GetUnitInfo(EUnitID.UIDN_DesertDragonRed).SoundEvt("attack2", 1.71f, "Sound/Swish_SwingLavaFist");
            /////////////////////
            /// Boss
            GetUnitInfo(EUnitID.UIDN_TempleGuardian).SoundEvt("attack", 0.39f, "Sound/Whoosh_TossObject2");
            // The temple guardian's attack2 has three entries at 0.18, 0.40 and 0.49, including
            // "Sound/ulti2", a path the Vagabond's attack also uses.
            GetUnitInfo(EUnitID.UIDN_TempleGuardian).SoundEvt("attack2", 0.18f, "Sound/Swish_HeliLiftBladeSpin");
            GetUnitInfo(EUnitID.UIDN_TempleGuardian).SoundEvt("attack2", 0.40f, "Sound/ulti2");
            GetUnitInfo(EUnitID.UIDN_TempleGuardian).SoundEvt("attack2", 0.49f, "Sound/Footstep_Beast1");
            /// Elementals
            GetUnitInfo(EUnitID.UIDN_WindElemental).SoundEvt("dead", 0.01f, "Sound/Magic_Spell_Tornado2");
            // The wind elemental has one entry each for dead at 0.01, attack at 0.60 and attack2
            // at 0.71. The water and poison elementals below use the same three floats with their
            // own paths.
            GetUnitInfo(EUnitID.UIDN_WindElemental).SoundEvt("attack", 0.60f, "Sound/Window_Slide_Open");
            GetUnitInfo(EUnitID.UIDN_WindElemental).SoundEvt("attack2", 0.71f, "Sound/Wind_VortexGust3");
            /////////////////////////
            GetUnitInfo(EUnitID.UIDN_WaterElemental).SoundEvt("dead", 0.01f, "Sound/Water_BodyPulledUnderwater");
            // The water elemental keeps the wind elemental's three floats and swaps in water
            // paths.
            GetUnitInfo(EUnitID.UIDN_WaterElemental).SoundEvt("attack", 0.60f, "Sound/Splash_Water_Large1");
            GetUnitInfo(EUnitID.UIDN_WaterElemental).SoundEvt("attack2", 0.71f, "Sound/Missile_Water_AfterSplash1");
            ////////////////////////
            GetUnitInfo(EUnitID.UIDN_PoisonElemental).SoundEvt("dead", 0.01f, "Sound/Steam_Burst01");
            // The poison elemental keeps the same floats again, with steam and acid paths for each
            // key.
            GetUnitInfo(EUnitID.UIDN_PoisonElemental).SoundEvt("attack", 0.60f, "Sound/Steam_Sizzle_AcidBurn2");
            GetUnitInfo(EUnitID.UIDN_PoisonElemental).SoundEvt("attack2", 0.71f, "Sound/Steam_Sizzle_AcidBurn7");
            /// Fluffy
            GetUnitInfo(EUnitID.UIDN_Fluffy).SoundEvt("attack", 0.89f, "Sound/Hit_SwordStabWood_Rumble1");
            // Fluffy's attack2, at 0.46, is lower than its attack, at 0.89, and each uses a
            // different path.
            GetUnitInfo(EUnitID.UIDN_Fluffy).SoundEvt("attack2", 0.46f, "Sound/Whoosh_Deep05");
            /// Wulf
            GetUnitInfo(EUnitID.UIDN_Wulf).SoundEvt("attack", 0.50f, "Sound/Swish_Swing_Baseball_Bat1");
            // Wulf's attack2 growl at 0.32 is lower than its attack swing at 0.50.
            GetUnitInfo(EUnitID.UIDN_Wulf).SoundEvt("attack2", 0.32f, "Sound/ScalyCreature_AttackGrowl10");
            /// ForestGuard
            GetUnitInfo(EUnitID.UIDN_ForestGuard).SoundEvt("attack", 0.38f, "Sound/basic attack");
            // The forest guard's attack, at 0.38, and attack2, at 0.41, are only 0.03 apart.
            GetUnitInfo(EUnitID.UIDN_ForestGuard).SoundEvt("attack2", 0.41f, "Sound/Whoosh_TossObject2");
            /// ForestKing;
            GetUnitInfo(EUnitID.UIDN_ForestKing).SoundEvt("attack", 0.40f, "Sound/Whoosh_Deep05");
            // The forest king's attack2 swing at 0.33 is lower than its attack whoosh at 0.40.
            GetUnitInfo(EUnitID.UIDN_ForestKing).SoundEvt("attack2", 0.33f, "Sound/Swish_SwingLavaFist");
            /// Stinger
            GetUnitInfo(EUnitID.UIDN_Stinger).SoundEvt("attack", 0.04f, "Sound/Blow_Bottle_MortarShot2");
            // The stinger registers both keys at 0.04. Its attack2 path begins with a digit and
            // contains a hyphen, so paths are not limited to letters and underscores.
            GetUnitInfo(EUnitID.UIDN_Stinger).SoundEvt("attack2", 0.04f, "Sound/1019_Fight-Bow_Ar_111");
            /// CorruptedTree
            GetUnitInfo(EUnitID.UIDN_CorruptedTree).SoundEvt("attack", 0.34f, "Sound/Swish_Swing_Baseball_Bat1");
            // The corrupted tree pairs a swing for attack at 0.34 with a death-roar path for
            // attack2 at 0.44.
            GetUnitInfo(EUnitID.UIDN_CorruptedTree).SoundEvt("attack2", 0.44f, "Sound/ScalyCreature_DeathRoar15");
            /// SwampGuard
            GetUnitInfo(EUnitID.UIDN_SwampGuard).SoundEvt("attack", 0.39f, "Sound/neo_attack2");
            // The swamp guard's attack at 0.39 and attack2 at 0.44 reuse the neo_attack2 and
            // mace-swipe paths from units above.
            GetUnitInfo(EUnitID.UIDN_SwampGuard).SoundEvt("attack2", 0.44f, "Sound/Swing_LargeMace_Swipe");
            /// SwampQueen
            GetUnitInfo(EUnitID.UIDN_SwampQueen).SoundEvt("attack", 0.40f, "Sound/Rock_Fall2");
            // The swamp queen's two entries are the last lines gated by the minion flag.
            GetUnitInfo(EUnitID.UIDN_SwampQueen).SoundEvt("attack2", 0.33f, "Sound/Fireball_Form1");
        }
        // This flag is tested in a separate if, not an else-if, so when both flags are true both
        // blocks run. Keys here are mostly skill names that contain spaces, such as "ogre swing".
        // Some also contain capitals ("EMP grenade"), a leading digit ("4way shot") or an
        // apostrophe ("tangra's promise").
        if (SettingsMan.Instance.bPlayHeroEffects) {
            
            //== Heroes =============================================================================
            // OgreChamp
            GetUnitInfo(EUnitID.UIDC_OgreChamp).SoundEvt("dead", 0.01f, "Sound/FatMonster_DeathRoar1");
            // OgreChamp has fifteen entries: dead 1, ogre swing 3, crush 3, attack 2, idle 1 and
            // idle2 5. Ogre swing stacks a grunt at 0.03, a whoosh at 0.51 and a laugh just 0.01
            // later, at 0.52.
            GetUnitInfo(EUnitID.UIDC_OgreChamp).SoundEvt("ogre swing", 0.03f, "Sound/Troll03_Death2");
            GetUnitInfo(EUnitID.UIDC_OgreChamp).SoundEvt("ogre swing", 0.51f, "Sound/Whoosh_Deep05");
            GetUnitInfo(EUnitID.UIDC_OgreChamp).SoundEvt("ogre swing", 0.52f, "Sound/Troll08_Laugh3");
            // Crush runs a growl at 0.09, a whoosh at 0.40 and a door smash 0.08 later, at 0.48.
            GetUnitInfo(EUnitID.UIDC_OgreChamp).SoundEvt("crush", 0.09f, "Sound/FatMonster_Growl5");
            GetUnitInfo(EUnitID.UIDC_OgreChamp).SoundEvt("crush", 0.40f, "Sound/Whoosh_Deep05");
            GetUnitInfo(EUnitID.UIDC_OgreChamp).SoundEvt("crush", 0.48f, "Sound/Smash_WoodDoor1");
            // The attack's hit at 0.73 follows its whoosh at 0.49 by 0.24.
            GetUnitInfo(EUnitID.UIDC_OgreChamp).SoundEvt("attack", 0.49f, "Sound/Whoosh_Deep05");
            GetUnitInfo(EUnitID.UIDC_OgreChamp).SoundEvt("attack", 0.73f, "Sound/Hit_SwordStabWood_Rumble1");
            // The idle key is separate from idle2 and carries a single breath at 0.01.
            GetUnitInfo(EUnitID.UIDC_OgreChamp).SoundEvt("idle", 0.01f, "Sound/Troll07_Breath1");
            // Idle2 alternates two whoosh-and-hit pairs, at 0.69 and 0.82, then at 1.37 and 1.58.
            // Each hit follows its whoosh by 0.13 and then 0.21. A laugh closes the key at 2.19.
            GetUnitInfo(EUnitID.UIDC_OgreChamp).SoundEvt("idle2", 0.69f, "Sound/Whoosh_Deep05");
            GetUnitInfo(EUnitID.UIDC_OgreChamp).SoundEvt("idle2", 0.82f, "Sound/Hit_SwordStabWood_Rumble1");
            GetUnitInfo(EUnitID.UIDC_OgreChamp).SoundEvt("idle2", 1.37f, "Sound/Whoosh_Deep05");
            GetUnitInfo(EUnitID.UIDC_OgreChamp).SoundEvt("idle2", 1.58f, "Sound/Hit_SwordStabWood_Rumble1");
            GetUnitInfo(EUnitID.UIDC_OgreChamp).SoundEvt("idle2", 2.19f, "Sound/FatMonster_Laugh2");
            // OgreGuard
            GetUnitInfo(EUnitID.UIDC_OgreGuard).SoundEvt("dead", 0.01f, "Sound/FatMonster_DeathRoar1");
            // OgreGuard repeats all fifteen OgreChamp entries with the same keys, floats and
            // paths, written as its own lines.
            GetUnitInfo(EUnitID.UIDC_OgreGuard).SoundEvt("ogre swing", 0.03f, "Sound/Troll03_Death2");
            GetUnitInfo(EUnitID.UIDC_OgreGuard).SoundEvt("ogre swing", 0.51f, "Sound/Whoosh_Deep05");
            GetUnitInfo(EUnitID.UIDC_OgreGuard).SoundEvt("ogre swing", 0.52f, "Sound/Troll08_Laugh3");
            GetUnitInfo(EUnitID.UIDC_OgreGuard).SoundEvt("crush", 0.09f, "Sound/FatMonster_Growl5");
            GetUnitInfo(EUnitID.UIDC_OgreGuard).SoundEvt("crush", 0.40f, "Sound/Whoosh_Deep05");
            GetUnitInfo(EUnitID.UIDC_OgreGuard).SoundEvt("crush", 0.48f, "Sound/Smash_WoodDoor1");
            GetUnitInfo(EUnitID.UIDC_OgreGuard).SoundEvt("attack", 0.49f, "Sound/Whoosh_Deep05");
            GetUnitInfo(EUnitID.UIDC_OgreGuard).SoundEvt("attack", 0.73f, "Sound/Hit_SwordStabWood_Rumble1");
            GetUnitInfo(EUnitID.UIDC_OgreGuard).SoundEvt("idle", 0.01f, "Sound/Troll07_Breath1");
            GetUnitInfo(EUnitID.UIDC_OgreGuard).SoundEvt("idle2", 0.69f, "Sound/Whoosh_Deep05");
            GetUnitInfo(EUnitID.UIDC_OgreGuard).SoundEvt("idle2", 0.82f, "Sound/Hit_SwordStabWood_Rumble1");
            GetUnitInfo(EUnitID.UIDC_OgreGuard).SoundEvt("idle2", 1.37f, "Sound/Whoosh_Deep05");
            GetUnitInfo(EUnitID.UIDC_OgreGuard).SoundEvt("idle2", 1.58f, "Sound/Hit_SwordStabWood_Rumble1");
            GetUnitInfo(EUnitID.UIDC_OgreGuard).SoundEvt("idle2", 2.19f, "Sound/FatMonster_Laugh2");
            // DragonKnight...	
            GetUnitInfo(EUnitID.UIDC_DragonKnight).SoundEvt("jump attack", 0.03f, "Sound/Male_SS_O_AttackGrunt1");
            // DragonKnight's dragon slash has a laugh at 0.01 and an energy blast 0.22 later, at
            // 0.23.
            GetUnitInfo(EUnitID.UIDC_DragonKnight).SoundEvt("dragon slash", 0.01f, "Sound/Male_SS_O_Laugh1");
            GetUnitInfo(EUnitID.UIDC_DragonKnight).SoundEvt("dragon slash", 0.23f, "Sound/Magic_EnergyBlast27");
            // The dead entry uses 0.00f, and is the only zero float for this unit.
            GetUnitInfo(EUnitID.UIDC_DragonKnight).SoundEvt("dead", 0.00f, "Sound/Male_SS_O_Death2");
            // The counter attack lines are written 0.13 first, then 0.08, which is not float
            // order.
            GetUnitInfo(EUnitID.UIDC_DragonKnight).SoundEvt("counter attack", 0.13f, "Sound/Male_SS_O_AttackGrunt2");
            GetUnitInfo(EUnitID.UIDC_DragonKnight).SoundEvt("counter attack", 0.08f, "Sound/MagicWeapon_EnergyShot");
            GetUnitInfo(EUnitID.UIDC_DragonKnight).SoundEvt("idle2", 0.69f, "Sound/Thunder02");
            GetUnitInfo(EUnitID.UIDC_DragonKnight).SoundEvt("attack", 0.67f, "Sound/Hit_Sword_Shield1");
            // Shield mastery has one entry, an anchor impact at 0.15.
            GetUnitInfo(EUnitID.UIDC_DragonKnight).SoundEvt("shield mastery", 0.15f, "Sound/Hit_LargeAnchorImpact");
            //....Vagabond
            GetUnitInfo(EUnitID.UIDC_Vagabond).SoundEvt("throwing knife", 0.12f, "Sound/Whoosh_TossObject3");
            // Vagabond's attack uses "Sound/ulti2", the same path as the temple guardian's attack2
            // in the minion block.
            GetUnitInfo(EUnitID.UIDC_Vagabond).SoundEvt("attack", 0.60f, "Sound/ulti2");
            // Moon throw has "Sound/basic attack" at 0.06 and a swing at 0.28. Pele's idle2 below
            // reuses that moon_throw_swing path.
            GetUnitInfo(EUnitID.UIDC_Vagabond).SoundEvt("moon throw", 0.06f, "Sound/basic attack");
            GetUnitInfo(EUnitID.UIDC_Vagabond).SoundEvt("moon throw", 0.28f, "Sound/moon_throw_swing");
            // Danger zone has three entries: vagabond_sword1 at 0.07, danger_zone at 0.08, and
            // vagabond_sword1 again at 1.99. The third is written after the dead line, so lines
            // for one key need not sit together.
            GetUnitInfo(EUnitID.UIDC_Vagabond).SoundEvt("danger zone", 0.07f, "Sound/vagabond_sword1");
            GetUnitInfo(EUnitID.UIDC_Vagabond).SoundEvt("danger zone", 0.08f, "Sound/danger_zone");
            // Idle2 has two breath paths, at 0.48 and 1.20, which are 0.72 apart.
            GetUnitInfo(EUnitID.UIDC_Vagabond).SoundEvt("idle2", 0.48f, "Sound/Male_LS_H_TiredBreath03");
            GetUnitInfo(EUnitID.UIDC_Vagabond).SoundEvt("idle2", 1.20f, "Sound/Male_LS_H_TiredBreath01");
            GetUnitInfo(EUnitID.UIDC_Vagabond).SoundEvt("dead", 0.00f, "Sound/Male_LS_H_Death02");
            GetUnitInfo(EUnitID.UIDC_Vagabond).SoundEvt("danger zone", 1.99f, "Sound/vagabond_sword1");
            //....ForestArcher
            GetUnitInfo(EUnitID.UIDC_ForestArcher).SoundEvt("dead", 0.01f, "Sound/Male_LS_K_Death02");
            GetUnitInfo(EUnitID.UIDC_ForestArcher).SoundEvt("idle2", 0.01f, "Sound/Whistling-SoundBible.com-1246385697");
            // ForestArcher's attack stretches at 0.11 and twangs at 0.52. Triple arrow uses the
            // same stretch path at 0.27 with a twang 0.04 later, at 0.31.
            GetUnitInfo(EUnitID.UIDC_ForestArcher).SoundEvt("attack", 0.11f, "Sound/Stretch_MetalArmExtend1");
            GetUnitInfo(EUnitID.UIDC_ForestArcher).SoundEvt("attack", 0.52f, "Sound/Bow_String_Twang_Deep_Vibto");
            GetUnitInfo(EUnitID.UIDC_ForestArcher).SoundEvt("triple arrow", 0.27f, "Sound/Stretch_MetalArmExtend1");
            GetUnitInfo(EUnitID.UIDC_ForestArcher).SoundEvt("triple arrow", 0.31f, "Sound/Twang");
            // Arrow shower's four lines are written at 0.03, 0.51, 0.45 and 0.4. In ascending
            // order they would read 0.03, 0.4, 0.45, 0.51.
            GetUnitInfo(EUnitID.UIDC_ForestArcher).SoundEvt("arrow shower", 0.03f, "Sound/Male_LS_K_AttackGrunt05");
            GetUnitInfo(EUnitID.UIDC_ForestArcher).SoundEvt("arrow shower", 0.51f, "Sound/Magic_CrystalBlast7");
            GetUnitInfo(EUnitID.UIDC_ForestArcher).SoundEvt("arrow shower", 0.45f, "Sound/Twang");
            GetUnitInfo(EUnitID.UIDC_ForestArcher).SoundEvt("arrow shower", 0.4f, "Sound/arrowshoweraction");
            //..... BovineCaptain
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("run", 0.00f, "Sound/WIND_CHIMES_short");
            // BovineCaptain's idle2 line at 3.80 is written before the entries at 0.99, 1.64 and
            // 2.40. The same slide path appears at 1.64 and 2.40, which are 0.76 apart.
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("idle2", 3.80f, "Sound/CARTOON_COW_MOO__40023801");
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("idle2", 0.99f, "Sound/Hit_Wood_DeepImpact2");
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("idle2", 1.64f, "Sound/Baseball_Slide_Dirt02");
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("idle2", 2.40f, "Sound/Baseball_Slide_Dirt02");
            // The idle key has one breath at 0.39, separate from the four idle2 entries.
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("idle", 0.39f, "Sound/ScalyCreature_Breath06");
            // Pound steps through four paths, at 0.00, 0.15, 0.27 and 0.43. The WIND_CHIMES_short
            // path appears under run, pound, dead, bull rush and screw pound, each time at 0.00 or
            // 0.01.
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("pound", 0.00f, "Sound/WIND_CHIMES_short");
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("pound", 0.15f, "Sound/SFXBible_moo");
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("pound", 0.27f, "Sound/Whoosh_Deep05");
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("pound", 0.43f, "Sound/Crash_WoodBeam2");
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("endurance", 0.08f, "Sound/Male_SS_Q_Grunt1");
            // Dead has two entries that are both zero, written 0.0f and 0.00f, which are the same
            // float.
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("dead", 0.0f, "Sound/COW_dead");
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("dead", 0.00f, "Sound/WIND_CHIMES_short");
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("attack", 0.52f, "Sound/Whoosh_Deep05");
            // Bull rush registers three different paths at 0.01 each, then a crash at 0.49.
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("bull rush", 0.01f, "Sound/Swish_Swing_Baseball_Bat1");
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("bull rush", 0.01f, "Sound/Baseball_Slide_Dirt02");
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("bull rush", 0.01f, "Sound/WIND_CHIMES_short");
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("bull rush", 0.49f, "Sound/Crash_WoodBeam2");
            // Screw pound is written 0.05, 0.01, 0f, 0.84. It reuses the COW_dead path from the
            // dead key, here at zero.
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("screw pound", 0.05f, "Sound/Whoosh_BigJump1");
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("screw pound", 0.01f, "Sound/WIND_CHIMES_short");
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("screw pound", 0f, "Sound/COW_dead");
            GetUnitInfo(EUnitID.UIDC_BovineCaptain).SoundEvt("screw pound", 0.84f, "Sound/Explo_Small_04");
            // Atlas
            GetUnitInfo(EUnitID.UIDC_Atlas).SoundEvt("spinning shards", 0.21f, "Sound/Male_LS_B_AttackGrunt02");
            // Atlas's spinning shards lines are written 0.21 before 0.11.
            GetUnitInfo(EUnitID.UIDC_Atlas).SoundEvt("spinning shards", 0.11f, "Sound/Rock_Fall1");
            // Knockoff has a single rock explosion at 0.31. Rock smash below uses that same
            // explosion at 0.35, with its grunt written first, at 0.25.
            GetUnitInfo(EUnitID.UIDC_Atlas).SoundEvt("knockoff", 0.31f, "Sound/Explo_Rock2");
            GetUnitInfo(EUnitID.UIDC_Atlas).SoundEvt("rock smash", 0.35f, "Sound/Explo_Rock2");
            GetUnitInfo(EUnitID.UIDC_Atlas).SoundEvt("rock smash", 0.25f, "Sound/Male_LS_B_AttackGrunt02");
            // The attack swing at 0.79 is followed by a rock smash 0.07 later, at 0.86.
            GetUnitInfo(EUnitID.UIDC_Atlas).SoundEvt("attack", 0.79f, "Sound/Swish_SwingLavaFist");
            GetUnitInfo(EUnitID.UIDC_Atlas).SoundEvt("attack", 0.86f, "Sound/Hit_LargeRockSmash2");
            // Idle2 has a laugh at 0.86 and debris 0.04 later, at 0.9.
            GetUnitInfo(EUnitID.UIDC_Atlas).SoundEvt("idle2", 0.86f, "Sound/Male_LS_B_Laugh05");
            GetUnitInfo(EUnitID.UIDC_Atlas).SoundEvt("idle2", 0.9f, "Sound/Rock_DebrisFall1");
            // Dead has a rock fall at 0.01 and a shatter at 0.70.
            GetUnitInfo(EUnitID.UIDC_Atlas).SoundEvt("dead", 0.01f, "Sound/Rock_Fall2");
            GetUnitInfo(EUnitID.UIDC_Atlas).SoundEvt("dead", 0.70f, "Sound/Smash_RockShatter");
            // PeleSpirit
            GetUnitInfo(EUnitID.UIDC_Pele).SoundEvt("fire blow", 0.09f, "Sound/Fireball_FlameBurst");
            // The Pele id's attack is a single fireball launch at 0.49. Fire blow reuses the flame
            // burst path at 0.09.
            GetUnitInfo(EUnitID.UIDC_Pele).SoundEvt("attack", 0.49f, "Sound/Fireball_Launch3");
            // The "fire elemental" key is a skill name on this hero and is unrelated to the
            // UIDN_FireElemental unit below. Its voice line at 0.01 is written after the burst at
            // 0.20.
            GetUnitInfo(EUnitID.UIDC_Pele).SoundEvt("fire elemental", 0.20f, "Sound/Fireball_FlameBurst");
            GetUnitInfo(EUnitID.UIDC_Pele).SoundEvt("fire elemental", 0.01f, "Sound/67_20_OhYa");
            // Fire trap has two different paths at the same float, 0.36.
            GetUnitInfo(EUnitID.UIDC_Pele).SoundEvt("fire trap", 0.36f, "Sound/Swish_Swing_Baseball_Bat1");
            GetUnitInfo(EUnitID.UIDC_Pele).SoundEvt("fire trap", 0.36f, "Sound/FlameThrower_ShotBurst4");
            GetUnitInfo(EUnitID.UIDC_Pele).SoundEvt("dead", 0.01f, "Sound/67_17_Ewww2");
            // Idle2 has four entries. The moon_throw_swing path is at 1.26 and 2.00, and the
            // giggle at 0.20 is written last.
            GetUnitInfo(EUnitID.UIDC_Pele).SoundEvt("idle2", 0.49f, "Sound/Swish_360Spin1");
            GetUnitInfo(EUnitID.UIDC_Pele).SoundEvt("idle2", 1.26f, "Sound/moon_throw_swing");
            GetUnitInfo(EUnitID.UIDC_Pele).SoundEvt("idle2", 2.00f, "Sound/moon_throw_swing");
            GetUnitInfo(EUnitID.UIDC_Pele).SoundEvt("idle2", 0.20f, "Sound/Laugh_Giggle_Girl_Teen_Hiup");
            // Volcano is written 0.37, 0.29, 0.459. Floats are not limited to two decimals; 0.117
            // and 0.333 appear further down.
            GetUnitInfo(EUnitID.UIDC_Pele).SoundEvt("volcano", 0.37f, "Sound/Firework07");
            GetUnitInfo(EUnitID.UIDC_Pele).SoundEvt("volcano", 0.29f, "Sound/67_01_Wow");
            GetUnitInfo(EUnitID.UIDC_Pele).SoundEvt("volcano", 0.459f, "Sound/Thunder04");
            // Sirena
            GetUnitInfo(EUnitID.UIDC_Sirena).SoundEvt("idle2", 0.00f, "Sound/siren idle2");
            // Sirena has one entry per key. Its idle2 path, "siren idle2", contains a space.
            GetUnitInfo(EUnitID.UIDC_Sirena).SoundEvt("attack", 0.01f, "Sound/magicalnote");
            GetUnitInfo(EUnitID.UIDC_Sirena).SoundEvt("jam session", 0.01f, "Sound/jamsession");
            // Fire Elemental 
            GetUnitInfo(EUnitID.UIDN_FireElemental).SoundEvt("spawn", 0.01f, "Sound/Flame_SpitFire1");
            // The fire elemental has a UIDN_ id but is gated by the hero flag. Its spawn and dead
            // entries use the same path, both at 0.01.
            GetUnitInfo(EUnitID.UIDN_FireElemental).SoundEvt("dead", 0.01f, "Sound/Flame_SpitFire1");
            // Its attack at 0.60 and attack2 at 0.71 match the other elementals' floats. Unlike
            // them, its attack2 has two entries, at 0.22 and 0.71.
            GetUnitInfo(EUnitID.UIDN_FireElemental).SoundEvt("attack", 0.60f, "Sound/Fireball_FlameBurst");
            GetUnitInfo(EUnitID.UIDN_FireElemental).SoundEvt("attack2", 0.22f, "Sound/Magic_FireFade1");
            GetUnitInfo(EUnitID.UIDN_FireElemental).SoundEvt("attack2", 0.71f, "Sound/Fireball_FlameBurst");
            // Astaroth
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("attack", 0.25f, "Sound/Dragon_Roar2");
            // Astaroth's dead has a roar at 0.01 and a rock impact at 2.63, which are 2.62 apart.
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("dead", 0.01f, "Sound/Dragon_DeathRoar7");
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("dead", 2.63f, "Sound/Smash_HugeRockImpact2");
            // Fire ball is written 0.03, 0.01, 0.53, with the roar listed before the form sound
            // that comes 0.02 earlier.
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("fire ball", 0.03f, "Sound/Dragon_Roar6");
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("fire ball", 0.01f, "Sound/Fireball_Form1");
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("fire ball", 0.53f, "Sound/Explo_Rock2");
            // Fire breath registers a breath loop and a roar at the same float, 0.35.
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("fire breath", 0.35f, "Sound/Dragon_BreathFireLoop");
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("fire breath", 0.35f, "Sound/Dragon_Roar8");
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("flying", 0.33f, "Sound/Flame_SpitFire1");
            // Idle is a single breath growl at 0.33; idle2 is a single roar at 0.66.
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("idle", 0.33f, "Sound/HeatCreature_BreathGrowl4");
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("idle2", 0.66f, "Sound/Dragon_Roar7");
            // Run has four footsteps at 0.17, 0.63, 1.15 and 1.6. The gaps are 0.46, 0.52 and
            // 0.45.
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("run", 0.17f, "Sound/Footstep_GiantCreature3");
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("run", 0.63f, "Sound/Footstep_GiantCreature3");
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("run", 1.15f, "Sound/Footstep_GiantCreature3");
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("run", 1.6f, "Sound/Footstep_GiantCreature3");
            // Spawn has seven entries: spit fire at 0.3, 2.04, 3.7, 5.84 and 7.01, a footstep at
            // 5.72, and a roar at 8.00. The 5.84 line is written before the 5.72 line.
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("spawn", 0.3f, "Sound/Flame_SpitFire1");
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("spawn", 2.04f, "Sound/Flame_SpitFire1");
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("spawn", 3.7f, "Sound/Flame_SpitFire1");
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("spawn", 5.84f, "Sound/Flame_SpitFire1");
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("spawn", 5.72f, "Sound/Footstep_GiantCreature3");
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("spawn", 7.01f, "Sound/Flame_SpitFire1");
            // At 8.00, this is the largest float anywhere in this method.
            GetUnitInfo(EUnitID.UIDC_Astaroth).SoundEvt("spawn", 8.00f, "Sound/Dragon_Roar8");
            // Dr Terror
            GetUnitInfo(EUnitID.UIDC_DrTerror).SoundEvt("run", 0.01f, "Sound/Scifi_HoverSentry_Loop07");
            // DrTerror's attack is a single spark at 0.65. The same spark path returns under EMP
            // grenade at 0.29.
            GetUnitInfo(EUnitID.UIDC_DrTerror).SoundEvt("attack", 0.65f, "Sound/Hit_ElectricPowerBoxSpark1");
            // The smoke-grenade explosion path here at 0.18 reappears under Grim's "under ground
            // journey out", at 0.04.
            GetUnitInfo(EUnitID.UIDC_DrTerror).SoundEvt("smoke grenade", 0.18f, "Sound/Explo_Grenade_Smoke");
            // Idle2 uses the winch path twice, at 0.46 and 1.72, which are 1.26 apart. Death cone
            // reuses that winch at 0.19.
            GetUnitInfo(EUnitID.UIDC_DrTerror).SoundEvt("idle2", 0.46f, "Sound/Winch_Scifi_PullStart");
            GetUnitInfo(EUnitID.UIDC_DrTerror).SoundEvt("idle2", 1.72f, "Sound/Winch_Scifi_PullStart");
            // Dead is written 0.21 before 0.01.
            GetUnitInfo(EUnitID.UIDC_DrTerror).SoundEvt("dead", 0.21f, "Sound/Auto_Crash_HitWall2");
            GetUnitInfo(EUnitID.UIDC_DrTerror).SoundEvt("dead", 0.01f, "Sound/Robot_Transform_Servo01");
            // Land mine drops at 0.2 and beeps 0.05 later, at 0.25.
            GetUnitInfo(EUnitID.UIDC_DrTerror).SoundEvt("land mine", 0.2f, "Sound/Grenade_Drop");
            GetUnitInfo(EUnitID.UIDC_DrTerror).SoundEvt("land mine", 0.25f, "Sound/Scifi_Beep_Activate");
            // The "EMP grenade" key has capital letters, unlike most keys. Two of its three
            // entries share the float 0.31.
            GetUnitInfo(EUnitID.UIDC_DrTerror).SoundEvt("EMP grenade", 0.29f, "Sound/Hit_ElectricPowerBoxSpark1");
            GetUnitInfo(EUnitID.UIDC_DrTerror).SoundEvt("EMP grenade", 0.31f, "Sound/Energy_Activate");
            GetUnitInfo(EUnitID.UIDC_DrTerror).SoundEvt("EMP grenade", 0.31f, "Sound/Laser_Shot25");
            // Death cone has five entries. Three are at 0.01, including BEEP_EMERGENCY, which
            // returns at 1.00. Thunder is at 0.05 and the winch at 0.19.
            GetUnitInfo(EUnitID.UIDC_DrTerror).SoundEvt("death cone", 0.01f, "Sound/Energy_Activate");
            GetUnitInfo(EUnitID.UIDC_DrTerror).SoundEvt("death cone", 0.19f, "Sound/Winch_Scifi_PullStart");
            GetUnitInfo(EUnitID.UIDC_DrTerror).SoundEvt("death cone", 0.05f, "Sound/Thunder02");
            GetUnitInfo(EUnitID.UIDC_DrTerror).SoundEvt("death cone", 0.01f, "Sound/BEEP_EMERGENCY");
            GetUnitInfo(EUnitID.UIDC_DrTerror).SoundEvt("death cone", 1.00f, "Sound/BEEP_EMERGENCY");
            // Dahlia
            GetUnitInfo(EUnitID.UIDC_Dahlia).SoundEvt("tumble shot", 0.17f, "Sound/Female_LS_D_AttackGrunt03");
            // Dahlia's tumble shot has a grunt at 0.17 and a chamber spin 0.03 later, at 0.20.
            GetUnitInfo(EUnitID.UIDC_Dahlia).SoundEvt("tumble shot", 0.20f, "Sound/Gun_Reload_ChamberSpin");
            GetUnitInfo(EUnitID.UIDC_Dahlia).SoundEvt("dead", 0.01f, "Sound/Female_LS_D_Death05");
            // Idle2 uses the shell-eject path at 0.70 and a candle-blow path at 1.78. The attack
            // below reuses the eject path at 0.10.
            GetUnitInfo(EUnitID.UIDC_Dahlia).SoundEvt("idle2", 0.70f, "Sound/Shotgun_Shot12_EjectAmmo");
            GetUnitInfo(EUnitID.UIDC_Dahlia).SoundEvt("idle2", 1.78f, "Sound/HumanBlowCandle_S08HU_59");
            GetUnitInfo(EUnitID.UIDC_Dahlia).SoundEvt("attack", 0.10f, "Sound/Shotgun_Shot12_EjectAmmo");
            // Exploding shot is a single cannon whistle at 0.15.
            GetUnitInfo(EUnitID.UIDC_Dahlia).SoundEvt("exploding shot", 0.15f, "Sound/CannonFire_Whistle4");
            // Head shot draws at 0.09, charges at 0.15 and fires at 1.15, exactly 1.00 after the
            // charge.
            GetUnitInfo(EUnitID.UIDC_Dahlia).SoundEvt("head shot", 0.09f, "Sound/Gun_DrawSelect_Weapon06");
            GetUnitInfo(EUnitID.UIDC_Dahlia).SoundEvt("head shot", 0.15f, "Sound/ElecEnergy_Charge01");
            GetUnitInfo(EUnitID.UIDC_Dahlia).SoundEvt("head shot", 1.15f, "Sound/Gun_SniperRifle_Shot01");
            // The "4way shot" key begins with a digit. Its eject and rocket entries share 0.18,
            // 0.12 after the draw at 0.06.
            GetUnitInfo(EUnitID.UIDC_Dahlia).SoundEvt("4way shot", 0.06f, "Sound/Gun_DrawSelect_Weapon06");
            GetUnitInfo(EUnitID.UIDC_Dahlia).SoundEvt("4way shot", 0.18f, "Sound/Shotgun_Shot12_EjectAmmo");
            GetUnitInfo(EUnitID.UIDC_Dahlia).SoundEvt("4way shot", 0.18f, "Sound/RocketLauncher_Shot40");
            // AncientDoll
            GetUnitInfo(EUnitID.UIDC_AncientDoll).SoundEvt("rocket punch", 0.02f, "Sound/ROBOTICS_SHORT_D_80071602");
            // AncientDoll's rocket punch has a robotics path at 0.02 and a drill-rocket fire at
            // 0.38.
            GetUnitInfo(EUnitID.UIDC_AncientDoll).SoundEvt("rocket punch", 0.38f, "Sound/drillrocket_fire");
            // Idle2 has three beeps, at 0.94, 1.26 and 4.20.
            GetUnitInfo(EUnitID.UIDC_AncientDoll).SoundEvt("idle2", 0.94f, "Sound/Scifi_Beep_NoAmmo_Error3");
            GetUnitInfo(EUnitID.UIDC_AncientDoll).SoundEvt("idle2", 1.26f, "Sound/Electronic_Beep__JUR17408");
            GetUnitInfo(EUnitID.UIDC_AncientDoll).SoundEvt("idle2", 4.20f, "Sound/Scifi_Beep_SynthTone01");
            // Frost laser is written 0.6, 0.02, 0.39, so the line with the largest float comes
            // first.
            GetUnitInfo(EUnitID.UIDC_AncientDoll).SoundEvt("frost laser", 0.6f, "Sound/Electronic_Beep__JUR17420");
            GetUnitInfo(EUnitID.UIDC_AncientDoll).SoundEvt("frost laser", 0.02f, "Sound/IceCrystal_Form1");
            GetUnitInfo(EUnitID.UIDC_AncientDoll).SoundEvt("frost laser", 0.39f, "Sound/Magic_IceEnergyBlast6");
            // Homing laser has entries at 0.02, 0.49 and 0.59, with the sight-on and shot paths
            // 0.10 apart.
            GetUnitInfo(EUnitID.UIDC_AncientDoll).SoundEvt("homing laser", 0.02f, "Sound/Electronic_Beep__JUR17415");
            GetUnitInfo(EUnitID.UIDC_AncientDoll).SoundEvt("homing laser", 0.49f, "Sound/LaserSight_On2");
            GetUnitInfo(EUnitID.UIDC_AncientDoll).SoundEvt("homing laser", 0.59f, "Sound/Laser_Shot06");
            // Fire finger has a beep at 0.07, a hover drone at 0.16 and a machine-gun burst at
            // 0.44.
            GetUnitInfo(EUnitID.UIDC_AncientDoll).SoundEvt("fire finger", 0.07f, "Sound/Electronic_Beep__JUR17418");
            GetUnitInfo(EUnitID.UIDC_AncientDoll).SoundEvt("fire finger", 0.16f, "Sound/Scifi_HoverDrone_Move02");
            GetUnitInfo(EUnitID.UIDC_AncientDoll).SoundEvt("fire finger", 0.44f, "Sound/MachineGunBurst1");
            // Dead is written 0.2, 0.01, 0.34. The last entry uses Auto_Crash_HitWall2.
            GetUnitInfo(EUnitID.UIDC_AncientDoll).SoundEvt("dead", 0.2f, "Sound/Scifi_Beep_SynthTone01");
            GetUnitInfo(EUnitID.UIDC_AncientDoll).SoundEvt("dead", 0.01f, "Sound/Electronic_Beep__JUR17402");
            GetUnitInfo(EUnitID.UIDC_AncientDoll).SoundEvt("dead", 0.34f, "Sound/Auto_Crash_HitWall2");
            // Attack has a beep at 0.2 and a metal impact at 0.4.
            GetUnitInfo(EUnitID.UIDC_AncientDoll).SoundEvt("attack", 0.2f, "Sound/Electronic_Beep__JUR17407");
            GetUnitInfo(EUnitID.UIDC_AncientDoll).SoundEvt("attack", 0.4f, "Sound/Hit_MetalImpact17");
            // BrokenDoll
            GetUnitInfo(EUnitID.UIDC_BrokenDoll).SoundEvt("rocket punch", 0.02f, "Sound/ROBOTICS_SHORT_D_80071602");
            // BrokenDoll repeats AncientDoll's nineteen entries with the same keys and floats.
            // Only its dead crash path differs.
            GetUnitInfo(EUnitID.UIDC_BrokenDoll).SoundEvt("rocket punch", 0.38f, "Sound/drillrocket_fire");
            GetUnitInfo(EUnitID.UIDC_BrokenDoll).SoundEvt("idle2", 0.94f, "Sound/Scifi_Beep_NoAmmo_Error3");
            GetUnitInfo(EUnitID.UIDC_BrokenDoll).SoundEvt("idle2", 1.26f, "Sound/Electronic_Beep__JUR17408");
            GetUnitInfo(EUnitID.UIDC_BrokenDoll).SoundEvt("idle2", 4.20f, "Sound/Scifi_Beep_SynthTone01");
            GetUnitInfo(EUnitID.UIDC_BrokenDoll).SoundEvt("frost laser", 0.6f, "Sound/Electronic_Beep__JUR17420");
            GetUnitInfo(EUnitID.UIDC_BrokenDoll).SoundEvt("frost laser", 0.02f, "Sound/IceCrystal_Form1");
            GetUnitInfo(EUnitID.UIDC_BrokenDoll).SoundEvt("frost laser", 0.39f, "Sound/Magic_IceEnergyBlast6");
            GetUnitInfo(EUnitID.UIDC_BrokenDoll).SoundEvt("homing laser", 0.02f, "Sound/Electronic_Beep__JUR17415");
            GetUnitInfo(EUnitID.UIDC_BrokenDoll).SoundEvt("homing laser", 0.49f, "Sound/LaserSight_On2");
            GetUnitInfo(EUnitID.UIDC_BrokenDoll).SoundEvt("homing laser", 0.59f, "Sound/Laser_Shot06");
            GetUnitInfo(EUnitID.UIDC_BrokenDoll).SoundEvt("fire finger", 0.07f, "Sound/Electronic_Beep__JUR17418");
            GetUnitInfo(EUnitID.UIDC_BrokenDoll).SoundEvt("fire finger", 0.16f, "Sound/Scifi_HoverDrone_Move02");
            GetUnitInfo(EUnitID.UIDC_BrokenDoll).SoundEvt("fire finger", 0.44f, "Sound/MachineGunBurst1");
            GetUnitInfo(EUnitID.UIDC_BrokenDoll).SoundEvt("dead", 0.2f, "Sound/Scifi_Beep_SynthTone01");
            GetUnitInfo(EUnitID.UIDC_BrokenDoll).SoundEvt("dead", 0.01f, "Sound/Electronic_Beep__JUR17402");
            // Here the crash path is Auto_Crash_HitWall1, where AncientDoll's matching dead entry
            // uses Auto_Crash_HitWall2. This is the one difference between the two units' entries.
            GetUnitInfo(EUnitID.UIDC_BrokenDoll).SoundEvt("dead", 0.34f, "Sound/Auto_Crash_HitWall1");
            GetUnitInfo(EUnitID.UIDC_BrokenDoll).SoundEvt("attack", 0.2f, "Sound/Electronic_Beep__JUR17407");
            GetUnitInfo(EUnitID.UIDC_BrokenDoll).SoundEvt("attack", 0.4f, "Sound/Hit_MetalImpact17");
            // Griffin
            GetUnitInfo(EUnitID.UIDC_Griffin).SoundEvt("pledge", 0.23f, "Sound/Flap_Wing05");
            // Griffin's lightning dash has five entries, written 0.2, 0.34, 0.31, 0.47, 0.50, with
            // 0.34 ahead of 0.31. The pledge key above has a single wing flap.
            GetUnitInfo(EUnitID.UIDC_Griffin).SoundEvt("lightning dash", 0.2f, "Sound/Magic_ShieldCatch");
            GetUnitInfo(EUnitID.UIDC_Griffin).SoundEvt("lightning dash", 0.34f, "Sound/Male_LS_C_AttackGrunt08");
            GetUnitInfo(EUnitID.UIDC_Griffin).SoundEvt("lightning dash", 0.31f, "Sound/GiantMantis_WingFlap2");
            GetUnitInfo(EUnitID.UIDC_Griffin).SoundEvt("lightning dash", 0.47f, "Sound/Magic_SpellImpact11");
            GetUnitInfo(EUnitID.UIDC_Griffin).SoundEvt("lightning dash", 0.50f, "Sound/MagicSpell_Cast1");
            // Idle2 opens with a shield catch at 0.35. The rustle path follows at 1.09, 2.44 and
            // 3.89, which are 1.35 and then 1.45 apart.
            GetUnitInfo(EUnitID.UIDC_Griffin).SoundEvt("idle2", 0.35f, "Sound/Magic_ShieldCatch");
            GetUnitInfo(EUnitID.UIDC_Griffin).SoundEvt("idle2", 1.09f, "Sound/Rustle_BodyMovement_Crouch7");
            GetUnitInfo(EUnitID.UIDC_Griffin).SoundEvt("idle2", 2.44f, "Sound/Rustle_BodyMovement_Crouch7");
            GetUnitInfo(EUnitID.UIDC_Griffin).SoundEvt("idle2", 3.89f, "Sound/Rustle_BodyMovement_Crouch7");
            // Dead is a single scream at 0.01. Attack reuses the lightning dash's spell impact at
            // 0.44.
            GetUnitInfo(EUnitID.UIDC_Griffin).SoundEvt("dead", 0.01f, "Sound/Male_LS_C_MadScream03");
            GetUnitInfo(EUnitID.UIDC_Griffin).SoundEvt("attack", 0.44f, "Sound/Magic_SpellImpact11");
            // Aerial suppression has a single laugh at 0.05.
            GetUnitInfo(EUnitID.UIDC_Griffin).SoundEvt("aerial suppression", 0.05f, "Sound/Male_LS_C_Laugh02");
            // Elvira
            GetUnitInfo(EUnitID.UIDC_Elvira).SoundEvt("weakness", 0.10f, "Sound/HumanLaugh_S08HU_358");
            // Elvira's weakness has a laugh at 0.10 and a curse at 0.17.
            GetUnitInfo(EUnitID.UIDC_Elvira).SoundEvt("weakness", 0.17f, "Sound/Mystical_CastCurse");
            // Idle2 is a single entry at 5.55, the largest float registered for this unit.
            GetUnitInfo(EUnitID.UIDC_Elvira).SoundEvt("idle2", 5.55f, "Sound/HumanKiss_S08HU_307");
            // Illusion space has a grunt at 0.28 and the wishing-well path at 0.35. That
            // wishing-well path also serves this unit's attack at 0.64 and the Elvira clone's
            // attack.
            GetUnitInfo(EUnitID.UIDC_Elvira).SoundEvt("illusion space", 0.28f, "Sound/Female_LS_A_AttackGrunt03");
            GetUnitInfo(EUnitID.UIDC_Elvira).SoundEvt("illusion space", 0.35f, "Sound/Magic_WishingWellSelect2");
            GetUnitInfo(EUnitID.UIDC_Elvira).SoundEvt("dead", 0.01f, "Sound/Female_Hurt11");
            // Crimson pillar has a laugh at 0.16 and a tornado at 0.44, 0.28 apart.
            GetUnitInfo(EUnitID.UIDC_Elvira).SoundEvt("crimson pillar", 0.16f, "Sound/HumanLaugh_S08HU_318");
            GetUnitInfo(EUnitID.UIDC_Elvira).SoundEvt("crimson pillar", 0.44f, "Sound/Magic_Spell_Tornado2");
            GetUnitInfo(EUnitID.UIDC_Elvira).SoundEvt("attack", 0.64f, "Sound/Magic_WishingWellSelect2");
            // BerserkKing
            GetUnitInfo(EUnitID.UIDC_BerserkKing).SoundEvt("idle2", 1.17f, "Sound/ScalyCreature_FallRoar1");
            // BerserkKing's idle is a single breath at 0.90, separate from the idle2 roar at 1.17.
            GetUnitInfo(EUnitID.UIDC_BerserkKing).SoundEvt("idle", 0.90f, "Sound/ScalyCreature_Breath06");
            // Dead has a death roar at 0.10 and the giant footstep path at 1.75.
            GetUnitInfo(EUnitID.UIDC_BerserkKing).SoundEvt("dead", 0.10f, "Sound/ScalyCreature_DeathRoar15");
            GetUnitInfo(EUnitID.UIDC_BerserkKing).SoundEvt("dead", 1.75f, "Sound/Footstep_GiantCreature3");
            // Run uses that same footstep at 0.15 and 0.55, which are 0.40 apart.
            GetUnitInfo(EUnitID.UIDC_BerserkKing).SoundEvt("run", 0.15f, "Sound/Footstep_GiantCreature3");
            GetUnitInfo(EUnitID.UIDC_BerserkKing).SoundEvt("run", 0.55f, "Sound/Footstep_GiantCreature3");
            // Attack2 has a growl at 0.15 and an electric grenade explosion at 0.30.
            GetUnitInfo(EUnitID.UIDC_BerserkKing).SoundEvt("attack2", 0.15f, "Sound/ScalyCreature_AttackGrowl10");
            GetUnitInfo(EUnitID.UIDC_BerserkKing).SoundEvt("attack2", 0.30f, "Sound/Explo_Grenade_Electric");
            // Attack uses the same roar at 0.25 and 0.55. A growl at 0.15, the lowest float of the
            // three, is written last.
            GetUnitInfo(EUnitID.UIDC_BerserkKing).SoundEvt("attack", 0.25f, "Sound/HeatCreature_AttackRoar2");
            GetUnitInfo(EUnitID.UIDC_BerserkKing).SoundEvt("attack", 0.55f, "Sound/HeatCreature_AttackRoar2");
            GetUnitInfo(EUnitID.UIDC_BerserkKing).SoundEvt("attack", 0.15f, "Sound/ScalyCreature_AttackGrowl07");
            // DuranteDemon
            GetUnitInfo(EUnitID.UIDC_DuranteDemon).SoundEvt("attack", 0.77f, "Sound/Demon_attack01");
            // DuranteDemon's attack has five entries. Demon attack is at 0.77 and 1.23, shield
            // hits at 0.84 and 1.35, and a roar at 0.99. Each hit follows its attack sound by 0.07
            // and then 0.12.
            GetUnitInfo(EUnitID.UIDC_DuranteDemon).SoundEvt("attack", 0.84f, "Sound/Hit_Sword_Shield2");
            GetUnitInfo(EUnitID.UIDC_DuranteDemon).SoundEvt("attack", 0.99f, "Sound/LargeDemon_GrowlRoar5");
            GetUnitInfo(EUnitID.UIDC_DuranteDemon).SoundEvt("attack", 1.23f, "Sound/Demon_attack01");
            GetUnitInfo(EUnitID.UIDC_DuranteDemon).SoundEvt("attack", 1.35f, "Sound/Hit_Sword_Shield2");
            // Tongue bite has a single path at 0.28.
            GetUnitInfo(EUnitID.UIDC_DuranteDemon).SoundEvt("tongue bite", 0.28f, "Sound/Demon_tongue_bite");
            // Gravity sphere registers a roar and a sphere sound together at 0.01.
            GetUnitInfo(EUnitID.UIDC_DuranteDemon).SoundEvt("gravity sphere", 0.01f, "Sound/LargeDemon_GrowlRoar5");
            GetUnitInfo(EUnitID.UIDC_DuranteDemon).SoundEvt("gravity sphere", 0.01f, "Sound/Demon_gravity_sphere");
            // Idle and idle2 both start with the same guttural growl at 0.05. Idle2 then adds a
            // slurp at 0.75.
            GetUnitInfo(EUnitID.UIDC_DuranteDemon).SoundEvt("idle", 0.05f, "Sound/LargeDemon_GutteralGrowl2");
            GetUnitInfo(EUnitID.UIDC_DuranteDemon).SoundEvt("idle2", 0.05f, "Sound/LargeDemon_GutteralGrowl2");
            GetUnitInfo(EUnitID.UIDC_DuranteDemon).SoundEvt("idle2", 0.75f, "Sound/Cow_LickLips_Slurp1");
            // Run has giant footsteps at 0.12 and 0.52, which are 0.40 apart.
            GetUnitInfo(EUnitID.UIDC_DuranteDemon).SoundEvt("run", 0.12f, "Sound/Footstep_GiantCreature3");
            GetUnitInfo(EUnitID.UIDC_DuranteDemon).SoundEvt("run", 0.52f, "Sound/Footstep_GiantCreature3");
            // Dead has a death sound at 0.10 and a huge rock impact at 2.40.
            GetUnitInfo(EUnitID.UIDC_DuranteDemon).SoundEvt("dead", 0.10f, "Sound/Beast_Large_Death2");
            GetUnitInfo(EUnitID.UIDC_DuranteDemon).SoundEvt("dead", 2.40f, "Sound/Smash_HugeRockImpact2");
            /// HellCrowd
            GetUnitInfo(EUnitID.UIDN_HellCrowd).SoundEvt("idle", 0.82f, "Sound/ScalyCreature_Breath06");
            // The hell crowd has a UIDN_ id but is gated by the hero flag. Spawn and dead each
            // have a single entry at 0.01.
            GetUnitInfo(EUnitID.UIDN_HellCrowd).SoundEvt("spawn", 0.01f, "Sound/Magic_Spell_Summon04");
            GetUnitInfo(EUnitID.UIDN_HellCrowd).SoundEvt("dead", 0.01f, "Sound/Scifi_Forcefield_Disable3");
            // Attack is a single growl at 0.10. Attack2 has a taunt at 0.12 and a stomp at 0.65.
            GetUnitInfo(EUnitID.UIDN_HellCrowd).SoundEvt("attack", 0.10f, "Sound/EvilGhost_AttackGrowl3");
            GetUnitInfo(EUnitID.UIDN_HellCrowd).SoundEvt("attack2", 0.12f, "Sound/EvilGhost_TauntGrowl03");
            GetUnitInfo(EUnitID.UIDN_HellCrowd).SoundEvt("attack2", 0.65f, "Sound/Smash_Stomp2");
            /// Aeshma
            GetUnitInfo(EUnitID.UIDC_Aeshma).SoundEvt("run", 0.14f, "Sound/Footstep_LargeBeast3");
            // UIDC_Aeshma is a different EUnitID from the UIDM_Aeshma_1 registered in the minion
            // block, and is gated by the hero flag. Its run has footsteps at 0.14 and 0.54.
            GetUnitInfo(EUnitID.UIDC_Aeshma).SoundEvt("run", 0.54f, "Sound/Footstep_LargeBeast3");
            // Attack has a grunt at 0.54 and a scythe stab 0.82 later, at 1.36.
            GetUnitInfo(EUnitID.UIDC_Aeshma).SoundEvt("attack", 0.54f, "Sound/Male_LS_G_AttackGrunt08");
            GetUnitInfo(EUnitID.UIDC_Aeshma).SoundEvt("attack", 1.36f, "Sound/Hit_LargeStab_Scythe");
            // The four skill keys that follow each get a single voice entry. "command of pit lord"
            // is a four-word key.
            GetUnitInfo(EUnitID.UIDC_Aeshma).SoundEvt("spear of fury", 0.19f, "Sound/Male_LS_G_Grunt04");
            GetUnitInfo(EUnitID.UIDC_Aeshma).SoundEvt("lord over", 0.14f, "Sound/Male_LS_G_Laugh01");
            GetUnitInfo(EUnitID.UIDC_Aeshma).SoundEvt("dark pentagram", 0.29f, "Sound/Male_LS_G_AttackGrunt05");
            GetUnitInfo(EUnitID.UIDC_Aeshma).SoundEvt("command of pit lord", 0.46f, "Sound/Male_LS_G_AttackGrunt13");
            // Dead has a scream at 0.01, then the shatter path at 0.69 and 1.35, which are 0.66
            // apart.
            GetUnitInfo(EUnitID.UIDC_Aeshma).SoundEvt("dead", 0.01f, "Sound/Male_LS_G_PainScream04");
            GetUnitInfo(EUnitID.UIDC_Aeshma).SoundEvt("dead", 0.69f, "Sound/Smash_RockShatter");
            GetUnitInfo(EUnitID.UIDC_Aeshma).SoundEvt("dead", 1.35f, "Sound/Smash_RockShatter");
            // Idle2 has a single stomp at 1.49.
            GetUnitInfo(EUnitID.UIDC_Aeshma).SoundEvt("idle2", 1.49f, "Sound/Smash_Stomp2");
            // Grim
            GetUnitInfo(EUnitID.UIDC_Grim).SoundEvt("attack", 0.55f, "Sound/Swish_SwingHugeShovel");
            // Grim's dead has a hurt sound at 0.01 and a forcefield sound at 1.12. The attack
            // above is a single shovel swing at 0.55.
            GetUnitInfo(EUnitID.UIDC_Grim).SoundEvt("dead", 0.01f, "Sound/Male_LS_A_HurtPunch08");
            GetUnitInfo(EUnitID.UIDC_Grim).SoundEvt("dead", 1.12f, "Sound/Scifi_Forcefield_Disable1");
            // Harvest has a single spirit-steal path at 0.28.
            GetUnitInfo(EUnitID.UIDC_Grim).SoundEvt("harvest", 0.28f, "Sound/EvilGhost_StealSpirit3");
            // Idle2 has two entries only 0.01 apart, at 0.24 and 0.25.
            GetUnitInfo(EUnitID.UIDC_Grim).SoundEvt("idle2", 0.24f, "Sound/Rustle_BodyMovement_Crouch7");
            GetUnitInfo(EUnitID.UIDC_Grim).SoundEvt("idle2", 0.25f, "Sound/Male_SS_N_Laugh2");
            // The two "under ground journey" keys differ only in their last word, "out" and "in".
            // Each has a single entry.
            GetUnitInfo(EUnitID.UIDC_Grim).SoundEvt("under ground journey out", 0.04f, "Sound/Explo_Grenade_Smoke");
            GetUnitInfo(EUnitID.UIDC_Grim).SoundEvt("under ground journey in", 0.01f, "Sound/Swish_BigThrow");
            // Doomcaster
            GetUnitInfo(EUnitID.UIDC_DoomCaster).SoundEvt("necrosis", 0.13f, "Sound/DarkMagic_CastSpell_Decay2");
            // The DoomCaster key "tangra's promise" contains an apostrophe, and its float, 0.117,
            // has three decimals.
            GetUnitInfo(EUnitID.UIDC_DoomCaster).SoundEvt("tangra's promise", 0.117f, "Sound/Magic_Spell_Heal5");
            // Dead is a single ghost-appear path at 0.01.
            GetUnitInfo(EUnitID.UIDC_DoomCaster).SoundEvt("dead", 0.01f, "Sound/EvilGhost_Appear1");
            // Frosty
            GetUnitInfo(EUnitID.UIDC_Frosty).SoundEvt("dead", 0.07f, "Sound/SNEEZE_1_CHILD_C_VB030305");
            // Harpooner
            GetUnitInfo(EUnitID.UIDC_Harpooner).SoundEvt("idle2", 0.39f, "Sound/Male_LS_A_MadScream04");
            // The Harpooner's run and boat jump use the same loop path, both at 0.00.
            GetUnitInfo(EUnitID.UIDC_Harpooner).SoundEvt("run", 0.00f, "Sound/mc_QB_Loop3000_Exh_Persp");
            // Far throw and fishing net each have a single grunt, at 0.3 and 0.13.
            GetUnitInfo(EUnitID.UIDC_Harpooner).SoundEvt("far throw", 0.3f, "Sound/Male_LS_A_AttackGrunt07");
            GetUnitInfo(EUnitID.UIDC_Harpooner).SoundEvt("fishing net", 0.13f, "Sound/Male_LS_A_AttackGrunt11");
            GetUnitInfo(EUnitID.UIDC_Harpooner).SoundEvt("boat jump", 0.00f, "Sound/mc_QB_Loop3000_Exh_Persp");
            // Giant harpoon is written 0.39 before 0.333.
            GetUnitInfo(EUnitID.UIDC_Harpooner).SoundEvt("giant harpoon", 0.39f, "Sound/CannonFire_Whistle3");
            GetUnitInfo(EUnitID.UIDC_Harpooner).SoundEvt("giant harpoon", 0.333f, "Sound/Male_LS_A_Laugh02");
            // Dead registers a scream and a crash at the same float, 0.01.
            GetUnitInfo(EUnitID.UIDC_Harpooner).SoundEvt("dead", 0.01f, "Sound/Male_LS_A_PainScream01");
            GetUnitInfo(EUnitID.UIDC_Harpooner).SoundEvt("dead", 0.01f, "Sound/Auto_Crash_HitWall2");
            // BambooWarrior
            GetUnitInfo(EUnitID.UIDC_BambooWarrior).SoundEvt("attack", 0.47f, "Sound/Swish_SwingLavaFist");
            // BambooWarrior's attack has a swing at 0.47 and a wood impact 0.04 later, at 0.51.
            GetUnitInfo(EUnitID.UIDC_BambooWarrior).SoundEvt("attack", 0.51f, "Sound/Hit_ImpactWood14");
            // Discipline has two entries at 0.17 and a punch at 0.19.
            GetUnitInfo(EUnitID.UIDC_BambooWarrior).SoundEvt("discipline", 0.17f, "Sound/Whoosh_TossObject3");
            GetUnitInfo(EUnitID.UIDC_BambooWarrior).SoundEvt("discipline", 0.17f, "Sound/Male_LS_B_AttackGrunt10");
            GetUnitInfo(EUnitID.UIDC_BambooWarrior).SoundEvt("discipline", 0.19f, "Sound/Punch_Super02");
            // Turnaround shot has a whoosh at 0.01 and a grunt at 0.16.
            GetUnitInfo(EUnitID.UIDC_BambooWarrior).SoundEvt("turnaround shot", 0.01f, "Sound/Whoosh_Deep05");
            GetUnitInfo(EUnitID.UIDC_BambooWarrior).SoundEvt("turnaround shot", 0.16f, "Sound/Male_LS_B_AttackGrunt03");
            // Stirring has a grunt at 0.11 and a spin at 0.13. Ground swing below uses the other
            // spin path at 0.13 with a scream at 0.16.
            GetUnitInfo(EUnitID.UIDC_BambooWarrior).SoundEvt("stirring", 0.11f, "Sound/Male_LS_B_AttackGrunt14");
            GetUnitInfo(EUnitID.UIDC_BambooWarrior).SoundEvt("stirring", 0.13f, "Sound/Swish_360Spin2");
            GetUnitInfo(EUnitID.UIDC_BambooWarrior).SoundEvt("ground swing", 0.13f, "Sound/Swish_360Spin1");
            GetUnitInfo(EUnitID.UIDC_BambooWarrior).SoundEvt("ground swing", 0.16f, "Sound/Male_LS_B_MadScream04");
            // Idle2 has an impact at 0.28 and a burp at 2.09. Dead is a single death voice at
            // 0.08.
            GetUnitInfo(EUnitID.UIDC_BambooWarrior).SoundEvt("idle2", 0.28f, "Sound/Hit_Wood_DeepImpact2");
            GetUnitInfo(EUnitID.UIDC_BambooWarrior).SoundEvt("idle2", 2.09f, "Sound/Burp10");
            GetUnitInfo(EUnitID.UIDC_BambooWarrior).SoundEvt("dead", 0.08f, "Sound/Male_LS_B_Death02");
            // Driller
            GetUnitInfo(EUnitID.UIDC_Driller).SoundEvt("idle2", 0.27f, "Sound/RCCopter_Servo4_StarterSpin");
            // The Driller's servo path appears six times: idle2 at 0.27 and 0.68, precise drilling
            // at 0.25, attack at 0.38, tunneling in at 0.25 and tunneling out at 0.10.
            GetUnitInfo(EUnitID.UIDC_Driller).SoundEvt("idle2", 0.68f, "Sound/RCCopter_Servo4_StarterSpin");
            // Dead is a single metal break at 0.01.
            GetUnitInfo(EUnitID.UIDC_Driller).SoundEvt("dead", 0.01f, "Sound/Smash_Metal_LargeBreak1");
            GetUnitInfo(EUnitID.UIDC_Driller).SoundEvt("precise drilling", 0.25f, "Sound/RCCopter_Servo4_StarterSpin");
            // Mega drill has a single ready path at 0.01.
            GetUnitInfo(EUnitID.UIDC_Driller).SoundEvt("mega drill", 0.01f, "Sound/megadrill_ready");
            // Attack has the servo at 0.38 and a spin attack 0.07 later, at 0.45.
            GetUnitInfo(EUnitID.UIDC_Driller).SoundEvt("attack", 0.38f, "Sound/RCCopter_Servo4_StarterSpin");
            GetUnitInfo(EUnitID.UIDC_Driller).SoundEvt("attack", 0.45f, "Sound/Robot_Servo_SpinAttack01");
            // Tunneling in starts with a rock-wall explosion at 0.00 and adds the servo at 0.25.
            GetUnitInfo(EUnitID.UIDC_Driller).SoundEvt("tunneling in", 0.00f, "Sound/Explo_Missile_RockWall3");
            GetUnitInfo(EUnitID.UIDC_Driller).SoundEvt("tunneling in", 0.25f, "Sound/RCCopter_Servo4_StarterSpin");
            // Tunneling out starts with a rock explosion at 0.00 and the servo follows at 0.10.
            // This is the last line of the hero block, and the method returns after it.
            GetUnitInfo(EUnitID.UIDC_Driller).SoundEvt("tunneling out", 0.00f, "Sound/Explo_Rock3");
            GetUnitInfo(EUnitID.UIDC_Driller).SoundEvt("tunneling out", 0.10f, "Sound/RCCopter_Servo4_StarterSpin");
        }
    }
}
