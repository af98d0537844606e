// One test per battle job B1..B13 (shared/reference/jobs-battle.md), through the game's own battle scripts in a mission
// scene: stage 1 or 2 without HQ (castle and ogre camp, the hero Pele), units spawned by ClGame.SpawnUnit, frames run.
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleJobTests1 : BattleTest
{
	// Clear of both bases on the 16-tile map.
	static readonly Vector3 Field = new Vector3(34f, 0f, 34f);

	static void Attack(ClUnit attacker, ClUnit target)
	{
		attacker.targetID = target.ID;
		attacker.isAttackTarget = true;
		attacker.animation.Play("attack");
	}

	[Fact]
	public void B1_BattleBoot()
	{
		// Without HQ: stage 2 from the local stage table (castle, ogre camp and a red turret), hero Pele.
		Mission(2);

		Assert.NotNull(SettingsMan.Instance);
		Assert.True(ClGlobal.unitDB.Count > 50);
		Assert.Equal(48, game.smallTileInfo.GetLength(0));
		Assert.NotNull(game.inGameUiPanelTransform);
		Assert.Equal(EUnitID.UIDS_EternianCastle, game.blueNexus.unitID);
		Assert.Equal(EUnitID.UIDS_OgreCamp, game.redNexus.unitID);
		ClTurret turret = game.listUnitTeamRed.OfType<ClTurret>().Single();
		// Stage 2's own opening set-up: the red turret and camp start worn down.
		Assert.Equal(1000f, turret.HP);
		Assert.Equal(4000f, turret.HPMax);
		Assert.Equal(1000f, game.redNexus.HP);
		// The castle's footprint is blocked on the map grid.
		Assert.NotEqual((EPathType)0, game.smallTileInfo[20, 21].pathType & EPathType.PT_BLOCK_STRUCTURE);
		Assert.False(game.isWaitForStart);
		ClChamp hero = Assert.IsType<ClPele>(game.currentControlUnit);
		Assert.Equal(ETeamType.TT_BLUE, hero.teamType);
		Assert.Contains(hero, game.listChampTeamBlue);
		Assert.Equal(500f, hero.HP);
	}

	[Fact]
	public void B2_UnitDatabaseAndAnimationEvents()
	{
		Mission(1);

		Assert.Equal(new int[] { 0, 150, 350, 600 }, ClGlobal.levelEXPAccumTable.Take(4).ToArray());
		Assert.False(string.IsNullOrEmpty(ClGlobal.GetUnitInfo(EUnitID.UIDM_Ogre).prefabName));
		// Two soldiers of one kind: the events go into their shared clips once, on the first spawn.
		ClMinion soldier = Spawn<ClMinion>(EUnitID.UIDM_PlayerUnit_1, ETeamType.TT_BLUE, Field);
		ClMinion second = Spawn<ClMinion>(EUnitID.UIDM_PlayerUnit_1, ETeamType.TT_BLUE, Field + new Vector3(-1f, 0f, 0f));
		ClMinion ogre = Spawn<ClMinion>(EUnitID.UIDM_Ogre, ETeamType.TT_RED, Field + new Vector3(0f, 0f, 1.5f));
		Assert.True(ClGlobal.GetUnitInfo(EUnitID.UIDM_PlayerUnit_1).animEventInserted);
		Assert.Same(soldier.animation.GetClip("attack"), second.animation.GetClip("attack"));

		// The attack clip's base-attack event (at 0.57 s) lands one hit per swing.
		Attack(soldier, ogre);
		Run(12);
		Assert.Equal(200f, ogre.HP);
		Run(8);
		Assert.Equal(190f, ogre.HP);
		Run(15);
		Assert.Equal(190f, ogre.HP);
	}

	[Fact]
	public void B3_FrameTickAndMinionWaves()
	{
		// Stage 1: the castle sends two soldiers 1.5 s apart after 5 s, the camp three ogres.
		Mission(1);
		UILabel blueTimer = GameObject.Find("SpawnBlueTimer(Clone)").GetComponent<UiSpawnTimer>().timerText;
		RunSeconds(2f);
		Assert.Equal("2", blueTimer.text);
		Assert.Empty(game.listUnitTeamBlue.OfType<ClMinion>());

		RunSeconds(6.5f);
		EUnitID[] blue = game.listUnitTeamBlue.OfType<ClMinion>().Select(u => u.unitID).ToArray();
		Assert.Equal(new EUnitID[] { EUnitID.UIDM_PlayerUnit_1, EUnitID.UIDM_PlayerUnit_2 }, blue);
		Assert.Equal(3, game.listUnitTeamRed.OfType<ClMinion>().Count(u => u.unitID == EUnitID.UIDM_Ogre));

		// Each frame moves the waves on: they meet half-way and fight, soldiers against ogres.
		ClMinion soldier = game.listUnitTeamBlue.OfType<ClMinion>().First();
		RunSeconds(2f);
		Assert.True((soldier.myTransform.position - game.blueNexus.spawnPos).magnitude > 1f);
		Assert.Equal(EUnitState.US_BASE_ATTACK, soldier.unitState);
		Assert.Equal(EUnitID.UIDM_Ogre, game.dicUnits[soldier.targetID].unitID);
		Assert.Contains(game.listUnitTeamRed.OfType<ClMinion>(), ogre => ogre.HP < ogre.HPMax);
	}

	[Fact]
	public void B4_StatsAndDamage()
	{
		Mission(1);
		ClMinion soldier, ogre;
		Opponents(EUnitID.UIDM_PlayerUnit_1, EUnitID.UIDM_Ogre, out soldier, out ogre, 1.5f);
		soldier.AD = 60f;
		soldier.ADVamp = 0.5f;
		soldier.HP = 100f;
		ogre.armor = 50f;
		ogre.magicResist = -100f;
		ogre.nanoshieldHP = 10f;
		Run(1);

		// Armor 50 takes a third off 60; the shield soaks 10 of the 40; vamp heals half of what reached HP.
		Attack(soldier, ogre);
		Run(20);
		Assert.Equal(170f, ogre.HP, 3);
		Assert.Equal(0f, ogre.nanoshieldHP);
		Assert.Equal(115f, soldier.HP, 3);
		// Negative magic resist raises magical damage: -100 gives 1.5 times.
		Assert.Equal(30f, ogre.TakeMagicalDamage(20f, soldier), 3);

		// Death: the unit stops, and is taken off the field three seconds later.
		ogre.TakeTrueDamage(500f, soldier);
		Assert.Equal(EUnitState.US_DEAD, ogre.unitState);
		Assert.Equal(0f, ogre.HP);
		Assert.Equal(0f, ogre.TakePhysicalDamage(50f, soldier));
		RunSeconds(3.2f);
		Assert.DoesNotContain(ogre, game.listUnitTeamRed);
		Assert.False(game.dicUnits.ContainsKey(ogre.ID));
	}
}
