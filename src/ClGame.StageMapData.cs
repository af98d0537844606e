using UnityEngine;
using System;

public partial class ClGame : MonoBehaviour
{
	/// <summary>
	/// Play mode's object-block grid for the stage: the text the editor's SaveTileInfo writes
	/// ("{{0,1,...},...}};", one row per line), shipped as the text asset "TileInfo/{stageID}".
	/// A stage with no grid keeps its tiles as they are.
	/// </summary>
	void InitStageMapData(int stageID)
	{
		TextAsset textAsset = Resources.Load("TileInfo/" + stageID) as TextAsset;

		if (textAsset == null)
			return;

		int[,] blockArray = new int[smallTileHeightNum, smallTileWidthNum];
		string[] rows = textAsset.text.Split(new char[] { '}' }, StringSplitOptions.RemoveEmptyEntries);
		int z = 0;

		foreach (string row in rows)
		{
			string cells = row.Trim('{', '}', ',', ';', ' ', '\t', '\r', '\n');
			if (cells.Length == 0)
				continue;
			if (z >= smallTileHeightNum)
				break;

			string[] values = cells.Split(',');
			for (int x = 0; x < values.Length && x < smallTileWidthNum; x++)
			{
				int.TryParse(values[x].Trim(), out blockArray[z, x]);
			}
			z++;
		}

		InitStageBlock(blockArray);
	}

	/// <summary>
	/// The stage's entry of the per-stage table (CreateStateDictionary), or null for a stage with
	/// none. Placement missions take their building tiles from it (MissionBuildingPosition).
	/// </summary>
	public StageInfo GetStageTableInfo(int stageID)
	{
		if (gameStageInit == null)
			CreateStateDictionary();

		if (!gameStageInit.ContainsKey(stageID))
			return null;

		StageInfo stageInfo = new StageInfo();
		stageInfo.stageIndex = stageID;
		gameStageInit[stageID](ref stageInfo);
		return stageInfo;
	}

	void OnGUI()
	{
		if (isEditorMode)
			OnGUIEditor();
	}
}
