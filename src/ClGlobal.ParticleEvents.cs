/*
 * Fills per-unit particle tables at startup by making one long run of ParticleEvt calls, each on
 * the object that GetUnitInfo returns for an EUnitID. Two settings flags on SettingsMan.Instance
 * are read once and decide which of two independent blocks run: heroes (UIDC_ IDs) or minions and
 * neutrals (UIDM_ and UIDN_ IDs). Nothing is returned, and no state is kept in this file. All data
 * lives in the literal arguments, so editing means changing or adding single lines. Calling the
 * method again repeats every call with the same arguments.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using P31RestKit;

public static partial class ClGlobal
{
	/// <summary>
	/// Runs two guarded blocks in sequence. Within each block the calls run top to bottom with no
	/// branching. Every call passes, in order, a key string, a first float, a slash-separated path
	/// string, a fourth string that is string.Empty or a name such as "Bip01 L Hand", an
	/// EPSpawnType, a second float, a first Vector3 and sometimes a second Vector3. If both flags
	/// are false, the method does nothing at all. If a call throws, the calls after it are never
	/// reached.
	/// </summary>
	private static void InitAnimEventParticle()
	{
		// This flag is read at the moment of the call, and it gates every UIDC_ line down to the
		// closing brace above the minion block. Turning it off skips the hero entries but leaves
		// the minion block free to run, because the two if statements are not chained with else.
		if (SettingsMan.Instance.bDrawHeroEffects)
		{
			// Each line repeats the GetUnitInfo lookup instead of caching it in a local. That is
			// why one line can be moved or deleted without touching its neighbours, as long as the
			// EUnitID and the key stay consistent for the unit.
			GetUnitInfo(EUnitID.UIDC_Max).ParticleEvt("fire blade", 1.3f, "effect/slasher/hit/fire",string.Empty, EPSpawnType.Parent , 0f, new Vector3( 0.0f, 2.0f, 2.0f));
			GetUnitInfo(EUnitID.UIDC_Max).ParticleEvt("ice blade", 1.3f, "effect/slasher/hit/ice",string.Empty, EPSpawnType.Parent , 0f, new Vector3( 0.0f, 2.0f, 2.0f));
			// This differs from the fire and ice lines above only in its path and in the first
			// Vector3, whose last component is 0 where those have 2.0. Keep that in mind if the
			// three blade lines are ever merged into a loop.
			GetUnitInfo(EUnitID.UIDC_Max).ParticleEvt("poison blade", 1.3f, "effect/slasher/hit/poison",string.Empty, EPSpawnType.Parent , 0f, new Vector3( 0.0f, 2.0f, 0f));
	
			// The key "sword prison" is passed four times, on this line and the next three, with
			// the first float rising 0, 0.933…, 1.1, 1.133…. Only this first entry is spawned as
			// Parent and carries a non-empty fourth string, "katana". The other three are Ground
			// entries that share the Vector3 (0, 0.3, 0).
			GetUnitInfo(EUnitID.UIDC_Max).ParticleEvt("sword prison", 0.0f, "effect/slasher/prison energy","katana", EPSpawnType.Parent , 0f, new Vector3( 0.0f, 0f, 0.0f));
			// Several literals in this file, like this one, are the float closest to a multiple of
			// one thirtieth. Here 0.933333337f is 28/30. When retyping such a value, use the full
			// literal so that the stored float stays the same.
			GetUnitInfo(EUnitID.UIDC_Max).ParticleEvt("sword prison", 0.933333337f, "effect/slasher/sword prison circle",string.Empty, EPSpawnType.Ground , 0f, new Vector3( 0.0f, 0.3f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_Max).ParticleEvt("sword prison", 1.1f, "effect/slasher/prison",string.Empty, EPSpawnType.Ground , 0f, new Vector3( 0.0f, 0.3f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_Max).ParticleEvt("sword prison", 1.13333333f, "effect/slasher/prison effect",string.Empty, EPSpawnType.Ground , 0f, new Vector3( 0.0f, 0.3f, 0.0f));
	
			GetUnitInfo(EUnitID.UIDC_Max).ParticleEvt("ulti", 1.26666665f, "effect/slasher/hit/ulti_earth",string.Empty, EPSpawnType.World , 0f, new Vector3( -1.0f, 0f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_Max).ParticleEvt("ulti", 1.4f, "effect/slasher/hit/ulti_earth",string.Empty, EPSpawnType.World , 0f, new Vector3( -1.5f, 0f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_Max).ParticleEvt("ulti", 1.6f, "effect/slasher/hit/ulti_earth",string.Empty, EPSpawnType.World , 0f, new Vector3( -1.0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Max).ParticleEvt("ulti", 1.73333335f, "effect/slasher/hit/ulti_earth",string.Empty, EPSpawnType.World , 0f, new Vector3( -1.7f, 0f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_Max).ParticleEvt("ulti", 1.8666667f, "effect/slasher/hit/ulti_earth",string.Empty, EPSpawnType.World , 0f, new Vector3( -1.1f, 0f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_Max).ParticleEvt("ulti", 2.0f, "effect/slasher/hit/ulti_earth",string.Empty, EPSpawnType.World , 0f, new Vector3( -1.3f, 0f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_Max).ParticleEvt("ulti", 2.1333334f, "effect/slasher/hit/ulti_earth",string.Empty, EPSpawnType.World , 0f, new Vector3( -1.0f, 0f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_Max).ParticleEvt("ulti", 2.26666665f, "effect/slasher/hit/ulti_earth",string.Empty, EPSpawnType.World , 0f, new Vector3( -1.6f, 0f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_Max).ParticleEvt("ulti", 2.4f, "effect/slasher/hit/ulti_earth",string.Empty, EPSpawnType.World , 0f, new Vector3( -0.9f, 0f, 0.0f));
			
			// Amur 
			GetUnitInfo(EUnitID.UIDC_Amur).ParticleEvt("attack", 0.6666667f, "effect/amur/attack/hit1",string.Empty, EPSpawnType.Parent , 0f, new Vector3(-0.4f,1.8f,1.7f));
			// Amur's "attack" key gets two entries with the same path. They differ in the first
			// float (0.6667 and 1.1667) and in the first Vector3, so one key can stand for several
			// separate spawns of the same path.
			GetUnitInfo(EUnitID.UIDC_Amur).ParticleEvt("attack",1.16666663f, "effect/amur/attack/hit1",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f,1.7f,1.5f));
			// Key "KO punch" has two entries. They are not listed in order of the first float:
			// this one uses 0.7667 and the next line uses 0.0333. Nothing in this file sorts
			// entries, so line order here carries no meaning about how the values compare.
			GetUnitInfo(EUnitID.UIDC_Amur).ParticleEvt("KO punch",0.766666651f, "effect/amur/KO punch/KO punch smoke",string.Empty, EPSpawnType.Parent ,0f, new Vector3(0.7f,2f,1.5f));
			// This is the first Amur entry with a non-empty fourth string. Its first Vector3 is
			// all zeros, a pattern that most named entries in this file follow.
			GetUnitInfo(EUnitID.UIDC_Amur).ParticleEvt("KO punch",0.0333333351f, "effect/amur/KO punch/KO punch lane","Bip01 L Hand", EPSpawnType.Parent ,0f, new Vector3(0f,0f,0f));
			// Two "idle2" entries share the path and the Vector3 and differ only in the first
			// float, 2.7333 and 3.4667, which are 0.7333 apart. Changing one value without the
			// other alters the spacing between them.
			GetUnitInfo(EUnitID.UIDC_Amur).ParticleEvt("idle2",2.7333334f,"effect/amur/amur idle spark",string.Empty , EPSpawnType.Parent,0f, new Vector3(0f,1.8f,0.8f));
			GetUnitInfo(EUnitID.UIDC_Amur).ParticleEvt("idle2",3.4666667f,"effect/amur/amur idle spark",string.Empty , EPSpawnType.Parent,0f, new Vector3(0f,1.8f,0.8f));
			GetUnitInfo(EUnitID.UIDC_Amur).ParticleEvt("rage",0.333333343f,"effect/amur/amur rage",string.Empty , EPSpawnType.Parent,0f, new Vector3(0f,2f,0.8f));
			// Here the path repeats its folder name: ".../amur giant push/amur giant push". Paths
			// are passed verbatim, so a folder name and a file name must both be kept exactly as
			// written.
			GetUnitInfo(EUnitID.UIDC_Amur).ParticleEvt("giant push",0.3f, "effect/amur/amur giant push/amur giant push",string.Empty , EPSpawnType.Parent,0f, new Vector3(0f,0f,0f));
			// Key "beast dash" is split into two entries with different paths. The first uses
			// 0.0333 and a Vector3 Z of 0; the next line uses 0.6 and Z 1.2.
			GetUnitInfo(EUnitID.UIDC_Amur).ParticleEvt("beast dash",0.0333333351f, "effect/amur/beast dash/beast dash",string.Empty, EPSpawnType.Parent,0f, new Vector3(0f,1.5f,0f));
			GetUnitInfo(EUnitID.UIDC_Amur).ParticleEvt("beast dash",0.6f, "effect/amur/beast dash/beast dash hit",string.Empty, EPSpawnType.Parent,0f, new Vector3(0f,1.5f,1.2f));
			// Key "arm swing" has three entries, at 0.1333, 0.4333 and 0.7667. The first two share
			// path "swing hit1" and differ in the Vector3; the third switches to "swing hit2".
			GetUnitInfo(EUnitID.UIDC_Amur).ParticleEvt("arm swing",0.133333340f, "effect/amur/amur arm swing/swing hit1",string.Empty, EPSpawnType.Parent ,0f, new Vector3(1f,2.5f,1f));
			GetUnitInfo(EUnitID.UIDC_Amur).ParticleEvt("arm swing",0.433333337f, "effect/amur/amur arm swing/swing hit1",string.Empty, EPSpawnType.Parent ,0f, new Vector3(-1.3f,1.5f,1f));
			GetUnitInfo(EUnitID.UIDC_Amur).ParticleEvt("arm swing",0.766666651f, "effect/amur/amur arm swing/swing hit2",string.Empty, EPSpawnType.Parent ,0f, new Vector3(0f,2.8f,0.8f));
			// This is the last Amur line. The next group changes the EUnitID to UIDC_CountStein,
			// and the comment line between the groups is only a label with no effect on the calls.
			GetUnitInfo(EUnitID.UIDC_Amur).ParticleEvt("giant fall",0.933333337f, "effect/amur/amur giant fall/amur giant fall",string.Empty, EPSpawnType.Parent ,0f, new Vector3(0f,0f,0.8f));
			
			// Stein 
			GetUnitInfo(EUnitID.UIDC_CountStein).ParticleEvt("charged punch",0.4f, "effect/stein/charged punch crack",string.Empty, EPSpawnType.World ,0f, new Vector3(0.7f,0.2f,2.4f));
			// Both "charged punch" entries here use the same first float, 0.4, and the World
			// spawn. A third entry for the same key appears later, on the line listed after "drill
			// rocket". A search for the key is needed to see all its entries.
			GetUnitInfo(EUnitID.UIDC_CountStein).ParticleEvt("charged punch",0.4f, "effect/stein/stein stone",string.Empty, EPSpawnType.World ,0f, new Vector3(0.5f,-0.4f,2f));
			// Key "jump" is the one Ground entry in Stein's group, at 1.6333. Its other entry,
			// with a first float of 0 on "Bip01 L Hand", appears near the end of the group.
			GetUnitInfo(EUnitID.UIDC_CountStein).ParticleEvt("jump",1.63333333f, "effect/stein/jump",string.Empty, EPSpawnType.Ground ,0f, new Vector3(0f,0f,0.6f));
			// The fourth string "Bip01 Footsteps" appears again on other units' lines, always with
			// a zero first Vector3 in this group.
			GetUnitInfo(EUnitID.UIDC_CountStein).ParticleEvt("war cry",0.8f, "effect/stein/war cry","Bip01 Footsteps", EPSpawnType.Parent,0f, new Vector3(0f,0f,0f));
			// These two "reign of terror" entries share the first float 1f. One uses an empty
			// fourth string with Vector3 Y 2; the other uses "Bip01 Footsteps" with a zero
			// Vector3.
			GetUnitInfo(EUnitID.UIDC_CountStein).ParticleEvt("reign of terror",1f, "effect/stein/reign of terror",string.Empty, EPSpawnType.Parent ,0f, new Vector3(0f,2f,0f));
			GetUnitInfo(EUnitID.UIDC_CountStein).ParticleEvt("reign of terror",1f, "effect/stein/reign of terror buff","Bip01 Footsteps", EPSpawnType.Parent ,0f, new Vector3(0f,0f,0f));
			// Key "adamant" has three entries: this one at 0, the drops at 1.0333, and the helix
			// at 0.
			GetUnitInfo(EUnitID.UIDC_CountStein).ParticleEvt("adamant",0f, "effect/stein/adamant aura",string.Empty, EPSpawnType.Parent ,0f, new Vector3(0f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_CountStein).ParticleEvt("adamant",1.03333330f, "effect/stein/adamant drops",string.Empty, EPSpawnType.Parent ,0f, new Vector3(0f,2f,0f));
			// This is one of only two places where the second float is not zero; here it is 5f,
			// and the fire wall line in Kunlun's group uses 3f. The Vector3 Y here is also 5.
			GetUnitInfo(EUnitID.UIDC_CountStein).ParticleEvt("adamant",0f, "effect/stein/adamant helix",string.Empty, EPSpawnType.Parent ,5f, new Vector3(0f,5f,0f));
			// This line passes the optional second Vector3, (282, 34, 250). The shorter lines omit
			// that argument entirely rather than passing a zero vector.
			GetUnitInfo(EUnitID.UIDC_CountStein).ParticleEvt("drill rocket",0.0333333351f, "effect/stein/stein Helix","Bip01 R Hand", EPSpawnType.Parent , 0.0f,new Vector3(-1.5f,0f,0f), new Vector3(282f,34f,250f));
			GetUnitInfo(EUnitID.UIDC_CountStein).ParticleEvt("drill rocket",1f, "effect/stein/drill rocket cloud",string.Empty, EPSpawnType.Parent , 0.0f,new Vector3( 0.2f, 1.9f, 3.3f));
			// This "charged punch" entry sits apart from the two at 0.4 and uses 0, so the key's
			// entries run 0.4, 0.4, 0 in line order. Its path ends "stain smoke" and is passed as
			// written.
			GetUnitInfo(EUnitID.UIDC_CountStein).ParticleEvt("charged punch",0f, "effect/stein/stain smoke","Bip01 L Hand", EPSpawnType.Parent ,0f, new Vector3(0.5f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_CountStein).ParticleEvt("jump",0f, "effect/stein/stain jump smoke","Bip01 L Hand", EPSpawnType.Parent ,0f, new Vector3(0.5f,0f,0f));
			
			// Cyclone
			GetUnitInfo(EUnitID.UIDC_Cyclone).ParticleEvt("poison wind",0.16666667f, "effect/cyclone/poison wind/poison tornado",string.Empty, EPSpawnType.Parent ,0f, new Vector3(0f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_Cyclone).ParticleEvt("poison trail",0.0333333351f, "effect/cyclone/poison trail/poison","Bip01 Footsteps", EPSpawnType.Parent ,0f, new Vector3(0f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_Cyclone).ParticleEvt("wing protection",0.13333334f, "effect/cyclone/wing protection/wing shield",string.Empty, EPSpawnType.Parent ,0f, new Vector3(0f,0f,0f));
			// Key "ring of death" has three entries spread over non-adjacent lines: this one at
			// 0.0333, then 1.0333 and 2.8333 after the "wing slice" pair. Editing the key means
			// updating all three.
			GetUnitInfo(EUnitID.UIDC_Cyclone).ParticleEvt("ring of death",0.0333333351f, "effect/cyclone/ring of death/trail","Bip01 Footsteps", EPSpawnType.Parent ,0f, new Vector3(0f,0f,0f));
			// The key carries the suffix "_action". Keys are passed as exact literals, so spacing,
			// case and suffixes must stay as written. This entry is also the only one in the group
			// whose first Vector3 has a negative Y (-1).
			GetUnitInfo(EUnitID.UIDC_Cyclone).ParticleEvt("wing slice_action",0f, "effect/cyclone/wing slice/trail","Bip01 Footsteps", EPSpawnType.Parent ,0f, new Vector3(0f,-1f,0f));
			GetUnitInfo(EUnitID.UIDC_Cyclone).ParticleEvt("wing slice_action",0.0666666701f, "effect/cyclone/wing slice/hit",string.Empty, EPSpawnType.World , 0f, new Vector3(-1f,1f,0f));
			GetUnitInfo(EUnitID.UIDC_Cyclone).ParticleEvt("ring of death",1.03333330f, "effect/cyclone/ring of death/tornado",string.Empty, EPSpawnType.Parent ,0f, new Vector3(0f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_Cyclone).ParticleEvt("ring of death",2.83333325f, "effect/cyclone/ring of death/crows",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_Cyclone).ParticleEvt("sting fly",0f, "effect/cyclone/sting fly/sting fly helix",string.Empty, EPSpawnType.Parent ,0f, new Vector3(0f,1.8f,2f));
			// The two "multiple shots" entries both use the fourth string "Bone04" and a zero
			// Vector3. They differ in path and in first float, 0.3333 and 1.3667.
			GetUnitInfo(EUnitID.UIDC_Cyclone).ParticleEvt("multiple shots",0.333333343f, "effect/cyclone/multiple shots/multiple shots lane","Bone04", EPSpawnType.Parent ,0f, new Vector3(0f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_Cyclone).ParticleEvt("multiple shots",1.36666667f, "effect/cyclone/multiple shots/multiple shots","Bone04", EPSpawnType.Parent , 0f,new Vector3(0f,0f,0f));
			
			// Durante
			GetUnitInfo(EUnitID.UIDC_Durante).ParticleEvt("death sentence",0f, "effect/durante/death sentence/blood splat","Bip001 R Hand", EPSpawnType.Parent , 0f,new Vector3(0f,0f,0f));
			// The second "death sentence" entry uses 1.1 on the same "Bip001 R Hand" string as the
			// first entry at 0, with a different path.
			GetUnitInfo(EUnitID.UIDC_Durante).ParticleEvt("death sentence",1.10000002f, "effect/durante/death sentence/blood explosion","Bip001 R Hand", EPSpawnType.Parent , 0f,new Vector3(0f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_Durante).ParticleEvt("trance",0.366666675f, "effect/durante/trance/trance blood","Bip001 Spine1", EPSpawnType.Parent , 0f,new Vector3(0f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_Durante).ParticleEvt("idle2",0.333333343f, "effect/durante/idle2/durante idle",string.Empty, EPSpawnType.Parent , 0f,new Vector3( 0.0f, 0.3f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_Durante).ParticleEvt("bat escape",0f, "effect/durante/bat escape/bats", string.Empty , EPSpawnType.Parent ,0f, new Vector3(0f,0f,0f));
			// The key and the path both read "cloack". Any other code that passes this key would
			// have to use the same spelling.
			GetUnitInfo(EUnitID.UIDC_Durante).ParticleEvt("cloack shield",0f, "effect/durante/cloack shield/cloack", string.Empty , EPSpawnType.Parent ,0f, new Vector3(0f,0f,0f));
			// This "dead" entry shares the Vector3 (0, 0.3, 0) with this unit's "idle2" line. The
			// first float 0.966666639f is the float closest to 29/30.
			GetUnitInfo(EUnitID.UIDC_Durante).ParticleEvt("dead",0.966666639f, "effect/durante/dead/durante dead", string.Empty , EPSpawnType.Parent , 0f,new Vector3( 0.0f, 0.3f, 0.0f));
	
			// DuranteDemon
			GetUnitInfo(EUnitID.UIDC_DuranteDemon).ParticleEvt("attack",0.84f,"effect/demon/attack/demon attack hit1",string.Empty , EPSpawnType.Parent,0f, new Vector3(0f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_DuranteDemon).ParticleEvt("attack",1.41f,"effect/demon/attack/demon attack hit2",string.Empty , EPSpawnType.Parent,0f, new Vector3(0f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_DuranteDemon).ParticleEvt("tongue bite",0.400000006f, "effect/demon/tongue bite/tongue", string.Empty , EPSpawnType.Parent , 0f,new Vector3(0f,0f,0f));
			// Only this DuranteDemon entry passes a second Vector3, (-90, 0, 0). The same value
			// appears on Andi's "energy field buff" line.
			GetUnitInfo(EUnitID.UIDC_DuranteDemon).ParticleEvt("gravity sphere",0.16666667f, "effect/demon/gravity sphere/sphere", string.Empty , EPSpawnType.Parent , 0f,new Vector3(0f,0f,0f), new Vector3(-90f,0f,0f));
			
			// Lamia
			GetUnitInfo(EUnitID.UIDC_Lamia).ParticleEvt("dark clouds",0.4f, "effect/lamia/dark clouds/dark clouds ring",string.Empty, EPSpawnType.World , 0f,new Vector3(0f,1f,0f));
			GetUnitInfo(EUnitID.UIDC_Lamia).ParticleEvt("void spectrum",0.266666681f, "effect/lamia/void spectrum/void drops",string.Empty, EPSpawnType.World , 0f,new Vector3(0f,2f,1.5f));	
			// This "void spectrum" entry uses 0.0667, smaller than the 0.2667 on the line above,
			// so the two are listed out of order of the first float.
			GetUnitInfo(EUnitID.UIDC_Lamia).ParticleEvt("void spectrum",0.06666667f, "effect/lamia/void spectrum/crystal aura lane","Lamia_piramid", EPSpawnType.Parent , 0f,new Vector3(0f,0f,0f));	
			// The "attack" key reuses a path from the "dark clouds" folder. The path's folder need
			// not match the key.
			GetUnitInfo(EUnitID.UIDC_Lamia).ParticleEvt("attack",0.333333343f, "effect/lamia/dark clouds/dark tornado",string.Empty, EPSpawnType.World , 0.0f,new Vector3(0f,0f,0f));	
			GetUnitInfo(EUnitID.UIDC_Lamia).ParticleEvt("witch dance",0.25f, "effect/lamia/witch dance/crystal lane","Lamia_piramid", EPSpawnType.Parent , 0.0f,new Vector3(0f,0f,0f));	
			// Key "darkness fall" has three entries at 0.2667, 0.4 and 0.5. The last two are World
			// entries with Z 2 and differ only in path and in Y (0 and 0.5).
			GetUnitInfo(EUnitID.UIDC_Lamia).ParticleEvt("darkness fall",0.266666681f, "effect/lamia/darkness fall/darkness fall lane","Lamia_piramid", EPSpawnType.Parent ,0f, new Vector3(0f,0f,0f));	
			GetUnitInfo(EUnitID.UIDC_Lamia).ParticleEvt("darkness fall",0.4f, "effect/lamia/darkness fall/black cylinder",string.Empty, EPSpawnType.World , 0f,new Vector3(0f,0f,2f));	
			GetUnitInfo(EUnitID.UIDC_Lamia).ParticleEvt("darkness fall",0.5f, "effect/lamia/darkness fall/darkness explosion",string.Empty, EPSpawnType.World , 0f,new Vector3(0f,0.5f,2f));	
	
			// Andi
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("laser cut",0.16666667f, "effect/andi/laser cut/andi laser","Bip01 L Hand", EPSpawnType.Parent , 0f,new Vector3(0f,-0.2f,0f), new Vector3(275f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("laser cut",0.16666667f, "effect/andi/laser cut/andi laser lane","Bip01 L Hand", EPSpawnType.Parent , 0f,new Vector3(0f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("energy field",0.1f, "effect/andi/energy field/energy field",string.Empty, EPSpawnType.Parent , 0.0f,new Vector3( 0.0f, 0.0f, 0.0f));
			// This entry combines a non-zero first Vector3, (0, 2, 0.5), with a second Vector3 of
			// (-90, 0, 0). The earlier "energy field" entry at 0.1 uses zeros.
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("energy field",0.3f, "effect/andi/energy field/energy field buff",string.Empty, EPSpawnType.Parent , 0.0f,new Vector3( 0.0f, 2f, 0.5f), new Vector3(-90f,0f,0f));
			
			// Keys "attack", "attack2" and "attack3" each get a kick entry here and a trail entry
			// further down. For each key the trail's first float is 0.1 smaller: 0.3333 vs 0.2333,
			// 0.3667 vs 0.2667, 0.4333 vs 0.3333.
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("attack",0.333333343f, "effect/andi/kick/kick R",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f,2.2f,1.3f));
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("attack2",0.36666667f, "effect/andi/kick/kick L",string.Empty, EPSpawnType.Parent , 0f,new Vector3(-0.3f,2f,1.3f));
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("attack3",0.43333334f, "effect/andi/kick/kick L large",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f,2.2f,1.3f));
			
			// Key "aimed shot" has four entries. This one, at 0.0333 on "Bip01 Head", carries the
			// second Vector3 (2.2, 267.2, -5.2).
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("aimed shot",0.033333335f, "effect/andi/aimed shot/scouter","Bip01 Head", EPSpawnType.Parent , 0f,new Vector3(-0.1f,0.2f,0f), new Vector3(2.2f, 267.2f,-5.2f));
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("aimed shot",0.13333334f, "effect/andi/aimed shot/aimed shot energy","Bip01 L Hand", EPSpawnType.Parent , 0f,new Vector3(0f,0f,0f));
			// This entry and the next share the first float, 0.53333336f. One is on "Bip01 L Hand"
			// with a zero Vector3. The other has an empty fourth string and Vector3 Z 23.7, far
			// larger than any other Z in the hero block.
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("aimed shot",0.53333336f, "effect/andi/aimed shot/aimed explosion","Bip01 L Hand", EPSpawnType.Parent , 0f,new Vector3(0f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("aimed shot",0.53333336f, "effect/andi/aimed shot/aimed shot laser",string.Empty, EPSpawnType.Parent , 0f,new Vector3(-0.25f,2.2f,23.7f));
			
			// The three trail lines share one path, "andi kick trail". The fourth string
			// alternates R, L, R toe across attack, attack2 and attack3.
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("attack",0.233333334f,"effect/andi/andi kick trail","Bip01 R Toe0", EPSpawnType.Parent , 0f,new Vector3(0f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("attack2",0.266666681f,"effect/andi/andi kick trail","Bip01 L Toe0", EPSpawnType.Parent , 0f,new Vector3(0f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("attack3",0.333333343f,"effect/andi/andi kick trail","Bip01 R Toe0", EPSpawnType.Parent , 0f,new Vector3(0f,0f,0f));
			
			// Key "air spin kick" has seven entries with the same path. The first float runs
			// 0.1333, 0.1667, 0.2, 0.2, 0.2667, 0.3, 0.3333. The Vector3 Y drops by 0.2 each step,
			// from 2.2 down to 1.0.
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("air spin kick",0.13333334f, "effect/andi/air spin kick/spin kick smoke",string.Empty, EPSpawnType.Parent , 0f,new Vector3(1.1f,2.2f,1.3f));
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("air spin kick",0.16666667f, "effect/andi/air spin kick/spin kick smoke",string.Empty, EPSpawnType.Parent , 0f,new Vector3(1.8f,2f,0f));
			// This line and the next both use 0.2. They differ only in the Vector3, (1.5, 1.8,
			// -1.5) and (0, 1.6, -1.5), so they are two separate entries and not a duplicate.
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("air spin kick",0.2f, "effect/andi/air spin kick/spin kick smoke",string.Empty, EPSpawnType.Parent , 0f,new Vector3(1.5f,1.8f,-1.5f));
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("air spin kick",0.2f, "effect/andi/air spin kick/spin kick smoke",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f,1.6f,-1.5f));
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("air spin kick",0.26666668f, "effect/andi/air spin kick/spin kick smoke",string.Empty, EPSpawnType.Parent , 0f,new Vector3(-1f,1.4f,-1f));
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("air spin kick",0.3f, "effect/andi/air spin kick/spin kick smoke",string.Empty, EPSpawnType.Parent , 0f,new Vector3(-1.5f,1.2f,0f));
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("air spin kick",0.33333334f, "effect/andi/air spin kick/spin kick smoke",string.Empty, EPSpawnType.Parent , 0f,new Vector3(-1f,1f,1f));
			// "jump kick_action" passes both a non-zero first Vector3, (0.68, 0.1, 0), and a
			// second Vector3, (5.0, 264.3, 344.8), on "Bip01 L Foot".
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("jump kick_action",0.033333335f, "effect/andi/jump kick/jump kick dragon","Bip01 L Foot", EPSpawnType.Parent , 0f,new Vector3(0.68f,0.1f,0f), new Vector3(5.0f,264.3f,344.8f));	
			// These five "over flow_action" lines are the only Andi entries using
			// EPSpawnType.ParentOnce. One uses path "dragon" at 0. Four use "dragon fire" at 0,
			// 0.0333, 0.1 and 0.1667, all with zero Vector3s.
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("over flow_action",0.0f, "effect/andi/overflow/dragon",string.Empty, EPSpawnType.ParentOnce ,0f, new Vector3(0f,0f,0f));	
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("over flow_action",0.0f, "effect/andi/overflow/dragon fire",string.Empty, EPSpawnType.ParentOnce ,0f, new Vector3( 0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("over flow_action",0.033333335f, "effect/andi/overflow/dragon fire",string.Empty, EPSpawnType.ParentOnce ,0f, new Vector3( 0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("over flow_action",0.1f, "effect/andi/overflow/dragon fire",string.Empty, EPSpawnType.ParentOnce ,0f, new Vector3( 0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Andi).ParticleEvt("over flow_action",0.16666667f, "effect/andi/overflow/dragon fire",string.Empty, EPSpawnType.ParentOnce , 0f,new Vector3( 0f, 0f, 0f));
	
			// Aeshma
			GetUnitInfo(EUnitID.UIDC_Aeshma).ParticleEvt("lord over",0.6666667f, "effect/aeshma/lord over/lord over",string.Empty, EPSpawnType.Parent , 0.0f,new Vector3(0f,0f,0f));	
			GetUnitInfo(EUnitID.UIDC_Aeshma).ParticleEvt("idle2",1.500000f, "effect/aeshma/idle2/idle2",string.Empty, EPSpawnType.Parent , 0.0f,new Vector3(0.9f,0f,0.7f));	
			GetUnitInfo(EUnitID.UIDC_Aeshma).ParticleEvt("gaze of torment",0.06666667f, "effect/aeshma/gaze of torment/gaze of torment",string.Empty, EPSpawnType.Parent , 0.0f,new Vector3(0f,3f,0.6f));	
			// The key is "dark pentagram" but the path folder is "penta gram". Both strings are
			// literal and must be kept as written.
			GetUnitInfo(EUnitID.UIDC_Aeshma).ParticleEvt("dark pentagram",0.1f, "effect/aeshma/penta gram/penta gram",string.Empty, EPSpawnType.Ground , 0.0f,new Vector3(0f,0.1f,0f));	
			// This line passes a second Vector3 that is all zeros. Other lines omit the argument
			// instead, so whether the two forms differ depends on ParticleEvt.
			GetUnitInfo(EUnitID.UIDC_Aeshma).ParticleEvt("spear of fury",0.2f, "effect/aeshma/spear of fury/spear of fury",string.Empty, EPSpawnType.Parent , 0.0f,new Vector3(0.5f,2f,1.5f), new Vector3(0f,0f,0f));	
			GetUnitInfo(EUnitID.UIDC_Aeshma).ParticleEvt("command of pit lord",0.6333333f, "effect/aeshma/command of pit lord/command of pit lord",string.Empty, EPSpawnType.Ground , 0.0f,new Vector3(0f,0.2f,0.8f));	
			// This entry shares the key, the first float (0.6333333f), the spawn type and the
			// first Vector3 with the line above. It adds a second Vector3 of (-90, -90, -90) and a
			// path ending "pit load circle".
			GetUnitInfo(EUnitID.UIDC_Aeshma).ParticleEvt("command of pit lord",0.6333333f, "effect/aeshma/command of pit lord/pit load circle",string.Empty, EPSpawnType.Ground , 0.0f,new Vector3(0f,0.2f,0.8f), new Vector3(-90f,-90f,-90f));	
			// The six "chain of fury" lines are identical except for the second Vector3: (4, -22,
			// 0), (-9, -8, 0), (0, 10, 0), (5, -18, 0), (12, -8, 0), (-19, -8, 0). Removing one
			// line removes one spawn rather than changing the others.
			GetUnitInfo(EUnitID.UIDC_Aeshma).ParticleEvt("chain of fury",0.333333343f, "effect/aeshma/chain of fury/chain_gara",string.Empty, EPSpawnType.Parent ,0f, new Vector3(0f,0.7f,0.6f), new Vector3(4f, -22f, 0f));
			GetUnitInfo(EUnitID.UIDC_Aeshma).ParticleEvt("chain of fury",0.333333343f, "effect/aeshma/chain of fury/chain_gara",string.Empty, EPSpawnType.Parent ,0f, new Vector3(0f,0.7f,0.6f), new Vector3(-9f, -8f, 0f));
			GetUnitInfo(EUnitID.UIDC_Aeshma).ParticleEvt("chain of fury",0.333333343f, "effect/aeshma/chain of fury/chain_gara",string.Empty, EPSpawnType.Parent ,0f, new Vector3(0f,0.7f,0.6f), new Vector3(0f, 10f, 0f));
			GetUnitInfo(EUnitID.UIDC_Aeshma).ParticleEvt("chain of fury",0.333333343f, "effect/aeshma/chain of fury/chain_gara",string.Empty, EPSpawnType.Parent ,0f, new Vector3(0f,0.7f,0.6f), new Vector3(5f, -18f, 0f));
			GetUnitInfo(EUnitID.UIDC_Aeshma).ParticleEvt("chain of fury",0.333333343f, "effect/aeshma/chain of fury/chain_gara",string.Empty, EPSpawnType.Parent ,0f, new Vector3(0f,0.7f,0.6f), new Vector3(12f, -8f, 0f));
			GetUnitInfo(EUnitID.UIDC_Aeshma).ParticleEvt("chain of fury",0.333333343f, "effect/aeshma/chain of fury/chain_gara",string.Empty, EPSpawnType.Parent ,0f, new Vector3(0f,0.7f,0.6f), new Vector3(-19f, -8f, 0f));
			
			// Kunlun
			GetUnitInfo(EUnitID.UIDC_Kunlun).ParticleEvt("fire wall",0.16666667f, "effect/kunlun/fire wall/fire wall", string.Empty , EPSpawnType.Ground , 3f,new Vector3( 0.0f, 0.0f, 2.0f));
			GetUnitInfo(EUnitID.UIDC_Kunlun).ParticleEvt("dodge attack_ready",0.33333334f, "effect/kunlun/dodge attack/dodge attack ready","Bip01 Spine1", EPSpawnType.Parent , 0.0f,new Vector3(0f,0f,0f));	
			// The second float is written as the integer -0. C# converts it implicitly to 0f, so
			// it equals the 0f passed elsewhere. The line also carries a second Vector3, (90, 0,
			// 0).
			GetUnitInfo(EUnitID.UIDC_Kunlun).ParticleEvt("dodge attack_action",0.16666667f, "effect/kunlun/dodge attack/dodge attack action", string.Empty , EPSpawnType.Parent ,-0, new Vector3( 0f, 1.9f, 2f), new Vector3(90f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_Kunlun).ParticleEvt("wind protection",0.16666667f, "effect/kunlun/wind protection/wind protection effect", string.Empty , EPSpawnType.Parent , 0.0f,new Vector3( 0.0f, 0.0f, 0.0f));
			// This is the second "wind protection" entry, at 0.8 with Y 2. The first entry, at
			// 0.1667, uses a zero Vector3.
			GetUnitInfo(EUnitID.UIDC_Kunlun).ParticleEvt("wind protection",0.8f, "effect/kunlun/wind protection/wind protection buff", string.Empty , EPSpawnType.Parent , 0.0f,new Vector3( 0.0f, 2.0f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_Kunlun).ParticleEvt("metal protection",0.0f, "effect/kunlun/metal protection/metal", string.Empty , EPSpawnType.Parent , 0.0f,new Vector3( 0.0f, 2.0f, 0.0f));
			// Kunlun's Ground entries from here on share a Vector3 Z of 7, except "sanctuary",
			// which also lowers Y to -0.4.
			GetUnitInfo(EUnitID.UIDC_Kunlun).ParticleEvt("clay wall",0.0f, "effect/kunlun/clay wall/clay wall4", string.Empty , EPSpawnType.Ground , 0.0f,new Vector3( 0.0f, 0.0f, 7.0f));
			GetUnitInfo(EUnitID.UIDC_Kunlun).ParticleEvt("hell vine",0.0f, "effect/kunlun/hell vine/hell vine", string.Empty , EPSpawnType.Ground , 0.0f,new Vector3( 0.0f, 0.0f, 7.0f));
			// Key "hell vine" has two Ground entries with the same Vector3, at 0 and 1.8, using
			// paths "hell vine" and "hell vine bomb".
			GetUnitInfo(EUnitID.UIDC_Kunlun).ParticleEvt("hell vine",1.8f, "effect/kunlun/hell vine/hell vine bomb", string.Empty , EPSpawnType.Ground , 0.0f,new Vector3( 0.0f, 0.0f, 7.0f));
			// Both "flood" entries use 0 and the same Vector3, and differ only in path. They are
			// two separate spawns with one key.
			GetUnitInfo(EUnitID.UIDC_Kunlun).ParticleEvt("flood",0.0f, "effect/kunlun/flood/flood", string.Empty , EPSpawnType.Ground , 0.0f,new Vector3( 0.0f, 0.0f, 7.0f));
			GetUnitInfo(EUnitID.UIDC_Kunlun).ParticleEvt("flood",0.0f, "effect/kunlun/flood/flood ground", string.Empty , EPSpawnType.Ground , 0.0f,new Vector3( 0.0f, 0.0f, 7.0f));
			GetUnitInfo(EUnitID.UIDC_Kunlun).ParticleEvt("sanctuary",1.3333334f, "effect/kunlun/sanctuary/sanctuary flag", string.Empty , EPSpawnType.Ground , 0.0f,new Vector3( 0.0f, -0.4f, 7.0f));
			
			// From here on, unit groups have no label comments. Only the EUnitID shows where
			// Corpus's lines start. This "attack" entry uses ParentOnce, like Andi's "over
			// flow_action" lines.
			GetUnitInfo(EUnitID.UIDC_Corpus).ParticleEvt("attack",0f,"effect/corpus/attack/corpus attack","Bip01 L Hand", EPSpawnType.ParentOnce , 0f,new Vector3(-0.15f,0.15f,0f));
			GetUnitInfo(EUnitID.UIDC_Corpus).ParticleEvt("flame strike",0.2f,"effect/corpus/flame strike/flame strike", string.Empty, EPSpawnType.Ground , 0f,new Vector3( 0.0f, 0.0f, 7.0f), new Vector3( 0.0f, 0.0f, 0.0f));
			// Key "chaoticism" has three entries. This Ground one at 1.0333 is listed before the
			// two hand entries at 0.2. Those two differ only in the fourth string, L or R hand.
			GetUnitInfo(EUnitID.UIDC_Corpus).ParticleEvt("chaoticism",1.03333330f, "effect/corpus/meteo/meteo ground", string.Empty, EPSpawnType.Ground , 0f,new Vector3( 0.0f, -0.6f, 7.0f), new Vector3( 0.0f, 0.0f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_Corpus).ParticleEvt("chaoticism",0.2f, "effect/corpus/meteo/meteo aura","Bip01 L Hand", EPSpawnType.Parent , 0f,new Vector3(-0.15f,0.15f,0f));
			GetUnitInfo(EUnitID.UIDC_Corpus).ParticleEvt("chaoticism",0.2f, "effect/corpus/meteo/meteo aura","Bip01 R Hand", EPSpawnType.Parent , 0f,new Vector3(-0.15f,0.15f,0f));
			GetUnitInfo(EUnitID.UIDC_Corpus).ParticleEvt("vitality",0.13333334f, "effect/corpus/vitality/vitality",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_Corpus).ParticleEvt("explosion",0.2600000f, "effect/corpus/explosion/explosion", string.Empty, EPSpawnType.Ground , 0.0f,new Vector3( 0.0f, 0.0f, 7.0f), new Vector3( 0.0f, 0.0f, 0.0f));
			// Key "idle2" has four entries at 0.6, 1.8, 3.5 and 5.3. The first two are on the left
			// and right hands with the same Vector3. The last two have empty fourth strings and
			// Vector3 Y 3.
			GetUnitInfo(EUnitID.UIDC_Corpus).ParticleEvt("idle2",0.6f,"effect/corpus/idle2/corpus idle L fire","Bip01 L Hand", EPSpawnType.Parent , 0f,new Vector3(-0.15f,0.15f,0f));
			GetUnitInfo(EUnitID.UIDC_Corpus).ParticleEvt("idle2",1.8f,"effect/corpus/idle2/corpus idle R fire","Bip01 R Hand", EPSpawnType.Parent , 0f,new Vector3(-0.15f,0.15f,0f));
			GetUnitInfo(EUnitID.UIDC_Corpus).ParticleEvt("idle2",3.5f, "effect/corpus/idle2/corpus idle big fire",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f,3f,0f));
			GetUnitInfo(EUnitID.UIDC_Corpus).ParticleEvt("idle2",5.3000000f, "effect/corpus/idle2/corpus idle bang",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f,3f,0f));
			GetUnitInfo(EUnitID.UIDC_Corpus).ParticleEvt("revive",0.16666667f, "effect/corpus/revive/revive", string.Empty , EPSpawnType.Parent , 0.0f,new Vector3( 0.0f, 0.0f, 0.0f));
			
			// These lines switch EUnitID from one line to the next with no blank-line grouping:
			// DragonKnight, BovineCaptain, Grim, ForestArcher and DrTerror follow one another
			// directly.
			GetUnitInfo(EUnitID.UIDC_DragonKnight).ParticleEvt("jump attack",0.4f,"effect/dragon knight/jump attack/jump attack",string.Empty, EPSpawnType.World , 0f,new Vector3(0f,0f,2f));	
			GetUnitInfo(EUnitID.UIDC_DragonKnight).ParticleEvt("idle2",0.75f,"effect/dragon knight/idle2/dragon knight idle2",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 2.7f, -0.25f));	
			GetUnitInfo(EUnitID.UIDC_BovineCaptain).ParticleEvt("bull rush",0.1f,"effect/bovine captain/bull rush/bull rush",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f,0f, 0f));	
			GetUnitInfo(EUnitID.UIDC_BovineCaptain).ParticleEvt("bull rush",0.5f,"effect/bovine captain/bull rush/bull rush hit",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f,2f, 1.5f));	
			// "endurance" and "idle" are the only lines for those keys on BovineCaptain. Both use
			// a zero Vector3 and Parent.
			GetUnitInfo(EUnitID.UIDC_BovineCaptain).ParticleEvt("endurance",0.15f,"effect/bovine captain/endurance/endurance breath",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f,0f, 0f));	
			GetUnitInfo(EUnitID.UIDC_BovineCaptain).ParticleEvt("idle",0.42f,"effect/bovine captain/idle/idle breath",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f,0f, 0f));	
			// The two BovineCaptain "idle2" lines use one path and a zero Vector3, differing only
			// in the first float, 1.82 and 2.62, which are 0.8 apart.
			GetUnitInfo(EUnitID.UIDC_BovineCaptain).ParticleEvt("idle2",1.82f,"effect/bovine captain/idle2/bovine captain idle2 foot",string.Empty, EPSpawnType.Parent , 0f, new Vector3( 0f, 0f, 0f));	
			GetUnitInfo(EUnitID.UIDC_BovineCaptain).ParticleEvt("idle2",2.62f,"effect/bovine captain/idle2/bovine captain idle2 foot",string.Empty, EPSpawnType.Parent , 0f, new Vector3( 0f, 0f, 0f));	
			GetUnitInfo(EUnitID.UIDC_BovineCaptain).ParticleEvt("pound",0.43333334f,"effect/bovine captain/pound/pound hit",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f,0f, 1.85f));	
			GetUnitInfo(EUnitID.UIDC_BovineCaptain).ParticleEvt("screw pound",0.84f,"effect/bovine captain/screw pound/screw dust",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f,0f, 0f));	
			// Grim uses two separate keys, "under ground journey in" and "under ground journey
			// out". Each has one entry at 0, and their paths share the "under ground journey"
			// folder.
			GetUnitInfo(EUnitID.UIDC_Grim).ParticleEvt("under ground journey in",0f,"effect/grim/under ground journey/under ground journey in",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f,0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Grim).ParticleEvt("under ground journey out",0f,"effect/grim/under ground journey/under ground journey out",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f,0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Grim).ParticleEvt("dead",1.110000f,"effect/grim/dead/grim dead",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f,0f, -0.5f));
			GetUnitInfo(EUnitID.UIDC_Grim).ParticleEvt("reserved death",0f,"effect/grim/reserved death/reserved death fire","Bip01 L Hand", EPSpawnType.Parent , 0f,new Vector3(0f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_Grim).ParticleEvt("harvest",0.2900000f,"effect/grim/harvest/harvest",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f,0f, 0f));
			// The two "arrow shower" entries use different spawn types: Parent on "Bip01 L Hand"
			// at 0.27, then Ground with an empty fourth string at 0.5.
			GetUnitInfo(EUnitID.UIDC_ForestArcher).ParticleEvt("arrow shower",0.27f,"effect/forest archer/arrow shower/arrow shower lane","Bip01 L Hand", EPSpawnType.Parent , 0f,new Vector3(-0.3f,0f, 0f));
			GetUnitInfo(EUnitID.UIDC_ForestArcher).ParticleEvt("arrow shower",0.5f,"effect/forest archer/arrow shower/arrow shower target",string.Empty, EPSpawnType.Ground , 0f,new Vector3(0f,0f, 0f));
			GetUnitInfo(EUnitID.UIDC_ForestArcher).ParticleEvt("triple arrow",0.53f,"effect/forest archer/triple arrow/triple arrow effect",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f,1.8f, 1.5f));
			// DrTerror's paths begin "effect/Dr terror/" with a capital D. Path literals are
			// case-sensitive strings here, so this case must be kept.
			GetUnitInfo(EUnitID.UIDC_DrTerror).ParticleEvt("death cone",0.02f,"effect/Dr terror/death cone/death cone",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f,0f, 0f));
			GetUnitInfo(EUnitID.UIDC_DrTerror).ParticleEvt("dead",0.000000f,"effect/Dr terror/dead/Dr terror dead","Bip01 Head", EPSpawnType.Parent , 0f, new Vector3(-0.3f,0f,0f));
			
			
			// Vagabond, Atlas, OgreChamp and OgreGuard follow. The blank lines between some groups
			// have no effect on the calls.
			GetUnitInfo(EUnitID.UIDC_Vagabond).ParticleEvt("attack",0.62f,"effect/vagabond/attack/vagabond attack hit", string.Empty , EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Vagabond).ParticleEvt("danger zone", 0.1f, "effect/vagabond/danger zone/danger zone dust", string.Empty , EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			// The two "moon throw" entries are identical except for the hand named in the fourth
			// string, so both hands receive the same path at 0.05.
			GetUnitInfo(EUnitID.UIDC_Vagabond).ParticleEvt("moon throw",0.05f, "effect/vagabond/moon throw/moon throw lane","Bip01 R Hand", EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Vagabond).ParticleEvt("moon throw",0.05f, "effect/vagabond/moon throw/moon throw lane","Bip01 L Hand", EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Atlas).ParticleEvt("attack",0.88f,"effect/atlas/attack/atlas attack", string.Empty , EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Atlas).ParticleEvt("rock smash",0.34f,"effect/atlas/rock smash/rock smash", string.Empty , EPSpawnType.Ground , 0f,new Vector3(0f, 0f, 1f));
			GetUnitInfo(EUnitID.UIDC_Atlas).ParticleEvt("spinning shards",0.01f,"effect/atlas/spinning shards/spinning shards", string.Empty , EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Atlas).ParticleEvt("knockoff",0.31f,"effect/atlas/knockoff/knockoff", string.Empty , EPSpawnType.Parent , 0f,new Vector3(-0.5f, 1.3f, 1.3f));
			// Atlas's "idle2" path is "effect/atlas/stone skin", with no idle2 subfolder. The key
			// and the path do not have to follow the same naming.
			GetUnitInfo(EUnitID.UIDC_Atlas).ParticleEvt("idle2",0.93f,"effect/atlas/stone skin", string.Empty , EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			// Atlas's two "dead" entries are at 0.05 and 0.72, with paths "atlas dead" and "atlas
			// dead smoke", both with zero Vector3s.
			GetUnitInfo(EUnitID.UIDC_Atlas).ParticleEvt("dead",0.05f,"effect/atlas/dead/atlas dead", string.Empty , EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Atlas).ParticleEvt("dead",0.72f,"effect/atlas/dead/atlas dead smoke", string.Empty , EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			
			
			// OgreChamp's five lines pass the same arguments as OgreGuard's five lines below,
			// apart from the EUnitID. Changing one set does not change the other.
			GetUnitInfo(EUnitID.UIDC_OgreChamp).ParticleEvt("attack",0.74f,"effect/ogre champ/attack/ogre attack hit",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f, 0.7f, 2.9f));
			GetUnitInfo(EUnitID.UIDC_OgreChamp).ParticleEvt("idle2",0.8f,"effect/ogre champ/idle2/idle sparks",string.Empty, EPSpawnType.Parent , 0f,new Vector3( 1.1f, 0f, 2f));
			GetUnitInfo(EUnitID.UIDC_OgreChamp).ParticleEvt("idle2",1.52f,"effect/ogre champ/idle2/idle sparks", string.Empty , EPSpawnType.Parent , 0f,new Vector3( 1.1f, 0f, 2f));
			GetUnitInfo(EUnitID.UIDC_OgreChamp).ParticleEvt("crush",0.5f,"effect/ogre champ/crush/crush effect", string.Empty , EPSpawnType.Parent , 0f,new Vector3( 0f, 0f, 2f));
			GetUnitInfo(EUnitID.UIDC_OgreChamp).ParticleEvt("ogre swing",0.35f,"effect/ogre champ/ogre swing/ogre swing", string.Empty , EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			
			// These repeat the OgreChamp lines exactly, including the "ogre champ" paths. Two
			// units therefore get equal entries through separate calls.
			GetUnitInfo(EUnitID.UIDC_OgreGuard).ParticleEvt("attack",0.74f,"effect/ogre champ/attack/ogre attack hit",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f, 0.7f, 2.9f));
			GetUnitInfo(EUnitID.UIDC_OgreGuard).ParticleEvt("idle2",0.8f,"effect/ogre champ/idle2/idle sparks",string.Empty, EPSpawnType.Parent , 0f,new Vector3( 1.1f, 0f, 2f));
			GetUnitInfo(EUnitID.UIDC_OgreGuard).ParticleEvt("idle2",1.52f,"effect/ogre champ/idle2/idle sparks", string.Empty , EPSpawnType.Parent , 0f,new Vector3( 1.1f, 0f, 2f));
			GetUnitInfo(EUnitID.UIDC_OgreGuard).ParticleEvt("crush",0.5f,"effect/ogre champ/crush/crush effect", string.Empty , EPSpawnType.Parent , 0f,new Vector3( 0f, 0f, 2f));
			GetUnitInfo(EUnitID.UIDC_OgreGuard).ParticleEvt("ogre swing",0.35f,"effect/ogre champ/ogre swing/ogre swing", string.Empty , EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			
			// Pele's "fire trap" and "volcano" entries use Ground with a zero Vector3. "fire blow"
			// uses Parent with an offset.
			GetUnitInfo(EUnitID.UIDC_Pele).ParticleEvt("fire blow",0.1f, "effect/pele/fire blow/fire blow", string.Empty , EPSpawnType.Parent , 0f,new Vector3( 0.0f, 1.2f, 0.5f));
			GetUnitInfo(EUnitID.UIDC_Pele).ParticleEvt("fire trap",0.38f, "effect/pele/fire trap/fire trap", string.Empty , EPSpawnType.Ground , 0f,new Vector3( 0.0f, 0.0f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_Pele).ParticleEvt("volcano",0.35f, "effect/pele/volcano/volcano", string.Empty , EPSpawnType.Ground , 0f,new Vector3( 0.0f, 0.0f, 0.0f));
			
			// BerserkKing's paths use the folder "berserker king", while the EUnitID is
			// UIDC_BerserkKing. The two names are unrelated strings.
			GetUnitInfo(EUnitID.UIDC_BerserkKing).ParticleEvt("attack",0.28f,"effect/berserker king/attack/berserker king hit1",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f,0f,0f));	
			GetUnitInfo(EUnitID.UIDC_BerserkKing).ParticleEvt("attack",0.55f,"effect/berserker king/attack/berserker king hit2",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f,0f,0f));	
			GetUnitInfo(EUnitID.UIDC_BerserkKing).ParticleEvt("attack2",0.25f,"effect/berserker king/attack2/berserker king attack2",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f,0f,0.5f));	
			
			// The Dahlia group lists "attack", "exploding shot", "4way shot" and "head shot"
			// first. Later entries for "tumble shot", "head shot" and "idle2" follow without
			// sorting.
			GetUnitInfo(EUnitID.UIDC_Dahlia).ParticleEvt("attack",0.12f,"effect/dahlia/attack/dahlia attack", string.Empty, EPSpawnType.Parent , 0f,new Vector3( 0.0f, 0.0f, 0.0f));	
			GetUnitInfo(EUnitID.UIDC_Dahlia).ParticleEvt("attack",0.13f,"effect/dahlia/attack/dahlia attack smoke", "Bip01 L Hand", EPSpawnType.Parent , 0f,new Vector3( -0.9f, 0f, 0.15f));	
			GetUnitInfo(EUnitID.UIDC_Dahlia).ParticleEvt("exploding shot", 0.12f,"effect/dahlia/exploding shot/exploding shot",string.Empty, EPSpawnType.Parent , 0f,new Vector3( 0.0f, 0.0f, 0.0f));	
			GetUnitInfo(EUnitID.UIDC_Dahlia).ParticleEvt("4way shot", 0.19f,"effect/dahlia/4way shot/4way shot", string.Empty , EPSpawnType.Parent , 0f,new Vector3( 0.0f, 0.0f, 0.0f));	
			GetUnitInfo(EUnitID.UIDC_Dahlia).ParticleEvt("head shot", 0.15f,"effect/dahlia/head shot/head shot lane","Bip01 R Hand", EPSpawnType.Parent , 0f,new Vector3( -0.9f, 0f, 0.15f));	
			// Key "tumble shot" has three entries: two at 0.599 on each hand, then the smoke at
			// 0.45, listed after the larger value.
			GetUnitInfo(EUnitID.UIDC_Dahlia).ParticleEvt("tumble shot", 0.599f,"effect/dahlia/tumble shot/tumble shot buff","Bip01 R Hand", EPSpawnType.Parent , 0f,new Vector3( 0.0f, 0.0f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_Dahlia).ParticleEvt("tumble shot", 0.599f,"effect/dahlia/tumble shot/tumble shot buff","Bip01 L Hand", EPSpawnType.Parent , 0f,new Vector3( 0.0f, 0.0f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_Dahlia).ParticleEvt("tumble shot", 0.45f,"effect/dahlia/tumble shot/tumble shot smoke", string.Empty, EPSpawnType.Parent , 0f,new Vector3( 0.0f, 0.0f, -0.2f));
			// This second "head shot" entry, at 1.0, sits four lines after the first at 0.15. That
			// one uses "Bip01 R Hand" and Vector3 (-0.9, 0, 0.15); this one has an empty fourth
			// string and a zero Vector3.
			GetUnitInfo(EUnitID.UIDC_Dahlia).ParticleEvt("head shot", 1.0f,"effect/dahlia/head shot/head shot explosion", string.Empty, EPSpawnType.Parent , 0f,new Vector3( 0.0f, 0.0f, 0.0f));	
			// The first "idle2" path is spelled "dhalia idle2 flash" while the next is "dahlia
			// idle2 smoke". Both literals are passed verbatim.
			GetUnitInfo(EUnitID.UIDC_Dahlia).ParticleEvt("idle2", 0.73f,"effect/dahlia/idle2/dhalia idle2 flash","Bip01 R Hand", EPSpawnType.Parent , 0f,new Vector3( -0.9f, 0f, 0.15f));
			GetUnitInfo(EUnitID.UIDC_Dahlia).ParticleEvt("idle2", 0.74f,"effect/dahlia/idle2/dahlia idle2 smoke","Bip01 R Hand", EPSpawnType.Parent , 0f,new Vector3( -0.9f, 0f, 0.15f));
			
			
			// AncientDoll's eight lines are matched argument for argument by BrokenDoll's eight
			// below. Within each, the "homing laser ground" entry at 0 is listed after the entry
			// at 0.6.
			GetUnitInfo(EUnitID.UIDC_AncientDoll).ParticleEvt("attack",0.39f,"effect/ancient doll/attack/ancient doll attack hit", string.Empty , EPSpawnType.Parent , 0f,new Vector3( 0.0f, 0.0f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_AncientDoll).ParticleEvt("frost laser",0.0f,"effect/ancient doll/frost laser/frost laser lane", string.Empty , EPSpawnType.Parent , 0f,new Vector3( 0.0f, 0.0f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_AncientDoll).ParticleEvt("frost laser",0.4f,"effect/ancient doll/frost laser/frost laser", string.Empty , EPSpawnType.Parent , 0f,new Vector3( 0.0f, 0.0f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_AncientDoll).ParticleEvt("rocket punch",0.38f,"effect/ancient doll/rocket punch/rocket punch smoke", string.Empty , EPSpawnType.Parent , 0f,new Vector3(0.34f,1.34f,1.03f));
			GetUnitInfo(EUnitID.UIDC_AncientDoll).ParticleEvt("fire finger",0.2f,"effect/ancient doll/fire finger/fire finger energy","Bip01 L Hand", EPSpawnType.Parent , 0f,new Vector3(0f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_AncientDoll).ParticleEvt("fire finger",0.44f,"effect/ancient doll/fire finger/fire finger",string.Empty, EPSpawnType.Parent , 0f,new Vector3(-0.28f,2.1f,2.2f));
			GetUnitInfo(EUnitID.UIDC_AncientDoll).ParticleEvt("homing laser",0.6f,"effect/ancient doll/homing laser/homing laser", string.Empty , EPSpawnType.Parent , 0f,new Vector3( 0.0f, 0.0f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_AncientDoll).ParticleEvt("homing laser",0.0f,"effect/ancient doll/homing laser/homing laser ground", string.Empty , EPSpawnType.Parent , 0f,new Vector3( 0.0f, 0.1f, 0.0f));
	
			// BrokenDoll reuses every "ancient doll" path and value from the block above, as an
			// independent set of calls on its own EUnitID.
			GetUnitInfo(EUnitID.UIDC_BrokenDoll).ParticleEvt("attack",0.39f,"effect/ancient doll/attack/ancient doll attack hit", string.Empty, EPSpawnType.Parent , 0f,new Vector3( 0.0f, 0.0f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_BrokenDoll).ParticleEvt("frost laser",0.0f,"effect/ancient doll/frost laser/frost laser lane", string.Empty , EPSpawnType.Parent , 0f,new Vector3( 0.0f, 0.0f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_BrokenDoll).ParticleEvt("frost laser",0.4f,"effect/ancient doll/frost laser/frost laser", string.Empty , EPSpawnType.Parent , 0f,new Vector3( 0.0f, 0.0f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_BrokenDoll).ParticleEvt("rocket punch",0.38f,"effect/ancient doll/rocket punch/rocket punch smoke", string.Empty, EPSpawnType.Parent , 0f,new Vector3(0.34f,1.34f,1.03f));
			GetUnitInfo(EUnitID.UIDC_BrokenDoll).ParticleEvt("fire finger",0.2f,"effect/ancient doll/fire finger/fire finger energy","Bip01 L Hand", EPSpawnType.Parent , 0f,new Vector3(0f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_BrokenDoll).ParticleEvt("fire finger",0.44f,"effect/ancient doll/fire finger/fire finger",string.Empty, EPSpawnType.Parent , 0f,new Vector3(-0.28f,2.1f,2.2f));
			GetUnitInfo(EUnitID.UIDC_BrokenDoll).ParticleEvt("homing laser",0.6f,"effect/ancient doll/homing laser/homing laser", string.Empty , EPSpawnType.Parent , 0f,new Vector3( 0.0f, 0.0f, 0.0f));
			GetUnitInfo(EUnitID.UIDC_BrokenDoll).ParticleEvt("homing laser",0.0f,"effect/ancient doll/homing laser/homing laser ground", string.Empty , EPSpawnType.Parent , 0f,new Vector3( 0.0f, 0.1f, 0.0f));
			
			GetUnitInfo(EUnitID.UIDC_Griffin).ParticleEvt("attack",0.44f,"effect/griffin/attack/griffin attack",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Griffin).ParticleEvt("holy lance",0.16f,"effect/griffin/holy lance/holy lance",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f, 4f, -0.2f));
			// Key "pledge" has three entries at 0, 0.3 and 1.5. Only the last uses "Bip01
			// Footsteps" and a second Vector3, (90, 0, 0).
			GetUnitInfo(EUnitID.UIDC_Griffin).ParticleEvt("pledge",0f,"effect/griffin/pledge/pledge ground",string.Empty, EPSpawnType.Parent , 0f,new Vector3( 0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Griffin).ParticleEvt("pledge",0.3f,"effect/griffin/pledge/pledge",string.Empty, EPSpawnType.Parent , 0f,new Vector3( 0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Griffin).ParticleEvt("pledge",1.5f,"effect/griffin/pledge/pledge buff","Bip01 Footsteps", EPSpawnType.Parent , 0f,new Vector3( 0f, 0f, 0f), new Vector3(90f,0f,0f));
			// The "lightning dash flash" path is used here with Ground and again by "aerial
			// suppression" with Parent. The same path can appear under different keys and spawn
			// types.
			GetUnitInfo(EUnitID.UIDC_Griffin).ParticleEvt("lightning dash",0f,"effect/griffin/lightning dash/lightning dash flash",string.Empty, EPSpawnType.Ground , 0f,new Vector3( 0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Griffin).ParticleEvt("lightning dash",0.43f,"effect/griffin/lightning dash/lightning dash feater",string.Empty, EPSpawnType.Parent , 0f,new Vector3( 0f, 2f, 0f));
			GetUnitInfo(EUnitID.UIDC_Griffin).ParticleEvt("aerial suppression",0f,"effect/griffin/lightning dash/lightning dash flash",string.Empty, EPSpawnType.Parent , 0f,new Vector3( 0f, 0f, 0f));
			// "aerial suppression" entries are listed 0, 0.6, 0.2. The 0.2 entry is the one on
			// "Bip01 Footsteps" with the second Vector3 (90, 0, 0).
			GetUnitInfo(EUnitID.UIDC_Griffin).ParticleEvt("aerial suppression",0.6f,"effect/griffin/aerial suppression/aerial suppression cylinder",string.Empty, EPSpawnType.Parent , 0f,new Vector3( 0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Griffin).ParticleEvt("aerial suppression",0.2f,"effect/griffin/aerial suppression/aerial suppression lane","Bip01 Footsteps", EPSpawnType.Parent , 0f,new Vector3( 0f, 0f, 0f), new Vector3(90f,0f,0f));
			GetUnitInfo(EUnitID.UIDC_Sirena).ParticleEvt("discordance",0.34f,"effect/sirena/discordance/discordance", string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			// At 6f, this is the largest first float in the file. The next largest is Astaroth's
			// 5.77 on "spawn".
			GetUnitInfo(EUnitID.UIDC_Elvira).ParticleEvt("idle2",6f,"effect/elvira/idle2/elvira idle2", string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Elvira).ParticleEvt("illusion space",0.2f,"effect/elvira/illusion space/illusion space", string.Empty, EPSpawnType.Ground , 0f,new Vector3( 0f, 0.1f, 0f));
			GetUnitInfo(EUnitID.UIDC_DoomCaster).ParticleEvt("necrosis",0.2f,"effect/doom caster/necrosis/necrosis", string.Empty, EPSpawnType.Ground , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_DoomCaster).ParticleEvt("tangra's promise",0.2f,"effect/doom caster/tangra's promise/tangra's promise", string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			// Both "outer space" entries use 0 and a zero Vector3, differing in path and in spawn
			// type, Ground and Parent.
			GetUnitInfo(EUnitID.UIDC_DoomCaster).ParticleEvt("outer space",0f,"effect/doom caster/outer space/outer space", string.Empty, EPSpawnType.Ground , 0f,new Vector3( 0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_DoomCaster).ParticleEvt("outer space",0f,"effect/doom caster/outer space/outer space buff", string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			// Key "spawn" has four Astaroth entries. Three use "astaroth spawn wind" at 1, 2.75
			// and 4.2, and one uses "astaroth spawn dust" at 5.77.
			GetUnitInfo(EUnitID.UIDC_Astaroth).ParticleEvt("spawn",1f,"effect/astaroth/spawn/astaroth spawn wind", string.Empty , EPSpawnType.Parent , 0f,new Vector3( 0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Astaroth).ParticleEvt("spawn",2.75f,"effect/astaroth/spawn/astaroth spawn wind", string.Empty , EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Astaroth).ParticleEvt("spawn",4.20f,"effect/astaroth/spawn/astaroth spawn wind", string.Empty , EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Astaroth).ParticleEvt("spawn",5.77f,"effect/astaroth/spawn/astaroth spawn dust", string.Empty , EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Astaroth).ParticleEvt("dead",2.65f,"effect/astaroth/dead/astaroth dead dust", string.Empty , EPSpawnType.Parent , 0f,new Vector3( 0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Astaroth).ParticleEvt("fire breath",0.45f,"effect/astaroth/fire breath/fire breath", string.Empty , EPSpawnType.Parent , 0f,new Vector3( 0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Astaroth).ParticleEvt("attack",0.23f,"effect/astaroth/attack/astaroth attack hit", string.Empty , EPSpawnType.Parent , 0f,new Vector3( 0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Frosty).ParticleEvt("ice field",0.1f,"effect/frosty/ice field/ice field", string.Empty , EPSpawnType.Ground , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Frosty).ParticleEvt("ice age",0.1f,"effect/frosty/ice age/ice age", string.Empty , EPSpawnType.Ground , 0f,new Vector3(0f, 0f, 0f));
			// The two "hibernation" entries are at 0.010 and 2.000, written with trailing zeros
			// that do not change the float value.
			GetUnitInfo(EUnitID.UIDC_Frosty).ParticleEvt("hibernation",0.010f,"effect/frosty/hibernation/hibernation mass", string.Empty , EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Frosty).ParticleEvt("hibernation",2.000f,"effect/frosty/hibernation/hibernation action", string.Empty , EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Frosty).ParticleEvt("idle2",0.5f,"effect/frosty/idle2/frosty idle2", string.Empty, EPSpawnType.Ground , 0f,new Vector3(0f, 0f, 0f));
			// Both Harpooner entries, including "run" at 0, use World with a zero Vector3.
			GetUnitInfo(EUnitID.UIDC_Harpooner).ParticleEvt("boat jump",0.6f,"effect/harpooner/boat jump/boat jump", string.Empty , EPSpawnType.World , 0f,new Vector3( 0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Harpooner).ParticleEvt("run",0f,"effect/harpooner/run/harpooner run", string.Empty , EPSpawnType.World , 0f,new Vector3(0f, 0f, 0f));
			// All six BambooWarrior entries use World and a zero Vector3, so they differ only in
			// key, path and first float.
			GetUnitInfo(EUnitID.UIDC_BambooWarrior).ParticleEvt("attack",0.52f,"effect/bamboo warrior/attack/bamboo warrior hit", string.Empty, EPSpawnType.World , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_BambooWarrior).ParticleEvt("turnaround shot",0.05f,"effect/bamboo warrior/turnaround shot/turnaround shot helix", string.Empty, EPSpawnType.World , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_BambooWarrior).ParticleEvt("ground swing",0.2f,"effect/bamboo warrior/ground swing/ground swing helix", string.Empty, EPSpawnType.World , 0f,new Vector3( 0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_BambooWarrior).ParticleEvt("discipline",0.2f,"effect/bamboo warrior/discipline/discipline", string.Empty, EPSpawnType.World , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_BambooWarrior).ParticleEvt("idle2",0.23f,"effect/bamboo warrior/idle2/bamboo warrior idle2 smoke", string.Empty, EPSpawnType.World , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_BambooWarrior).ParticleEvt("stirring",0.2f,"effect/bamboo warrior/stirring/stirring", string.Empty, EPSpawnType.World , 0f,new Vector3(0f, 0f, 0f));
			// Driller mixes World, for "attack", "precise drilling" and the two tunneling keys,
			// with Parent, for "mega drill" and "crunch mode". "tunneling in" and "tunneling out"
			// are separate keys at 0.
			GetUnitInfo(EUnitID.UIDC_Driller).ParticleEvt("attack",0.45f,"effect/driller/attack/driller attack hit", string.Empty, EPSpawnType.World , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Driller).ParticleEvt("mega drill",0.31f,"effect/driller/mega drill/mega drill smoke", string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Driller).ParticleEvt("precise drilling",0.3f,"effect/driller/precise drilling/precise drilling", string.Empty, EPSpawnType.World , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Driller).ParticleEvt("crunch mode",0.2f,"effect/driller/crunch mode/crunch mode", string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Driller).ParticleEvt("tunneling in",0f,"effect/driller/tunneling/tunneling in", string.Empty, EPSpawnType.World , 0f,new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDC_Driller).ParticleEvt("tunneling out",0f,"effect/driller/tunneling/tunneling out", string.Empty, EPSpawnType.World , 0f,new Vector3(0f, 0f, 0f));
		}
		// This flag guards the second block and is checked whether or not the hero block ran.
		// Besides UIDM_ IDs, it covers UIDN_ IDs such as UIDN_GhostKnight and the elementals.
		if (SettingsMan.Instance.bDrawMinionEffects)
		{
			// Many minion lines share the path "effect/physical hit" and differ only in key, first
			// float and Vector3. That shared path is where one change to the path string would
			// have to be repeated across units.
			GetUnitInfo(EUnitID.UIDM_Amur_1).ParticleEvt("attack",0.6666667f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1.5f, 1.5f));
			GetUnitInfo(EUnitID.UIDM_Amur_1).ParticleEvt("attack",1.36666667f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1.9f, 0.8f));
			GetUnitInfo(EUnitID.UIDM_Amur_1).ParticleEvt("attack2",0.8f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1.3f, 1f));
	
			// Taara_1's two lines follow the common minion shape: one "attack" and one "attack2"
			// entry, each with an empty fourth string and Parent.
			GetUnitInfo(EUnitID.UIDM_Taara_1).ParticleEvt("attack",0.4f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1f, 2.9f));
			GetUnitInfo(EUnitID.UIDM_Taara_1).ParticleEvt("attack2",0.54f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 2.1f, 1.8f));
			
			// Corpus_1's two entries are repeated with the same arguments for UIDN_GhostKnight a
			// few lines below.
			GetUnitInfo(EUnitID.UIDM_Corpus_1).ParticleEvt("attack",0.53f, "effect/physical slash",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1f, 0.8f));
			GetUnitInfo(EUnitID.UIDM_Corpus_1).ParticleEvt("attack2",0.46666667f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0.6f, 1.2f));
			
			// PlayerUnit_1 gets only an "attack2" entry. It matches Corpus_1's "attack2" line
			// argument for argument.
			GetUnitInfo(EUnitID.UIDM_PlayerUnit_1).ParticleEvt("attack2",0.46666667f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0.6f, 1.2f));
			
			// GhostKnight carries the UIDN_ prefix but sits inside the minion block, so
			// bDrawMinionEffects alone controls it.
			GetUnitInfo(EUnitID.UIDN_GhostKnight).ParticleEvt("attack",0.53f, "effect/physical slash",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1f, 0.8f));
			GetUnitInfo(EUnitID.UIDN_GhostKnight).ParticleEvt("attack2",0.46666667f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0.6f, 1.2f));
		
			GetUnitInfo(EUnitID.UIDM_Max_1).ParticleEvt("attack",0.59f, "effect/physical hit", string.Empty , EPSpawnType.Parent , 0f,new Vector3(0f, 0.7f, 1.5f));
			GetUnitInfo(EUnitID.UIDM_Max_1).ParticleEvt("attack2",0.54f, "effect/physical hit", string.Empty , EPSpawnType.Parent , 0f,new Vector3(0f, 0.7f, 1.9f));
			// Max_2 uses its own "ronin flame" paths, one for each key, rather than the shared
			// "effect/physical hit" used by Max_1.
			GetUnitInfo(EUnitID.UIDM_Max_2).ParticleEvt("attack",0.79f,"effect/ronin flame/attack/ronin flame fire", string.Empty, EPSpawnType.Parent , 0f,new Vector3( 0.2f, 0.6f, 0.4f));
			GetUnitInfo(EUnitID.UIDM_Max_2).ParticleEvt("attack2",0.8f,"effect/ronin flame/attack2/ronin flame explosion", string.Empty , EPSpawnType.Parent , 0f,new Vector3(0.2f, 0.6f, 0.8f));
	
			GetUnitInfo(EUnitID.UIDM_Aeshma_1).ParticleEvt("attack",0.88f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1.3f, 1.2f));
			GetUnitInfo(EUnitID.UIDM_Aeshma_1).ParticleEvt("attack2",1.1f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1.2f, 1.9f));
	
			// StonePazuzu's lines match Aeshma_1's except for the "attack2" Vector3, (0, 1.3, 2)
			// instead of (0, 1.2, 1.9).
			GetUnitInfo(EUnitID.UIDM_StonePazuzu).ParticleEvt("attack",0.88f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1.3f, 1.2f));
			GetUnitInfo(EUnitID.UIDM_StonePazuzu).ParticleEvt("attack2",1.1f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1.3f, 2f));
	
			GetUnitInfo(EUnitID.UIDM_Andi_1).ParticleEvt("attack",0.52f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1f, 1f));
			GetUnitInfo(EUnitID.UIDM_Andi_1).ParticleEvt("attack2",0.27f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(-0.3f, 1f, 1.5f));
	
			// CaptainRafael_1 has eight entries on "Bip01 Prop1" with the same path and Vector3.
			// "attack" and "attack2" each use 0.1, 0.3, 0.6 and 0.85.
			GetUnitInfo(EUnitID.UIDM_CaptainRafael_1).ParticleEvt("attack", 0.1f, "effect/marine assault/attack/marine assault attack","Bip01 Prop1", EPSpawnType.Parent , 0f,new Vector3( 0.0f, 0.1f, 1.0f));
			GetUnitInfo(EUnitID.UIDM_CaptainRafael_1).ParticleEvt("attack", 0.3f, "effect/marine assault/attack/marine assault attack","Bip01 Prop1", EPSpawnType.Parent , 0f, new Vector3(0.0f, 0.1f, 1.0f));
			GetUnitInfo(EUnitID.UIDM_CaptainRafael_1).ParticleEvt("attack", 0.6f, "effect/marine assault/attack/marine assault attack","Bip01 Prop1", EPSpawnType.Parent , 0f, new Vector3(0.0f, 0.1f, 1.0f));
			GetUnitInfo(EUnitID.UIDM_CaptainRafael_1).ParticleEvt("attack", 0.85f, "effect/marine assault/attack/marine assault attack","Bip01 Prop1", EPSpawnType.Parent , 0f, new Vector3(0.0f, 0.1f, 1.0f));
			GetUnitInfo(EUnitID.UIDM_CaptainRafael_1).ParticleEvt("attack2", 0.1f, "effect/marine assault/attack/marine assault attack","Bip01 Prop1", EPSpawnType.Parent , 0f, new Vector3(0.0f, 0.1f, 1.0f));
			GetUnitInfo(EUnitID.UIDM_CaptainRafael_1).ParticleEvt("attack2", 0.3f, "effect/marine assault/attack/marine assault attack","Bip01 Prop1", EPSpawnType.Parent , 0f, new Vector3(0.0f, 0.1f, 1.0f));
			GetUnitInfo(EUnitID.UIDM_CaptainRafael_1).ParticleEvt("attack2", 0.6f, "effect/marine assault/attack/marine assault attack","Bip01 Prop1", EPSpawnType.Parent , 0f, new Vector3(0.0f, 0.1f, 1.0f));
			GetUnitInfo(EUnitID.UIDM_CaptainRafael_1).ParticleEvt("attack2", 0.85f, "effect/marine assault/attack/marine assault attack","Bip01 Prop1", EPSpawnType.Parent , 0f, new Vector3(0.0f, 0.1f, 1.0f));
			// A ninth CaptainRafael_1 entry under "attack2" uses a different path at 0.01, with an
			// empty fourth string and a zero Vector3.
			GetUnitInfo(EUnitID.UIDM_CaptainRafael_1).ParticleEvt("attack2",0.01f, "effect/marine assault/attack2/marine assault attack2", string.Empty, EPSpawnType.Parent , 0f, new Vector3( 0.0f, 0.0f, 0.0f));
	
			// Dora_1's ten entries come in pairs that are identical except for the sign of the
			// Vector3 X, 0.95 and -0.95. "attack" has one pair at 0.7, and "attack2" has pairs at
			// 0.8, 0.95, 1.14 and 1.3.
			GetUnitInfo(EUnitID.UIDM_Dora_1).ParticleEvt("attack",0.7f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0.95f, 1.4f, 2.8f));
			GetUnitInfo(EUnitID.UIDM_Dora_1).ParticleEvt("attack",0.7f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(-0.95f, 1.4f, 2.8f));
			GetUnitInfo(EUnitID.UIDM_Dora_1).ParticleEvt("attack2",0.8f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0.95f, 1.4f, 2.8f));
			GetUnitInfo(EUnitID.UIDM_Dora_1).ParticleEvt("attack2",0.8f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(-0.95f, 1.4f, 2.8f));
			GetUnitInfo(EUnitID.UIDM_Dora_1).ParticleEvt("attack2",0.95f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0.95f, 1.4f, 2.8f));
			GetUnitInfo(EUnitID.UIDM_Dora_1).ParticleEvt("attack2",0.95f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(-0.95f, 1.4f, 2.8f));
			GetUnitInfo(EUnitID.UIDM_Dora_1).ParticleEvt("attack2",1.14f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0.95f, 1.4f, 2.8f));
			GetUnitInfo(EUnitID.UIDM_Dora_1).ParticleEvt("attack2",1.14f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(-0.95f, 1.4f, 2.8f));
			GetUnitInfo(EUnitID.UIDM_Dora_1).ParticleEvt("attack2",1.3f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0.95f, 1.4f, 2.8f));
			GetUnitInfo(EUnitID.UIDM_Dora_1).ParticleEvt("attack2",1.3f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(-0.95f, 1.4f, 2.8f));
			GetUnitInfo(EUnitID.UIDM_Dora_2).ParticleEvt("attack",0.2f, "effect/spider/attack/spider attack", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			// The two "attack2" entries at 0 differ in path and in the fourth string. One names
			// "_projectilePos"; the other is string.Empty.
			GetUnitInfo(EUnitID.UIDM_Dora_2).ParticleEvt("attack2",0f, "effect/spider/attack2/spider attack2","_projectilePos", EPSpawnType.Parent , 0f, new Vector3( 0.0f, 0.0f, 0.0f));
			GetUnitInfo(EUnitID.UIDM_Dora_2).ParticleEvt("attack2",0f, "effect/spider/attack2/spider attack2 rotate", string.Empty, EPSpawnType.Parent , 0f, new Vector3( 0.0f, 0.0f, 0.0f));
	
			// Andi_2's two "attack" entries share a path and mirror the Vector3 X (0.3 and -0.3)
			// at 0.42 and 0.5.
			GetUnitInfo(EUnitID.UIDM_Andi_2).ParticleEvt("attack",0.42f, "effect/hitman/attack/hitman effect",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0.3f, 1.4f, 0.8f));
			GetUnitInfo(EUnitID.UIDM_Andi_2).ParticleEvt("attack",0.5f, "effect/hitman/attack/hitman effect",string.Empty, EPSpawnType.Parent , 0f, new Vector3(-0.3f, 1.4f, 0.8f));
			GetUnitInfo(EUnitID.UIDM_Andi_2).ParticleEvt("attack2",0.73f, "effect/hitman/attack2/hitman attack2", string.Empty, EPSpawnType.Parent , 0f, new Vector3( 0.0f, 1.0f, 0.8f));
			GetUnitInfo(EUnitID.UIDM_Andi_2).ParticleEvt("attack2",0.74f, "effect/hitman/attack2/hitman attack2 buff", string.Empty, EPSpawnType.Parent , 0f, new Vector3( 0.0f, 0.0f, 0.0f));
	
			// Both Burlock_1 entries use 0.21 but different paths. Only "attack" uses the shared
			// "physical hit" path with an offset.
			GetUnitInfo(EUnitID.UIDM_Burlock_1).ParticleEvt("attack",0.21f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1.3f, 2.3f));
			GetUnitInfo(EUnitID.UIDM_Burlock_1).ParticleEvt("attack2",0.21f, "effect/spartan vanguard/attack2/spartan vanguard attack2",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
	
			GetUnitInfo(EUnitID.UIDM_DrAtrahasis_1).ParticleEvt("attack",0.97f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0.2f, 1.3f));
			// These two entries differ only in the fourth string, "Bone10" and "Bone10(mirrored)".
			// Both use the second Vector3 (355, 86.3, 327) at 0.10.
			GetUnitInfo(EUnitID.UIDM_DrAtrahasis_1).ParticleEvt("attack2",0.10f, "effect/neoprototype iron/attack2/neoprototype iron fist shield","Bone10", EPSpawnType.Parent , 0f,new Vector3(-0.2f,0f,0f), new Vector3(355f,86.3f,327f));
			GetUnitInfo(EUnitID.UIDM_DrAtrahasis_1).ParticleEvt("attack2",0.10f, "effect/neoprototype iron/attack2/neoprototype iron fist shield","Bone10(mirrored)", EPSpawnType.Parent , 0f,new Vector3(-0.2f,0f,0f), new Vector3(355f,86.3f,327f));
			GetUnitInfo(EUnitID.UIDM_DrAtrahasis_1).ParticleEvt("attack2",1.09f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0.9f, 2.1f));
			GetUnitInfo(EUnitID.UIDM_DrAtrahasis_1).ParticleEvt("dead",0.14f, "effect/neoprototype iron/neoprototype smoke",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, -0.1f));
			// DrAtrahasis_2 has a single "dead" entry reusing _1's smoke path, with a later first
			// float (0.4 vs 0.14) and Vector3 Z -1.5 vs -0.1.
			GetUnitInfo(EUnitID.UIDM_DrAtrahasis_2).ParticleEvt("dead",0.4f, "effect/neoprototype iron/neoprototype smoke",string.Empty, EPSpawnType.Parent , 0f,new Vector3(0f, 0f, -1.5f));
	
			// Durante_1's "attack2" entries are listed 0.55, 0.74, 1.01, 0.37. The last is the
			// slash path, so line order does not follow the first float.
			GetUnitInfo(EUnitID.UIDM_Durante_1).ParticleEvt("attack",0.34f, "effect/skeleton knight/attack/skeleton knight attack",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0.15f, 1.2f, 1.5f));
			GetUnitInfo(EUnitID.UIDM_Durante_1).ParticleEvt("attack",0.37f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0.05f, 0.5f, 1.5f));
			GetUnitInfo(EUnitID.UIDM_Durante_1).ParticleEvt("attack2",0.55f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1.2f, 1.25f));
			GetUnitInfo(EUnitID.UIDM_Durante_1).ParticleEvt("attack2",0.74f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1.2f, 1.25f));
			GetUnitInfo(EUnitID.UIDM_Durante_1).ParticleEvt("attack2",1.01f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1.2f, 1.25f));
			GetUnitInfo(EUnitID.UIDM_Durante_1).ParticleEvt("attack2",0.37f, "effect/skeleton knight/attack2/skeleton knight slash",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1f, 0f));
			// EliteSkeleton repeats Durante_1's "attack2" entries exactly. Its only "attack" entry
			// uses 0.40 and has no skeleton knight attack path.
			GetUnitInfo(EUnitID.UIDM_EliteSkeleton).ParticleEvt("attack",0.40f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0.05f, 0.5f, 1.5f));
			GetUnitInfo(EUnitID.UIDM_EliteSkeleton).ParticleEvt("attack2",0.55f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1.2f, 1.25f));
			GetUnitInfo(EUnitID.UIDM_EliteSkeleton).ParticleEvt("attack2",0.74f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1.2f, 1.25f));
			GetUnitInfo(EUnitID.UIDM_EliteSkeleton).ParticleEvt("attack2",1.01f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1.2f, 1.25f));
			GetUnitInfo(EUnitID.UIDM_EliteSkeleton).ParticleEvt("attack2",0.37f, "effect/skeleton knight/attack2/skeleton knight slash",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1f, 0f));
	
			// Each CaptainRafael_2 key has one entry, using the "grenade launcher" folder. "dead"
			// uses 1f with Vector3 (0, 0.7, -0.3).
			GetUnitInfo(EUnitID.UIDM_CaptainRafael_2).ParticleEvt("attack",0.1f, "effect/grenade launcher/attack/grenade launcher smoke",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 2.3f, 1f));
			GetUnitInfo(EUnitID.UIDM_CaptainRafael_2).ParticleEvt("attack2",0.1f, "effect/grenade launcher/attack2/grenade launcher attack2",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 2.3f, 1f));
			GetUnitInfo(EUnitID.UIDM_CaptainRafael_2).ParticleEvt("dead",1f, "effect/grenade launcher/dead/grenade launcher dead",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0.7f, -0.3f));
	
			// Kunlun_1's first "attack" entry is on "Bip01 L Hand" with second Vector3 (0, 91.7,
			// 0). The second, at 1.05, uses the shared hit path.
			GetUnitInfo(EUnitID.UIDM_Kunlun_1).ParticleEvt("attack",0.9f,"effect/iron fist/attack/iron fist shield", "Bip01 L Hand", EPSpawnType.Parent , 0f,new Vector3(-0.25f, 0f, 0f), new Vector3( 0f, 91.7f, 0.0f));
			GetUnitInfo(EUnitID.UIDM_Kunlun_1).ParticleEvt("attack",1.05f, "effect/physical hit", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0.1f, 0.85f, 0.9f));
			GetUnitInfo(EUnitID.UIDM_Kunlun_1).ParticleEvt("attack2",0.88f, "effect/physical hit", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0.3f, 0.9f));
	
			GetUnitInfo(EUnitID.UIDM_Cyclone_1).ParticleEvt("attack",0.5f, "effect/physical hit", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1f, 2.4f));
			// Both Cyclone_1 entries use 0.5 and the Vector3 (0, 1, 2.4); they differ in key and
			// path.
			GetUnitInfo(EUnitID.UIDM_Cyclone_1).ParticleEvt("attack2",0.5f, "effect/sentry guard/attack2/sentry guard hit2",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1f, 2.4f));
	
			GetUnitInfo(EUnitID.UIDM_PrototypeEve_1).ParticleEvt("attack",0.68f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1f, 2f));
			GetUnitInfo(EUnitID.UIDM_PrototypeEve_1).ParticleEvt("attack2",0.59f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0.8f, 1.8f));
	
			GetUnitInfo(EUnitID.UIDM_Esmeralda_1).ParticleEvt("attack2",0.25f, "effect/pelican/attack2/pelican attack2", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDM_Esmeralda_1).ParticleEvt("attack2",0.65f, "effect/pelican/attack2/bomb explosion2", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			// Esmeralda_2's only entry is "dead", using Ground, while Esmeralda_1 has two Parent
			// "attack2" entries at 0.25 and 0.65.
			GetUnitInfo(EUnitID.UIDM_Esmeralda_2).ParticleEvt("dead",0.93f, "effect/condor/dead/condor dead", string.Empty, EPSpawnType.Ground , 0f, new Vector3(0f, 0f, 0f));
	
			// Leo_1's "attack" and first "attack2" entries are identical apart from the key. A
			// second "attack2" entry follows at 1.68.
			GetUnitInfo(EUnitID.UIDM_Leo_1).ParticleEvt("attack",0.73f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1f, 1f));
			GetUnitInfo(EUnitID.UIDM_Leo_1).ParticleEvt("attack2",0.73f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1f, 1f));
			GetUnitInfo(EUnitID.UIDM_Leo_1).ParticleEvt("attack2",1.68f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1f, 1f));
	
			GetUnitInfo(EUnitID.UIDM_Nemesis_1).ParticleEvt("attack",0.7f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0.5f, 1.5f));
			GetUnitInfo(EUnitID.UIDM_Nemesis_1).ParticleEvt("attack2",0.66f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1.8f, 1.3f));
			// BerserkerWarrior's lines match Nemesis_1's first floats. The next line writes the
			// Vector3 X as the integer 1, which C# converts implicitly to 1f.
			GetUnitInfo(EUnitID.UIDM_BerserkerWarrior).ParticleEvt("attack",0.7f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(1f, 1.8f, 1.3f));
			GetUnitInfo(EUnitID.UIDM_BerserkerWarrior).ParticleEvt("attack2",0.66f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(1, 1.8f, 1.3f));
	
			// Vanara_1's "attack" has two hits at 0.38 and 0.69 with slightly different Vector3 X
			// (-0.11 and 0.15) and the same Y and Z.
			GetUnitInfo(EUnitID.UIDM_Vanara_1).ParticleEvt("attack",0.38f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(-0.11f, 0.75f, 1.61f));
			GetUnitInfo(EUnitID.UIDM_Vanara_1).ParticleEvt("attack",0.69f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0.15f, 0.75f, 1.61f));
			GetUnitInfo(EUnitID.UIDM_Vanara_1).ParticleEvt("attack2",0.31f, "effect/gladiator/attack2/gladiator attack2",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
	
			GetUnitInfo(EUnitID.UIDM_Faustus_1).ParticleEvt("attack",0.82f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0.8f, 1.2f));
			GetUnitInfo(EUnitID.UIDM_Faustus_1).ParticleEvt("attack2",1.1f,"effect/azrael/attack2/azrael attack2", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
	
			// StoneAzrael repeats Faustus_1's two lines exactly, each as a separate call on its
			// own EUnitID.
			GetUnitInfo(EUnitID.UIDM_StoneAzrael).ParticleEvt("attack",0.82f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0.8f, 1.2f));
			GetUnitInfo(EUnitID.UIDM_StoneAzrael).ParticleEvt("attack2",1.1f,"effect/azrael/attack2/azrael attack2", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDM_Flora_1).ParticleEvt("attack",1.1f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1f, 1.8f));
			GetUnitInfo(EUnitID.UIDM_Flora_1).ParticleEvt("attack2",0.5f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0.1f, 0.7f, 2.3f));
			// Flora_2, Julia_2 and Kael_1 are listed back to back. Flora_2 and Julia_2 have only
			// "attack2" entries, while Kael_1 has one entry for each key.
			GetUnitInfo(EUnitID.UIDM_Flora_2).ParticleEvt("attack2",0.75f,"effect/soul musician/attack2/soul musician attack2", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDM_Julia_2).ParticleEvt("attack2",0.48f,"effect/GOV agent/attack2/GOV agent attack2", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDM_Kael_1).ParticleEvt("attack",0.77f, "effect/physical hit",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1f, 2.8f));
			GetUnitInfo(EUnitID.UIDM_Kael_1).ParticleEvt("attack2",0.85f, "effect/devourer/attack2/devourer attack2 smoke", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			// ElviraClone's only entry is "dead" at 0 with a zero Vector3.
			GetUnitInfo(EUnitID.UIDM_ElviraClone).ParticleEvt("dead",0f, "effect/elvira clone/dead/elvira clone dead", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
	
			// Ogre's "attack" entry reuses the path "effect/ogre champ/idle2/idle sparks". Paths
			// are not tied to the unit or the key under which they are used.
			GetUnitInfo(EUnitID.UIDM_Ogre).ParticleEvt("attack",0.83f, "effect/ogre champ/idle2/idle sparks",string.Empty, EPSpawnType.Parent , 0f, new Vector3(-0.2f, 0f, 1.4f));
			GetUnitInfo(EUnitID.UIDM_Ogre).ParticleEvt("attack2",0.75f, "effect/ogre/attack2/ogre attack2",string.Empty, EPSpawnType.Parent , 0f, new Vector3(-0.7f, 1.3f, 2.2f));
			GetUnitInfo(EUnitID.UIDM_OgreMage).ParticleEvt("attack2",0.6f, "effect/ogre mage/attack2/ogre mage attack2 zone", string.Empty, EPSpawnType.Ground , 0f, new Vector3(0f, 0f, 0f));
	
			// The four elemental lines share key "attack2", first float 0.75 and Vector3 (0, 1.5,
			// 2), and differ only in EUnitID and path.
			GetUnitInfo(EUnitID.UIDN_FireElemental).ParticleEvt("attack2",0.75f, "effect/elemental/attack2/fire elemental attack2",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1.5f, 2f));
			// This "dead" entry's path sits under the "attack2" folder, passed exactly as written.
			GetUnitInfo(EUnitID.UIDN_FireElemental).ParticleEvt("dead",0.1f, "effect/elemental/attack2/fire elemental dead",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDN_PoisonElemental).ParticleEvt("attack2",0.75f, "effect/elemental/attack2/poison elemental attack2",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1.5f, 2f));
			GetUnitInfo(EUnitID.UIDN_WaterElemental).ParticleEvt("attack2",0.75f, "effect/elemental/attack2/water elemental attack2",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1.5f, 2f));
			GetUnitInfo(EUnitID.UIDN_WindElemental).ParticleEvt("attack2",0.75f, "effect/elemental/attack2/wind elemental attack2",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 1.5f, 2f));
			// HellCrowd has one entry for each of three keys: "spawn" at 0, "attack" at 0.2, and
			// "attack2" at 0.62 with Vector3 (0, 2.2, 1.5).
			GetUnitInfo(EUnitID.UIDN_HellCrowd).ParticleEvt("spawn",0f, "effect/hell crowd/spawn/hell crowd spawn",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDN_HellCrowd).ParticleEvt("attack",0.2f, "effect/hell crowd/attack/hell crowd attack",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDN_HellCrowd).ParticleEvt("attack2",0.62f, "effect/hell crowd/attack2/hell crowd attack2",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 2.2f, 1.5f));
			// The three desert dragon EUnitIDs (plain, Blue, Red) each get the same three entries:
			// "spawn" at 0.27, "attack2" at 1.81 and "dead" at 2.1.
			GetUnitInfo(EUnitID.UIDN_DesertDragon).ParticleEvt("spawn",0.27f, "effect/desert dragon/spawn/desert dragon spawn",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, -1.1f));
			GetUnitInfo(EUnitID.UIDN_DesertDragon).ParticleEvt("attack2",1.81f, "effect/desert dragon/attack2/desert dragon attack2",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDN_DesertDragon).ParticleEvt("dead",2.1f, "effect/desert dragon/dead/desert dragon dead",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0.1f, 2.5f));
			GetUnitInfo(EUnitID.UIDN_DesertDragonBlue).ParticleEvt("spawn",0.27f, "effect/desert dragon/spawn/desert dragon spawn",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, -1.1f));
			GetUnitInfo(EUnitID.UIDN_DesertDragonBlue).ParticleEvt("attack2",1.81f, "effect/desert dragon/attack2/desert dragon attack2",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDN_DesertDragonBlue).ParticleEvt("dead",2.1f, "effect/desert dragon/dead/desert dragon dead",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0.1f, 2.5f));
			GetUnitInfo(EUnitID.UIDN_DesertDragonRed).ParticleEvt("spawn",0.27f, "effect/desert dragon/spawn/desert dragon spawn",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, -1.1f));
			GetUnitInfo(EUnitID.UIDN_DesertDragonRed).ParticleEvt("attack2",1.81f, "effect/desert dragon/attack2/desert dragon attack2",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDN_DesertDragonRed).ParticleEvt("dead",2.1f, "effect/desert dragon/dead/desert dragon dead",string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0.1f, 2.5f));
			GetUnitInfo(EUnitID.UIDM_MetalJaw).ParticleEvt("attack",0.15f, "effect/metal jaw/attack/metal jaw attack hit", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDM_MetalJaw).ParticleEvt("attack2",0.5f, "effect/metal jaw/attack2/metal jaw attack2 hit", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			// TempleGuardian's single entry uses the Ground spawn, unlike most minion entries,
			// which use Parent.
			GetUnitInfo(EUnitID.UIDN_TempleGuardian).ParticleEvt("attack2",0.44f, "effect/guardian/attack2/guardian attack2", string.Empty, EPSpawnType.Ground , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDN_Fluffy).ParticleEvt("attack",0.9f, "effect/fluffy/attack/fluffy attack hit", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDN_Fluffy).ParticleEvt("attack2",0.69f, "effect/fluffy/attack2/fluffy attack2", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDN_Wulf).ParticleEvt("attack",0.53f, "effect/werewolf/attack/werewolf attack hit", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDN_Wulf).ParticleEvt("attack2",0.4f, "effect/werewolf/attack2/werewolf attack2 hit", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			// Both ForestGuard entries pass the same "attack" path at 0.43, so "attack" and
			// "attack2" produce identical spawns for this unit.
			GetUnitInfo(EUnitID.UIDN_ForestGuard).ParticleEvt("attack",0.43f, "effect/forest guard/attack/forest guard attack hit", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDN_ForestGuard).ParticleEvt("attack2",0.43f, "effect/forest guard/attack/forest guard attack hit", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDN_SwampGuard).ParticleEvt("attack",0.45f, "effect/swamp guard/attack/swamp guard attack hit", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDN_SwampGuard).ParticleEvt("attack2",0.47f, "effect/swamp guard/attack2/swamp guard attack2 hit", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDN_ForestKing).ParticleEvt("attack",0.46f, "effect/forest king/attack/forest king attack hit", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDN_ForestKing).ParticleEvt("attack2",0.38f, "effect/forest king/attack2/forest king attack2 hit", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			// SwampQueen, like a few units above, gets only an "attack2" entry and nothing under
			// "attack".
			GetUnitInfo(EUnitID.UIDN_SwampQueen).ParticleEvt("attack2",0.36f, "effect/swamp queen/attack2/swamp queen attack2", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			// This is the last call in the minion block. Any new minion entries added after it
			// stay under bDrawMinionEffects only if they go before the closing brace below.
			GetUnitInfo(EUnitID.UIDN_CorruptedTree).ParticleEvt("attack",0.6f, "effect/corrupted tree/attack/corrupted tree attack hit", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
			GetUnitInfo(EUnitID.UIDN_CorruptedTree).ParticleEvt("attack2",0.4f, "effect/corrupted tree/attack2/corrupted tree attack2", string.Empty, EPSpawnType.Parent , 0f, new Vector3(0f, 0f, 0f));
		}
	}
}
