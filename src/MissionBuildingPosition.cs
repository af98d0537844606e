using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Where a placement mission puts each team's buildings, minion spawns and turrets. The tiles are
/// those of the current stage's entry in ClGame's stage table: a team's first building there is
/// its HQ, the second its Camp. A stage with no entry gives tile (0, 0) and no turrets.
/// </summary>
public class MissionBuildingPosition
{
	public class TileIdx
	{
		public int x;
		public int y;
		public float yRotation;

		public TileIdx(int _x, int _y, float _yRotation)
		{
			x = _x;
			y = _y;
			yRotation = _yRotation;
		}
	}

	private static MissionBuildingPosition instance = null;

	private int stageID = -1;
	private StageInfo stageInfo = null;

	public static MissionBuildingPosition Instance()
	{
		if (instance == null)
			instance = new MissionBuildingPosition();

		instance.LoadStage();
		return instance;
	}

	public TileIdx GetTileIdx(ETeamType team, Placement.CampType camp)
	{
		NexusInfo nexusInfo = GetNexusInfo(team, camp);

		if (nexusInfo == null)
			return new TileIdx(0, 0, 0f);

		return new TileIdx(nexusInfo.posX, nexusInfo.posZ, 0f);
	}

	public TileIdx GetSpawnTileIdx(ETeamType team, Placement.CampType camp)
	{
		NexusInfo nexusInfo = GetNexusInfo(team, camp);

		if (nexusInfo == null)
			return new TileIdx(0, 0, 0f);

		return new TileIdx(nexusInfo.spawnX, nexusInfo.spawnZ, nexusInfo.spawnRotAngleY);
	}

	public TileIdx[] GetTurretPos(ETeamType team)
	{
		List<TileIdx> turrets = new List<TileIdx>();

		if (stageInfo != null)
		{
			foreach (TurretInfo turretInfo in stageInfo.listTurretInfo)
			{
				if (turretInfo.teamType == team)
					turrets.Add(new TileIdx(turretInfo.posX, turretInfo.posZ, 0f));
			}
		}

		return turrets.ToArray();
	}

	private void LoadStage()
	{
		ClGame game = ClGame.Instance();

		if (game == null || game.stageID == stageID)
			return;

		stageID = game.stageID;
		stageInfo = game.GetStageTableInfo(stageID);
	}

	private NexusInfo GetNexusInfo(ETeamType team, Placement.CampType camp)
	{
		if (stageInfo == null)
			return null;

		int index = (camp == Placement.CampType.HQ) ? 0 : 1;

		foreach (NexusInfo nexusInfo in stageInfo.listNexusInfo)
		{
			if (nexusInfo.teamType != team)
				continue;

			if (index == 0)
				return nexusInfo;

			index--;
		}

		return null;
	}
}
