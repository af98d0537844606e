/*
 * AI state that walks its owner toward a ClMoveTarget, following the target's waypoints one after
 * another each frame. On entry it either reports EVT_REACHED_DESTINATION at once or switches the
 * unit into US_MOVE. Update then moves the unit and asks the target for the next waypoint whenever
 * the current one is reached. It raises EVT_PATH_BLOCKED or EVT_REACHED_DESTINATION through the
 * owner's controller. Arrival needs the unit within the radius of both the final and the current
 * step positions, with no wall or door on the straight line to the final tile.
 */
using UnityEngine;

public class ClAIStateMoveTo : ClAIState
{
	private ClMoveTarget destination;
	private float destinationRadiusSqr;
	/// <summary>
	/// Chosen once in the constructor: Dungeon missions use the game's IsTileBlocked, and every
	/// other mission type uses IsTileBlockedByUnit.
	/// </summary>
	System.Func<int, int, ClUnit, EPathType, bool> IsTileBlocked;

	public ClAIStateMoveTo(ClUnit owner, ClMoveTarget destination, float destinationRadius) : base(owner)
	{
		this.destination = destination;
		// Stored squared so it can be compared with sqrMagnitude without a square root; a radius
		// of 1.5 gives 2.25.
		destinationRadiusSqr = destinationRadius * destinationRadius;

		if (owner.game.missionType == MissionInfo.Type.Dungeon)
		{
			IsTileBlocked = owner.game.IsTileBlocked;
		}
		else
		{
			IsTileBlocked = owner.game.IsTileBlockedByUnit;
		}
	}

	public override void OnEnterState()
	{
		if (IsAtDestination())
		{
			owner.controller.SendEvent(EEventType.EVT_REACHED_DESTINATION);
		}
		else
		{
			owner.ChangeUnitState(EUnitState.US_MOVE);
		}
	}

	public override void OnExitState()
	{
		if (owner.myTransform != null)
		{
			// Resets moveTarget to the unit's current position when the state ends.
			owner.moveTarget = owner.myTransform.position;
		}
	}

	public override void Update(float deltaTime)
	{
		// If something moved the unit out of US_MOVE, this frame only restores the state and does
		// not move the unit.
		if (owner.unitState != EUnitState.US_MOVE)
		{
			owner.ChangeUnitState(EUnitState.US_MOVE);
			return;
		}

		Vector3 nextPosition = destination.GetPosition();
		bool arrivedToDestination;
		Vector3 newPosition = new Vector3();

		// Each pass spends the frame's movement on one waypoint, and leftover time carries into
		// the next pass. Example: speed 5 and deltaTime 0.1 give 0.5 units; with 0.3 left to the
		// waypoint, deltaTime becomes (0.5 − 0.3) / 5 = 0.04 for the next waypoint.
		do
		{
			arrivedToDestination = false;

			float moveDistance = deltaTime * owner.curMoveSpeed;
			Vector3 temp = nextPosition - owner.myTransform.position;
			temp.y = 0f;
			float remainDistance = temp.magnitude;
			if (moveDistance >= remainDistance)
			{
				deltaTime = (moveDistance - remainDistance) / owner.curMoveSpeed;
				// Snapping onto the waypoint keeps the waypoint's own y, while the partial-step
				// branch samples the terrain height.
				newPosition = nextPosition;
				arrivedToDestination = true;
			}
			else
			{
				float mulVal = moveDistance / remainDistance;

				newPosition.x = owner.myTransform.position.x + (temp.x) * mulVal;
				newPosition.z = owner.myTransform.position.z + (temp.z) * mulVal;
				newPosition.y = owner.game.GetTerrainHeight(newPosition.x, newPosition.z);
			}

			int xIndex = owner.game.GetSmallTileXIndex(newPosition.x);
			int zIndex = owner.game.GetSmallTileZIndex(newPosition.z);
			// Blocking is checked only when the step enters a different small tile, so movement
			// inside the current tile is never stopped here.
			if (xIndex != owner.smallTileIndexX || zIndex != owner.smallTileIndexZ)
			{
				if (IsTileBlocked(xIndex, zIndex, owner, EPathType.PT_BLOCK_ALL_MASK))
				{
					owner.controller.SendEvent(EEventType.EVT_PATH_BLOCKED);
					owner.isPathBlocked = true;
					arrivedToDestination = false;
					break;
				}
			}
			owner.isPathBlocked = false;
			owner.myTransform.position = newPosition;

			if (IsAtDestination())
			{
				arrivedToDestination = true;
				break;
			}
		} while (arrivedToDestination && destination.GetNextPosition(ref nextPosition));

		owner.moveTarget = nextPosition;
		if (arrivedToDestination)
		{
			owner.controller.SendEvent(EEventType.EVT_REACHED_DESTINATION);
		}
	}

	private bool IsAtDestination()
	{
		if (owner == null)
			return false;

		bool atDestination = false;
		Vector3 temp = destination.GetFinalPosition() - owner.myTransform.position;
		temp.y = 0.0f;
		float distSqr = temp.sqrMagnitude;
		// Both the final position and the current step must be within the radius, so a unit near
		// the end that is still heading to another step is not yet counted as arrived.
		if (distSqr <= destinationRadiusSqr)
		{
			// 최종 목적지에 도착했으나 위치 보정 중일 수 있으므로
			temp = destination.GetPosition() - owner.myTransform.position;
			temp.y = 0.0f;
			distSqr = temp.sqrMagnitude;
			if (distSqr <= destinationRadiusSqr)
			{
				atDestination = true;
			}
		}

		if (atDestination)
		{
			int xIndex = owner.game.GetSmallTileXIndex(destination.GetFinalPosition().x);
			int zIndex = owner.game.GetSmallTileZIndex(destination.GetFinalPosition().z);
			// Even inside the radius, arrival is refused while a wall or door lies on the straight
			// line to the final position's tile; the owner must be a ClMobileUnit for this cast.
			if ((owner as ClMobileUnit).IsStraightLineToTileBlockedByWallOrDoor(owner.myTransform.position.x, owner.myTransform.position.z, xIndex, zIndex))
			{
				atDestination = false;
			}
		}

		return atDestination;
	}

	public override void Render(int line)
	{
		base.Render(line);
		ClGameUI ui = owner.game.gameUI;
		// Draws a guide line to the current step, and also draws the whole path when the target is
		// a ClMoveTargetPath.
		ui.DrawGuideLine2(owner.myTransform.position, destination.GetPosition(), Color.white);
		ClMoveTargetPath path = destination as ClMoveTargetPath;
		if (path != null)
			path.DrawPath(ui);
	}

	public override string GetDescription()
	{
		return "Move to " + destination.GetDescription();
	}
}
