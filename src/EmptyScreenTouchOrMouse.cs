using UnityEngine;
using System.Collections.Generic;

//
// TouchWrapper で Touch.position にしかアクセスしてない場合、
// UI上をタッチしてても TouchWrapper が Touch を返してしまう。
// そして２ヶ所でタッチしないといけなくなる。
//
// この TouchOrMouse クラスは UI上をタッチしてた場合、共通して Empty を返す。
// TouchWrapper と併用した場合、TouchWrapper が Touch を返しても、このクラスは Empty を返すので、
// UI上をタッチしても反応は１ヶ所だけになる。
//

public class EmptyScreenTouchOrMouse : MonoBehaviour {

	/// <summary>
	/// Camera whose event receivers define the interface; a touch hitting anything it can receive
	/// events on is not reported as empty.
	/// </summary>
	public UICamera _UICamera;

    /// <summary>
    /// Static so Touches() can be called without an instance; Awake empties and refills the list,
    /// so only the camera of the most recently awakened instance is checked.
    /// </summary>
    static List<UICamera> _UICameraList = new List<UICamera>();
    static List<int> _prevFreeTouchIDList = new List<int>();

	void Awake() {
		_UICameraList.Clear();
		_prevFreeTouchIDList.Clear();

        _UICameraList.Add(_UICamera);
    }

	/// <summary>
	/// Returns touches that began off the interface and keeps reporting the same finger on later
	/// frames, so a drag that starts on empty screen stays empty even after it crosses the
	/// interface. Call once per frame: each call replaces the remembered finger IDs.
	/// </summary>
	public static TouchWrapper.TouchPos[] Touches() {
        List<TouchWrapper.TouchPos> _emptyTouchList = new List<TouchWrapper.TouchPos>();

		for(int i = 0; i < TouchWrapper.touchCount; i++) {
			TouchWrapper.TouchPos touch = TouchWrapper.Touches(i);
			
			// new touch, check the touch position to see if it hit the event area
			if (touch.phase == TouchPhase.Began) {
				if (!Raycast(touch.position))
					_emptyTouchList.Add(touch);
			}
			// existing touch (currently stationary), but earlier touch had hit, so return it
			else if (touch.phase == TouchPhase.Stationary ||
					 touch.phase == TouchPhase.Moved ||
					 touch.phase == TouchPhase.Ended) {
				// A touch that began on the interface never enters the list, so its later phases
				// are dropped too. Canceled touches are always dropped.
				if (_prevFreeTouchIDList.Contains(touch.fingerID))
					_emptyTouchList.Add(touch);
			}
        }

		// Only fingers returned this frame are remembered, so a finger missing for one call is
		// forgotten for good.
		_prevFreeTouchIDList.Clear();
		foreach(TouchWrapper.TouchPos touch in _emptyTouchList) {
			_prevFreeTouchIDList.Add(touch.fingerID);
		}

        return _emptyTouchList.ToArray();
    }

	static bool Raycast(Vector3 position) {
		foreach(UICamera cam in _UICameraList) {
			Camera camera = cam.cachedCamera;

			if (!IsActivate(camera))
				continue;

				// Without this check, a point outside this camera's viewport could still produce a
				// ray and hit a receiver the user cannot see.
				if (!IsInScreenArea(camera, position))
					continue;

				Ray ray = camera.ScreenPointToRay(position);
				RaycastHit hit;
				// A positive rangeDistance limits the ray; otherwise it covers the clip range,
				// e.g. near 0.3 and far 1000 give 999.7.
				float dist = CalcDistance(cam);
				if (Physics.Raycast(ray, out hit, dist, GetUIMask(cam)))
					return true;
        }

		return false;
    }

	static bool IsActivate(Camera cam) {
		return cam.enabled && cam.gameObject.active;
	}

	static bool IsInScreenArea(Camera cam, Vector3 position) {
		Vector3 viewportPoint = cam.ScreenToViewportPoint(position);

		if (viewportPoint.x < 0f || 1f < viewportPoint.x ||
		    viewportPoint.y < 0f || 1f < viewportPoint.y )
			return false;

		return true;
	}

	static float CalcDistance(UICamera cam) {
		if (cam.rangeDistance > 0f)
			return cam.rangeDistance;

		return cam.cachedCamera.farClipPlane - cam.cachedCamera.nearClipPlane;
	}

	/// <summary>
	/// Only layers this camera both draws and takes events from count as interface.
	/// </summary>
	static int GetUIMask(UICamera cam) {
		return cam.cachedCamera.cullingMask & (int)cam.eventReceiverMask;
	}
}
