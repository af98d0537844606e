/*
 * Starts the stage boss event once, the first time the controlled unit enters or stands in this
 * trigger; other colliders are ignored.
 */
using UnityEngine;

public class Stage21EventCollider : MonoBehaviour 
{
	bool beforeEvent = true;
	
	void OnTriggerEnter(Collider other) 
	{
		if( beforeEvent == false )	return;
		
		EventStart(other);
	}

	void OnTriggerStay(Collider other) 
	{
		if( beforeEvent == false )	return;
		
		EventStart(other);
	}

	void EventStart(Collider other)
	{
		if( ClGame.Instance().currentControlUnit.gameObject != other.gameObject )	return;
		
		beforeEvent = false;
		
		ClGame.Instance().StageBossLevelEventScript();
	}
}
