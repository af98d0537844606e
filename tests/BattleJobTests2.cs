// Battle jobs B14-B26: one test a job, through the game's own battle scripts on a mission scene (BattleTest).
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BattleJobTests2 : BattleTest
{
	// A floor of the Ogre Cave dungeon (stage 301: no bases, no minion waves): the player's Pele starts at the floor's
	// spawn point, given as the scene's inspector value.
	ClChamp Floor(Vector3 spawn, MissionInfo.Type type = MissionInfo.Type.Dungeon, Action<ClGame> scene = null)
	{
		Mission(301, () =>
		{
			StagePrefabs();
			// Pele's growing fire has five levels (0 to 4), one effect each.
			ClPele pele = (ClPele)((GameObject)Resources.Load(ClGlobal.GetUnitInfo(EUnitID.UIDC_Pele).prefabName)).GetComponent<ClChamp>();
			pele.growingFireEffect = new GameObject[5];
			for (int i = 0; i < 5; i++)
				pele.growingFireEffect[i] = (GameObject)Resources.Load("effect/pele/growing fire " + i);
			BattleInfoWindowPrefab();
			ClGame stage = GameObject.Find("ClGame").GetComponent<ClGame>();
			stage.dungeonSpawnPos = spawn;
			if (scene != null)
				scene(stage);
		}, type);
		return (ClChamp)game.currentControlUnit;
	}

	// The asset Resources gives for a path (a prefab the test fills in, as Scenes.BattlePrefabs does).
	static GameObject Asset(string path)
	{
		return (GameObject)Resources.Load(path);
	}

	static int parts;

	// A named child of a prefab (an asset too, so it wakes only in the prefab's instances), with a script.
	static T Part<T>(GameObject parent, string name) where T : Component
	{
		Transform found = parent.transform.FindChild(name);
		GameObject go = found != null ? found.gameObject : Asset("battle test part " + (++parts) + "/" + name);
		go.transform.parent = parent.transform;
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	// A window's widgets, one child each for its sprite and label fields, as the window's prefab holds them.
	static void Widgets(MonoBehaviour window)
	{
		foreach (System.Reflection.FieldInfo field in window.GetType().GetFields())
			if (field.GetValue(window) == null && (field.FieldType == typeof(UISprite) || field.FieldType == typeof(UILabel)))
				field.SetValue(window, field.FieldType == typeof(UISprite) ? (object)Part<UISprite>(window.gameObject, field.Name) : Part<UILabel>(window.gameObject, field.Name));
	}

	// The battle statistics window: its widgets, and the four players' item, enchantment and miracle slots.
	static void BattleInfoWindowPrefab()
	{
		BattleInfoWindow window = Asset("BattleInfoWindow").GetComponent<BattleInfoWindow>();
		Widgets(window);
		GameObject main = Part<Transform>(window.gameObject, "MainWindowGroup").gameObject;
		for (int p = 1; p <= 4; p++)
		{
			GameObject player = Part<Transform>(main, "Player" + p).gameObject;
			for (int i = 1; i <= 6; i++)
			{
				Part<UISprite>(player, "Item " + i);
				Part<UISprite>(player, "Enchantment " + i);
			}
			for (int i = 1; i <= 2; i++)
				Part<UISprite>(player, "Miracel " + i);
		}
	}

	// No script has thrown so far (the engine logs a script's exception and goes on, as Unity does).
	void NoErrors()
	{
		string all = log.ToString();
		int at = all.IndexOf("Error: ", StringComparison.Ordinal);
		Assert.True(at < 0, at < 0 ? "" : all.Substring(at, Math.Min(3000, all.Length - at)));
	}

	[Fact]
	public void B14_PathfindingAndMovement()
	{
		ClChamp hero = Floor(new Vector3(20f, 0f, 20f));
		// A wall of blocked tiles across the way north; the unit must walk round one end of it.
		int wallZ = game.GetSmallTileZIndex(24f);
		for (int x = game.GetSmallTileXIndex(14f); x <= game.GetSmallTileXIndex(26f); x++)
			game.smallTileInfo[wallZ, x].pathType |= EPathType.PT_BLOCK_OBJ;

		// Ordering a move onto the tile it stands on is no path at all.
		Assert.Equal(REQUEST_PATH_RESULT.RPR_AT_DESTINATION, hero.RequestPathToPosition(hero.myTransform.position));

		Vector3 goal = new Vector3(20.2f, 0f, 28.2f);
		hero.controller.SendEvent(EEventType.EVT_CLICKED_GROUND, new PositionEventArgs(goal));
		float widest = 0f;
		for (int frame = 0; frame < 300; frame++)
		{
			Run(1);
			Assert.False(game.IsTileBlocked(hero.smallTileIndexX, hero.smallTileIndexZ, EPathType.PT_BLOCK_OBJ));
			widest = Mathf.Max(widest, Mathf.Abs(hero.myTransform.position.x - 20f));
		}
		Assert.True((hero.myTransform.position - goal).magnitude < 1f, "arrived at " + hero.myTransform.position);
		Assert.True(widest > 5f, "went round the wall: " + widest);
		NoErrors();
	}
}
