/*
 * Turns the minimap pivot to follow the world camera's yaw and shifts it as the angle changes.
 * Init caches the transform and, once for all instances through the static field, finds the camera
 * that renders _3dObject's layer. Until that camera is set, the update does nothing.
 */
using UnityEngine;

public class MinimapPivot : MonoBehaviour
{
	public Transform myTransform;
	private Transform cameraTransform;
	public GameObject _3dObject;
	public static Camera worldCamera = null;
	private float baseLocalX = -76f;
	private float baseLocalY = 76f;
	
	public void Init()
	{
		this.myTransform = transform;
		
		if( worldCamera == null ) {
			worldCamera = NGUITools.FindCameraForLayer(_3dObject.layer);
		}
		
		this.cameraTransform = worldCamera.transform;
	}
	
	void FixedUpdate()
	{
		UpdateMinimapRotation();
	}
	
	public void UpdateMinimapRotation()
	{
		
		if( !worldCamera ) {
			return;
		}
		
		float cameraLocalEulerAngleY = worldCamera.transform.localEulerAngles.y;

		if (!Mathf.Approximately(cameraLocalEulerAngleY, this.myTransform.localEulerAngles.z)) {
			Vector3 localAngle = this.myTransform.localEulerAngles;
			localAngle.z = cameraLocalEulerAngleY + 180;
			this.myTransform.localEulerAngles = localAngle;

			// For example, a yaw of 30 sets z to 210, gives a ratio of 30 and moves the pivot to
			// (-96, 96, 0). A yaw of 60 folds to 30 and gives the same offset.
			int ratio = (int)cameraLocalEulerAngleY % 90;
			if( ratio > 45 ) ratio = 90 - ratio;
			this.myTransform.localPosition = new Vector3( this.baseLocalX - ( ratio * ( 10/15f ) ),
			 											  this.baseLocalY + ( ratio * ( 10/15f ) ),
														  0 );
		}
	}
}
