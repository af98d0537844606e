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
		NoErrors();
	}

	[Fact]
	public void B1_BattleBootWithHQ()
	{
		// With HQ: the stage's tiles, the player's placement (a sentry barrack, two soldiers, Pele) and the mission's
		// enemy camp.
		MissionWithHQ(2, BuildingID.SentryGuardBarrack, new ItemData[0]);

		Assert.Equal(EUnitID.UIDS_SentryGuardBarrack, game.blueNexus.unitID);
		Assert.Equal(EUnitID.UIDS_OgreCamp, game.redNexus.unitID);
		Assert.Equal(new EUnitID[] { EUnitID.UIDM_PlayerUnit_1, EUnitID.UIDM_PlayerUnit_1 }, game.blueNexus.nexusInfo.spawnUnitID.Cast<EUnitID>().ToArray());
		Assert.Equal(3, game.redNexus.nexusInfo.spawnNumPerWave[0]);
		// The last soldier waits the barrack's production interval (28 s at level 1) before the wave repeats.
		Assert.Equal(28f, game.blueNexus.nexusInfo.spawnDelay[0, 1]);
		Assert.Empty(game.listUnitTeamRed.OfType<ClTurret>());
		Assert.IsType<ClPele>(game.currentControlUnit);
		Assert.Empty(game.listChampTeamRed);
		Assert.False(game.isWaitForStart);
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

	[Fact]
	public void B5_BuffsDebuffsAndCrowdControl()
	{
		Mission(1);
		ClMinion soldier, ogre;
		Opponents(EUnitID.UIDM_PlayerUnit_1, EUnitID.UIDM_Ogre, out soldier, out ogre, 1.5f);

		// An AD buff (x1.5, +5) holds for its time, then ends.
		soldier.MakeBuff(EUnitBuffType.UB_INCREASE_AD, soldier.ID, 0, 0, 1f, 1.5f, 5f);
		Run(2);
		Assert.Equal(22.5f, soldier.curAD, 3);
		RunSeconds(1f);
		Assert.Equal(10f, soldier.curAD, 3);
		Assert.Empty(soldier.listBuff);

		// A stun stops the unit; a second stun adds its time to the first instead of stacking a new one.
		ogre.MakeDebuff(EUnitDebuffType.UDB_STUN, soldier.ID, 0, 0, 1f);
		ogre.MakeDebuff(EUnitDebuffType.UDB_STUN, soldier.ID, 0, 0, 1f);
		Assert.Single(ogre.listDebuff);
		Assert.NotEqual(ECCStatus.CC_NONE, ogre.CCState & ECCStatus.CC_STUN);
		Assert.False(ogre.IsControllable());
		RunSeconds(1.5f);
		Assert.False(ogre.IsControllable());
		RunSeconds(0.7f);
		Assert.True(ogre.IsControllable());
		Assert.Equal(ECCStatus.CC_NONE, ogre.CCState);

		// A blinded attacker's swing misses.
		soldier.MakeDebuff(EUnitDebuffType.UDB_BLIND, ogre.ID, 0, 0, 2f);
		Attack(soldier, ogre);
		Run(20);
		Assert.Equal(200f, ogre.HP);

		// A silenced hero cannot cast a skill it otherwise could.
		ClChamp hero = (ClChamp)game.currentControlUnit;
		hero.arraySkillStatus[0].level = 1;
		Assert.True(hero.IsAbleSkillCast(0));
		hero.MakeDebuff(EUnitDebuffType.UDB_SILENCE, ogre.ID, 0, 0, 1f);
		Assert.False(hero.IsAbleSkillCast(0));
		RunSeconds(1.2f);
		Assert.True(hero.IsAbleSkillCast(0));
	}

	[Fact]
	public void B6_HeroProgression()
	{
		Mission(1);
		ClChamp hero = (ClChamp)game.currentControlUnit;
		float hpMax = hero.HPMax;

		// 360 EXP passes the 150 and 350 marks: two levels, a skill point each, stat growth.
		hero.GetEXP(360f);
		Assert.Equal(3, hero.lev);
		Assert.Equal(3, hero.skillLevelUpPoint);
		Assert.Equal(hpMax + 160f, hero.HPMax);
		hero.GetEXP(10f);
		Assert.Equal(3, hero.lev);

		hero.GetGold(120f);
		hero.GetGold(30f);
		Assert.Equal(150f, hero.gold);
		Assert.Equal("150", game.uiIngameGold.goldLabel.text);

		// An AI hero's level-up (sent as EVT_LEVEL_UP) reaches its hero behaviour, which raises a skill by its table.
		ClChamp rival = Spawn<ClChamp>(EUnitID.UIDC_Pele, ETeamType.TT_RED, Field);
		rival.controller.SetBehavior(new ClAIBehaviorHero(rival, game.redNexus, ""));
		Run(1);
		Assert.Equal(1, rival.arraySkillStatus.Sum(s => s.level));
		rival.GetEXP(360f);
		Assert.Equal(3, rival.lev);
		Assert.Equal(new int[] { 0, 1, 1, 1 }, rival.arraySkillStatus.Select(s => s.level).ToArray());
	}

	[Fact]
	public void B7_HeroSkills()
	{
		Mission(1);
		ClChamp pele = (ClChamp)game.currentControlUnit;
		// Facing +z, towards two ogres, with one behind and an ally beside them.
		pele.myTransform.position = Field;
		pele.myTransform.rotation = Quaternion.identity;
		pele.AP = 0f;
		ClMinion front = Spawn<ClMinion>(EUnitID.UIDM_Ogre, ETeamType.TT_RED, Field + new Vector3(0f, 0f, 2f));
		ClMinion side = Spawn<ClMinion>(EUnitID.UIDM_Ogre, ETeamType.TT_RED, Field + new Vector3(1f, 0f, 3f));
		ClMinion behind = Spawn<ClMinion>(EUnitID.UIDM_Ogre, ETeamType.TT_RED, Field + new Vector3(0f, 0f, -2f));
		ClMinion ally = Spawn<ClMinion>(EUnitID.UIDM_PlayerUnit_1, ETeamType.TT_BLUE, Field + new Vector3(-0.5f, 0f, 2f));
		Run(1);

		// Fire blow at level 1: mana and cool-down spent, and at the clip's skill event 80 + AP to the enemies in front.
		pele.arraySkillStatus[0].level = 1;
		pele.currentSkillID = 0;
		float sp = pele.SP;
		pele.OnStartSkill();
		Assert.Equal(sp - 40f, pele.SP, 3);
		Assert.True(pele.arraySkillStatus[0].isCoolDown);
		Assert.False(pele.IsAbleSkillCast(0));
		float damage = 80f + pele.curAP;
		RunSeconds(0.5f);
		Assert.Equal(200f - damage, front.HP, 3);
		Assert.Equal(200f - damage, side.HP, 3);
		Assert.Equal(200f, behind.HP);
		Assert.Equal(200f, ally.HP);
	}

	[Fact]
	public void DrillerResurfacesWhenALongFrameEndsItsBurrow()
	{
		Mission(1, () =>
		{
			StagePrefabs();
			ClDriller prefab = Prefab<ClDriller>(EUnitID.UIDC_Driller, 500f, 30f, 10f, 4f);
			Skills(prefab, new string[] { "precise drilling", "mega drill", "crunch mode", "tunneling" },
				new SkillType[] { SkillType.ST_TARGET, SkillType.ST_GROUND, SkillType.ST_SELF_BUFF, SkillType.ST_GROUND },
				new float[] { 2f, 6f, 1f, 9f });
			Clips(prefab, "idle", 1f, "run", 1f, "attack", 1f, "dead", 1f, "tunneling", 1f, "tunneling out", 1f);
		});
		ClDriller driller = Spawn<ClDriller>(EUnitID.UIDC_Driller, ETeamType.TT_RED, Field);
		driller.arraySkillStatus[3].level = 1;
		driller.AnimEventSkill(400);
		RunSeconds(3.8f);
		Assert.Equal(-2f, driller.myTransform.position.y);

		// One frame long enough to take the last 0.1 s and more at once still brings it up.
		float step = Host.FrameStep;
		Host.FrameStep = 0.3f;
		try { Host.Frame(); } finally { Host.FrameStep = step; }
		Run(2);
		Assert.NotEqual(-2f, driller.myTransform.position.y);
		Assert.NotEqual(EUnitState.US_DONT, driller.unitState);
	}

	// Pele at the field's edge facing +z, with her growing fire held at nothing.
	static ClChamp Pele()
	{
		ClChamp pele = (ClChamp)game.currentControlUnit;
		pele.myTransform.position = Field;
		pele.myTransform.rotation = Quaternion.identity;
		pele.AP = 0f;
		return pele;
	}

	static void Cast(ClChamp hero, int skill)
	{
		hero.arraySkillStatus[skill].level = 1;
		hero.currentSkillID = skill;
		hero.OnStartSkill();
	}

	[Fact]
	public void B11_ProjectilesAreaEffectsAndTraps()
	{
		Mission(1);
		ClChamp pele = Pele();
		ClMinion ogre = Spawn<ClMinion>(EUnitID.UIDM_Ogre, ETeamType.TT_RED, Field + new Vector3(0f, 0f, 4f));
		ClMinion other = Spawn<ClMinion>(EUnitID.UIDM_Ogre, ETeamType.TT_RED, Field + new Vector3(-4f, 0f, 0f));
		ogre.HPMax = ogre.HP = 1000f;
		Run(1);

		// Pele's swing looses a fire ball at her target: touching another unit does nothing, touching the target hits.
		Attack(pele, ogre);
		RunSeconds(0.55f);
		ClProjectile ball = Projectiles().Single(p => p.ownerID == pele.ID);
		Assert.Equal(pele.curAD, ball.PhysicalDamage);
		Collide(ball, other);
		Assert.Equal(200f, other.HP);
		Collide(ball, ogre);
		Assert.Equal(1000f - pele.curAD, ogre.HP, 3);
		RunSeconds(0.7f);
		Assert.Empty(Projectiles());

		// A blinded Pele's fire ball misses.
		pele.MakeDebuff(EUnitDebuffType.UDB_BLIND, ogre.ID, 0, 0, 3f);
		float hp = ogre.HP;
		Attack(pele, ogre);
		RunSeconds(0.55f);
		ball = Projectiles().Single(p => p.ownerID == pele.ID);
		Assert.True(ball.isMiss);
		Collide(ball, ogre);
		Assert.Equal(hp, ogre.HP);

		// The fire trap burns what stands in it (3 m) once a second for four seconds: 60 + 0.3 AP a tick.
		pele.skillGroundPos = ogre.myTransform.position;
		Cast(pele, 2);
		RunSeconds(0.5f);
		float tick = 60f + 0.3f * pele.curAP;
		RunSeconds(4.5f);
		Assert.Equal(hp - 4 * tick, ogre.HP, 2);
		Assert.Equal(200f, other.HP);

		// A shell with no explosion effect still blasts where it lands, hitting what stands in its area once.
		hp = ogre.HP;
		Vector3 landing = ogre.myTransform.position;
		ClProjectile shell = game.SpawnGroundProjectile("projectile/pele fire ball", pele, landing + new Vector3(0f, 3f, 0f), landing, (int)pele.GetProjectileLayer(), false);
		shell.PhysicalDamage = 50f;
		shell.GroundProjectil_Area = 3f;
		shell.GroundProjectil_UnitType = EUnitType.UT_LIFE;
		shell.GroundProjectil_TeamType = pele.OppositeTeamAndNeutral;
		RunSeconds(1f);
		Assert.Equal(hp - 50f, ogre.HP, 2);
		Assert.Equal(200f, other.HP);
	}

	[Fact]
	public void B12_SummonsAndSpecialMinions()
	{
		Mission(1);
		ClChamp pele = Pele();
		ClMinion ogre = Spawn<ClMinion>(EUnitID.UIDM_Ogre, ETeamType.TT_RED, Field + new Vector3(0f, 0f, 3f));
		Run(1);

		// Fire elemental: a summon of Pele's side, made as strong as her skill level and AP say, that acts on its own.
		Cast(pele, 1);
		RunSeconds(0.3f);
		ClSummon elemental = game.listUnitTeamBlue.OfType<ClSummon>().Single();
		Assert.Same(pele, elemental.owner);
		Assert.Equal(EUnitType.UT_SUMMON_CREATURE, elemental.unitType);
		Assert.Equal(150f + pele.curAP, elemental.HPMax, 3);
		Assert.Equal(EBehaviorType.BT_ATTACKMOVE, elemental.controller.currentBehavior.CurrentBehaviorType());

		// A minion it kills pays Pele once: no share of the experience on top, as she is the one paid in full.
		ClMinion second = Spawn<ClMinion>(EUnitID.UIDM_Ogre, ETeamType.TT_RED, Field + new Vector3(0f, 0f, -2f));
		float exp = pele.exp;
		second.TakeTrueDamage(second.HP + 1f, elemental);
		float gain = pele.exp - exp;
		pele.GetEXP(second.giveExp);
		Assert.True(gain > 0f);
		Assert.Equal(gain, pele.exp - exp - gain, 3);

		// Its time runs out after six seconds: it dies and bursts for 80 on the enemies near it, then leaves the field.
		RunSeconds(5.5f);
		Assert.NotEqual(EUnitState.US_DEAD, elemental.unitState);
		float hp = ogre.HP;
		RunSeconds(0.5f);
		Assert.Equal(EUnitState.US_DEAD, elemental.unitState);
		Assert.Equal(hp - 80f, ogre.HP, 3);
		RunSeconds(3.2f);
		Assert.DoesNotContain(elemental, game.listUnitTeamBlue);
	}

	[Fact]
	public void B10_NexusAndTurrets()
	{
		Mission(2);
		ClTurret turret = game.listUnitTeamRed.OfType<ClTurret>().Single();
		ClChamp hero = (ClChamp)game.currentControlUnit;
		hero.armor = 0f;
		RunSeconds(1.5f);
		Assert.DoesNotContain(Projectiles(), p => p.ownerID == turret.ID);

		// A hero in reach: the turret picks it and fires; the shot's hit deals the turret's attack damage.
		hero.myTransform.position = turret.myTransform.position + new Vector3(3f, 0f, 0f);
		RunSeconds(0.5f);
		Assert.Same(hero, turret.turretTargetUnit);
		ClProjectile shot = Projectiles().Single(p => p.ownerID == turret.ID);
		Assert.Equal(40f, shot.PhysicalDamage);
		float hp = hero.HP;
		Collide(shot, hero);
		Assert.Equal(hp - 40f, hero.HP, 3);

		// The camp takes no damage while its linked turret stands; once the turret is down it falls: its footprint is
		// freed and its side's base is down.
		game.redNexus.TakeTrueDamage(5000f, hero);
		Assert.Equal(1000f, game.redNexus.HP);
		turret.TakeTrueDamage(5000f, hero);
		Assert.Equal(EUnitState.US_DEAD, turret.unitState);
		int x = game.redNexus.nexusInfo.posX, z = game.redNexus.nexusInfo.posZ;
		Assert.NotEqual((EPathType)0, game.smallTileInfo[z, x].pathType & EPathType.PT_BLOCK_STRUCTURE);
		game.redNexus.TakeTrueDamage(5000f, hero);
		Assert.Equal(EUnitState.US_DEAD, game.redNexus.unitState);
		Assert.False(game.redNexusLive);
		Assert.Equal((EPathType)0, game.smallTileInfo[z, x].pathType & EPathType.PT_BLOCK_STRUCTURE);
	}

	[Fact]
	public void B13_AIBehaviours()
	{
		Mission(1);
		// No waves for this one.
		game.blueNexus.spawnTime = game.redNexus.spawnTime = 1000f;
		ClChamp pele = Pele();
		ClMinion follower = Spawn<ClMinion>(EUnitID.UIDM_PlayerUnit_1, ETeamType.TT_BLUE, Field + new Vector3(1f, 0f, 0f));
		follower.controller.SetBehavior(new ClAIBehaviorFollow(follower, pele, 3f, new System.Collections.Generic.List<ClUnit>()));
		RunSeconds(1.5f);
		Assert.Equal(EBehaviorType.BT_FOLLOW, follower.controller.currentBehavior.CurrentBehaviorType());
		Vector3 rest = follower.myTransform.position;

		// A wall across the field, and the leader beyond it.
		int wallZ = game.GetSmallTileZIndex(Field.z + 4.5f);
		for (int x = game.GetSmallTileXIndex(Field.x) - 6; x < game.smallTileWidthNum; x++)
			game.smallTileInfo[wallZ, x].pathType |= EPathType.PT_BLOCK_OBJ;
		pele.myTransform.position = Field + new Vector3(0f, 0f, 8f);
		Run(2);
		Assert.Equal(rest, follower.myTransform.position);

		// The leash check (EVT_TARGET_OUT_OF_RANGE) reaches the follow table's "too far" move; the path search's
		// "path ready" reaches the move behaviour's "path found", and the follower walks round the wall to its leader.
		RunSeconds(1.2f);
		Assert.IsType<ClAIStateMoveTo>(follower.controller.currentState);
		float leftmost = follower.myTransform.position.x;
		for (int i = 0; i < 8 * 30; i++)
		{
			Run(1);
			leftmost = Mathf.Min(leftmost, follower.myTransform.position.x);
		}
		Assert.True(leftmost < (game.GetSmallTileXIndex(Field.x) - 6) * game.smallTileSize);
		Vector3 gap = follower.myTransform.position - pele.myTransform.position;
		gap.y = 0f;
		Assert.True(gap.magnitude < 3f);
		Assert.True(follower.myTransform.position.z > Field.z + 5f);
	}

	[Fact]
	public void B8_ItemsAndConsumablesInBattle()
	{
		ItemData sword = new ItemData(ItemID.Sword);
		sword.rank = 2;
		ItemData belt = new ItemData(ItemID.Belt);
		MissionWithHQ(1, BuildingID.SentryGuardBarrack, new ItemData[] { sword, belt }, player =>
		{
			ItemData potions = new ItemData(ItemID.HealthPotion);
			potions.amount = 2;
			player.inventory.AddItem(potions);
		});

		// The hero's items: a rank-2 sword adds 8 attack damage, a belt 200 HP.
		ClChamp hero = (ClChamp)game.currentControlUnit;
		Assert.Equal(38f, hero.AD);
		Assert.Equal(700f, hero.HPMax);

		// A health potion from the item box: 50 HP a second for five seconds, one fewer in the inventory; a second
		// touch while the slot refills does nothing.
		hero.HP = 300f;
		GameObject slot = game.itemBoxUiAnchorManager.GetComponent<ItemBoxItemIconManager>().itemIcons[0].gameObject;
		slot.SendMessage("OnClick");
		Run(2);
		slot.SendMessage("OnClick");
		Assert.Equal(1, HQ.instance.playerData.inventory.GetItem(ItemID.HealthPotion).amount);
		RunSeconds(5.5f);
		// 250 from the potion, a few more from the hero's own regeneration.
		Assert.InRange(hero.HP, 550f, 550f + 6f * hero.curHPRegen + 0.01f);
		Assert.Equal(1, HQ.instance.playerData.inventory.GetItem(ItemID.HealthPotion).amount);
	}

	[Fact]
	public void B9_BuildingAndStrategyBonuses()
	{
		// The player's sentry barrack (+1 sight) and the Boot Camp strategy (+100 HP), but not Morale.
		MissionWithHQ(1, BuildingID.SentryGuardBarrack, new ItemData[0], player =>
		{
			HQ.instance.database._strategies.Add(new UIDatabase.Strategy(StrategyID.BootCamp) { value = 100f });
			HQ.instance.database._strategies.Add(new UIDatabase.Strategy(StrategyID.Morale) { value = 50f });
			player.AddStrategy(StrategyID.BootCamp);
		});
		ClChamp hero = (ClChamp)game.currentControlUnit;
		Assert.Equal(600f, hero.HPMax);
		Assert.Equal(10f, hero.sightRange);

		// The waves: the player's soldiers get both at their spawn, the enemy's ogres neither.
		RunSeconds(7f);
		ClMinion soldier = game.listUnitTeamBlue.OfType<ClMinion>().First();
		ClMinion ogre = game.listUnitTeamRed.OfType<ClMinion>().First();
		Assert.Equal(300f, soldier.HPMax);
		Assert.Equal(10f, soldier.sightRange);
		Assert.Equal(200f, ogre.HPMax);
		Assert.Equal(9f, ogre.sightRange);

		// Morale, not owned, leaves the hero's level-up growth as it is.
		hero.GetEXP(150f);
		Assert.Equal(680f, hero.HPMax);
	}
}
