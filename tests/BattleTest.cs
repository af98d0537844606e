// Battle test base: a mission scene (MissionScene.Mission, with the battle prefabs of MissionScene.BattlePrefabs), the unit prefabs a stage loads with their inspector values and animation clips, units spawned
// through the game's own ClGame.SpawnUnit, and frames run through the host.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public abstract class BattleTest : GameTest
{
	// The engine logs a script's exception instead of throwing it, as Unity does: the log is kept to look into.
	protected readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected BattleTest()
	{
		Console.SetOut(log);
		// Each test is a fresh run of the program: the unit database is built again by the first ClGame.Start.
		ClGlobal.initGameData = false;
	}

	public override void Dispose()
	{
		base.Dispose();
		Console.SetOut(console);
	}

	// No script has thrown so far (the engine logs a script's exception and goes on, as Unity does).
	protected void NoErrors()
	{
		string all = log.ToString();
		int at = all.IndexOf("Error: ", StringComparison.Ordinal);
		Assert.True(at < 0, at < 0 ? "" : all.Substring(at, Math.Min(3000, all.Length - at)));
	}

	protected static ClGame game { get { return ClGame.Instance(); } }

	/// <summary>
	/// Loads a mission scene for the stage (with HQ if the test booted it first) and runs frames until the match has
	/// started (ClGame.Start, the stage set-up, the opening and the heroes). The unit prefabs the stage spawns are
	/// filled in by <paramref name="prefabs"/> (default: <see cref="StagePrefabs"/>) once the scene's objects are awake
	/// and the unit database knows their paths (ClGlobal.Start builds it once; ClGame.Start's own call then keeps it).
	/// </summary>
	protected void Mission(int stageID, Action prefabs = null, MissionInfo.Type type = MissionInfo.Type.RegularWar)
	{
		Host.RegisterScene("Mission", () =>
		{
			// A small map (16 tiles a side) holds a stage's bases and keeps the path searches short.
			MissionScene.Mission(stageID, type, false, 16);
			ClGlobal.Start();
			(prefabs ?? StagePrefabs)();
		});
		Application.LoadLevel("Mission");
		Run(4);
	}

	/// <summary>
	/// The prefabs of stages 1 and 2: the castle and ogre camp, the red turret, their minions, the hero Pele with her
	/// skill kit and the fire elemental she summons, and the projectiles they fire, with plain stats (HP, attack damage,
	/// armor, move speed) as a designer would set them.
	/// </summary>
	protected static void StagePrefabs()
	{
		foreach (string projectile in new string[] { "projectile/turret shotBlue", "projectile/turret shotRed", "projectile/pele fire ball", "item/projectile/volcano projectile" })
			((GameObject)Resources.Load(projectile)).AddComponent<ClProjectile>();
		Clips(Prefab<ClNexus>(EUnitID.UIDS_EternianCastle, 3000f), "idle", 1f, "destroy building", 1f);
		Clips(Prefab<ClNexus>(EUnitID.UIDS_OgreCamp, 3000f), "idle", 1f, "destroy building", 1f);
		ClTurret turret = Prefab<ClTurret>(EUnitID.UIDT_StandardTurret, 1500f, 40f, 20f);
		turret.attackSpeed = 1f;
		turret.projectileName = "projectile/turret shot";
		Clips(turret, "idle", 1f, "attack", 1f, "destroy building", 1f);
		foreach (EUnitID minion in new EUnitID[] { EUnitID.UIDM_PlayerUnit_1, EUnitID.UIDM_PlayerUnit_2, EUnitID.UIDM_Ogre })
			Clips(Prefab<ClMinion>(minion, 200f, 10f, 0f, 3f), "idle", 1f, "run", 1f, "attack", 1f, "attack2", 1f, "dead", 1f);
		ClPele pele = Prefab<ClPele>(EUnitID.UIDC_Pele, 500f, 30f, 10f, 4f);
		pele.SPMax = 300f;
		pele.projectileName = "projectile/pele fire ball";
		pele.growingFireEffect = new GameObject[5];
		for (int i = 0; i < pele.growingFireEffect.Length; i++)
			pele.growingFireEffect[i] = (GameObject)Resources.Load("effect/pele/growing fire " + i);
		Skills(pele, new string[] { "fire blow", "fire elemental", "fire trap", "volcano" },
			new SkillType[] { SkillType.ST_DIRECTION_SECTOR, SkillType.ST_SELF_BUFF, SkillType.ST_GROUND, SkillType.ST_GROUND },
			new float[] { 5f, 5f, 3f, 6f });
		Clips(pele, "idle", 1f, "run", 1f, "attack", 1.1f, "dead", 1f, "fire blow", 1f, "fire elemental", 0.6f, "fire trap", 0.7f, "volcano", 0.6f);
		ClSummon elemental = Prefab<ClSummon>(EUnitID.UIDN_FireElemental, 150f, 0f, 0f, 3f);
		elemental.timeToLive = 6f;
		Clips(elemental, "idle", 1f, "run", 1f, "attack", 1f, "attack2", 1f, "dead", 1f);
	}

	/// <summary>
	/// A hero prefab's skill kit as its inspector holds it: the skills' clips, kinds and reach, mana costs of 40 to 70
	/// and cool-downs of 8 to 5 seconds by skill level, and the order an AI hero raises its skills in (1, 2, 3, 4 ...).
	/// </summary>
	protected static void Skills(ClChamp prefab, string[] clips, SkillType[] types, float[] reach)
	{
		for (int i = 0; i < 4; i++)
		{
			prefab.skillAnimations[i] = clips[i];
			prefab.skillTypes[i] = types[i];
			prefab.skillValidAttackRange[i] = reach[i];
			prefab.skillManaCost[i] = new SkillValueByLevel { val = new float[] { 40f, 50f, 60f, 70f } };
			prefab.skillCooldownTime[i] = new SkillValueByLevel { val = new float[] { 8f, 7f, 6f, 5f } };
			prefab.skillRange[i] = new SkillValueByLevel { val = new float[] { reach[i], reach[i], reach[i], reach[i] } };
		}
		for (int level = 0; level < prefab.skillLevelUpTable.Length; level++)
			prefab.skillLevelUpTable[level] = level % 4;
	}

	/// <summary>
	/// Boots the menus' persistent managers (HQ), then loads the stage as a placement mission of the collection: the
	/// player's HQ camp (hero Pele with the given items, the given building, two soldiers) against the mission's enemy
	/// camp (the ogre camp and three ogres, no hero). The tiles come from the stage's table; <paramref name="player"/>
	/// may add to the player's data (strategies, potions) before the battle starts.
	/// </summary>
	protected void MissionWithHQ(int stageID, BuildingID building, ItemData[] heroItems, Action<PlayerData> player = null)
	{
		Boot();
		HQ hq = HQ.instance;
		ClGlobal.Start();
		StagePrefabs();
		foreach (BuildingID id in new BuildingID[] { building, BuildingID.OgreCamp })
		{
			ClNexus prefab = ((GameObject)Resources.Load(ClGlobal.GetUnitInfo((EUnitID)id).prefabName)).GetComponent<ClNexus>()
				?? Clips(Prefab<ClNexus>((EUnitID)id, 3000f), "idle", 1f, "destroy building", 1f).GetComponent<ClNexus>();
			hq.database._buildings.Add(new UIDatabase.Building(id) { prefab = prefab });
		}

		hq.gameMode = GameMode.Collection;
		PlayerData data = hq.playerData;
		HeroData hero = data.AddHeroData(HeroID.Pele);
		foreach (ItemData item in heroItems)
			hero.inventory.AddItem(item);
		BuildingData buildingData = new BuildingData(building);
		data.AddBuildingData(buildingData);
		data.placement.SetHero(Placement.CampType.HQ, hero);
		data.placement.SetBuilding(Placement.CampType.HQ, buildingData);
		for (int slot = 0; slot < 2; slot++)
			data.placement.SetMinion(Placement.CampType.HQ, slot, data.AddMinionData(new MinionData(MinionID.SteelKnight)));
		if (player != null)
			player(data);

		// The campaign's mission table is a scene value of HQ's.
		UIMissionDatabase missions = hq.gameObject.AddComponent<UIMissionDatabase>();
		MissionInfo mission = new MissionInfo();
		mission.type = MissionInfo.Type.RegularWar;
		mission.scenes.Add("Mission");
		EnemyPlacement.Camp camp = mission.placement.camps[0];
		camp.hero.enable = false;
		camp.building.ID = BuildingID.OgreCamp;
		for (int i = 0; i < 3; i++)
			camp.minions.Add(new EnemyPlacement.Minion { ID = MinionID.Ogre });
		missions.missionInfos[0] = mission;
		Scenes.Wire(hq, "_missionDatabase", missions);
		hq.missionIndex = 0;

		Mission(stageID, () => { });
	}

	/// <summary>The prefab of a unit, with its script and the inspector values a designer would set.</summary>
	protected static T Prefab<T>(EUnitID id, float hpMax, float ad = 0f, float armor = 0f, float moveSpeed = 0f) where T : ClUnit
	{
		GameObject prefab = (GameObject)Resources.Load(ClGlobal.GetUnitInfo(id).prefabName);
		prefab.AddComponent<AudioSource>();
		prefab.AddComponent<CapsuleCollider>();
		T unit = prefab.AddComponent<T>();
		unit.unitID = id;
		unit.HPMax = hpMax;
		unit.AD = ad;
		unit.armor = armor;
		unit.moveSpeed = moveSpeed;
		return unit;
	}

	/// <summary>Gives a prefab its animation clips (name, length in seconds, ...), as the model asset would.</summary>
	protected static Animation Clips(ClUnit prefab, params object[] nameAndLength)
	{
		Animation animation = prefab.gameObject.GetComponent<Animation>() ?? prefab.gameObject.AddComponent<Animation>();
		for (int i = 0; i < nameAndLength.Length; i += 2)
		{
			AnimationClip clip = new AnimationClip();
			clip.name = (string)nameAndLength[i];
			clip.length = Convert.ToSingle(nameAndLength[i + 1]);
			animation.AddClip(clip, clip.name);
		}
		return animation;
	}

	/// <summary>Spawns a unit through the game's own SpawnUnit (prefab, animation events, team lists, stats).</summary>
	protected static T Spawn<T>(EUnitID id, ETeamType team, Vector3 position) where T : ClUnit
	{
		return game.SpawnUnit(id, team, position, Quaternion.identity).GetComponent<T>();
	}

	/// <summary>Two opposing units a few metres apart in the middle of the map: a blue one and a red one.</summary>
	protected static void Opponents<TBlue, TRed>(EUnitID blueID, EUnitID redID, out TBlue blue, out TRed red, float distance = 2f)
		where TBlue : ClUnit where TRed : ClUnit
	{
		Vector3 centre = new Vector3(game.GetWorldMapWidth() * 0.5f, 0f, game.GetWorldMapHeight() * 0.5f);
		blue = Spawn<TBlue>(blueID, ETeamType.TT_BLUE, centre);
		red = Spawn<TRed>(redID, ETeamType.TT_RED, centre + new Vector3(distance, 0f, 0f));
	}

	/// <summary>The projectiles in flight.</summary>
	protected static ClProjectile[] Projectiles()
	{
		return GameObject.FindGameObjectsWithTag("Projectile").Select(go => go.GetComponent<ClProjectile>()).Where(p => p != null).ToArray();
	}

	/// <summary>A projectile touching a unit: the engine's collision message, which the physics stand-in does not simulate.</summary>
	protected static void Collide(ClProjectile projectile, ClUnit unit)
	{
		Collision collision = new Collision();
		collision.collider = unit.GetComponent<CapsuleCollider>();
		projectile.gameObject.SendMessage("OnCollisionEnter", collision);
	}

	protected static void Run(int frames) { Host.Step(frames); }

	/// <summary>Runs frames for about the given game time.</summary>
	protected static void RunSeconds(float seconds) { Host.Step(Mathf.CeilToInt(seconds / Host.FrameStep)); }
}
