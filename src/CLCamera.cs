/*
 * Drives a Unity camera each frame by calling the handler stored for the current cameraState, then
 * adding shake jitter. ISO, FRONT and SIDE find a look-at point from the game's control unit, a
 * stored position or an editor spawn object, then place and aim the camera at a zoom-scaled offset
 * from it. FREE moves and turns the camera from keyboard and mouse input. Start fills the handler
 * table and finds the game before Update first runs. Touch scrolling pans from the position
 * captured on the first call of a gesture, and MoveToCamera slides the stored look-at point toward
 * a target in a coroutine.
 */
using System.Collections.Generic;
using UnityEngine;

/**
 * Camera manager class
 * @class clCamera
 */
public class ClCamera : MonoBehaviour
{
	// declare
	// local variables ==================
	// 타겟이 없을 경우 ISO, '암것도 안함' 모드로 동작
	public enum LOOKAT {LOOKAT_NONE = 0, LOOKAT_CHAMP = 1, LOOKAT_SOMEPOSITION = 2, LOOKAT_ELSE = 3 };
	
	/// <summary>
	/// Handler type for one camera state; Update runs the one that matches cameraState.
	/// </summary>
	delegate void CameraProcess();
	private ClGame game;
	
	[System.NonSerializedAttribute] //아주 가끔 initialized iteself 에러가 남. 이거 넣으면 죽는 경우는 없음
	public Transform myTransform;
	/// <summary>
	/// Assigned in Awake, so it stays null until some ClCamera has woken and then refers to the
	/// most recent one.
	/// </summary>
	private static ClCamera instance = null;
	public ClCameraState cameraState;
	/// <summary>
	/// Filled in Start from the inspector values so that InitCameraForGameStart can restore them.
	/// </summary>
	private float zoomGameStartValue;
	private float rotAngleGameStartValue;
	/// <summary>
	/// A cameraState with no entry here makes Update throw KeyNotFoundException.
	/// </summary>
	private Dictionary<ClCameraState, CameraProcess> dicCameraProcess = new Dictionary<ClCameraState, CameraProcess>();
	/// <summary>
	/// False at the start of each gesture; the next ScrollPosition call only records originPos.
	/// </summary>
	private bool startScroll = false;
	public bool cameraShakeOn = false;
	
	public LOOKAT lookAtTarget;
	
	// Zoom & RotAngle
	public float scrollSpeed = 0.02f;
	
	/// <summary>
	/// Scales DistanceOffset and HeightOffset. Only SetZoomValue and AddZoomValue clamp it to
	/// zoomMin..zoomMax.
	/// </summary>
	public float zoom = 5f;
	public float zoomMax = 2;
	public float zoomMin = 1.3f;
	public float zoomRate = 0.01f;
	/// <summary>
	/// In degrees; rotates the ISO offset around the vertical axis.
	/// </summary>
	public float rotAngle = 45;
	
	//transform values for ISO
	public float DistanceOffset = 8f;
	public float HeightOffset = 8f;
	/// <summary>
	/// Look-at point in LOOKAT_SOMEPOSITION mode; MoveToCameraProcess moves it.
	/// </summary>
	public Vector3 lookAtSomePosition = Vector3.zero;
	
	private Vector3 firstScrollPosition = Vector3.zero;
	/// <summary>
	/// Every scroll offset is measured from this point, so offsets within one gesture replace each
	/// other instead of adding up.
	/// </summary>
	private Vector3 originPos = Vector3.zero;
	private Vector3 calcVec = Vector3.zero;
	
	// Free camrear
	public float freeCamSensitivityRotX = 2f;
	public float freeCamSensitivityRotY = 2f;
	
	public float freeCamSensitivityMoveX = 1.6f;
	public float freeCamSensitivityMoveY = 0.4f;
	
	// methods
	// getter & setter methods [instance]
	public static ClCamera Instance()
	{
		return instance;
	}

	// logic flow methods
	private void Awake()
	{
		instance = this;
		
		// On this store build, the audio listener is paused and muted, or unpaused at full volume,
		// according to the HQ sound flag.
		if(CustomBuild.instance.storeID == StoreID.TStoreLight)
		{
			if(HQ.instance.bSDKSound == true)
			{
				Debug.Log("ClCamera IsMusicEnabled is true");
				AudioListener.pause = false;
				AudioListener.volume = 1;
			}
			else
			{
				Debug.Log("ClCamera IsMusicEnabled is false");
				AudioListener.pause = true;
				AudioListener.volume = 0;
			}
		}		
	}
	
	public void InitCameraForGameStart()
	{
		zoom = zoomGameStartValue;
		rotAngle = rotAngleGameStartValue;
	}
		
	private void Start()
	{
		zoomGameStartValue = zoom;
		rotAngleGameStartValue = rotAngle;
		myTransform = transform;
		dicCameraProcess[ClCameraState.CLCAM_ISO] = CameraProcess_ISO;
		dicCameraProcess[ClCameraState.CLCAM_FRONT] = CameraProcess_FRONT;
		dicCameraProcess[ClCameraState.CLCAM_SIDE] = CameraProcess_SIDE;
		dicCameraProcess[ClCameraState.CLCAM_FREE] = CameraProcess_FREE;		
		
		// If no object named ClGame exists, Find returns null and the GetComponent call throws.
		game = GameObject.Find("ClGame").GetComponent<ClGame>();
		
		// Clears bit 21, so this camera does not render objects on layer 21.
		camera.cullingMask &= ~(1 << 21);
	}
	
	private void Update()
	{
		dicCameraProcess[cameraState]();
		
		// Runs after the state handler so the jitter is added to the position that handler just
		// set.
		CameraShakeProcess();
		
	}
	
	public Camera CurrentCamera()
	{
		return camera;	
	}
	
	public void ScrollPosition( Vector3 scrollPos )
	{
		// The first call of a gesture records the origin and applies nothing.
		if( startScroll == false )
		{
			startScroll = true;
			originPos = myTransform.position;			
			return;
		}
		
		Vector3 newDir1 = myTransform.right;
		newDir1.Normalize();
		Vector3 newDir2 = myTransform.forward;
		// Forward is flattened onto the ground plane, so vertical scroll pans horizontally even
		// when the camera is pitched.
		newDir2.y = 0;
		newDir2.Normalize();
		
		// Example: with scrollSpeed 0.02 and scrollPos (100, 50), the camera sits 2 units right
		// and 1 unit along flat forward from originPos.
		calcVec = originPos;
		calcVec += newDir1 * scrollSpeed * scrollPos.x;
		calcVec += newDir2 * scrollSpeed * scrollPos.y;
		myTransform.position = calcVec;
	}
	
	public void EndScrollPosition()
	{
		startScroll = false;
	}
		
	public void ActiveScrollCamera()
	{
		camera.enabled = true;
	}

	public void SetFirstScrollPosition( Vector3 firstPos )
	{
		firstScrollPosition = firstPos;
	}
	
	public Vector3 GetFirstScrollPosition()
	{
		return firstScrollPosition;
	}
	
	
	/// <summary>
	/// Returns to following the control unit, ends any scroll gesture, places the camera at once
	/// and takes the current touch as the new scroll start.
	/// </summary>
	public void InitLookAtChamp()
	{
		lookAtTarget = LOOKAT.LOOKAT_CHAMP;
		EndScrollPosition();
		CameraProcess_ISO();
		
		if(TouchWrapper.touchCount > 0)
		{
			SetFirstScrollPosition(TouchWrapper.Touches(0).position);
		}
	}
	
	public void CameraShakeOn()
	{
		cameraShakeOn = true;
	}
	
	public void CameraShakeOff()
	{
		cameraShakeOn = false;
	}
	
	private void CameraShakeProcess()
	{
		if(cameraShakeOn == true)
		{
			// Offset lies inside a sphere of radius 0.1; y is zeroed so the shake stays
			// horizontal.
			Vector3 randomValue = Random.insideUnitSphere * 0.1f;
			randomValue.y = 0;
			myTransform.position += randomValue;
		}
	}
	
	/// <summary>
	/// Returns true only when the value had to be clamped. Example: with zoomMax 2, SetZoomValue(3)
	/// sets zoom to 2 and returns true.
	/// </summary>
	public bool SetZoomValue(float value)
	{
		zoom = value;
		if( zoom > zoomMax )
		{
			zoom = zoomMax;
			return true;
		}
		if( zoom < zoomMin )
		{
			zoom = zoomMin;
			return true;
		}
		return false;
	}
		
	public void AddZoomValue(float addZoomValue)
	{
		zoom += addZoomValue;
		if( zoom > zoomMax )
			zoom = zoomMax;
		else if( zoom < zoomMin )
			zoom = zoomMin;
	}
	
	/// <summary>
	/// In editor mode it tries, in order, the skill-editor midpoint, the control unit or stored
	/// position, then the object named Spawn1 raised by 1. Outside editor mode only the second
	/// source is tried. On false, lookAtPos keeps its old value.
	/// </summary>
	bool FindLookAtPosition(ref Vector3 lookAtPos)
	{
		if( game.isEditorMode )
		{
			if( game.editorTBMode == ClGame.EDITOR_MODE.SKILL && game.editorEnemy != null)
			{
				// Midpoint between the editor enemy and the control unit, raised by half the
				// unit's height.
				lookAtPos = ( game.editorEnemy.myTransform.position + game.currentControlUnit.myTransform.position) * 0.5f;
				lookAtPos.y += game.currentControlUnit.unitHeight * 0.5f;
				return true;
			}
			else if( CheckLookAtControlUnit(ref lookAtPos) )
			{
				return true;
			}
			else
			{
				GameObject obj = GameObject.Find("Spawn1");
				
				if( obj )
				{
					lookAtPos = obj.transform.position;
					lookAtPos.y += 1f;
					return true;
				}
			}
		}
		else
		{
			if( CheckLookAtControlUnit(ref lookAtPos) )
			{
				return true;
			}
		}
		return false;
	}
	
	bool CheckLookAtControlUnit(ref Vector3 lookAtPos)
	{
		// LOOKAT_NONE and LOOKAT_ELSE fall through to false.
		if(lookAtTarget == LOOKAT.LOOKAT_CHAMP)
		{
			if(game.currentControlUnit)
			{
				lookAtPos = game.currentControlUnit.myTransform.position;
				
				if(game.currentControlUnit)
				{
					lookAtPos.y += game.currentControlUnit.unitHeight * 0.5f;
				}
				else
				{
					lookAtPos.y += 0.5f;
				}
				return true;
			}
		}
		else if(lookAtTarget == LOOKAT.LOOKAT_SOMEPOSITION)
		{
			// Always succeeds. It is raised by half the unit's height, or by 0.5 when there is no
			// control unit.
			lookAtPos = lookAtSomePosition;
			if(game.currentControlUnit)
			{
				lookAtPos.y += game.currentControlUnit.unitHeight * 0.5f;
			}
			else
			{
				lookAtPos.y += 0.5f;
			}
			return true;
		}
		
		return false;
	}
	
	public void CameraProcess_ISO()
	{
		Vector3 lookAtPos = Vector3.zero;
		// When no point is found, ISO leaves the camera where it is.
		bool bLookAtPositionFound = FindLookAtPosition(ref lookAtPos);
		if(bLookAtPositionFound == false)
			return;
		Vector3 newPosition = lookAtPos;
		
		//Rotate the z-axis by the camera angle
		float angle = rotAngle * Mathf.Deg2Rad;
		
		// Rotating (0, 1) by the angle gives (-sin, cos). Example: rotAngle 45, zoom 1.5 and both
		// offsets 8 put the camera about 8.49 lower in x, 8.49 higher in z and 12 higher in y than
		// the look-at point.
		Vector2 v = new Vector2(0.0f, 1.0f);
		float cs = Mathf.Cos(angle);
		float sn = Mathf.Sin(angle);
		float px = v.x;
		
		v.x = px * cs - v.y * sn ;
		v.y = px * sn + v.y * cs ;
		
		newPosition.x += zoom * v.x * DistanceOffset;
		newPosition.z += zoom * v.y * DistanceOffset;
		newPosition.y += zoom * HeightOffset;
		
		ApplyNewPosition(newPosition, lookAtPos);
	}
	
	void CameraProcess_FRONT()
	{
		Vector3 lookAtPos = Vector3.zero;
		// The found flag is ignored; with no point found, the camera aims at the world origin.
		FindLookAtPosition(ref lookAtPos);
		Vector3 newPosition = lookAtPos;
		// Camera sits straight along +z at the look-at height.
		newPosition.z += zoom * DistanceOffset;
		ApplyNewPosition(newPosition, lookAtPos);
	}
	
	void CameraProcess_SIDE()
	{
		Vector3 lookAtPos = Vector3.zero;
		FindLookAtPosition(ref lookAtPos);
		Vector3 newPosition = lookAtPos;
		newPosition.x += zoom * DistanceOffset;
		ApplyNewPosition(newPosition, lookAtPos);
	}
	
	void ApplyNewPosition(Vector3 newPosition, Vector3 targetPos)
	{
		// Only the x components are checked for NaN and infinity.
		if( float.IsInfinity(newPosition.x) ) { return; }
		if( float.IsNaN(newPosition.x) ) { return; }
		if( float.IsInfinity(targetPos.x) ) { return; }
		if( float.IsNaN(targetPos.x) ) { return; }
		
		// a bit of epsilon-hack. If float accuracy is off, there can be lookats of vectors that 
		// are identically, which causes lookat() to throw exception and freeze whole 
		// engine in infinite loop. 
		
		newPosition.x += Mathf.Epsilon; 
		targetPos.x += Mathf.Epsilon;
		
		myTransform.position = newPosition;
		myTransform.LookAt(targetPos);
		
		// 死亡中断 行動不能時にカメラのLockが解除はなるのでまた設定。
		if( game.isEditorMode == false && game.currentControlUnit != null && game.currentControlUnit.IsDead() && game.missionInfo.type != MissionInfo.Type.Dungeon )
		{
			// With LOOKAT_NONE, later lookups outside editor mode fail, so ISO stops moving the
			// camera.
			lookAtTarget = LOOKAT.LOOKAT_NONE;
		}
		
		// Stores the resulting pitch and heading so FREE mode turns from the last fixed-mode
		// orientation.
		mPitch = myTransform.rotation.eulerAngles.x;
		mHdg = myTransform.rotation.eulerAngles.y;
	}
	
	/**
	 *	Free camrea 
	 */
	
	void CameraProcess_FREE()
	{
	    Vector3 dir = myTransform.forward;
		dir.Normalize();
	    // The scroll wheel moves the camera along its view direction, scaled by 100 per second.
	    myTransform.position += dir * Input.GetAxis("Mouse ScrollWheel") * 100f * Time.deltaTime;
	    
		float axisDir = Input.GetAxis("Horizontal") * freeCamSensitivityMoveX;
		float axisDir2 = Input.GetAxis("Vertical") * freeCamSensitivityMoveY;
	    // With Shift held, horizontal input strafes right and vertical input moves up. Otherwise
	    // vertical input moves forward and horizontal input turns the heading.
	    if( Input.GetKey( KeyCode.LeftShift ) )
	    {
			Strafe(axisDir);
			Strafe2(axisDir2);
	    }
	    else
	    {
			MoveForwards(axisDir2);
			ChangeHeading(axisDir);
	    }

		// Only the right button rotates; the left button alone enters this block but changes
		// nothing.
		if (Input.GetMouseButton(0) || Input.GetMouseButton(1))
	    {
		    float x = Input.GetAxis("Mouse X") * freeCamSensitivityRotX;
		    float y = Input.GetAxis("Mouse Y") * freeCamSensitivityRotY;
		    if( Input.GetMouseButton(1) )
		    {
			    ChangeHeading(x);
			    ChangePitch(-y);
		    }
	    }
	}

	void MoveForwards(float aVal)
	{
		Vector3 dir = myTransform.forward;
		dir.Normalize();
		myTransform.position += aVal * dir;
	}
	
	void Strafe(float aVal)
	{
		myTransform.position += aVal * myTransform.right;
	}
	
	void Strafe2(float aVal)
	{
		myTransform.position += aVal * myTransform.up;
	}

	void ChangeHeight(float aVal)
	{
		myTransform.position += aVal * Vector3.up;
	}

	/// <summary>
	/// Heading builds up in mHdg; roll is always reset to 0.
	/// </summary>
	void ChangeHeading(float aVal)
	{
		mHdg += aVal;
		ClCamera.WrapAngle(ref mHdg);
		myTransform.localEulerAngles = new Vector3(mPitch, mHdg, 0);
	}
	
	void ChangePitch(float aVal)
	{
		mPitch += aVal;
		ClCamera.WrapAngle(ref mPitch);
		myTransform.localEulerAngles = new Vector3(mPitch, mHdg, 0);
	}
	
	/// <summary>
	/// Euler angles that FREE mode builds on; ApplyNewPosition refreshes them.
	/// </summary>
	float mHdg;
    float mPitch;
	
	/// <summary>
	/// Adds or subtracts 360 at most once. Example: 370 becomes 10 and -365 becomes -5, but 800
	/// becomes 440.
	/// </summary>
	public static void WrapAngle(ref float angle)
    {
        if (angle < -360F)
        {
	        angle += 360F;
        }
        if (angle > 360F)
        {
	        angle -= 360F;
        }
    }
	
	public void MoveToCamera(Vector3 targetPos, float moveSpeed)
	{
		// When following the unit, the slide starts from the unit's position; this needs a control
		// unit to be present.
		if(lookAtTarget == LOOKAT.LOOKAT_CHAMP)
		{
			lookAtSomePosition = game.currentControlUnit.myTransform.position;
		}
		lookAtTarget = LOOKAT.LOOKAT_SOMEPOSITION;
		// Stops every coroutine on this component, including any slide already running.
		StopAllCoroutines();
		StartCoroutine(MoveToCameraProcess(targetPos, moveSpeed));
	}
	
	private System.Collections.IEnumerator MoveToCameraProcess(Vector3 pos, float moveSpeed)
	{
		// Waits one frame before moving.
		yield return null;
		
		// Stops once within distance 1 of pos without snapping onto it. With moveSpeed 0 the loop
		// runs until stopped.
		while( (pos - lookAtSomePosition).sqrMagnitude > 1f)
		{
			Vector3 dir = pos - lookAtSomePosition;
			dir.Normalize();
			lookAtSomePosition += dir * moveSpeed * Time.deltaTime;
			yield return new WaitForFixedUpdate();
		}
	}
}
