using UnityEngine;
using System.Collections;

/// <summary>
/// The in-game battle info button. Like OptionButton, it makes its window hidden when enabled and
/// shows it on touch, pausing the game outside PvP.
/// </summary>
public class BattleInfo : MonoBehaviour {
	[System.NonSerialized]
	public BattleInfoWindow battleinfoWindow;
	
	public Transform targetUiTransform;
	public Transform buttonParent;
	
	void OnEnable()
	{
		GameObject obj = ClGame.Instance().CreateInGameNguiObject("BattleInfoWindow");
		battleinfoWindow = obj.GetComponent<BattleInfoWindow>();
		// Children are turned off but the root stays active, so the window exists hidden until
		// ShowWindow.
		obj.SetActiveRecursively(false);
		obj.active = true;
	}
	
	void OnClick()
	{
		if(ClGame.Instance().missionInfo.type != MissionInfo.Type.PvP)
			Time.timeScale = 0;
		battleinfoWindow.ShowWindow();
	}
	
	public void ConectParent()
	{
		StartCoroutine(ConectParentProcess());
	}
	
	IEnumerator ConectParentProcess()
	{
		// Waits for the frame end so the UI layout has placed the target anchor before it is read.
		yield return new WaitForEndOfFrame();
		
		Transform buttonPos = Utilities.Find(targetUiTransform, "_BattleInfoButtonPos");
		transform.parent = buttonParent;
		if(buttonPos != null)
			transform.position = buttonPos.position;
	}
}
