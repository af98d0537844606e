using UnityEngine; 

// abstract mobile + desktop platform input compatibility
// similar in approach to the cocoa ios input APIs
public class TouchWrapper 
{ 
	// struct to stand in for UITouch.
	public class TouchPos {
		public Vector3 position;
		public TouchPhase phase;
		public int fingerID;
		public int tapCount;
	}
	
	// Touches array static method.
	// Maps the three unity Input arrays together to mimic iossdk Touches system.
	public static TouchPos Touches (int ID) {
		// create new touches struct from touch input.
		TouchPos pos = new TouchPos()
		{
			phase = Input.touches[ID].phase,
			position = Input.touches[ID].position,
			fingerID = Input.touches[ID].fingerId,
			tapCount = Input.touches[ID].tapCount,
		};
		return pos;
	}
	
	// static touchcount hijack.
	public static int touchCount 
	{ 
		get { 
			return Input.touchCount; 
		} 
	}
	
	
	// Return true if the mouse button was pressed this frame, is held, or released.
	private static bool MouseClicked (int button)
	{
		return Input.GetMouseButtonDown (button) || Input.GetMouseButton(button) || Input.GetMouseButtonUp(button);
	}
}
