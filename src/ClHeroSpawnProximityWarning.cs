/*
 * Sends each unit of another team that enters the trigger an EVT_SEE_TURRET event carrying this
 * object's position.
 */
using UnityEngine;

public class ClHeroSpawnProximityWarning : MonoBehaviour 
{
	public 	ETeamType			teamType = ETeamType.TT_BLUE;
	
	
	void OnTriggerEnter(Collider other) 
	{
		ClUnit unit = ClHelper.GetUnit(other);
		if (unit != null && unit.teamType != teamType)
			unit.controller.SendEvent(EEventType.EVT_SEE_TURRET, new PositionEventArgs(transform.position));
	}
}
