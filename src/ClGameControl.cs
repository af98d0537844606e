/*
 * Turns touch and mouse input into camera and gameplay actions each frame. Update sends input to
 * an editor path, or to a game path once the game is no longer waiting to start. Both paths apply
 * mouse-wheel zoom; the game path also drives one-finger camera scrolling and two-finger pinch
 * zoom through ClCamera. Taps become screen rays that TouchGameScreen tests against team-dependent
 * layer masks in priority order. A unit hit goes to PickingProcessForClUnit, which sends a
 * clicked-unit event to the controlled unit's controller, and a ground hit goes to
 * PickingProcessForTerrain, which sends a clicked-ground event and spawns a marker.
 */
using UnityEngine;

public class ClGameControl : MonoBehaviour {
	/// <summary>
	/// Set in Start, so Instance() returns null until this component has started.
	/// </summary>
	private static ClGameControl instance = null;
	
	public static ClGameControl Instance() { return instance; }
	
	private ClGame game;
	private ClCamera clCamera;
	
	/// <summary>
	/// Screen position where the current single touch began, kept so the release can be compared
	/// with it to tell a tap from a drag.
	/// </summary>
	private Vector2 prev_touchPos = new Vector2();
	/// <summary>
	/// Camera zoom taken when a pinch starts or after the last accepted zoom step; the pinch offset
	/// is added to it.
	/// </summary>
	private float baseZoomValue = 0;
	
	/// <summary>
	/// Divisor that shrinks squared finger distances; on a 1000-pixel-wide screen it is 10000.
	/// </summary>
	private float zoomInOutBaseDistance = Screen.width * 10.0f;
	private float firstZoomInOutDistance = 0;
	private Vector2[] touchPos = new Vector2[2];
	
	/// <summary>
	/// Drag radius in pixels, compared as a square: with 2, a touch must move more than 2 pixels
	/// from its start before the camera scrolls.
	/// </summary>
	public float movePositionCheckMaxDistance = 2.0f;
	
	// Use this for initialization
	void Start () {
		instance = this;
		game = gameObject.GetComponent<ClGame>();
		
		Camera cam = ClCamera.Instance().camera;
		clCamera = cam.GetComponent<ClCamera>();
	}
	
	void OnDestroy() {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Editor mode takes precedence; in game mode, input is ignored while the game waits to
		// start.
		if (game.isEditorMode == true) {
			ControlForEditorMode();
		} else if (game.isWaitForStart == false) {
			ControlForGameMode();
		}
	}
	
	void ControlForEditorMode() {
		if (game.editorTBMode == ClGame.EDITOR_MODE.STAT) {
			return;
		}
		
		TouchWrapper.TouchPos[] touches = EmptyScreenTouchOrMouse.Touches();
		int numTouches = touches.Length;
		
		ControlForCameraZoonInOut();
		
		// Here only a single touch that has just begun counts, as a tap; there is no scrolling in
		// editor mode.
		if (numTouches == 1) {
			TouchWrapper.TouchPos touch = TouchWrapper.Touches(0);
			if (touch.phase == TouchPhase.Began) {
				TouchGameScreen(touch.position.x, touch.position.y);
			}
		}
	}
	
	void ControlForGameMode() {
		TouchWrapper.TouchPos[] touches = EmptyScreenTouchOrMouse.Touches();
		int numTouches = touches.Length;
		
		ControlForCameraZoonInOut();
		
		if (numTouches == 1) {
			TouchWrapper.TouchPos touch = touches[0];
			if (touch.phase == TouchPhase.Began) {
				// The begin position goes to the camera as the scroll origin and is also kept
				// locally for the tap test on release.
				clCamera.SetFirstScrollPosition(touch.position);
				
				prev_touchPos.x = touch.position.x;
				prev_touchPos.y = touch.position.y;
			} else if ((touch.phase == TouchPhase.Moved) ||
				(touch.phase == TouchPhase.Stationary)) {
				// Scrolling happens only with no look-at target or in LOOKAT_ELSE; the offset
				// passed runs from the origin to the current finger and is not a per-frame delta.
				if (clCamera.lookAtTarget == ClCamera.LOOKAT.LOOKAT_NONE) {
					Vector3 sqrDistance = clCamera.GetFirstScrollPosition() - touch.position;
					
					float testVal = movePositionCheckMaxDistance * movePositionCheckMaxDistance;
					if (sqrDistance.sqrMagnitude > testVal) {
						CameraScrollMode(clCamera.GetFirstScrollPosition() - touch.position);
					}
				}
				if (clCamera.lookAtTarget == ClCamera.LOOKAT.LOOKAT_ELSE) {
					Vector3 sqrDistance = clCamera.GetFirstScrollPosition() - touch.position;
					
					float testVal = movePositionCheckMaxDistance * movePositionCheckMaxDistance;
					if (sqrDistance.sqrMagnitude > testVal) {
						CameraScrollMode(clCamera.GetFirstScrollPosition() - touch.position);
					}
				}
				
			} else if (touch.phase == TouchPhase.Ended) {
				if (clCamera.lookAtTarget == ClCamera.LOOKAT.LOOKAT_NONE) {
					clCamera.EndScrollPosition();
				} else if (clCamera.lookAtTarget == ClCamera.LOOKAT.LOOKAT_ELSE) {
					// A release counts as a tap only if it lies strictly within 1 pixel of the
					// begin position on each axis; otherwise the scroll ends.
					if ((prev_touchPos.x > touch.position.x - 1) && (prev_touchPos.x < touch.position.x + 1) &&
						(prev_touchPos.y > touch.position.y - 1) && (prev_touchPos.y < touch.position.y + 1)) {
						TouchGameScreen(touch.position.x, touch.position.y);
					} else {
						clCamera.EndScrollPosition();
					}
					
				} else {
					// In any other look-at state, every release is treated as a tap.
					TouchGameScreen(touch.position.x, touch.position.y);
				}
			}
		} else if (numTouches == 2) {
			// A second finger cancels any single-finger scroll in progress.
			clCamera.EndScrollPosition();
			
			TouchWrapper.TouchPos touch1 = touches[0];
			Vector3 newTouch1 = touch1.position;
			
			Vector3 newTouch2 = Vector3.zero;
			TouchWrapper.TouchPos touch2 = touches[1];
			newTouch2 = touch2.position;
			
			// When either finger lands, the pinch restarts from the current spacing and zoom, so
			// the first move does not jump.
			if ((touch1.phase == TouchPhase.Began) ||
				(touch2.phase == TouchPhase.Began)) {
				firstZoomInOutDistance = (newTouch1 - newTouch2).sqrMagnitude / zoomInOutBaseDistance;
				baseZoomValue = clCamera.zoom;
			}
			
			if ((touch1.phase == TouchPhase.Moved) ||
				(touch1.phase == TouchPhase.Stationary) ||
				(touch2.phase == TouchPhase.Moved) ||
				(touch2.phase == TouchPhase.Stationary)) {
				// in-out progress
				MultiTouchZoomInProcess(newTouch1, newTouch2);
			}
			
			touchPos[0] = newTouch1; // it's not delta value. just position.
			touchPos[1] = newTouch2;
		}
	}
	
	void TouchGameScreen(float x, float y) {
		// In editor mode, taps near the edges are dropped: right margin 255 pixels for MINION, 170
		// otherwise, 40 at top and bottom, and in ETC mode the left 150 pixels too.
		if (game.isEditorMode == true) {
			if (game.editorTBUnitType == UNIT_TYPE.MINION) {
				if (x > (Screen.width - 255)) {
					return;
				}
			} else {
				if (x > (Screen.width - 170)) {
					return;
				}
			}
			
			if (y < 40) return;
			if (y > (Screen.height - 40)) return;
			
			if (game.editorTBMode == ClGame.EDITOR_MODE.ETC) {
				if (x < 150) return;
			}
		}
		
		Camera cam = ClCamera.Instance().camera;
		Ray ray = cam.ScreenPointToRay(new Vector3(x, y, 0));
		
		ClUnit ctrlUnit = game.currentControlUnit;
		// Without a controllable unit, only terrain picking runs.
		if (!ctrlUnit || !ctrlUnit.IsControllable())
		{
			PickingProcessForTerrain(ray, 1 << 20);
			return ;
		}

		int cl = 0;
		int el = 0;
		int nl = 0;
		int al = 0;
		int ol = 0;
		// The branches mirror each other: blue's el is the other branch's al, blue's al is the
		// other branch's el, cl moves between bits 13 and 12, and nl and ol do not change.
		if (ctrlUnit.teamType == ETeamType.TT_BLUE) {
			cl = 1 << 13;
			el = (1 << 13) | (1 << 15) | (1 << 18);
			nl = 1 << 16;
			al = (1 << 12) | (1 << 14) | (1 << 17) | (1 << 22);
			ol = 1 << 23;
		} else {
			cl = 1 << 12;
			el = (1 << 12) | (1 << 14) | (1 << 17) | (1 << 22);
			nl = 1 << 16;
			al = (1 << 13) | (1 << 15) | (1 << 18);
			ol = 1 << 23;
		}

		if (game.selectedSkillStatus == ESkillUIStatus.ST_GROUND_READY ||
			game.selectedSkillStatus == ESkillUIStatus.ST_GROUND_BOX_READY ||
			game.selectedSkillStatus == ESkillUIStatus.ST_GROUND_SECTOR_READY) {
			PickingProcessForTerrain(ray, 1 << 20);
		} else if (game.selectedSkillStatus == ESkillUIStatus.ST_DIRECTION_READY ||
			game.selectedSkillStatus == ESkillUIStatus.ST_DIRECTION_SECTOR_READY) {
			PickingProcessForTerrain(ray, 1 << 20);
		} else if (game.selectedSkillStatus == ESkillUIStatus.ST_TARGET_READY ||
			game.selectedSkillStatus == ESkillUIStatus.ST_TARGET_SECTOR_READY)
		{
			// The mask keeps only the groups the selected skill's filter allows; for example,
			// STF_OPPOSITE_TEAM alone gives el.
			ClChamp playerChamp = ctrlUnit as ClChamp;
			SkillTargetFilter targetFilterType = playerChamp.skillTargetFilter[game.selectedSkillIndex];

			int checkLayerMask = 0;
			if ((targetFilterType & SkillTargetFilter.STF_OPPOSITE_TEAM) != 0) {
				checkLayerMask |= el;
			}
			if ((targetFilterType & SkillTargetFilter.STF_ALLIES) != 0) {
				checkLayerMask |= al;
			}
			if ((targetFilterType & SkillTargetFilter.STF_NEUTRAL) != 0) {
				checkLayerMask |= nl;
			}
			
			// heroes priority
			if (PickingProcessForClUnit(ray, checkLayerMask & ((1 << 12) | (1 << 13)))) {
				return ;
			}

			// Without STF_HEROES_ONLY, a second pass tries the allowed layers other than bits 12
			// and 13.
			if ((targetFilterType & SkillTargetFilter.STF_HEROES_ONLY) == 0) {
				if (PickingProcessForClUnit(ray, checkLayerMask & (~((1 << 12) | (1 << 13))))) {
					return ;
				}
			}
			
			// If no target lies under the tap, the skill selection is cancelled and its area
			// hidden before terrain picking.
			game.selectedSkillStatus = ESkillUIStatus.ST_NONE;
			game.selectedSkillIndex = -1;
			game.HideSkillAreaProcess();
			
			PickingProcessForTerrain(ray, 1 << 20);
		} else {
			// Normal taps try cl first, then el and nl together, then ol, and only then the
			// terrain.
			if (PickingProcessForClUnit(ray, cl) == true) {
				return ;
			}
			if (PickingProcessForClUnit(ray, el | nl) == true) {
				return ;
			}
			if (PickingProcessForClUnit(ray, ol) == true) {
				return ;
			}
			
			// ground picking
			PickingProcessForTerrain(ray, 1 << 20);
		}
	}
	
	void PickingProcessForTerrain(Ray ray, int checkLayerMask) {
		RaycastHit hit;
		// A miss does nothing, not even the InitTargetInfo call.
		if(Physics.Raycast(ray, out hit, System.Single.PositiveInfinity, checkLayerMask) == true) {
			ClUnit ctrlUnit = game.currentControlUnit;
			
			// With editorEditBlock set and left Control held, the point goes to the game instead
			// of moving the unit.
			if (game.editorEditBlock == true && Input.GetKey(KeyCode.LeftControl) == true) {
				game.OnClickTerrainPosition(hit.point);
			} else {
				if(ctrlUnit) {
					GameObject obj = hit.collider.gameObject;
					
					if(obj.tag == "Terrain") {
						bool isBlocked = game.IsBlockedAreaByObject(hit.point);
					
						GameObject movePoint = null;
						// A blocked point shows a different marker and sends no move event.
						if(isBlocked == true) {
							movePoint = (GameObject)Instantiate(Resources.Load("Control/can not move point"));
						} else {
							movePoint = (GameObject)Instantiate(Resources.Load("Control/MovePoint"));				
							ctrlUnit.controller.SendEvent(EEventType.EVT_CLICKED_GROUND, 
								new PositionEventArgs(hit.point));
						}
						
						MovePoint movePointScript = movePoint.GetComponent<MovePoint>();
						Vector3 addHeight = hit.point;
						// The marker sits 0.3 units above the hit point.
						addHeight.y += 0.3f;
						movePointScript.SetMovePoint(addHeight);
					}
				}
			}

			// Runs on every hit, whichever branch was taken.
			game.InitTargetInfo();
		}
	}
	
	/// <summary>
	/// Returns true only when a controlled unit exists and the hit object has a ClUnit that is
	/// neither US_DEAD nor US_DONT; false lets TouchGameScreen try its next mask.
	/// </summary>
	bool PickingProcessForClUnit(Ray ray, int checkLayerMask) {
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit, System.Single.PositiveInfinity, checkLayerMask) == true)
		{
			ClUnit ctrlUnit = game.currentControlUnit;
			
			if(ctrlUnit)
			{	
				GameObject obj = hit.collider.gameObject;
				ClUnit clickedUnit = obj.GetComponent<ClUnit>();
				if (clickedUnit != null && clickedUnit.unitState != EUnitState.US_DEAD && clickedUnit.unitState != EUnitState.US_DONT)
				{
					ctrlUnit.controller.SendEvent(EEventType.EVT_CLICKED_UNIT, 
						new AttackEventArgs(clickedUnit));
					return true;
				}	
			}
		}

		return false;
	}
	
	void InputTestForEditorMode() {
	}

	void ControlForCameraZoonInOut() {
		if (clCamera.cameraState == ClCameraState.CLCAM_FREE) {
			return;
		}
		
		// mouse
		float input = Input.GetAxis("Mouse ScrollWheel") * -1;
    	clCamera.AddZoomValue(input * clCamera.zoomRate * Time.deltaTime);
	}
	
	void CameraScrollMode(Vector3 addPos) {
		clCamera.ScrollPosition(addPos);
	}
	
	/// <summary>
	/// Example on a 1000-pixel screen: fingers going from 200 to 300 pixels apart give 40000/10000
	/// = 4 and 90000/10000 = 9, so inOutValue is -5; with zoomRate 2 the zoom becomes baseZoomValue
	/// - 0.5, so spreading the fingers lowers the zoom value.
	/// </summary>
	void MultiTouchZoomInProcess(Vector3 newTouch1, Vector3 newTouch2) {
		float newZoomInOutDistance = (newTouch1 - newTouch2).sqrMagnitude / zoomInOutBaseDistance;
		
		float inOutValue = firstZoomInOutDistance - newZoomInOutDistance;
		if (clCamera.SetZoomValue(baseZoomValue + (inOutValue * clCamera.zoomRate * 0.05f)) == true) {
			// Rebasing only when SetZoomValue reports success keeps later steps relative to the
			// last applied zoom.
			firstZoomInOutDistance = newZoomInOutDistance;
			baseZoomValue = clCamera.zoom;
		}
	}
}
