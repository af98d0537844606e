/*
 * Popup that shows a collected item's icon. Init registers this object as the static instance and
 * places it in front. ShowWindow picks the sprite, and a click hides the popup and then runs the
 * stage 14 script and the boss level event.
 */
using UnityEngine;

public class AddAncientDollItemWindow : MonoBehaviour {
	public UISprite itemIcon;
	
	static AddAncientDollItemWindow instance = null;
	public static AddAncientDollItemWindow Instance() {return instance;}
	
	public void Init()
	{
		instance = this;
		
		transform.localScale = Vector3.one;
		transform.localPosition = new Vector3(0f,0f,-20f);
	}
	
	void OnClick()
	{
		HideWindow();
		
		if (SceneScriptData.Instance())
		{
			SceneScriptData.Instance().CreateScript();
			
			// Stage 14
			SceneScriptData.Instance().Stage14UniqueScriptEventForGetAncientDollItem();
			
			ClGame.Instance().StageBossLevelEventScript();
		}
	}
	
	public void ShowWindow(ItemID itemID)
	{
		// The sprite name is the enum member's name, so the atlas must contain a sprite named
		// exactly like the ItemID.
		itemIcon.spriteName = itemID.ToString();
	}
	
	void HideWindow()
	{
		// Hiding is done by scaling to zero, which leaves the object active, so it still gets
		// updates and messages.
		transform.localScale = Vector3.zero;
	}
}
