/*
 * Drives a reward popup for newly collected heroes, minions, buildings, strategies, gold, turrets
 * and items, plus the campaign clear, treasure box, hidden hero and achievement panels. Each Show
 * overload records the style, activates the reward window and fills the title, notice and icon
 * through InitCollectionWindowProcess. Panels are hidden by deactivating them recursively and then
 * reactivating only their root, so the root stays active while its children are off. HideWindow
 * and Init apply this to all six panels.
 */
using UnityEngine;
using System.Collections.Generic;

public class AddCollectionManager : MonoBehaviour 
{
	public UILabel windowTitle;
	public UISprite additemImage;
	public UILabel noticeLabel;
	public GameObject campaignClearWindow;
	public GameObject rewardWindow;
	public GameObject completeButton;
	public GameObject rewardTreasureBoxWindow;
	public GameObject hidenHeroCollectWindow;
	public GameObject achivementWindow;
	/// <summary>
	/// Init sets every label here to the localized "OK" text.
	/// </summary>
	public UILabel[] okButtons;
	
	/// <summary>
	/// Indices into _atlas, so _atlas must hold at least four atlases in exactly this order.
	/// </summary>
	enum ATLASIDX {
		MAIN = 0,
		POTRAIT,
		BUILDING,
		STRATEGY,
	};

	public List<UIAtlas> _atlas;
	
	/// <summary>
	/// The icon's local z is captured on the first InitPotraitImage call and restored on every
	/// later call. This undoes the z shift that Show(BuildingID) applies.
	/// </summary>
	bool additemBaseZSet;
	float additemBaseZ;
	
	public enum CURRENTWINDOWSTYLE
	{
		COMPLETE_CAMPAIGN = -2,
		COMPLETE_MISSION = -1,
		HERO = 0,
		MINION,
		BUILDING,
		STRATEGY,
		GOLD,
		TURRET,
		INVENTORY,
		TREASUREBOX,
		HIDDENHERO,
		ACHIVEMENT,
	};
	
	CURRENTWINDOWSTYLE currentState;
	
	// Use this for initialization
	Transform myTransform;
	/// <summary>
	/// Caches the transform that Init later scales. On small resolutions the popup is moved 25
	/// units down.
	/// </summary>
	void Start () 
	{
		myTransform = transform;
		if (ClHelper.IsSmallResolution())
		{
			myTransform.localPosition += new Vector3(0f, -25f, 0f);
		}
	}
	
	public void Show(HeroID heroID)
	{
		rewardWindow.SetActiveRecursively(true);
		
		currentState = CURRENTWINDOWSTYLE.HERO;
		
		InitCollectionWindowProcess(heroID.ToString(), (int)ATLASIDX.POTRAIT);
	}
	
	/// <summary>
	/// Activates the hidden hero panel. The reward window's children are then switched off again
	/// while its root stays active, so only the hidden hero panel shows.
	/// </summary>
	public void ShowHiddeonHero(HeroID heroID)
	{
		rewardWindow.SetActiveRecursively(true);
		
		currentState = CURRENTWINDOWSTYLE.HIDDENHERO;
		
		hidenHeroCollectWindow.SetActiveRecursively(true);
		
		rewardWindow.SetActiveRecursively(false); rewardWindow.active =true;
	}
	
	public void Show(MinionID minionID)
	{
		rewardWindow.SetActiveRecursively(true);
		
		currentState = CURRENTWINDOWSTYLE.MINION;
		
		InitCollectionWindowProcess(minionID.ToString(), (int)ATLASIDX.POTRAIT);
	}
	
	public void Show(BuildingID buildingID)
	{
		rewardWindow.SetActiveRecursively(true);
		
		currentState = CURRENTWINDOWSTYLE.BUILDING;
		
		InitCollectionWindowProcess(buildingID.ToString(), (int)ATLASIDX.BUILDING);
		// The building icon is given a 180x200 size in place of the 160x160 reset, and is moved
		// one unit along world z. The next InitPotraitImage call restores the stored local z.
		Transform trans = additemImage.transform; trans.localScale = new Vector3(180,200,1);
		Vector3 pos = trans.position; pos.z--; trans.position = pos;
	}
	
	public void Show(StrategyID strategyID)
	{
		rewardWindow.SetActiveRecursively(true);
		
		currentState = CURRENTWINDOWSTYLE.STRATEGY;
		
		string id = strategyID.ToString();
		int atlas_idx = (int)ATLASIDX.STRATEGY;
		InitCollectionWindowProcess(id, atlas_idx);
		// InitCollectionWindowProcess first sets the sprite to the raw id. This line replaces it
		// with a decorated name: an id X becomes "strategy_X_check". The notice text still uses
		// the localized id.
		InitPotraitImage("strategy_" + id + "_check", atlas_idx);
	}
	
	public void Show(int gold)
	{
		rewardWindow.SetActiveRecursively(true);
		
		currentState = CURRENTWINDOWSTYLE.GOLD;
		
		// The text is the amount followed by the localized word, for example 500 becomes "500 "
		// plus the gold label. It is then passed on as the collect name, and the icon is replaced
		// by icon_gold at 130x84.
		string text = gold + " " + Localization.instance.Get("Gold");
		int atlas_idx = (int)ATLASIDX.STRATEGY;
		InitCollectionWindowProcess(text, atlas_idx);
		InitPotraitImage("icon_gold", atlas_idx);
		additemImage.transform.localScale = new Vector3(130,84,1);
	}
	
	public void ShowTurretCollect()
	{
		rewardWindow.SetActiveRecursively(true);
		
		currentState = CURRENTWINDOWSTYLE.TURRET;
		
		string text = Localization.instance.Get("CollectionAllTurret");
		int atlas_idx = (int)ATLASIDX.MAIN;
		InitCollectionWindowProcess(text, atlas_idx);
		InitPotraitImage("btn_HQ_terrets", atlas_idx);
		additemImage.transform.localScale = new Vector3(180,200,1);
	}
	
	public void ShowInventoryItemCollect()
	{
		rewardWindow.SetActiveRecursively(true);
		
		currentState = CURRENTWINDOWSTYLE.INVENTORY;
		
		string text = Localization.instance.Get("CollectionAllItem");
		int atlas_idx = (int)ATLASIDX.STRATEGY;
		InitCollectionWindowProcess(text, atlas_idx);
		InitPotraitImage("btn_HQ_inventory", atlas_idx);
		additemImage.transform.localScale = new Vector3(180,200,1);
	}
	
	public void ShowAchivement( AchievementInfo.Type type )
	{
		// Only the achievement panel shows here, so the reward window's children are switched off
		// while its root stays active.
		rewardWindow.SetActiveRecursively(false);
		rewardWindow.active = true;
		
		currentState = CURRENTWINDOWSTYLE.ACHIVEMENT;
		
		AchivementWindow obj = achivementWindow.GetComponent<AchivementWindow>();
		
		// The key uses the type's index plus one, padded to two digits. NOVICE (0) gives
		// "Achievement_01_Name" and GENERAL_3 (13) gives "Achievement_14_Name".
		string achievementName = Localization.instance.Get( string.Format("Achievement_{0:D2}_Name", (int)type + 1) );
		string collectionName = Localization.instance.Get("Collection");
		if (type == AchievementInfo.Type.HERO_0)
			collectionName = Localization.instance.Get("Campaign");
		
		obj.SetText(achievementName, collectionName);
		achivementWindow.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// The localized name goes into the notice text, while the unlocalized collectName is used as
	/// the sprite name.
	/// </summary>
	void InitCollectionWindowProcess(string collectName, int atlasIdx)
	{
		InitTitleText();
		InitNoticeText(Localization.instance.Get(collectName));
		InitPotraitImage(collectName, atlasIdx);
	}
	
	/// <summary>
	/// The default is the collection title. Without an HQ instance the campaign title is used. In
	/// Campaign mode every mission before the last also gets the campaign title. On the last
	/// mission the stage 40 branch assigns the collection title, the same as the default. For
	/// example, with 10 missions, indices 0 to 8 show the campaign title and index 9 keeps the
	/// collection title.
	/// </summary>
	void InitTitleText()
	{
		string text = Localization.instance.Get("CollectionWindowTitle");
		if (null == HQ.instance)
		{
			text = Localization.instance.Get("CampaignWindowTitle");
		}
		else if (HQ.instance.gameMode == GameMode.Campaign)
		{
			if (HQ.instance.missionIndex < HQ.instance.missionDatabase.Count - 1)
			    text = Localization.instance.Get("CampaignWindowTitle");
			else if (ClGame.Instance().stageID == 40)
            	text = Localization.instance.Get("CollectionWindowTitle");
		}
		
		windowTitle.text = text;
	}
	
	/// <summary>
	/// The same rule as InitTitleText picks the message. The message is a format string whose {0}
	/// receives the localized collect name.
	/// </summary>
	void InitNoticeText(string collectName)
	{
		string text = Localization.instance.Get("CollectionWindowMessage");
		if (null == HQ.instance)
		{
			text = Localization.instance.Get("CampaignWindowMessage");
		}
		else if (HQ.instance.gameMode == GameMode.Campaign)
		{
			if (HQ.instance.missionIndex < HQ.instance.missionDatabase.Count - 1)
            	text = Localization.instance.Get("CampaignWindowMessage");
			else if (ClGame.Instance().stageID == 40)
            	text = Localization.instance.Get("CollectionWindowMessage");
		}
		
		noticeLabel.text = string.Format(text, collectName);
	}
	
	/// <summary>
	/// Resets the scale to 160x160 and restores the first-seen local z on each call. Because of
	/// this, per-type size or z changes made after the call don't build up across shows.
	/// </summary>
	void InitPotraitImage(string collectName, int atlasIdx)
	{
		additemImage.atlas = _atlas[atlasIdx];
		additemImage.spriteName = collectName;
		additemImage.transform.localScale = new Vector3(160,160,1); 
		Vector3 basePos = additemImage.transform.localPosition;
		if (!additemBaseZSet) { additemBaseZ = basePos.z; additemBaseZSet = true; }
		basePos.z = additemBaseZ; additemImage.transform.localPosition = basePos;
	}
	
	void ClickOkProcess()
	{
		HideWindow();
	}
	
	/// <summary>
	/// Each panel is deactivated recursively and then its root alone is reactivated. Children end
	/// up hidden and roots stay active, ready for SetActiveRecursively(true) later.
	/// </summary>
	public void HideWindow()
	{
		rewardWindow.SetActiveRecursively(false);
		rewardWindow.active = true;
		
		campaignClearWindow.SetActiveRecursively(false);
		campaignClearWindow.active = true;
		
		completeButton.SetActiveRecursively(false);
		completeButton.active = true;
		
		rewardTreasureBoxWindow.SetActiveRecursively(false);
		rewardTreasureBoxWindow.active = true;
		
		hidenHeroCollectWindow.SetActiveRecursively(false);
		hidenHeroCollectWindow.active = true;
		
		achivementWindow.SetActiveRecursively(false);
		achivementWindow.active = true;
	}
	
	public void ShowWindow()
	{
		gameObject.SetActiveRecursively(true);
	}
	
	public void ShowLoseWindow()
	{
		HideWindow();
	}
	
	/// <summary>
	/// Hides everything first, then passes the treasure box list as an array and the player's gold
	/// cast to int to the box panel before showing it.
	/// </summary>
	public void ShowTreasureBox()
	{
		HideWindow();
		
		UITreasureBoxManager scriptWindow = rewardTreasureBoxWindow.GetComponent<UITreasureBoxManager>();
		scriptWindow.SetTreasureBoxes(ClGame.Instance().listTreasureBox.ToArray(), (int)ClGame.Instance().GetPlayerGold());
		
		rewardTreasureBoxWindow.SetActiveRecursively(true);
		rewardWindow.SetActiveRecursively(false); rewardWindow.active = true;
	}
	
	public void ShowCompleteCampaignWindow()
	{
		HideWindow();
		
		campaignClearWindow.SetActiveRecursively(true);
		
		rewardWindow.SetActiveRecursively(false); rewardWindow.active = true;
	}
	
	/// <summary>
	/// The complete button is shown on its own, after every panel has been hidden.
	/// </summary>
	public void CompleteButton()
	{
		HideWindow();
		completeButton.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Hides panels the same way HideWindow does, then localizes the OK labels and scales the
	/// cached transform by resolution through ClHelper.
	/// </summary>
	public void Init()
	{
		campaignClearWindow.SetActiveRecursively(false);
		campaignClearWindow.active = true;
		rewardWindow.SetActiveRecursively(false);
		rewardWindow.active = true;
		completeButton.SetActiveRecursively(false);
		completeButton.active = true;
		
		rewardTreasureBoxWindow.SetActiveRecursively(false);
		rewardTreasureBoxWindow.active = true;
		
		hidenHeroCollectWindow.SetActiveRecursively(false);
		hidenHeroCollectWindow.active = true;
		
		achivementWindow.SetActiveRecursively(false);
		achivementWindow.active = true;
		
		string okText = Localization.instance.Get("OK");
		foreach (UILabel label in okButtons)
		{
			label.text = okText;
		}
		ClHelper.SetScaleByResolution(myTransform, 1.2f, 1.1f, 0.9f, 0.7f, 0.6f);
	}
}
