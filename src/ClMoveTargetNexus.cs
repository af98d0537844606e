/*
 * Move target that walks a unit toward a nexus by descending the distanceToNexus values stored per
 * small tile. GetNextPosition looks at the 16 tiles around the unit's current tile, the 8
 * neighbours plus 8 knight-move offsets. It picks the unblocked one with the lowest distance below
 * the current tile's and hands back that tile's centre as the next step, which GetPosition then
 * reports.
 */
using UnityEngine;
using Boomlagoon.JSON;


public class ClMoveTargetNexus : ClMoveTarget
{
	private ClUnit	unit;
	private int nexusIndex;
	private Vector3	nextStep;
	private Vector3 nexusPosition;

	public ClMoveTargetNexus(ClUnit unit, ClNexus nx)
	{
		this.unit = unit;
		nexusIndex = nx.nexusIndex;
		// Until the first GetNextPosition call, the current step is the unit's own position.
		nextStep = unit.myTransform.position;
		nexusPosition = nx.myTransform.position;
	}

	public override Vector3 GetPosition()
	{
		return nextStep;
	}

	public override Vector3 GetFinalPosition()
	{
		return nexusPosition;
	}

	public override bool GetNextPosition(ref Vector3 nextPosition)
	{
		// 우선 현재 위치에서 한 칸에 대한 이동거리로 시작한다.
		float distToNexus = unit.game.smallTileInfo[unit.smallTileIndexZ, unit.smallTileIndexX].distanceToNexus[nexusIndex];
		// Below 2.0 from the nexus there are no more steps, which ClAIStateMoveTo treats as
		// arrival.
		if (distToNexus < 2.0f)
		{
			return false;
		}

		int[,] nextTileOffset = new int[,] {{0, -1}, {1, -2}, {1, -1}, {2, -1}, {1, 0}, {2, 1}, {1, 1}, {1, 2}, {0, 1}, {-1, 2}, {-1, 1}, {-2, 1}, {-1, 0}, {-2, -1}, {-1, -1}, {-1, -2}};
		int nextTileOffsetIndex = -1;

		// 해당 방향으로 막히지 않았으며 목적지 경유 거리가 더 가까운 타일이 있는지 검색한다.
		for (int i = 0; i < 16; i++)
		{
			int nextXIndex = unit.smallTileIndexX + nextTileOffset[i,0];
			int nextZIndex = unit.smallTileIndexZ + nextTileOffset[i,1];
			// smallTileInfo is indexed [z, x], so dimension 0 bounds z and dimension 1 bounds x.
			if (nextZIndex < 0 || nextZIndex >= unit.game.smallTileInfo.GetLength(0) ||
				nextXIndex < 0 || nextXIndex >= unit.game.smallTileInfo.GetLength(1))
			{
				continue;
			}
			
			if ((unit as ClMobileUnit).IsStraightLineToTileBlocked(unit.myTransform.position.x, unit.myTransform.position.z, nextXIndex, nextZIndex, true))
			{
				continue;
			}

			float thisDistToNexus = unit.game.smallTileInfo[nextZIndex, nextXIndex].distanceToNexus[nexusIndex];
			// Strict comparison: only tiles closer than the best so far qualify, so ties go to the
			// earlier offset.
			if (thisDistToNexus < distToNexus)
			{
				nextTileOffsetIndex = i;
				distToNexus = thisDistToNexus;
			}
		}

		// 현재 위치의 16방향이 전부 막혔을 경우는 얼굴 부딪힌 상황이므로 주변에서 가장 가까운 이동할 수 있는 곳으로 스텝을 내디딘다.
		if (nextTileOffsetIndex == -1)
		{
			// This fallback pass skips the straight-line blocking check but still requires a lower
			// distance than the current tile's.
			for (int i = 0; i < 16; i++)
			{
				int nextXIndex = unit.smallTileIndexX + nextTileOffset[i,0];
				int nextZIndex = unit.smallTileIndexZ + nextTileOffset[i,1];
				if (nextZIndex < 0 || nextZIndex >= unit.game.smallTileInfo.GetLength(0) ||
					nextXIndex < 0 || nextXIndex >= unit.game.smallTileInfo.GetLength(1))
				{
					continue;
				}
				
				float thisDistToNexus = unit.game.smallTileInfo[nextZIndex, nextXIndex].distanceToNexus[nexusIndex];
				if (thisDistToNexus < distToNexus)
				{
					nextTileOffsetIndex = i;
					distToNexus = thisDistToNexus;
				}
			}
		}

		// 다음 타일을 찾았으면
		if (nextTileOffsetIndex != -1)
		{
			int nextXIndex = unit.smallTileIndexX + nextTileOffset[nextTileOffsetIndex,0];
			int nextZIndex = unit.smallTileIndexZ + nextTileOffset[nextTileOffsetIndex,1];
			// Tile centre: with tile size 1 and index 3, x is 3.5; y is set to 0.
			nextPosition.x = nextXIndex * unit.game.smallTileSize + unit.game.halfSmallTileSize;
			nextPosition.y = 0.0f;
			nextPosition.z = nextZIndex * unit.game.smallTileSize + unit.game.halfSmallTileSize;
			nextStep = nextPosition;
			return true;
		}
		return false;
	}

	public override string GetDescription()
	{
		return "nexus";
	}
}
