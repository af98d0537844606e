/*
 * Runs A* on the game's small-tile grid for a moving unit, one node per call.
 * RequestPathToPosition resets the unit's search state and either answers at once or seeds the
 * open list and registers the unit with the game. SearchPathCycleOnce expands one node, testing
 * each step with the straight-line check; bestNode holds the last node it popped. GetCalcedPath
 * turns bestNode's parent chain into straight runs and cuts runs the unit can skip. OnUpdate
 * separately tracks which unit of each team leads toward the enemy nexus.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using P31;



/// <summary>
/// Search state for one small tile, reused between searches: cost is path cost from the start,
/// total adds the goal estimate and orders the open list, parent and move_dir record how the tile
/// was reached.
/// </summary>
public class ClNode
{
	public bool		 	onOpen = false;
	public bool			onClosed = false;
	public ClNode		parent = null;

	public float		cost = 0.0f;
	public float		total = 0.0f;

	public int 			x;
	public int 			z;

	public TILE_MOVE_DIR	move_dir = TILE_MOVE_DIR.TILE_MOVE_INIT;
	
	public ClNode( int _x, int _z )
	{
		x = _x;
		z = _z;
	}
}


/// <summary>
/// One straight run of a finished path: every step from moveStart to moveTarget uses moveDir.
/// </summary>
public class ClPathNode
{
	public	Vector3			moveStart;
	public	Vector3			moveTarget;
	public	TILE_MOVE_DIR	moveDir;
	public	float			deltaTime;
}

public class ClMobileUnit : ClUnit
{
	const int BlockWallOrDoorMask = 0x10110000;

	[NonSerialized]
	public	ClNode[,]							nodeTable;
	/// <summary>
	/// Sorted by total as nodes are inserted through PushOpenQueue; First is taken as the next node
	/// to expand.
	/// </summary>
	[NonSerialized]
	public	LinkedList<ClNode>					queueOpen = new LinkedList<ClNode>();
	[NonSerialized]
	public	List<ClNode>						listClose = new List<ClNode>();
	[NonSerialized]
	public	Vector3								moveEnd;
	[NonSerialized]
	public	ClNode								bestNode;
	[NonSerialized]
	public	int									moveEndX;
	[NonSerialized]
	public	int									moveEndZ;
	/// <summary>
	/// True only for forced moves; then a blocked goal tile fails the request and counts as
	/// blocking in line checks, otherwise the goal tile may itself be blocked.
	/// </summary>
	[NonSerialized]
	public	bool								bCheckGoalBlock;

	[NonSerialized]
	public bool isOnFrontLine = false;
	[NonSerialized]
	public float frontLineWidth = 2f;
	
	public override void InitData()
	{
		base.InitData();
		InitPathFinderData();
	}
	
	public void InitPathFinderData()
	{
		// Sized [height, width], so node (x j, z i) sits at [i, j].
		nodeTable = new ClNode[ game.smallTileHeightNum, game.smallTileWidthNum ];
		
		for(int i = 0; i < game.smallTileHeightNum; ++i)
		{
			for(int j = 0; j < game.smallTileWidthNum; ++j)
			{
				nodeTable[i,j] = new ClNode( j, i );
			}
		}
	}
	
	void ReleasePathCalcLists()
	{
		foreach( ClNode node in queueOpen )
		{
			node.onOpen = false;
			node.total = 0;
			node.cost = 0;
			node.parent = null;
		}
		
		foreach( ClNode node in listClose )
		{
			node.onClosed = false;
			node.total = 0;
			node.cost = 0;
			node.parent = null;
		}
		
		queueOpen.Clear();
		listClose.Clear();
	}
	
	/// <summary>
	/// Returns FAILED without a transform or for a forced move onto a blocked tile, AT_DESTINATION
	/// when already in the goal tile, STRAIGHT_PATH_IS_CLEAR when a line from the unit reaches it,
	/// otherwise REGISTERED.
	/// </summary>
	public	REQUEST_PATH_RESULT
	RequestPathToPosition( Vector3 dest )
	{
		if ( myTransform == null )
			return REQUEST_PATH_RESULT.RPR_FAILED;

		ReleasePathCalcLists();
		
		bCheckGoalBlock = ( unitCommandState == EUnitCommandState.UCS_MOVE_FORCE );

		moveEnd = dest;
		moveEndX = game.GetSmallTileXIndex( dest.x );
		moveEndZ = game.GetSmallTileZIndex( dest.z );
		
		if( bCheckGoalBlock && game.IsTileBlocked( moveEndX, moveEndZ, EPathType.PT_BLOCK_ALL_MASK ) )
			return REQUEST_PATH_RESULT.RPR_FAILED;
	
		int sx = smallTileIndexX;
		int sz = smallTileIndexZ;
		if( sx == moveEndX && sz == moveEndZ )
			return REQUEST_PATH_RESULT.RPR_AT_DESTINATION;

		bool bBlocked = IsStraightLineToTileBlocked( myTransform.position.x, myTransform.position.z, moveEndX, moveEndZ, bCheckGoalBlock );

		if( !bBlocked )
			return REQUEST_PATH_RESULT.RPR_STRAIGHT_PATH_IS_CLEAR;

		ClNode pStart = nodeTable[ sz, sx ];
		pStart.onOpen = true;
		pStart.onClosed = false;

		pStart.parent = null;
		pStart.cost = 0.0f;
		pStart.total = game.GoalDistanceEstimate( sx, sz, moveEndX, moveEndZ );

		PushOpenQueue( pStart );
		game.RegisterPathSearch( this );
		
		return REQUEST_PATH_RESULT.RPR_REGISTERED;
	}

	/// <summary>
	/// Inserts before the first node whose total is strictly greater, so equal totals keep arrival
	/// order: totals 3,5,7 plus a new 5 give 3,5,5,7 with the new one after the old 5.
	/// </summary>
	public void PushOpenQueue( ClNode node )
	{	
		LinkedListNode<ClNode> curNode = queueOpen.First;
		
		while( curNode != null )
		{
			if( curNode.Value.total > node.total )
				break;
			
			curNode = curNode.Next;
		}
		
		if( curNode == null )
			queueOpen.AddLast( node );
		else
			queueOpen.AddBefore( curNode, node );
	}
	
	public ClNode PopOpenQueue()
	{
		ClNode node = queueOpen.First.Value;
		
		queueOpen.RemoveFirst();
		
		return node;
	}
	
	/// <summary>
	/// Start is a world position and end is a tile index. The end tile is checked up front unless
	/// it is the goal tile and checkGoal is false; the same-column and same-row cases then scan
	/// only the tiles strictly between.
	/// </summary>
	public bool IsStraightLineToTileBlocked( float sx, float sz, int ex, int ez, bool checkGoal )
	{
		if( (checkGoal || ex != moveEndX || ez != moveEndZ) && game.IsTileBlocked(ex, ez, EPathType.PT_BLOCK_ALL_MASK) )
			return true;
			
		float fsx = sx / game.smallTileSize;
		float fsz = sz / game.smallTileSize;
		
		int isx = (int) fsx;
		int isz = (int) fsz;
		
		if( isx == ex && isz == ez )
			return false;

		if( isx == ex )
		{
			int dz = (ez < isz) ? -1 : 1;

			int cz = isz + dz;

			// Multiplying by dz lets one test serve both directions: for dz -1 it reads cz > ez.
			// From 2 to 5 it checks tiles 3 and 4.
			while( cz * dz < ez * dz )
			{
				if( game.IsTileBlocked(isx, cz, EPathType.PT_BLOCK_ALL_MASK) )
					return true;
					
				cz += dz;
			}
			
			return false;
		}
		
		if( isz == ez )
		{
			int dx = (ex < isx) ? -1 : 1;

			int cx = isx + dx;

			while( cx * dx < ex * dx )
			{
				if( game.IsTileBlocked(cx, isz, this, EPathType.PT_BLOCK_ALL_MASK) )
					return true;
					
				cx += dx;
			}
			
			return false;
		}
		
		// General case: walk the tiles crossed by the ray from the start point to the end tile's
		// centre, crossing whichever next x or z edge comes first. From (0.5,0.5) to tile (2,1)
		// the ray aims at (2.5,1.5) and visits (1,0), (1,1), then (2,1).
		float ftx = ex + 0.5f;
		float ftz = ez + 0.5f;

		float dxx = ftx - fsx;
		float dzz = ftz - fsz;
		
		float dx2t = 1.0f / dxx;
		float dz2t = 1.0f / dzz;	

		int dx21 = (dxx > 0.0f) ? 1 : -1;
		int dz21 = (dzz > 0.0f) ? 1 : -1;
		
		int cix = isx;
		int ciz = isz;
		
		float cfx = fsx;
		float cfz = fsz;
		
		while( cix != ex || ciz != ez )
		{
			int dsx = cix + dx21;
			int dsz = ciz + dz21;

			// The tile edge ahead: moving +1 it is the next tile's low edge, moving -1 the current
			// tile's low edge, so at cix 3 going left it is 3.
			int dfx = dsx + (1- dx21) / 2;
			int dfz = dsz + (1- dz21) / 2;
			
			float fxt = (dfx - cfx) * dx2t;
			float fzt = (dfz - cfz) * dz2t;
			
			// Equal fractions of the ray mean it passes exactly through a corner, so both indices
			// advance.
			if( fxt == fzt ) //!!!!!! with precision between float value..  be careful...
			{
				cix = dsx;
				ciz = dsz;
				
				cfx = dfx;
				cfz = dfz;
			}
			else if( fxt < fzt )
			{
				cix = dsx;
				
				cfx = dfx;
				cfz += fxt * dzz;
			}
			else
			{
				ciz = dsz;
				
				cfz = dfz;
				cfx += fzt * dxx;
			}
			
			if( checkGoal || cix != moveEndX || ciz != moveEndZ )
			{
				if( game.IsTileBlocked(cix, ciz, EPathType.PT_BLOCK_ALL_MASK) )
					return true;
			}
		}
		
		return false;
	}
	
	
	/// <summary>
	/// Outside Dungeon missions this always returns false. Inside, it walks the same tiles as
	/// IsStraightLineToTileBlocked but tests pathType against BlockWallOrDoorMask directly and
	/// never tests the end tile itself.
	/// </summary>
	public bool IsStraightLineToTileBlockedByWallOrDoor( float sx, float sz, int ex, int ez )
	{
		if( game.missionType == MissionInfo.Type.Dungeon )
		{		
			float fsx = sx / game.smallTileSize;
			float fsz = sz / game.smallTileSize;
			
			int isx = (int) fsx;
			int isz = (int) fsz;
			
			if( isx == ex && isz == ez )
				return false;
			
			if( isx == ex )
			{
				int dz = (ez < isz) ? -1 : 1;
			
				int cz = isz + dz;
			
				while( cz * dz < ez * dz )
				{
					if( ((int)game.smallTileInfo[cz, isx].pathType & BlockWallOrDoorMask) > 0 )
						return true;
				
					cz += dz;
				}
			
				return false;
			}
		
			if( isz == ez )
			{
				int dx = (ex < isx) ? -1 : 1;

				int cx = isx + dx;

				while( cx * dx < ex * dx )
				{
					if( ((int)game.smallTileInfo[isz, cx].pathType & BlockWallOrDoorMask) > 0 )
						return true;
				
					cx += dx;
				}
			
				return false;
			}
		
			float ftx = ex + 0.5f;
			float ftz = ez + 0.5f;

			float dxx = ftx - fsx;
			float dzz = ftz - fsz;
		
			float dx2t = 1.0f / dxx;
			float dz2t = 1.0f / dzz;	

			int dx21 = (dxx > 0.0f) ? 1 : -1;
			int dz21 = (dzz > 0.0f) ? 1 : -1;
		
			int cix = isx;
			int ciz = isz;
		
			float cfx = fsx;
			float cfz = fsz;
		
			while( cix != ex || ciz != ez )
			{
				int dsx = cix + dx21;
				int dsz = ciz + dz21;

				int dfx = dsx + (1- dx21) / 2;
				int dfz = dsz + (1- dz21) / 2;
			
				float fxt = (dfx - cfx) * dx2t;
				float fzt = (dfz - cfz) * dz2t;
			
				if( fxt == fzt ) //!!!!!! with precision between float value..  be careful...
				{
					cix = dsx;
					ciz = dsz;
				
					cfx = dfx;
					cfz = dfz;
				}
				else if( fxt < fzt )
				{
					cix = dsx;
				
					cfx = dfx;
					cfz += fxt * dzz;
				}
				else
				{
					ciz = dsz;
				
					cfz = dfz;
					cfx += fzt * dxx;
				}
			
				if( cix != ex || ciz != ez )
				{
					if( ((int)game.smallTileInfo[ciz, cix].pathType & BlockWallOrDoorMask) > 0 )
						return true;
				}
			}
		}
			
		return false;
	}
	
	/// <summary>
	/// Pops the lowest-total open node, tests it against the goal, opens or improves its reachable
	/// neighbours and closes it. If targetID maps to a unit that is neither dead nor US_DONT,
	/// reaching that unit replaces reaching the moveEnd tile.
	/// </summary>
	public SEARCH_PATH_RESULT SearchPathCycleOnce()
	{
		if( queueOpen.Count == 0 )
			return SEARCH_PATH_RESULT.SPR_TARGET_NOT_FOUND;
			
		// Sixteen (x, z) offsets going round from (0,-1); the index also becomes the node's
		// move_dir. dc1 gives each step's cost: 1 straight, 1.4 diagonal and 2.236 for two-by-one
		// steps, about each offset's length.
		int[,] dx1 = {
							 {  0, -1 }, {  1, -2 }, {  1, -1 }, {  2, -1 }
							,{  1,  0 }, {  2,  1 }, {  1,  1 }, {  1,  2 }
							,{  0,  1 }, { -1,  2 }, { -1,  1 }, { -2,  1 }
							,{ -1,  0 }, { -2, -1 }, { -1, -1 }, { -1, -2 }
					 };
		float[] dc1 = { 1.000f, 2.236f, 1.400f, 2.236f
							,1.000f, 2.236f, 1.400f, 2.236f
							,1.000f, 2.236f, 1.400f, 2.236f
							,1.000f, 2.236f, 1.400f, 2.236f
					    };
		
		float targetRange = 0f;
		bool bFollowTarget = false;
		
		ClUnit targetUnit = null;
		game.dicUnits.TryGetValue( targetID, out targetUnit );
		
		if( targetUnit && targetUnit.unitState != EUnitState.US_DEAD && targetUnit.unitState != EUnitState.US_DONT )
		{
			bFollowTarget = true;
			targetRange = currentActRange;
		}

		bestNode = PopOpenQueue();
		bestNode.onOpen = false;
		
		int cx = bestNode.x;
		int cz = bestNode.z;
		
		bool bReached = false;

		if( bFollowTarget )
		{
			if( targetUnit.unitType == EUnitType.UT_NEXUS )
			{
				if( Math.Abs( bestNode.x - targetUnit.smallTileIndexX ) < 4 && Math.Abs( bestNode.z - targetUnit.smallTileIndexZ ) < 4 )
				{
					// A node within 3 tiles of a nexus counts as reached when a tile beside it is
					// blocked by a structure.
					if( (game.smallTileInfo[bestNode.z, bestNode.x + 1].pathType & EPathType.PT_BLOCK_STRUCTURE) != 0
					  ||(game.smallTileInfo[bestNode.z, bestNode.x - 1].pathType & EPathType.PT_BLOCK_STRUCTURE) != 0
					  ||(game.smallTileInfo[bestNode.z + 1, bestNode.x].pathType & EPathType.PT_BLOCK_STRUCTURE) != 0
					  ||(game.smallTileInfo[bestNode.z - 1, bestNode.x].pathType & EPathType.PT_BLOCK_STRUCTURE) != 0 )
   							bReached = true;
				}
			}
			else
			{
				// Reached when centre distance minus both radii plus one tile size is at most 1
				// and no wall or door lies between; with tile size 1 and radii 0.5, a distance of
				// 1.5 fails and 0.9 passes.
				targetRange = 1.0f;
				
				Vector2 nodePos = new Vector2(
													(game.GetWorldNodeX(bestNode) + game.halfSmallTileSize)
													,(game.GetWorldNodeZ(bestNode) + game.halfSmallTileSize)
												);
				
				Vector2 distVector = nodePos - new Vector2( 
											targetUnit.myTransform.position.x,
										    targetUnit.myTransform.position.z		
									  );
									  
				float realDist = distVector.magnitude - this.unitRadius - targetUnit.unitRadius + game.smallTileSize;
				
				if( realDist <= targetRange )
				{
					if( !IsStraightLineToTileBlockedByWallOrDoor( nodePos.x, nodePos.y, targetUnit.smallTileIndexX, targetUnit.smallTileIndexZ ) )
						bReached = true;
				}
			}
		}
		else
		{
			if( bestNode.x == moveEndX && bestNode.z == moveEndZ )
		 	   bReached = true;
		}

		if( bReached )
			return SEARCH_PATH_RESULT.SPR_TARGET_FOUND;

		bool noAccess = true;

		for( int i = 0; i < 16; ++i )
		{
			bool inplaceBlocked = false;

			// Lines start from the unit's exact position when expanding its own tile and from the
			// tile centre otherwise, so a diagonal or two-by-one step that cuts a blocked tile is
			// refused.
			if( cx == smallTileIndexX && cz == smallTileIndexZ )
			{
				inplaceBlocked = IsStraightLineToTileBlocked( myTransform.position.x, myTransform.position.z, cx + dx1[i,0], cz + dx1[i,1], bCheckGoalBlock );
			}
			else
			{
				inplaceBlocked = IsStraightLineToTileBlocked( cx * game.smallTileSize + game.halfSmallTileSize, 
							                                  cz * game.smallTileSize + game.halfSmallTileSize, 
							                                  cx + dx1[i,0], cz + dx1[i,1], bCheckGoalBlock );
			}

			if( inplaceBlocked )
				continue;
				
			noAccess = false;
				
			int newX = cx + dx1[i,0];
			int newZ = cz + dx1[i,1];
			
			if( newX < 0 || newX >= game.smallTileWidthNum ) continue;
			if( newZ < 0 || newZ >= game.smallTileHeightNum ) continue;
			
			if( bestNode.parent == null || bestNode.parent.x != newX || bestNode.parent.z != newZ )
			{
				float cost = bestNode.cost + dc1[i];
			
				ClNode newNode = nodeTable[ newZ, newX ];
				
				// An open node is improved only by a cheaper cost; a closed node with a cheaper
				// new cost leaves the closed list and is reopened.
				if( newNode.onOpen && newNode.cost <= cost )
					continue;
					
				if( newNode.onClosed )
				{
					if( newNode.cost <= cost )
						continue;
					
					listClose.Remove( newNode );
					newNode.onClosed = false;
				}
				
				ClNode parent = bestNode;
				float total = cost + game.GoalDistanceEstimate( newX, newZ, moveEndX, moveEndZ );
				
				newNode.parent = parent;
				newNode.cost = cost;
				newNode.total = total;
				newNode.move_dir = (TILE_MOVE_DIR)i;
				
				if( !newNode.onOpen )
				{
					PushOpenQueue( newNode );
					newNode.onOpen = true;
				}
			}
		}

		// Dead end with nothing left open: force one straight step toward moveEnd along the axis
		// with the larger gap, ignoring blocks, so the search can go on. From (5,5) toward (9,6)
		// that is (6,5) with TILE_MOVE_90; equal gaps choose the z axis.
		if( queueOpen.Count == 0 && noAccess )
		{
			int dirX = 0;
			int dirZ = 0;

			if( Math.Abs( moveEndX - cx ) > Math.Abs( moveEndZ - cz ) )
				dirX = ( moveEndX > cx ) ? 1 : -1;
			else
				dirZ = ( moveEndZ > cz ) ? 1 : -1;
			
			int newX = cx + dirX;
			int newZ = cz + dirZ;
			ClNode node = nodeTable[ newZ, newX ];
				
			if( node.onClosed )
			{
				listClose.Remove( node );
				node.onClosed = false;
			}
			
			float cost = bestNode.cost + 1.0f;
			
			ClNode parent = bestNode;
			float total = cost + game.GoalDistanceEstimate( newX, newZ, moveEndX, moveEndZ );
			
			node.parent = parent;
			node.cost = cost;
			node.total = total;
				
			if( dirX == 1 ) node.move_dir = TILE_MOVE_DIR.TILE_MOVE_90;
			else if( dirZ == 1 ) node.move_dir = TILE_MOVE_DIR.TILE_MOVE_180;
			else if( dirX == -1 ) node.move_dir = TILE_MOVE_DIR.TILE_MOVE_270;
			else node.move_dir = TILE_MOVE_DIR.TILE_MOVE_0;
			
			PushOpenQueue( node );
			node.onOpen = true;
		}

		bestNode.onClosed = true;
		listClose.Add( bestNode );
		
		return SEARCH_PATH_RESULT.SPR_INCOMPLETE;
	}
	
	/// <summary>
	/// Walks parent links from bestNode to the start, merging consecutive nodes with the same
	/// move_dir into one ClPathNode at tile centres with terrain height. Runs are inserted at the
	/// front so the list reads start to goal; a node where direction changes ends the earlier run
	/// and starts the later one.
	/// </summary>
	public List<ClPathNode> GetCalcedPath()
	{			
		List<ClPathNode> pathList = new List<ClPathNode>();
		
		ClNode curNode = bestNode;
		
		ClPathNode curPathNode = null;
		
		float sx = 0.0f;
		float sz = 0.0f;
		float sy = 0.0f;
		
		while( curNode != null )
		{
			sx = game.GetWorldNodeX( curNode ) + game.halfSmallTileSize;
			sz = game.GetWorldNodeZ( curNode ) + game.halfSmallTileSize;

			if( curPathNode == null )
			{
				sy = game.GetTerrainHeight( sx, sz );
				curPathNode = new ClPathNode();
				curPathNode.moveTarget = new Vector3( sx, sy, sz );
				curPathNode.moveDir = curNode.move_dir;
				pathList.Add( curPathNode );
			}
			else if( curNode.move_dir != curPathNode.moveDir )
			{
				sy = game.GetTerrainHeight( sx, sz );
				curPathNode.moveStart = new Vector3( sx, sy, sz );
				
				curPathNode = new ClPathNode();
				curPathNode.moveTarget = new Vector3( sx, sy, sz );
				curPathNode.moveDir = curNode.move_dir;
				pathList.Insert( 0, curPathNode );
			}
				
			curNode = curNode.parent;
		}
		
		sy = game.GetTerrainHeight( sx, sz );

		curPathNode.moveStart = new Vector3( sx, sy, sz );
			

		if ( myTransform == null || transform == null )
		{
			pathList.Clear();
			return pathList;
		}


		// When a later run's target tile is reachable in a straight line from the unit, every run
		// before it is dropped and the scan restarts at index 1; with runs A, B, C and C's target
		// in sight, only C is left.
		for( int i = 1; i < pathList.Count; ++i )
		{
			curPathNode = pathList[i];

			int sx2 = game.GetSmallTileXIndex( curPathNode.moveTarget.x );
			int sz2 = game.GetSmallTileZIndex( curPathNode.moveTarget.z );
		
			bool bInplaceBlocked = IsStraightLineToTileBlocked( myTransform.position.x, 
																myTransform.position.z, 
																sx2, sz2, bCheckGoalBlock );
			
			if( !bInplaceBlocked )
			{
				pathList.RemoveRange( 0, i );
				i = 0;
			}
		}

		return pathList;
	}
	
	/// <summary>
	/// teamClosestUnit, indexed by teamType minus one, holds the unit found closest to the enemy
	/// nexus, and a unit that beats it takes its place. The front-line flag turns on when this unit
	/// beats it and off only once it trails by more than frontLineWidth: with the closest at 10,
	/// 11.5 keeps the flag and 12.5 clears it.
	/// </summary>
	public override void OnUpdate( float deltaTime )
	{
		base.OnUpdate( deltaTime );

		int teamIndex = ((int)teamType)-1;
		ClUnit closestUnit = game.teamClosestUnit[teamIndex];

		if( closestUnit != this )
		{
			float myDistance	= DistanceToEnemyNexus();
			float closestDistance = (closestUnit != null) ? closestUnit.DistanceToEnemyNexus() : float.MaxValue;
			if( myDistance < closestDistance )
			{
				game.teamClosestUnit[teamIndex] = this;
			}
			
			if( !isOnFrontLine && myDistance < closestDistance )
			{
				isOnFrontLine = true;
				controller.SendEvent( EEventType.EVT_FRONT_LINE, EventArgs.none );
			}
			else if( isOnFrontLine && myDistance > closestDistance + frontLineWidth )
			{
				isOnFrontLine = false;
				controller.SendEvent( EEventType.EVT_NOT_FRONT_LINE, EventArgs.none );
			}
		}
	}

	public override void OnDeath( ClUnit attacker )
	{
		game.UnRegisterPathSearch( this );
		ReleasePathCalcLists();

		base.OnDeath( attacker );
	}
}
