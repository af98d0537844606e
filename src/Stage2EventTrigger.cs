/*
 * Starts the stage boss event once, when the controlled unit is inside this trigger and the first
 * red turret has under 500 HP.
 */
using UnityEngine;

public class Stage2EventTrigger : MonoBehaviour 
{
	bool beforeEvent = true;
	
	void OnTriggerEnter(Collider other) 
	{
		if( beforeEvent == false )	return;

		if(IsTriggerOn() == true)
		{
			EventStart(other);
		}
	}

	void OnTriggerStay(Collider other) 
	{
		if( beforeEvent == false )	return;
		
		// Checking on Stay lets the event start if the turret drops below 500 while the player
		// already stands inside.
		if(IsTriggerOn() == true)
		{
			EventStart(other);
		}
	}

	void EventStart(Collider other)
	{
		if( ClGame.Instance().currentControlUnit.gameObject != other.gameObject )	return;
		
		beforeEvent = false;
		
		ClGame.Instance().StageBossLevelEventScript();
	}
	
	bool IsTriggerOn()
	{
	    if (ClGame.Instance().listTurretTeamRed.Count == 0) return false;
		if( ClGame.Instance().listTurretTeamRed[0] && ClGame.Instance().listTurretTeamRed[0].HP < 500)
		{
			return true;
		}
		
		return false;
	}
}
