// Stand-in for NGUI's UICamera: the UI input layer on a camera. It raycasts nothing here: the host or a test sends
// OnClick, OnPress, OnHover, OnDrag and OnSelect by name, and may set the touch and hit it stands for.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ClickNotification
	{
		None,
		Always,
		BasedOnDelta,
	}

	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 delta;
		public GameObject current;
		public GameObject pressed;
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	// The touch being handled; one that a handler called by name may change.
	public static MouseOrTouch currentTouch = new MouseOrTouch();
	// The last raycast hit (no hits here unless the host sets one).
	public static RaycastHit lastHit;

	public int eventReceiverMask = -1;
	public float rangeDistance = -1f;

	Camera mCam;

	public Camera cachedCamera
	{
		get { if (mCam == null) mCam = GetComponent<Camera>(); return mCam; }
	}
}
