/*
 * Moves one door between two target transforms with iTween and tracks whether it is open or
 * closed. SetDoorManager flips the inspector state and calls ActionDoor, which moves toward the
 * opposite state, so the door animates into the state the inspector gave it. OpenDoor and
 * CloseDoor ignore a request for the state the door is already in.
 */
using UnityEngine;
using System.Collections;

public class DoorOpenCloseProcess : MonoBehaviour {
	public enum DOORSTATE{
		OPEN,
		CLOSE
	};
	private DoorOpenCloseManager manager;
	private Transform myTransform;
	
	public Transform	openDoorTo;
	public Transform	closeDoorTo;
	
	public DOORSTATE	doorState;
	
	public void SetDoorManager(DoorOpenCloseManager _manager){
		manager = _manager;
		if(doorState == DOORSTATE.CLOSE){
			doorState = DOORSTATE.OPEN;
		} else {
			doorState = DOORSTATE.CLOSE;
		}
		ActionDoor();
	}
 
	// Use this for initialization
	void Start () {
		myTransform = this.transform;
	}
	
	void OpenDoorAction() {
		doorState = DOORSTATE.OPEN;
		
		// Stops any running tween, so a reversal partway through a move starts from the door's
		// current position.
		iTween.Stop(gameObject);
		
		Hashtable args = new Hashtable();
		args.Add("position", openDoorTo);
		args.Add("time", manager.doorMoveTime);
		args.Add("easetype", iTween.EaseType.easeOutCubic);
		
		iTween.MoveTo(gameObject, args);
	}

	void CloseDoorAction() {
		doorState = DOORSTATE.CLOSE;
		
		iTween.Stop(gameObject);
		
		Hashtable args = new Hashtable();
		args.Add("position", closeDoorTo);
		args.Add("time", manager.doorMoveTime);
		args.Add("easetype", iTween.EaseType.easeOutCubic);
		
		iTween.MoveTo(gameObject, args);		
	}
	
	public Transform MyTransform(){
		return myTransform;
	}
	
	public void ActionDoor(){
		if(doorState == DOORSTATE.CLOSE){
			OpenDoorAction();
		} else {
			CloseDoorAction();
		}
	}
	
	public void OpenDoor(){
		if(doorState == DOORSTATE.OPEN) {
			return;
		}
		
		OpenDoorAction();
	}
	
	public void CloseDoor(){
		if(doorState == DOORSTATE.CLOSE) {
			return;
		}
		
		CloseDoorAction();
	}
}
