/*
 * Computes fog-of-war visibility and tile-grid path queries. Enemy visibility and the vertex alpha
 * of the fog overlays both come from the corner grid fogTileCornerInfoCurrent. InitFogMesh builds
 * each overlay as a raised copy of a terrain patch mesh. Path searches are time-sliced:
 * RegisterPathSearch queues units, and UpdatePathSearches steps them one cycle at a time, telling
 * each controller when its search ends. The blocking tests read smallTileInfo, count indices off
 * the grid as blocked, and block nothing while bUseStraightLinePathing is set.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public partial class ClGame : MonoBehaviour {
	/// <summary> 
	/// DELEGATE
	/// </summary>
	delegate void GameStageInit(ref StageInfo si);
	
	/// <summary> 
	/// DELEGATE
	/// </summary>
	delegate void ScriptEndProcess(ETeamType winnerTeam);

	enum ANIMATION_SPEED
	{
		ANIMSPEED_200 = 0,
		ANIMSPEED_175 = 1,
		ANIMSPEED_150 = 2,
		ANIMSPEED_125 = 3,
		ANIMSPEED_100 = 4,
		ANIMSPEED_50 = 5,
		ANIMSPEED_25 = 6,
		ANIMSPEED_10 = 7,
		ANIMSPEED_5 = 8,
	}

	enum ANIMPLAY_MODE
	{
		STOP = 0,
		PLAY = 1,
	}

	public enum EDITOR_MODE
	{
		NONE = -1,
		ANIM = 0,
		SKILL = 1,
		ETC = 2,
		STAT = 3,
	}

	// The animation editor drives animation speeds itself.
	public static class TBMode { public const EDITOR_MODE TB_MODE_INTERIOR = EDITOR_MODE.ANIM; }

	/// <summary>
	/// Averages the targetAlpha of the four fog corners around each enemy's tile; corners 0, 0, 1
	/// and 1 give 0.5, which puts the unit in sight when fogMaxAlpha is above 0.5. Reading zind+1
	/// and xind+1 needs the corner grid to reach one past the largest tile index. Every enemy is
	/// appended whatever its visibility, and neither output list is cleared here.
	/// </summary>
	void UpdateInsightList(ref List<ClUnit> listUnitEnemy, ref List<ClUnit> listUnitCurrent, ref List<ClUnit> listSightMyTeam, ref List<ClUnit> listSightEnemyTeam)
	{
	  // update visibility of unit for sight's team
	     float currentAlpha;
		int xind;
		int zind;
		
		// enemy team
		foreach(ClUnit clu in listUnitEnemy) {
			xind = clu.smallTileIndexX;
			zind = clu.smallTileIndexZ;
			currentAlpha = (fogTileCornerInfoCurrent[zind,xind].targetAlpha +
							fogTileCornerInfoCurrent[zind+1,xind].targetAlpha + 
							fogTileCornerInfoCurrent[zind,xind+1].targetAlpha +
							fogTileCornerInfoCurrent[zind+1,xind+1].targetAlpha) * 0.25f;
		    if (currentAlpha < fogMaxAlpha) {
		      clu.SetInsightState(true);
		    } else {
				//special setup for nexus and turret? let them not to be hided
				if(clu.unitType == EUnitType.UT_TURRET || clu.unitType == EUnitType.UT_NEXUS){
		      		clu.SetInsightState(true);
				}else{
		      		clu.SetInsightState(false);	
				}
			}
			listSightEnemyTeam.Add(clu);
		}
		
		// my team
		listSightMyTeam.AddRange(listUnitCurrent);
		
	}
	
	/// <summary>
	/// Copies the currentAlpha of the corner each vertex maps to into its colour alpha. Patches
	/// without a fog mesh from InitFogMesh are skipped, since verts and colors are set there
	/// together with myMesh.
	/// </summary>
	void UpdateFogMesh(ClTerrainPatch tp) 
	{
		if(tp.myMesh == null) return;
		
		int xind, zind;
		int i = 0;
		int len = tp.verts.GetLength(0);
		
		for(i=0; i<len; ++i){
			xind = GetSmallTileXIndex(tp.verts[i].x);
			zind = GetSmallTileZIndex(tp.verts[i].z);
			tp.colors[i].a = fogTileCornerInfoCurrent[zind,xind].currentAlpha;
		}
		
		// Unity copies the colour array on assignment, so edits to tp.colors reach the mesh only
		// through this line.
		tp.myMesh.colors = tp.colors;
		
	}
	
	/// <summary>
	/// Makes fog fully transparent on the in-sight patches that have a fog mesh; other patches keep
	/// their alpha.
	/// </summary>
	void ClearAllFog()
	{
		foreach(ClTerrainPatch tp in listInSightTerrainPatch) {
			if(tp.myMesh == null) continue;
			
			int xind, zind;
			int i = 0;
			int len = tp.verts.GetLength(0);
			
			for(i=0; i<len; ++i){
				xind = GetSmallTileXIndex(tp.verts[i].x);
				zind = GetSmallTileZIndex(tp.verts[i].z);
				tp.colors[i].a = 0.0f;
			}
			
			tp.myMesh.colors = tp.colors;
		}
	}
	
	/// <summary>
	/// Copies the patch's vertices, UVs and triangles, raises each vertex by 0.1 and colours it
	/// black at alpha 0.8. The overlay is parented to the patch and kept in listFogMesh for
	/// FogOnOffInGameTime, and its mesh, vertices and colours are stored on the patch for
	/// UpdateFogMesh.
	/// </summary>
	void InitFogMesh(ClTerrainPatch tp)
	{
		MeshFilter mf = tp.GetComponent<MeshFilter>();
		Vector3[] tv = mf.mesh.vertices;
		Vector2[] tuv = mf.mesh.uv;
		int[] tt = mf.mesh.triangles;
		int vlen = tv.GetLength(0);
		int uvlen = tuv.GetLength(0);
		int tlen = tt.GetLength(0);
		
		GameObject thisFogMesh = new GameObject("FogMesh("+tp.indexZ+")("+tp.indexX+")");
		listFogMesh.Add(thisFogMesh);
		thisFogMesh.transform.parent = tp.transform;
		thisFogMesh.transform.rotation = tp.transform.rotation;
		
		MeshFilter mFilter = thisFogMesh.AddComponent<MeshFilter>();
		MeshRenderer mRenderer = thisFogMesh.AddComponent<MeshRenderer>();
		Mesh mMesh = mFilter.mesh;
		
   		mMesh.Clear();
		Vector3[] vertices = new Vector3[vlen];
		Vector2[] uvs = new Vector2[uvlen];
		Color[] cols = new Color[vlen];
		int[] tris = new int[tlen];
		for(int i=0; i<vlen; ++i){
			vertices[i] = tv[i];
			vertices[i].y += 0.1f;
			cols[i] = new Color(0,0,0,0.8f);
		}
		for(int i=0; i<uvlen; ++i) {
			uvs[i] = tuv[i];
		}
		for(int i=0; i<tlen; ++i) {
			tris[i] = tt[i];
		}
		// After Clear the mesh has no vertices, so vertices must be set before triangles that
		// index them.
		mMesh.vertices = vertices;
		mMesh.triangles = tris;
		mMesh.colors = cols;
		mMesh.uv = uvs;
		mMesh.RecalculateNormals();
		mMesh.RecalculateBounds();
		mRenderer.castShadows = false;
		mRenderer.receiveShadows = false;
		mRenderer.material = mapFogMaterial;
		
		tp.myMesh = mMesh;
		tp.verts = vertices;
		tp.colors = cols;
	}
	
	void FogOnOffInGameTime(bool onOff)  
	{
		foreach(GameObject go in listFogMesh) {
			go.active = onOff;
		}
	}
	
	/// <summary>
	/// pathType is a flag set tested by mask; the four distanceToNexus entries start at 1e30.
	/// </summary>
	public class SmallTileInfo
	{
	   public EPathType pathType = EPathType.PT_DIRT;
	   public ClUnit standingUnit;
	   public float[] distanceToNexus = new float[] { 1e30f, 1e30f, 1e30f, 1e30f };
	};

	public class TileDistanceInfo
	{
	  public float center_dist;
	  public float[] corner_dist = new float[4];
	};

	void CalculateFogArray()
	{

	}
	
	// ---------------------------
	// pathsearch routine
	// ---------------------------
	public void UpdatePathSearches()
	{
		// The budget is 40, but the pre-decrement allows at most 39 steps per call, shared by all
		// queued units; index restarts at 0 each call and wraps at the list end.
		NumCyclesRemaining = 40;
		index = 0;
		
		while((--NumCyclesRemaining > 0) && listSearchRequestUnits.Count > 0)
	    {
	        clMobileUnitTemp1 = listSearchRequestUnits[index];

	        // Any other result leaves the unit queued so its search continues later.
	        searchPathResult = clMobileUnitTemp1.SearchPathCycleOnce();

	        if (searchPathResult == SEARCH_PATH_RESULT.SPR_TARGET_FOUND)
	        {
	            clMobileUnitTemp1.controller.SendEvent(EEventType.EVT_PATH_READY, new PathEventArgs(clMobileUnitTemp1.GetCalcedPath(), clMobileUnitTemp1.moveEnd));
	            listSearchRequestUnits.Remove(clMobileUnitTemp1);
	        }
	        else if (searchPathResult == SEARCH_PATH_RESULT.SPR_TARGET_NOT_FOUND)
	        {
	            clMobileUnitTemp1.controller.SendEvent(EEventType.EVT_NO_PATH_AVAILABLE);
	            listSearchRequestUnits.Remove(clMobileUnitTemp1);
	        }
	        index++;
	        if (index >= listSearchRequestUnits.Count)
	          index = 0;
	    }

	}

	public void RegisterPathSearch(ClMobileUnit pUnit)
	{
		if (!listSearchRequestUnits.Contains(pUnit))
		  listSearchRequestUnits.Add(pUnit);
	}

	public void UnRegisterPathSearch(ClMobileUnit pUnit)
	{
		listSearchRequestUnits.Remove(pUnit);
	}

	/// <summary>
	/// Returns true when the unit is absent from the request list and false while it is queued.
	/// </summary>
	public bool IsRegisterPathSearch(ClMobileUnit pUnit)
	{
		int tempInt1 = listSearchRequestUnits.IndexOf(pUnit);
		if (tempInt1 == -1)
		  return true;
		return false;

	}

	/// <summary> 
	/// 유닛 clu가 밟고 서있는 타일의 EPathType이 compareMask 인지.
	/// x,z 인자는 타일 index
	/// </summary>
	public bool IsTileBlocked(int x, int z, EPathType compareMask)
	{
		if(bUseStraightLinePathing){
			return false;
		}else{
			// Off-grid indices count as blocked, so searches stay inside smallTileInfo.
			if((x < 0) || (x >= smallTileWidthNum)) {
				return true;
			}
			if((z < 0) || (z >= smallTileHeightNum)) {
				return true;
			}

			// Any shared flag blocks: a PT_BUILDING tile is blocked for the mask PT_BUILDING |
			// PT_NEXUS.
			if ((smallTileInfo[z, x].pathType & compareMask) > 0)
			  return true;

			return false;
		}
	}
	
	/// <summary> 
	/// 유닛 clu가 밟고 서 있는 타일의 EPathType 이 compareMask 인지. clu가 있는 위치는 blocking 하지 않는다.
	/// x,z 인자는 타일 index
	/// </summary>
	public bool IsTileBlocked(int x, int z, ClUnit u, EPathType compareMask)
	{
		if(bUseStraightLinePathing){
			return false;
		}else{
			if((x < 0) || (x >= smallTileWidthNum)) {
				return true;
			}
			if((z < 0) || (z >= smallTileHeightNum)) {
				return true;
			}
			
			// The unit's own tile never blocks it, because this runs before the flag test.
			if(smallTileInfo[z, x].standingUnit == u)
				return false;

			if ((smallTileInfo[z, x].pathType & compareMask) > 0)
			  return true;

			return false;
		}
	}

	/// <summary>
	/// Blocks only on building or nexus flags, so tiles holding units stay passable.
	/// </summary>
	public bool IsTileBlockedByStatic(int x, int z, ClUnit u)
	{
		if(bUseStraightLinePathing){
			return false;
		}else{
			if((x < 0) || (x >= smallTileWidthNum)) {
				return true;
			}
			if((z < 0) || (z >= smallTileHeightNum)) {
				return true;
			}
			
			if(smallTileInfo[z, x].standingUnit == u)
				return false;

			if ((smallTileInfo[z, x].pathType & ( EPathType.PT_BUILDING | EPathType.PT_NEXUS )) > 0)
			  return true;

			return false;
		}
	}
	
	/// <summary>
	/// Blocks on red or blue unit flags, except on the tile the given unit stands on.
	/// </summary>
	public bool IsTileBlockedByUnit(int x, int z, ClUnit u, EPathType compareMask)
	{
		if(bUseStraightLinePathing){
			return false;
		}else{
			if((x < 0) || (x >= smallTileWidthNum)) {
				return true;
			}
			if((z < 0) || (z >= smallTileHeightNum)) {
				return true;
			}
			
			if(smallTileInfo[z, x].standingUnit == u)
				return false;

			if ((smallTileInfo[z, x].pathType & EPathType.PT_RED_UNIT) > 0)
			  return true;

			if ((smallTileInfo[z, x].pathType & EPathType.PT_BLUE_UNIT) > 0)
			  return true;

			return false;
		}
	}
	
	/* 각 타일에 대한 비용 환산에 대한 함수 property */
	/// <summary> 
	/// x1, z1 타일에서 x2, z2 타일까지 소모하는 grid 수를 return.
	/// 단순히 거리에 대한 환산임으로 행,열 방향 타일만 고려.
	/// </summary>
	public  float GoalDistanceEstimate(int x1, int z1, int x2, int z2)
	{
	    // Manhattan distance using the xd and zd fields as scratch: from (2,3) to (5,1) it is 3 +
	    // 2 = 5.
	    xd = x1 - x2;
	    zd = z1 - z2;
	    return Mathf.Abs(xd) + Mathf.Abs(zd);
	}

	/// <summary>
	/// Scales a tile index by smallTileSize; with size 0.5, index 4 maps to 2.0.
	/// </summary>
	public float GetWorldNodeX(ClNode node)
	{
		return node.x * smallTileSize;
	}
	public float GetWorldNodeZ(ClNode node)
	{
		return node.z * smallTileSize;
	}
}
