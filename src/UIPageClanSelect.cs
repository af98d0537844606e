/*
 * Page for picking a clan. Set fills the clan view and the melee and ranged minion stats.
 * OnSelectClan checks whether the player already owns the clan's building. If so, it shows the
 * duplicate popup. Otherwise, like OnSelectClan_Confirm, it stores the clan ID as
 * campaignCompensationClanID and shows the campaign heroes page.
 */
using System;
using UnityEngine;

public class UIPageClanSelect : UIPage
{
	private Transform _transform;
	private UIDatabase.Clan _clan;
	private UIClanSelect _clanSelect;
	private UIClanMinion _minionMelee;
	private UIClanMinion _minionRange;
	
	//popup 코드추가 : buildingDatas.ID == _clan.buildingID 시 팝업
	public UIPage _clanbuilding_duplicate;
	public UIPageCampaignHeroes _pageCampaignHeroes;
	
	public override void OnInit()
	{
		_transform = this.transform;
		
		_clanSelect = Utilities.FindComponent<UIClanSelect>(_transform, "Clan");
		_minionMelee = Utilities.FindComponent<UIClanMinion>(_transform, "Minion - Melee");
		_minionRange = Utilities.FindComponent<UIClanMinion>(_transform, "Minion - Range");
	}
	
	public void Set(UIDatabase.Clan clan)
	{
		if (clan != null)
		{
			_clan = clan;
			
			_clanSelect.Set(clan);
			_minionMelee.Set(clan.meleeID);
			_minionRange.Set(clan.rangeID);
		}
	}
	
	private void OnSelectClan()
	{
		//popup 코드추가 : buildingDatas.ID == _clan.buildingID 시 팝업
		bool checkExist=false;
		
		// _clan is read below, so Set must have run with a non-null clan first.
		BuildingData[] buildingDatas = HQ.instance.playerData.GetBuildingDatas();
		
		// The loop does not break, so the popup's Show runs once for each matching building.
		for (int i = 0; i < buildingDatas.Length; ++i)
		{
			if(buildingDatas[i].ID == _clan.buildingID)
			{
				checkExist=true;
				Debug.Log("buildingDatas.ID == _clan.buildingID");
				_clanbuilding_duplicate.Show(UIPageRoot.ActivateOption.ShowPopup);				
			}
		}
		
		if(!checkExist)
		{
			Debug.Log ("buildingDatas.ID != _clan.buildingID");
			HQ.instance.campaignCompensationClanID = _clan.ID;
			_pageCampaignHeroes.Show(UIPageRoot.ActivateOption.ShowOnly);			
		}
	}
	
	private void OnSelectClan_Confirm()
	{
		// This stores the clan without checking for an existing building.
		HQ.instance.campaignCompensationClanID = _clan.ID;
		_pageCampaignHeroes.Show(UIPageRoot.ActivateOption.ShowOnly);
	}
}
