/*
 * Places one unit's minimap icon on each physics step. It maps the unit's world x and z onto the
 * minimap size and turns the icon against the pivot's rotation. Init must be called first: it
 * stores the unit and world size, reads the minimap scale and offset from MinimapImgPosition and
 * initialises the parent MinimapPivot. The icon destroys itself when the tracked transform is gone
 * or has been parented to the controlled unit. While the unit is outside the fog reveal, the icon
 * is moved far off the map.
 */
using UnityEngine;

public class PositionToMinimapPos : MonoBehaviour
{
	private ClUnit iconBaseUnit;
	
	private Transform myTransform;
	private MinimapPivot minimapPivot;
	
	private float worldWidth;
	private float worldHeight;
	
	private Transform iconBaseTransform;

	// 미니맵 스케일 조절 변수
	private float minimapWidthSize = 150f;
	private float minimapHeightSize = 150f;
	private float minimapScreenOffset = 2f;
	private float rotationScaleOffset = 0.1f;
	public float localBaseScale = 1f;
	public float maxScale = 1f;
	
	void FixedUpdate()
	{
		UpdateMinimapPosition();
	}
	
	public void Init( ClUnit unit, Transform _unitTransform, float _worldWidth, float _worldHeight , float _rotationScale, float _maxScale)
	{
		this.iconBaseUnit = unit;
		this.iconBaseTransform = _unitTransform;
		this.worldWidth = _worldWidth;
		this.worldHeight = _worldHeight;
		this.rotationScaleOffset = _rotationScale;
		this.maxScale = _maxScale;
		
		this.myTransform = transform;
		this.minimapPivot = myTransform.parent.GetComponent<MinimapPivot>();
		this.minimapPivot.Init();
		
		Vector3 clogoScale = MinimapImgPosition.Instance().GetLocalScale();
		this.minimapWidthSize = clogoScale.x;
		this.minimapHeightSize = clogoScale.y;
		
		this.minimapScreenOffset = MinimapImgPosition.Instance().GetScreenOffsetValue();

		localBaseScale = myTransform.localScale.x;
	}
	
	public Vector3 UpdateMinimapPosition()
	{
		if( this.iconBaseTransform == null )
		{
			Destroy( this.gameObject );
			return Vector3.zero;
		}
		
		// With no game or controlled unit yet, the icon stays where it was.
		if(ClGame.Instance() == null || !ClGame.Instance().currentControlUnit)
		{
			return Vector3.zero;
		}
		
		// 현재 Based 유닛이 내 zoneDataUnit을 상속받았으면 소멸.
		if(this.iconBaseTransform.parent == ClGame.Instance().currentControlUnit.myTransform)
		{
			Destroy(this.gameObject);
			return Vector3.zero;	
		}
		
		// A null unit skips the fog check, so the icon is always placed.
		if(this.iconBaseUnit
		&& !this.iconBaseUnit.insideFogReveal)
		{
			myTransform.localPosition = new Vector3(0, -1000000.0f,0);
					
			return Vector3.zero;
		}
		
		Vector3 unitIconPos = this.iconBaseTransform.position;
		
		// For example, with world width and height 100, minimap size 150, offset 2 and a unit at x
		// 20, z 40: x is -30 - 2 = -32 and y is 150 - 60 - 150 - 2 = -62.
		float x = unitIconPos.x / worldWidth * minimapWidthSize * -1 + minimapWidthSize * 0;
		float y = minimapHeightSize - unitIconPos.z / worldHeight * minimapHeightSize - minimapHeightSize * 1;
		
		x -= minimapScreenOffset;
		y -= minimapScreenOffset;

		myTransform.localPosition = new Vector3(x, y, 0);

		float cameraLocalEulerAngleZ = minimapPivot.myTransform.localEulerAngles.z;
		
		myTransform.localEulerAngles = new Vector3(0, 0, -cameraLocalEulerAngleZ);

		return myTransform.position;
	}

	public void UpdateMinimapRotation()
	{
		// This needs MinimapPivot.worldCamera, which a pivot's Init sets.
		float cameraLocalEulerAngleY = MinimapPivot.worldCamera.transform.localEulerAngles.y;
		
		int ratio = (int)( cameraLocalEulerAngleY % 90 );
		if( ratio > 45 ) ratio = 90 - ratio;
		
		
		// maxScale acts as a floor. For example, a yaw of 30 with base 1 and offset 0.1 gives a
		// size of 4, and any size below maxScale is raised to it.
		float size = this.localBaseScale + ratio * this.rotationScaleOffset;
		
		if( size < maxScale )
			size = maxScale;
		
		myTransform.localScale = new Vector3( size, size, 1 ); 
	}
}
