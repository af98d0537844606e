/*
 * Handles the buttons of the in-game option window. Showing the window sets the static open flag;
 * hiding it clears the flag and restores normal time only if the battle info window is also
 * closed. The HQ and main-menu buttons restore time, may advance HQ's last campaign mission for
 * treasure-hunt or dungeon missions in campaign mode, and load the main UI scene. Without an HQ
 * instance, these two buttons only hide the window. Start builds the setup UI once for the
 * settings button.
 */
using UnityEngine;

public class OptionWindow : MonoBehaviour {
	
	[System.NonSerialized]
	public static bool open_optionwindow = false;
	
	void Awake()
	{
		open_optionwindow = false;
	}
	 
	private SetupWindow_ingame setupWindow;
	void Start () {
	      if (setupWindow == null) {
	          GameObject ob_se;
	          Transform ob_setup;
	          ob_se = (GameObject)Instantiate (Resources.Load ("_SetupUI"));
	          ob_setup = Utilities.Find (ob_se.transform, "SetupWindow");
	          setupWindow = ob_setup.GetComponentInChildren<SetupWindow_ingame>();
		}
	}
	
	void TouchHq()
	{	
		if(HQ.instance)
		{
			Time.timeScale = 1;
			if(ClGame.Instance().missionInfo.type == MissionInfo.Type.TreasureHunt)
			{
				if(ClGame.Instance().stageID > HQ.instance.lastCampaignMission && HQ.instance.gameMode == GameMode.Campaign)
					HQ.instance.lastCampaignMission += 1;
			}
			else if(ClGame.Instance().missionInfo.type == MissionInfo.Type.Dungeon)
			{
				// Dungeon stage IDs are compared by their hundreds. For example, stage 305 gives
				// 3, so a last campaign mission of 2 becomes 3. Treasure hunt compares the stage
				// ID directly.
				int stageType = (int)(ClGame.Instance().stageID/100);
				if(stageType > HQ.instance.lastCampaignMission  && HQ.instance.gameMode == GameMode.Campaign)
					HQ.instance.lastCampaignMission += 1;
			}

			// This button switches to Collection unless the mode is Campaign, while the main-menu
			// button always sets Main.
			if(HQ.instance.gameMode != GameMode.Campaign)
				HQ.instance.gameMode = GameMode.Collection;
			Application.LoadLevel("UI Main");
		}
		else
		{
			HideWindow();
		}
		
	}
	
	void TouchMainMenu()
	{
		if(HQ.instance)
		{
			Time.timeScale = 1;
			
			if(ClGame.Instance().missionInfo.type == MissionInfo.Type.TreasureHunt)
			{
				if(ClGame.Instance().stageID > HQ.instance.lastCampaignMission && HQ.instance.gameMode == GameMode.Campaign)
					HQ.instance.lastCampaignMission += 1;
			}
			else if(ClGame.Instance().missionInfo.type == MissionInfo.Type.Dungeon)
			{
				int stageType = (int)(ClGame.Instance().stageID/100);
				if(stageType > HQ.instance.lastCampaignMission  && HQ.instance.gameMode == GameMode.Campaign)
					HQ.instance.lastCampaignMission += 1;
			}
			HQ.instance.gameMode = GameMode.Main;
			Application.LoadLevel("UI Main");
		}
		else
		{
			HideWindow();
		}
	}
	
	
	void TouchGameEnd()
	{
		Time.timeScale = 1;
		Application.Quit();
	}
	
	void TouchSetting()
	{
		setupWindow.ShowSettingWindow();
	}
	
	void TouchOptionCancel()
	{
		HideWindow();
	}
	
	public void ShowWindow()
	{
		this.gameObject.SetActiveRecursively(true);
		open_optionwindow = true;
	}
	private void HideWindow()
	{
		open_optionwindow = false;
		
		// The flag was cleared just above, so only the battle info window can keep time paused
		// here.
		if(!OptionWindow.open_optionwindow && !BattleInfoWindow.open_battleinfowindow)
			Time.timeScale = 1.0f;
	
		this.gameObject.SetActiveRecursively(false);
	}
}
