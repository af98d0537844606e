/*
 * Opens the in-game option window. OnEnable creates the window, deactivates it with its children
 * and then reactivates only its root. TouchOptionButton pauses time for any mission that is not
 * PvP and shows the window. ConectParent waits until the end of the frame, then moves this object
 * under buttonParent at the position of targetUiTransform's "_OptionButtonPos" child.
 */
using UnityEngine;
using System.Collections;

public class OptionButton : MonoBehaviour {
	public GameObject settingButton;
	[System.NonSerialized]
	public OptionWindow optionWindow;
	
	public Transform targetUiTransform;
	public Transform buttonParent;

	void Awake()
	{
		Invoke("Init", 0.5f);
	}
	
	void Init()
	{
	}
	
	
	void OnEnable()
	{
		// OnEnable runs on every enable, so each enable creates another window object and replaces
		// the stored reference.
		GameObject obj = ClGame.Instance().CreateInGameNguiObject("OptionWindow");
		optionWindow = obj.GetComponent<OptionWindow>();
		optionWindow.gameObject.SetActiveRecursively(false);
		optionWindow.gameObject.active = true;
	}
	
	void TouchOptionButton()
	{	
		if(ClGame.Instance().missionInfo.type != MissionInfo.Type.PvP)
			Time.timeScale = 0;
		optionWindow.ShowWindow();
	}
	
	public void SetSettingButtonPosition(Vector3 pos)
	{
		settingButton.transform.position = pos;
	}
	
	
	public void ConectParent()
	{
		StartCoroutine(ConectParentProcess());
	}
	
	IEnumerator ConectParentProcess()
	{
		yield return new WaitForEndOfFrame();
			
		Transform buttonPos = Utilities.Find(targetUiTransform,"_OptionButtonPos");
		transform.parent = buttonParent;
		transform.position = buttonPos.position;
		Vector3 localPos = settingButton.transform.localPosition;
		
		settingButton.transform.localPosition = localPos;
	}
}
