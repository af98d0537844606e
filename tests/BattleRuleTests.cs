// Rules the battle jobs rest on, run through the units' own code. The battle manager (ClGame) is kept asleep: its Start
// needs the stage map and camera, which are not in the tree, so the tests register units as ClGame.SpawnUnit does and
// run its per-frame unit phases themselves (OnPreUpdate, OnUpdateStat, and the stat refresh OnUpdate starts with).
using System.Reflection;
using UnityEngine;
using Xunit;

public class BattleRuleTests : GameTest
{
	static readonly FieldInfo GameInstance = typeof(ClGame).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
	ClGame game;

	public BattleRuleTests()
	{
		new GameObject("SettingsMan").AddComponent<SettingsMan>().ingameText = false;
		GameObject go = new GameObject("GameManager");
		go.active = false;
		go.tag = "GameManager";
		game = go.AddComponent<ClGame>();
		// ClGame.Start sets the singleton before it reads the map.
		GameInstance.SetValue(null, game);
	}

	public override void Dispose()
	{
		GameInstance.SetValue(null, null);
		base.Dispose();
	}

	// A unit as a prefab and ClGame.SpawnUnit make it: what Awake sets, inspector stats, then an ID, a team and the team
	// list. It stays asleep, so only the calls the tests make run.
	T Unit<T>(ETeamType team, EUnitType type, float x = 0f) where T : ClUnit
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.active = false;
		go.transform.position = new Vector3(x, 0f, 0f);
		T unit = go.AddComponent<T>();
		unit.game = game;
		unit.myTransform = go.transform;
		unit.unitType = type;
		unit.HPMax = unit.HP = 1000f;
		unit.armor = unit.magicResist = 0f;
		unit.ID = game.dicUnits.Count + 1;
		game.dicUnits.Add(unit.ID, unit);
		unit.teamType = team;
		(team == ETeamType.TT_BLUE ? game.listUnitTeamBlue : game.listUnitTeamRed).Add(unit);
		unit.UpdateStat();
		return unit;
	}

	void Run(float seconds)
	{
		for (float t = 0f; t < seconds; t += Host.FrameStep)
		{
			Host.Frame();
			foreach (ClUnit unit in game.dicUnits.Values) unit.OnPreUpdate(Time.deltaTime);
			foreach (ClUnit unit in game.dicUnits.Values) unit.OnUpdateStat(Time.deltaTime);
			foreach (ClUnit unit in game.dicUnits.Values) unit.UpdateStat();
		}
	}

	[Fact]
	public void LifeStealHealsTheAttackerByItsOwnLifeSteal()
	{
		ClMinion attacker = Unit<ClMinion>(ETeamType.TT_BLUE, EUnitType.UT_MINION);
		ClMinion victim = Unit<ClMinion>(ETeamType.TT_RED, EUnitType.UT_MINION);
		attacker.HP = 500f;
		attacker.lifeSteal = 0.25f;

		Assert.Equal(100f, victim.TakePhysicalDamage(100f, attacker));
		Assert.Equal(525f, attacker.HP);
		victim.TakeMagicalDamage(200f, attacker);
		Assert.Equal(575f, attacker.HP);
		Assert.Equal(700f, victim.HP);
	}

	[Fact]
	public void TurretTargetsAMinionWhenNoChampionIsInSight()
	{
		ClTurret turret = Unit<ClTurret>(ETeamType.TT_BLUE, EUnitType.UT_TURRET);
		turret.checkSight = true;
		turret.attackDelay = 10f;
		ClMinion far = Unit<ClMinion>(ETeamType.TT_RED, EUnitType.UT_MINION, 20f);
		ClMinion near = Unit<ClMinion>(ETeamType.TT_RED, EUnitType.UT_MINION_RANGE, 5f);
		game.listSightTeamRed.Add(far);
		game.listSightTeamRed.Add(near);

		Host.Frame();
		turret.OnUpdate(Time.deltaTime);
		Assert.Same(near, turret.turretTargetUnit);
	}

	[Fact]
	public void AdditiveBuffsAddToStatsWithoutZeroingThem()
	{
		ClGriffin champ = Unit<ClGriffin>(ETeamType.TT_BLUE, EUnitType.UT_CHAMP);
		ClMinion minion = Unit<ClMinion>(ETeamType.TT_BLUE, EUnitType.UT_MINION);
		minion.armor = 10f;
		minion.magicResist = 5f;

		ClItemBonus.ApplyGameItem(champ, ItemID.Spell_Strength);
		ClItemBonus.ApplyGameItem(champ, ItemID.Spell_Protection);
		Run(1f);
		Assert.Equal(40f, minion.curAD);
		Assert.Equal(30f, minion.curArmor);
		Assert.Equal(25f, minion.curMR);

		// Griffin's low-health bonus multiplies into the buffs instead of replacing them.
		champ.HP = 400f;
		champ.AD = 100f;
		champ.MakeBuff(EUnitBuffType.UB_INCREASE_AD, champ.ID, 0, 0, 5f, 1.2f, 0f, 0f);
		Run(0.1f);
		Assert.Equal(180f, champ.curAD, 3);
	}

	[Fact]
	public void DamageOverTimeDebuffsTickOncePerSecondAndEnd()
	{
		ClMinion maker = Unit<ClMinion>(ETeamType.TT_BLUE, EUnitType.UT_MINION);
		// Elvira's poison ticks once a second whether or not a true-damage DoT ticks beside it.
		ClMinion poisoned = Unit<ClMinion>(ETeamType.TT_RED, EUnitType.UT_MINION);
		poisoned.MakeDebuff(EUnitDebuffType.UDB_DOT_ELVIRA, maker.ID, 3, 0, 1f, 1f, 10f, 0f);
		ClMinion both = Unit<ClMinion>(ETeamType.TT_RED, EUnitType.UT_MINION);
		both.MakeDebuff(EUnitDebuffType.UDB_DOT_ELVIRA, maker.ID, 3, 0, 1f, 1f, 10f, 0f);
		both.MakeDebuff(EUnitDebuffType.UDB_DOT_TRUE_DAMAGE, maker.ID, 3, 0, 1f, 1f, 1f, 0f);
		ClMinion dotted = Unit<ClMinion>(ETeamType.TT_RED, EUnitType.UT_MINION);
		dotted.MakeDebuff(EUnitDebuffType.UDB_DOT_BESERKERKING, maker.ID, 4, 0, 1f, 1f, 60f, 0f);
		dotted.MakeDebuff(EUnitDebuffType.UDB_DOT_POISONELEMENTAL, maker.ID, 3, 0, 1f, 1f, 30f, 0f);
		dotted.MakeDebuff(EUnitDebuffType.UDB_DOT_MAX, maker.ID, 5, 0, 1f, 1f, 20f);

		Run(6f);
		Assert.True(poisoned.HP <= 1000f - 3 * 10f);
		Assert.Equal(poisoned.HP - 3 * 1f, both.HP);
		Assert.Equal(1000f - 4 * 60f - 3 * 30f - 5 * 20f, dotted.HP);
		Assert.Empty(poisoned.listDebuff);
		Assert.Empty(both.listDebuff);
		Assert.Empty(dotted.listDebuff);
	}

	[Fact]
	public void SkillHitsBuildBambooWarriorsDodgeAndThePortalRestoresSp()
	{
		ClMinion attacker = Unit<ClMinion>(ETeamType.TT_RED, EUnitType.UT_MINION);
		ClBambooWarrior bamboo = Unit<ClBambooWarrior>(ETeamType.TT_BLUE, EUnitType.UT_CHAMP);
		for (int i = 0; i < 4; i++) Assert.Equal(10f, bamboo.TakeMagicalDamage(10f, attacker, false));
		Assert.Equal(10f, bamboo.TakePhysicalDamage(10f, attacker, true));
		Assert.Equal(0f, bamboo.TakePhysicalDamage(10f, attacker, false));
		Assert.Equal(10f, bamboo.TakeMagicalDamage(10f, attacker, false));
		Assert.Equal(940f, bamboo.HP);
		bamboo.HP = 500f;

		GameObject portal = new GameObject("Portal");
		portal.active = false;
		ClDungeonPortalManager manager = portal.AddComponent<ClDungeonPortalManager>();
		game.currentControlUnit = bamboo;
		bamboo.SPMax = 300f;
		bamboo.SP = 0f;
		manager.RecoverHP(bamboo.gameObject.AddComponent<CapsuleCollider>());
		Assert.Equal(600f, bamboo.HP);
		Assert.Equal(100f, bamboo.SP);
	}

	[Fact]
	public void AnimEventTablesRegisterEachHitOnceAndDuranteDemonsSkillsByClip()
	{
		ClGlobal.Start();
		Assert.Equal(2, ClGlobal.GetUnitInfo(EUnitID.UIDM_PlayerUnit_1).animEventBaseAttacks.Count);
		Assert.Equal(2, ClGlobal.GetUnitInfo(EUnitID.UIDN_GhostKnight).animEventBaseAttacks.Count);
		Assert.Equal(2, ClGlobal.GetUnitInfo(EUnitID.UIDM_StonePazuzu).animEventAnimEnds.Count);
		UnitInfo demon = ClGlobal.GetUnitInfo(EUnitID.UIDC_DuranteDemon);
		Assert.Equal(2, demon.animEventSkills.Count);
		foreach (SkillEventInfo skill in demon.animEventSkills)
			Assert.Contains(demon.animEventAnimEnds, end => end.ani == skill.ani && end.param == skill.param);
	}
}
