/*
 * Two-button revival popup that records OK or Cancel in touchState. It also copies text into its
 * label every frame, so callers set text rather than the label itself.
 */
using UnityEngine;

public class DungeonRevivalWindow : MonoBehaviour {
	public enum TOUCHSTATE
	{
		TOUCH_NONE = 0,
		TOUCH_OK,
		TOUCH_CANCEL,
	};
	public TOUCHSTATE touchState;
	
	public UILabel label;
	public string text = string.Empty;
	
	void TouchedOK()
	{
		touchState = TOUCHSTATE.TOUCH_OK;
	}
	
	void TouchedCancel()
	{
		touchState = TOUCHSTATE.TOUCH_CANCEL;
	}

	/// <summary>
	/// Because the copy happens each frame, the empty default text clears the label until a caller
	/// assigns text.
	/// </summary>
	void Update()
	{
		label.text = text;
	}
}
