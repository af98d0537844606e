/*
 * Raid placement popup that shows the selected mission and lets the player place a hero and, for
 * dungeons, minions in the HQ camp. Set must run before the page is shown, because it stores the
 * mission type that OnEnablePage and IsPlayable read. The start button is visible only while the
 * placement is playable, which FixedUpdate rechecks, and hiding the page saves HQ.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPageRaidPlacement : UIPage
{
	private Transform _transform;
	
	private UIButtonPlacementHero _heroButton;
	private List<UIButtonPlacementMinion> _minionUIs = new List<UIButtonPlacementMinion>();
	
	private bool _isPlayable;
	
	private Transform _minionRoot;
	private Transform _startButton;
	
	private UILabel _name;
	private UILabel _mapName;
	private UISprite _portait;
	private UILabel _desc;
	
	private MissionInfo.Type _type;

	public override void OnInit()
	{
		_transform = transform;
		_heroButton = Utilities.FindComponent<UIButtonPlacementHero>(_transform, "Button - Hero");
		_minionRoot = Utilities.Find(_transform, "Minions");
		
		_minionUIs.AddRange(_minionRoot.GetComponentsInChildren<UIButtonPlacementMinion>());
		foreach (var minionUI in _minionUIs)
		{
			minionUI.Set(Placement.CampType.HQ);
		}
		
		// Sorting by GameObject name fixes the slot order independent of hierarchy order, so Init
		// gives each minion button a stable index.
		_minionUIs.Sort((UIButtonPlacementMinion lhs, UIButtonPlacementMinion rhs) => 
		{
		    return lhs.name.CompareTo(rhs.name);
		});
		
		for (int i=0; i<_minionUIs.Count; ++i)
		{
			_minionUIs[i].Init(i);
		}
		
		_name = Utilities.FindComponent<UILabel>(_transform, "Label - Name");
		_mapName = Utilities.FindComponent<UILabel>(_transform, "Label - Raid Map");
		_portait = Utilities.FindComponent<UISprite>(_transform, "Portrait");
		_desc = Utilities.FindComponent<UILabel>(_transform, "Label - Desc");
		
		_startButton = Utilities.Find(_transform, "Button - Start");
	}
	
	void FixedUpdate()
	{
		// The button is toggled only when the result changes, which avoids calling SetActive on
		// every physics step.
		if (isActive && _isPlayable != IsPlayable())
		{
			_isPlayable = IsPlayable();
			Utilities.SetActive(_startButton, _isPlayable);
		}
	}
	
	public void OnEnablePage()
	{
		_heroButton.Set(Placement.CampType.HQ);
		foreach (var minionUI in _minionUIs)
		{
			minionUI.Rebuild();
		}
		
		_isPlayable = IsPlayable();
		Utilities.SetActive(_startButton, _isPlayable);
		// Minion slots are shown only for dungeon missions.
		Utilities.SetActive(_minionRoot, _type == MissionInfo.Type.Dungeon);
	}
	
	public void OnDisablePage()
	{
		HQ.instance.Save();
	}

	public void Set(string portraitName, int missionIndex)
	{
		MissionInfo missionInfo = HQ.instance.missionDatabase.GetMissionInfo(missionIndex);
		
		_type = missionInfo.type;
		
		_name.text = Localization.instance.Get(missionInfo.type == MissionInfo.Type.Dungeon ? "Dungeon_Raid" : "TreasureHunt_Raid");
		// missionIndex is zero-based while the localization keys are one-based, so index 0 reads
		// Mission_1_Title.
		_mapName.text = Localization.instance.Get("Mission_"+(missionIndex+1)+"_Title");
		_portait.spriteName = portraitName;
		_desc.text = Localization.instance.Get(missionInfo.type == MissionInfo.Type.Dungeon ? "Dungeon_Desc" : "TreasureHunt_Desc");
	}
	
	private bool IsPlayable()
	{
		// Treasure hunts need only an HQ hero, while every other type also needs minions in slots
		// 0 and 1.
		if (_type == MissionInfo.Type.TreasureHunt)
		{
			return HQ.instance.raidPlayerPlacement.GetHero(Placement.CampType.HQ) != null;
		}
		
		return	HQ.instance.raidPlayerPlacement.GetHero(Placement.CampType.HQ) != null &&
				HQ.instance.raidPlayerPlacement.GetMinion(Placement.CampType.HQ, 0) != null &&
				HQ.instance.raidPlayerPlacement.GetMinion(Placement.CampType.HQ, 1) != null;
	}
	
	void OnStart()
	{			
		Application.LoadLevel("UI Loading");
	}
}
