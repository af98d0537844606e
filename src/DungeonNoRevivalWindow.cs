/*
 * Records the player's OK tap in the public touchState for other code to read. Nothing here resets
 * it to TOUCH_NONE.
 */
using UnityEngine;

public class DungeonNoRevivalWindow : MonoBehaviour {
	public enum TOUCHSTATE
	{
		TOUCH_NONE = 0,
		TOUCH_OK,
	};
	public TOUCHSTATE touchState;
	
	void TouchedOK()
	{
		touchState = TOUCHSTATE.TOUCH_OK;
	}
}
