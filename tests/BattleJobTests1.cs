// One test per battle job B1..B13 (jobs-battle.md), through the game's own battle scripts in a mission scene.
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleJobTests1 : BattleTest
{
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
}
