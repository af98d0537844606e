using UnityEngine;

// 해당 Script가 하는일
// 3D 오브젝트 머리위에 UI 텍스쳐를 띄워 주고 싶을때
// 3D의 World Position으로 부터 2D의 X,Y 화면 위치를 찾아오는 계산을 해주는 Script.

//초기화 시 3D 오브젝트와 2D 오브젝트를 특정하여 변수로 넘겨줌
//해당 함수 UpdateUiPosition 함수를 Update 에서 계속 불러줌.
//UI 오브젝트의 변수들이 바뀌기 때문에 레퍼런스로 넘겨줘야 된다는 특징 때문에, 
//UI를 Pool 로 재사용한다면 이 방법을 이용할 수 없는 가능성이 높다.
public class UiPositionHelper {
	public static Camera worldCamera;
	public static Camera guiCamera;
	
    /// <summary>
    /// Both cameras are static and found only by the first helper; later helpers reuse them
    /// whatever their layers.
    /// </summary>
    public UiPositionHelper(GameObject _3dObject, GameObject _uiObject)
	{
		if(worldCamera == null)
		{
			worldCamera = NGUITools.FindCameraForLayer(_3dObject.layer);	
		}
		if(guiCamera == null)
		{	
			guiCamera = NGUITools.FindCameraForLayer(_uiObject.layer);	
		}
	}
	
	// 해당 3D 오브젝트와  uiObject를 연결 시킴
	// 초기 1회만 실행해도 되고 Update 안에서 실행해도 됨.
	public void UpdateUiPosition(Vector3 worldPos, ref Transform uiTransform)
	{
		if(!uiTransform)
		{
			return;	
		}
		// This goes from world to viewport to GUI-world, so the UI lands over the object on any
		// screen size.
		Vector3 newPos = worldCamera.WorldToViewportPoint(worldPos);
		newPos = guiCamera.ViewportToWorldPoint(newPos);
		
		float halfScreenW = Screen.width*0.5f;
		
		// This adds x divided by half the screen width; for example x 0.5 on a 960-wide screen
		// becomes about 0.501.
		newPos.x += newPos.x / halfScreenW; 
		// Fixed depth for every UI element placed this way.
		newPos.z = 2.0f;
		
		uiTransform.position = newPos;
	}
}
