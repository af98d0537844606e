public static partial class ClGlobal
{
	/// <summary>
	/// Registers timed animation events for many units. Each statement fetches a unit's info
	/// through GetUnitInfo and calls BaseAttackEvt on it with an animation name ("attack" or
	/// "attack2"), a time value and, in many calls, an integer tag. The method only makes calls and
	/// keeps no locals. A unit can appear on several consecutive lines, once for each event it
	/// gets.
	/// </summary>
	private static void InitAnimEventBaseAttack()
	{
		// Calls that leave out the third argument use BaseAttackEvt's default tag. In this method
		// every unit's first "attack" event takes that form, and every later event for the same
		// unit gets an explicit tag.
		GetUnitInfo(EUnitID.UIDC_Aeshma).BaseAttackEvt("attack", 1.36f);
		// AncientDoll and BrokenDoll share the 0.4 timing as separate literals, so retiming one
		// leaves the other unchanged. The same holds for every group of units with matching values
		// below.
		GetUnitInfo(EUnitID.UIDC_AncientDoll).BaseAttackEvt("attack", 0.4f);
		GetUnitInfo(EUnitID.UIDC_BrokenDoll).BaseAttackEvt("attack", 0.4f);
		// 7f / 25f is a constant expression folded at compile time to 0.28, the same float the
		// literal 0.28f gives.
		GetUnitInfo(EUnitID.UIDC_BerserkKing).BaseAttackEvt("attack", 7f / 25f);
		// This is a second "attack" event for the same unit, tagged 1, at 14/25 = 0.56, exactly
		// twice the first event's 0.28. Tag 1 on a later "attack" event recurs for Max,
		// DuranteDemon, Amur_1, Vanara_1 and the three golems, and in each case the tagged time is
		// the later one.
		GetUnitInfo(EUnitID.UIDC_BerserkKing).BaseAttackEvt("attack", 14f / 25f, 1);
		// Events on "attack2" are tagged from 100 upward, which keeps them apart from the untagged
		// and tag-1 events on "attack". BerserkKing is the one UIDC_ unit here with an "attack2"
		// event, at 6/25 = 0.24.
		GetUnitInfo(EUnitID.UIDC_BerserkKing).BaseAttackEvt("attack2", 6f / 25f, 100);
		// 43/50 evaluates to 0.86.
		GetUnitInfo(EUnitID.UIDC_Atlas).BaseAttackEvt("attack", 43f / 50f);
		GetUnitInfo(EUnitID.UIDC_BovineCaptain).BaseAttackEvt("attack", 0.55f);
		GetUnitInfo(EUnitID.UIDC_CountStein).BaseAttackEvt("attack", 0.65f);
		GetUnitInfo(EUnitID.UIDC_Dahlia).BaseAttackEvt("attack", 0.1f);
		GetUnitInfo(EUnitID.UIDC_DoomCaster).BaseAttackEvt("attack", 0.6f);
		GetUnitInfo(EUnitID.UIDC_DragonKnight).BaseAttackEvt("attack", 0.67f);
		GetUnitInfo(EUnitID.UIDC_Pele).BaseAttackEvt("attack", 0.5f);
		GetUnitInfo(EUnitID.UIDC_DrTerror).BaseAttackEvt("attack", 0.65f);
		GetUnitInfo(EUnitID.UIDC_Elvira).BaseAttackEvt("attack", 0.71f);
		GetUnitInfo(EUnitID.UIDC_ForestArcher).BaseAttackEvt("attack", 0.5f);
		GetUnitInfo(EUnitID.UIDC_Griffin).BaseAttackEvt("attack", 0.44f);
		GetUnitInfo(EUnitID.UIDC_Grim).BaseAttackEvt("attack", 0.6f);
		GetUnitInfo(EUnitID.UIDC_Max).BaseAttackEvt("attack", 0.7f);
		GetUnitInfo(EUnitID.UIDC_Max).BaseAttackEvt("attack", 1.3f, 1);
		GetUnitInfo(EUnitID.UIDC_Sirena).BaseAttackEvt("attack", 0.48f);
		GetUnitInfo(EUnitID.UIDC_Vagabond).BaseAttackEvt("attack", 0.63f);
		GetUnitInfo(EUnitID.UIDC_Astaroth).BaseAttackEvt("attack", 0.2f);
		GetUnitInfo(EUnitID.UIDC_DuranteDemon).BaseAttackEvt("attack", 0.85f);
		// DuranteDemon's two "attack" events sit at 0.85 and 1.46. Durante_1 and Durante_2 further
		// down are separate EUnitID values with timings of their own.
		GetUnitInfo(EUnitID.UIDC_DuranteDemon).BaseAttackEvt("attack", 1.46f, 1);
		GetUnitInfo(EUnitID.UIDC_Frosty).BaseAttackEvt("attack", 0.3f);
		GetUnitInfo(EUnitID.UIDC_Harpooner).BaseAttackEvt("attack", 0.3f);
		GetUnitInfo(EUnitID.UIDC_BambooWarrior).BaseAttackEvt("attack", 0.52f);
		GetUnitInfo(EUnitID.UIDC_Driller).BaseAttackEvt("attack", 0.47f);
		// From here most UIDM_ and UIDN_ units register one untagged "attack" event plus "attack2"
		// events tagged 100 and up. Amur_1 also carries a tag-1 "attack" event, giving it three
		// events across two animation names.
		GetUnitInfo(EUnitID.UIDM_Amur_1).BaseAttackEvt("attack", 0.67f);
		GetUnitInfo(EUnitID.UIDM_Amur_1).BaseAttackEvt("attack", 1.35f, 1);
		GetUnitInfo(EUnitID.UIDM_Amur_1).BaseAttackEvt("attack2", 0.79f, 100);
		GetUnitInfo(EUnitID.UIDM_Amur_2).BaseAttackEvt("attack", 0.43f);
		// Amur_2's "attack2" time (0.4) is earlier than its "attack" time (0.43). The two names
		// carry independent times, and "attack2" need not be the later one.
		GetUnitInfo(EUnitID.UIDM_Amur_2).BaseAttackEvt("attack2", 0.4f, 100);
		GetUnitInfo(EUnitID.UIDM_Aeshma_1).BaseAttackEvt("attack", 0.88f);
		GetUnitInfo(EUnitID.UIDM_Aeshma_1).BaseAttackEvt("attack2", 1.07f, 100);
		// StonePazuzu repeats Aeshma_1's 0.88 and 1.07 pair exactly. StoneAzrael likewise repeats
		// Faustus_1's 0.82 and 1.13 pair further down.
		GetUnitInfo(EUnitID.UIDM_StonePazuzu).BaseAttackEvt("attack", 0.88f);
		GetUnitInfo(EUnitID.UIDM_StonePazuzu).BaseAttackEvt("attack2", 1.07f, 100);
		GetUnitInfo(EUnitID.UIDM_Andi_1).BaseAttackEvt("attack", 0.52f);
		GetUnitInfo(EUnitID.UIDM_Andi_1).BaseAttackEvt("attack2", 0.29f, 100);
		GetUnitInfo(EUnitID.UIDM_Andi_2).BaseAttackEvt("attack", 0.42f);
		GetUnitInfo(EUnitID.UIDM_Andi_2).BaseAttackEvt("attack2", 0.72f, 100);
		GetUnitInfo(EUnitID.UIDM_CaptainRafael_1).BaseAttackEvt("attack", 0.66f);
		GetUnitInfo(EUnitID.UIDM_CaptainRafael_1).BaseAttackEvt("attack2", 0.66f, 100);
		// CaptainRafael_2 gives both animation names the same 0.09, as CaptainRafael_1 does with
		// 0.66. Many of the _2 units below follow the same equal-pair pattern.
		GetUnitInfo(EUnitID.UIDM_CaptainRafael_2).BaseAttackEvt("attack", 0.09f);
		GetUnitInfo(EUnitID.UIDM_CaptainRafael_2).BaseAttackEvt("attack2", 0.09f, 100);
		GetUnitInfo(EUnitID.UIDM_Corpus_1).BaseAttackEvt("attack", 0.57f);
		GetUnitInfo(EUnitID.UIDM_Corpus_1).BaseAttackEvt("attack2", 0.45f, 100);
		GetUnitInfo(EUnitID.UIDM_Corpus_2).BaseAttackEvt("attack", 1.43f);
		GetUnitInfo(EUnitID.UIDM_Corpus_2).BaseAttackEvt("attack2", 1.43f, 100);
		// PlayerUnit_1, the GhostKnight entry below and Corpus_1 above all use 0.57 and 0.45.
		// PlayerUnit_2 and GhostArcher likewise copy Corpus_2's 1.43 pair.
		GetUnitInfo(EUnitID.UIDM_PlayerUnit_1).BaseAttackEvt("attack", 0.57f);
		GetUnitInfo(EUnitID.UIDM_PlayerUnit_1).BaseAttackEvt("attack2", 0.45f, 100);
		// This UIDN_ unit is listed among UIDM_ entries. Its calls take the same form as those
		// around it, and each line stands alone.
		GetUnitInfo(EUnitID.UIDN_GhostKnight).BaseAttackEvt("attack", 0.57f);
		GetUnitInfo(EUnitID.UIDN_GhostKnight).BaseAttackEvt("attack2", 0.45f, 100);
		// CountStein_1 and CountStein_2 register "attack" only, with no "attack2" event. Their
		// times are 22/30 ≈ 0.733 and 47/30 ≈ 1.567, and neither ratio is exactly representable as
		// a float.
		GetUnitInfo(EUnitID.UIDM_CountStein_1).BaseAttackEvt("attack", 22f / 30f);
		GetUnitInfo(EUnitID.UIDM_CountStein_2).BaseAttackEvt("attack", 47f / 30f);
		GetUnitInfo(EUnitID.UIDM_Burlock_1).BaseAttackEvt("attack", 0.2f);
		GetUnitInfo(EUnitID.UIDM_Burlock_1).BaseAttackEvt("attack2", 0.23f, 100);
		GetUnitInfo(EUnitID.UIDM_Burlock_2).BaseAttackEvt("attack", 0.54f);
		GetUnitInfo(EUnitID.UIDM_Burlock_2).BaseAttackEvt("attack2", 0.54f, 100);
		GetUnitInfo(EUnitID.UIDM_Cyclone_1).BaseAttackEvt("attack", 0.5f);
		GetUnitInfo(EUnitID.UIDM_Cyclone_1).BaseAttackEvt("attack2", 0.5f, 100);
		GetUnitInfo(EUnitID.UIDM_Cyclone_2).BaseAttackEvt("attack", 0.54f);
		GetUnitInfo(EUnitID.UIDM_Cyclone_2).BaseAttackEvt("attack2", 0.54f, 100);
		GetUnitInfo(EUnitID.UIDM_Dora_1).BaseAttackEvt("attack", 0.67f);
		GetUnitInfo(EUnitID.UIDM_Dora_1).BaseAttackEvt("attack2", 0.8f, 100);
		// Dora_1 has four "attack2" events tagged 100 to 103, at 0.8, 0.96, 1.13 and 1.3. Each
		// further event raises the tag by one, and the times rise with the tags, as they do in
		// every multi-event "attack2" group in this method.
		GetUnitInfo(EUnitID.UIDM_Dora_1).BaseAttackEvt("attack2", 0.96f, 101);
		GetUnitInfo(EUnitID.UIDM_Dora_1).BaseAttackEvt("attack2", 1.13f, 102);
		GetUnitInfo(EUnitID.UIDM_Dora_1).BaseAttackEvt("attack2", 1.3f, 103);
		GetUnitInfo(EUnitID.UIDM_Dora_2).BaseAttackEvt("attack", 0.3f);
		GetUnitInfo(EUnitID.UIDM_Dora_2).BaseAttackEvt("attack2", 0.1f, 100);
		GetUnitInfo(EUnitID.UIDM_DrAtrahasis_1).BaseAttackEvt("attack", 0.93f);
		GetUnitInfo(EUnitID.UIDM_DrAtrahasis_1).BaseAttackEvt("attack2", 1.09f, 100);
		GetUnitInfo(EUnitID.UIDM_DrAtrahasis_2).BaseAttackEvt("attack", 1.02f);
		GetUnitInfo(EUnitID.UIDM_DrAtrahasis_2).BaseAttackEvt("attack2", 1.02f, 100);
		GetUnitInfo(EUnitID.UIDM_Durante_1).BaseAttackEvt("attack", 0.36f);
		GetUnitInfo(EUnitID.UIDM_Durante_1).BaseAttackEvt("attack2", 0.56f, 100);
		// Durante_1's three "attack2" events (0.56, 0.74 and 1.02 under tags 100 to 102) are
		// copied exactly by EliteSkeleton below. The two units' "attack" times differ, 0.36
		// against 0.6.
		GetUnitInfo(EUnitID.UIDM_Durante_1).BaseAttackEvt("attack2", 0.74f, 101);
		GetUnitInfo(EUnitID.UIDM_Durante_1).BaseAttackEvt("attack2", 1.02f, 102);
		GetUnitInfo(EUnitID.UIDM_Durante_2).BaseAttackEvt("attack", 0.45f);
		GetUnitInfo(EUnitID.UIDM_Durante_2).BaseAttackEvt("attack2", 0.45f, 100);
		GetUnitInfo(EUnitID.UIDM_EliteSkeleton).BaseAttackEvt("attack", 0.6f);
		GetUnitInfo(EUnitID.UIDM_EliteSkeleton).BaseAttackEvt("attack2", 0.56f, 100);
		GetUnitInfo(EUnitID.UIDM_EliteSkeleton).BaseAttackEvt("attack2", 0.74f, 101);
		GetUnitInfo(EUnitID.UIDM_EliteSkeleton).BaseAttackEvt("attack2", 1.02f, 102);
		GetUnitInfo(EUnitID.UIDM_EliteGhoul).BaseAttackEvt("attack", 0.45f);
		GetUnitInfo(EUnitID.UIDM_EliteGhoul).BaseAttackEvt("attack2", 0.45f, 100);
		GetUnitInfo(EUnitID.UIDM_Esmeralda_1).BaseAttackEvt("attack", 0.54f);
		GetUnitInfo(EUnitID.UIDM_Esmeralda_1).BaseAttackEvt("attack2", 0.35f, 100);
		GetUnitInfo(EUnitID.UIDM_Esmeralda_2).BaseAttackEvt("attack", 0.45f);
		GetUnitInfo(EUnitID.UIDM_Esmeralda_2).BaseAttackEvt("attack2", 0.44f, 100);
		// Esmeralda_2's second "attack2" event follows its first by only 0.03 (0.44, then 0.47).
		GetUnitInfo(EUnitID.UIDM_Esmeralda_2).BaseAttackEvt("attack2", 0.47f, 101);
		GetUnitInfo(EUnitID.UIDM_Faustus_1).BaseAttackEvt("attack", 0.82f);
		GetUnitInfo(EUnitID.UIDM_Faustus_1).BaseAttackEvt("attack2", 1.13f, 100);
		GetUnitInfo(EUnitID.UIDM_StoneAzrael).BaseAttackEvt("attack", 0.82f);
		GetUnitInfo(EUnitID.UIDM_StoneAzrael).BaseAttackEvt("attack2", 1.13f, 100);
		GetUnitInfo(EUnitID.UIDM_Flora_1).BaseAttackEvt("attack", 1.06f);
		GetUnitInfo(EUnitID.UIDM_Flora_1).BaseAttackEvt("attack2", 0.5f, 100);
		GetUnitInfo(EUnitID.UIDM_Flora_2).BaseAttackEvt("attack", 0.68f);
		GetUnitInfo(EUnitID.UIDM_Flora_2).BaseAttackEvt("attack2", 0.68f, 100);
		GetUnitInfo(EUnitID.UIDM_Kael_1).BaseAttackEvt("attack", 0.77f);
		GetUnitInfo(EUnitID.UIDM_Kael_1).BaseAttackEvt("attack2", 0.86f, 100);
		GetUnitInfo(EUnitID.UIDM_Kael_2).BaseAttackEvt("attack", 0.71f);
		GetUnitInfo(EUnitID.UIDM_Kael_2).BaseAttackEvt("attack2", 0.71f, 100);
		GetUnitInfo(EUnitID.UIDM_Kunlun_1).BaseAttackEvt("attack", 1.01f);
		GetUnitInfo(EUnitID.UIDM_Kunlun_1).BaseAttackEvt("attack2", 0.81f, 100);
		GetUnitInfo(EUnitID.UIDM_Kunlun_2).BaseAttackEvt("attack", 0.79f);
		GetUnitInfo(EUnitID.UIDM_Kunlun_2).BaseAttackEvt("attack2", 0.79f, 100);
		GetUnitInfo(EUnitID.UIDM_Leo_1).BaseAttackEvt("attack", 0.75f);
		GetUnitInfo(EUnitID.UIDM_Leo_1).BaseAttackEvt("attack2", 0.75f, 100);
		// Leo_1's tag-101 event at 1.68 comes well after its other two events, both at 0.75.
		GetUnitInfo(EUnitID.UIDM_Leo_1).BaseAttackEvt("attack2", 1.68f, 101);
		GetUnitInfo(EUnitID.UIDM_Mahisha_2).BaseAttackEvt("attack", 0.61f);
		GetUnitInfo(EUnitID.UIDM_Mahisha_2).BaseAttackEvt("attack2", 0.55f, 100);
		GetUnitInfo(EUnitID.UIDM_Max_1).BaseAttackEvt("attack", 0.6f);
		GetUnitInfo(EUnitID.UIDM_Max_1).BaseAttackEvt("attack2", 0.55f, 100);
		GetUnitInfo(EUnitID.UIDM_Max_2).BaseAttackEvt("attack", 0.79f);
		GetUnitInfo(EUnitID.UIDM_Max_2).BaseAttackEvt("attack2", 0.83f, 100);
		GetUnitInfo(EUnitID.UIDM_Nemesis_1).BaseAttackEvt("attack", 0.68f);
		GetUnitInfo(EUnitID.UIDM_Nemesis_1).BaseAttackEvt("attack2", 0.66f, 100);
		// Nemesis_2's 0.05 for both names is the smallest time registered in this method.
		GetUnitInfo(EUnitID.UIDM_Nemesis_2).BaseAttackEvt("attack", 0.05f);
		GetUnitInfo(EUnitID.UIDM_Nemesis_2).BaseAttackEvt("attack2", 0.05f, 100);
		GetUnitInfo(EUnitID.UIDM_BerserkerShaman).BaseAttackEvt("attack", 0.37f);
		GetUnitInfo(EUnitID.UIDM_BerserkerShaman).BaseAttackEvt("attack2", 0.31f, 100);
		GetUnitInfo(EUnitID.UIDM_BerserkerWarrior).BaseAttackEvt("attack", 0.7f);
		GetUnitInfo(EUnitID.UIDM_BerserkerWarrior).BaseAttackEvt("attack2", 0.66f, 100);
		GetUnitInfo(EUnitID.UIDM_PrototypeEve_1).BaseAttackEvt("attack", 0.67f);
		GetUnitInfo(EUnitID.UIDM_PrototypeEve_1).BaseAttackEvt("attack2", 0.59f, 100);
		GetUnitInfo(EUnitID.UIDM_PrototypeEve_2).BaseAttackEvt("attack", 0.45f);
		GetUnitInfo(EUnitID.UIDM_PrototypeEve_2).BaseAttackEvt("attack2", 0.45f, 100);
		GetUnitInfo(EUnitID.UIDM_Taara_1).BaseAttackEvt("attack", 0.38f);
		GetUnitInfo(EUnitID.UIDM_Taara_1).BaseAttackEvt("attack2", 0.55f, 100);
		GetUnitInfo(EUnitID.UIDM_Taara_2).BaseAttackEvt("attack", 0.76f);
		GetUnitInfo(EUnitID.UIDM_Taara_2).BaseAttackEvt("attack2", 0.76f, 100);
		GetUnitInfo(EUnitID.UIDM_Vanara_1).BaseAttackEvt("attack", 0.44f);
		// Vanara_1 uses both extra forms: a tag-1 "attack" event at 0.68 after its untagged one at
		// 0.44, and an "attack2" event at 0.33 under tag 100.
		GetUnitInfo(EUnitID.UIDM_Vanara_1).BaseAttackEvt("attack", 0.68f, 1);
		GetUnitInfo(EUnitID.UIDM_Vanara_1).BaseAttackEvt("attack2", 0.33f, 100);
		GetUnitInfo(EUnitID.UIDM_Vanara_2).BaseAttackEvt("attack", 0.72f);
		GetUnitInfo(EUnitID.UIDM_Vanara_2).BaseAttackEvt("attack2", 0.72f, 100);
		GetUnitInfo(EUnitID.UIDM_Julia_2).BaseAttackEvt("attack", 0.49f);
		GetUnitInfo(EUnitID.UIDM_Julia_2).BaseAttackEvt("attack2", 0.49f, 100);
		GetUnitInfo(EUnitID.UIDM_Ogre).BaseAttackEvt("attack", 0.78f);
		GetUnitInfo(EUnitID.UIDM_Ogre).BaseAttackEvt("attack2", 0.77f, 100);
		GetUnitInfo(EUnitID.UIDM_OgreMage).BaseAttackEvt("attack", 0.4f);
		GetUnitInfo(EUnitID.UIDM_OgreMage).BaseAttackEvt("attack2", 0.6f, 100);
		// CrystalGolem, StoneGolem and IronGolem carry identical three-event sets: 1.2, 2.02 under
		// tag 1, and 1.05 under tag 100. A change meant for all golems has to be made in each of
		// the three blocks.
		GetUnitInfo(EUnitID.UIDN_CrystalGolem).BaseAttackEvt("attack", 1.2f);
		GetUnitInfo(EUnitID.UIDN_CrystalGolem).BaseAttackEvt("attack", 2.02f, 1);
		GetUnitInfo(EUnitID.UIDN_CrystalGolem).BaseAttackEvt("attack2", 1.05f, 100);
		GetUnitInfo(EUnitID.UIDN_StoneGolem).BaseAttackEvt("attack", 1.2f);
		GetUnitInfo(EUnitID.UIDN_StoneGolem).BaseAttackEvt("attack", 2.02f, 1);
		GetUnitInfo(EUnitID.UIDN_StoneGolem).BaseAttackEvt("attack2", 1.05f, 100);
		GetUnitInfo(EUnitID.UIDN_IronGolem).BaseAttackEvt("attack", 1.2f);
		GetUnitInfo(EUnitID.UIDN_IronGolem).BaseAttackEvt("attack", 2.02f, 1);
		GetUnitInfo(EUnitID.UIDN_IronGolem).BaseAttackEvt("attack2", 1.05f, 100);
		// The three DesertDragon variants share 0.97 and 1.79, and the four elementals below share
		// 0.66 and 0.75, again as repeated literals.
		GetUnitInfo(EUnitID.UIDN_DesertDragon).BaseAttackEvt("attack", 0.97f);
		GetUnitInfo(EUnitID.UIDN_DesertDragon).BaseAttackEvt("attack2", 1.79f, 100);
		GetUnitInfo(EUnitID.UIDN_DesertDragonBlue).BaseAttackEvt("attack", 0.97f);
		GetUnitInfo(EUnitID.UIDN_DesertDragonBlue).BaseAttackEvt("attack2", 1.79f, 100);
		GetUnitInfo(EUnitID.UIDN_DesertDragonRed).BaseAttackEvt("attack", 0.97f);
		GetUnitInfo(EUnitID.UIDN_DesertDragonRed).BaseAttackEvt("attack2", 1.79f, 100);
		GetUnitInfo(EUnitID.UIDM_PlayerUnit_2).BaseAttackEvt("attack", 1.43f);
		GetUnitInfo(EUnitID.UIDM_PlayerUnit_2).BaseAttackEvt("attack2", 1.43f, 100);
		GetUnitInfo(EUnitID.UIDM_ElviraClone).BaseAttackEvt("attack", 0.67f);
		GetUnitInfo(EUnitID.UIDM_ElviraClone).BaseAttackEvt("attack2", 0.52f, 100);
		// OgreChamp and OgreGuard return to the single untagged "attack" form. 36/50 evaluates to
		// 0.72.
		GetUnitInfo(EUnitID.UIDC_OgreChamp).BaseAttackEvt("attack", 36f / 50f);
		GetUnitInfo(EUnitID.UIDC_OgreGuard).BaseAttackEvt("attack", 36f / 50f);
		GetUnitInfo(EUnitID.UIDN_GhostArcher).BaseAttackEvt("attack", 1.43f);
		GetUnitInfo(EUnitID.UIDN_GhostArcher).BaseAttackEvt("attack2", 1.43f, 100);
		GetUnitInfo(EUnitID.UIDN_FireElemental).BaseAttackEvt("attack", 0.66f);
		GetUnitInfo(EUnitID.UIDN_FireElemental).BaseAttackEvt("attack2", 0.75f, 100);
		GetUnitInfo(EUnitID.UIDN_PoisonElemental).BaseAttackEvt("attack", 0.66f);
		GetUnitInfo(EUnitID.UIDN_PoisonElemental).BaseAttackEvt("attack2", 0.75f, 100);
		GetUnitInfo(EUnitID.UIDN_WindElemental).BaseAttackEvt("attack", 0.66f);
		GetUnitInfo(EUnitID.UIDN_WindElemental).BaseAttackEvt("attack2", 0.75f, 100);
		GetUnitInfo(EUnitID.UIDN_WaterElemental).BaseAttackEvt("attack", 0.66f);
		GetUnitInfo(EUnitID.UIDN_WaterElemental).BaseAttackEvt("attack2", 0.75f, 100);
		GetUnitInfo(EUnitID.UIDN_HellCrowd).BaseAttackEvt("attack", 0.21f);
		GetUnitInfo(EUnitID.UIDN_HellCrowd).BaseAttackEvt("attack2", 0.62f, 100);
		GetUnitInfo(EUnitID.UIDM_MetalJaw).BaseAttackEvt("attack", 0.15f);
		GetUnitInfo(EUnitID.UIDM_MetalJaw).BaseAttackEvt("attack2", 0.5f, 100);
		GetUnitInfo(EUnitID.UIDM_Patrol).BaseAttackEvt("attack", 0.62f);
		GetUnitInfo(EUnitID.UIDM_Patrol).BaseAttackEvt("attack2", 0.73f, 100);
		GetUnitInfo(EUnitID.UIDN_TempleGuardian).BaseAttackEvt("attack", 0.42f);
		GetUnitInfo(EUnitID.UIDN_TempleGuardian).BaseAttackEvt("attack2", 0.43f, 100);
		GetUnitInfo(EUnitID.UIDN_Fluffy).BaseAttackEvt("attack", 0.88f);
		GetUnitInfo(EUnitID.UIDN_Fluffy).BaseAttackEvt("attack2", 0.74f, 100);
		GetUnitInfo(EUnitID.UIDN_Wulf).BaseAttackEvt("attack", 0.56f);
		GetUnitInfo(EUnitID.UIDN_Wulf).BaseAttackEvt("attack2", 0.4f, 100);
		// Stinger uses 0.1 for both names, as Dahlia uses 0.1 for its lone "attack" event near the
		// top.
		GetUnitInfo(EUnitID.UIDN_Stinger).BaseAttackEvt("attack", 0.1f);
		GetUnitInfo(EUnitID.UIDN_Stinger).BaseAttackEvt("attack2", 0.1f, 100);
		GetUnitInfo(EUnitID.UIDN_ForestGuard).BaseAttackEvt("attack", 0.43f);
		GetUnitInfo(EUnitID.UIDN_ForestGuard).BaseAttackEvt("attack2", 0.43f, 100);
		GetUnitInfo(EUnitID.UIDN_SwampGuard).BaseAttackEvt("attack", 0.45f);
		GetUnitInfo(EUnitID.UIDN_SwampGuard).BaseAttackEvt("attack2", 0.47f, 100);
		GetUnitInfo(EUnitID.UIDN_ForestKing).BaseAttackEvt("attack", 0.46f);
		GetUnitInfo(EUnitID.UIDN_ForestKing).BaseAttackEvt("attack2", 0.38f, 100);
		GetUnitInfo(EUnitID.UIDN_SwampQueen).BaseAttackEvt("attack", 0.5f);
		GetUnitInfo(EUnitID.UIDN_SwampQueen).BaseAttackEvt("attack2", 0.36f, 100);
		GetUnitInfo(EUnitID.UIDN_CorruptedTree).BaseAttackEvt("attack", 0.6f);
		// This is the final entry. A new unit added in the same form would take an untagged
		// "attack" line first, then "attack2" lines from tag 100 upward.
		GetUnitInfo(EUnitID.UIDN_CorruptedTree).BaseAttackEvt("attack2", 0.4f, 100);
	}
}
