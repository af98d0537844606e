/*
 * Each frame, aligns this camera's viewport to the screen rectangle spanned by two world-space
 * markers as seen through sourceCamera, and scales the orthographic size by that rectangle's
 * height.
 */
using UnityEngine;

/// <summary>
/// Viewport camera automatically takes care of orthographic camera's viewport, aspect ratio, and size in pixels.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	private Camera mCam;

	/// <summary>
	/// Falls back to Camera.main when no source camera is set.
	/// </summary>
	void Start () { mCam = camera; if (sourceCamera == null) sourceCamera = Camera.main; }
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			var v0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			var v1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen points are converted into viewport fractions; for example, on a 1000x500
			// screen, v0=(100,400) and v1=(300,100) give the rect (0.1, 0.2, 0.2, 0.6) and a size
			// of 0.6 times fullSize.
			var r = new Rect(v0.x / Screen.width, v1.y / Screen.height, (v1.x - v0.x) / Screen.width, (v0.y - v1.y) / Screen.height);
			var s = fullSize * r.height;

			// Values are written only when they change.
			if (r != mCam.rect) mCam.rect = r;
			if (mCam.orthographicSize != s) mCam.orthographicSize = s;
		}
	}
}
