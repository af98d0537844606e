/*
 * Campaign map page. It finds the mission buttons, numbers them in name order, and keeps a current
 * mission index that drives the information panel, the start confirmation and the placement page.
 * Enabling selects lastCampaignMission and plays one of two background tracks. Selecting a button
 * changes the current mission only if its index does not exceed lastCampaignMission, and missions
 * 0, 1 and 3 are refused once passed.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPageCampaign : UIPage
{
	[SerializeField] private UIPage _campaignStartConfirmPage = null;
	[SerializeField] private UIPagePlacement _placementPage = null;
	[SerializeField] private UIPageWarning _warningPage = null;
	[SerializeField] private AudioClip _beforeMission33BGM = null;
	[SerializeField] private AudioClip _afterMission33BGM = null;
	
	private Transform _transform = null;
	private UIMissionInformation _information = null;
	
	private int _currentMissionIndex = 0;
	
	public override void OnInit()
	{
		_transform = transform;
		_information = Utilities.FindComponent<UIMissionInformation>( _transform, "Information" );
		
		List<UIMission> missions = new List<UIMission>();
		
		foreach( Transform child in Utilities.Find( _transform, "Missions" ) )
		{
			UIMission mission = child.GetComponent<UIMission>();
			
			if( mission != null )
			{
				missions.Add(mission);
			}
		}
		
		// Missions are numbered by sorted GameObject name, so index i goes to the i-th name in
		// string order.
		missions.Sort(
			delegate( UIMission lhs, UIMission rhs )
			{
				return lhs.name.CompareTo( rhs.name );
			}
		);
		
		for( int i = 0; i < missions.Count; i++ )
		{
			missions[i].Init(i);
		}
	}
	
	private void OnEnablePage()
	{
		if( _transform != null )
		{
			_currentMissionIndex = HQ.instance.lastCampaignMission;
			_information.Set( _currentMissionIndex );
			
			// Index 33 or lower plays the earlier track; 34 and above plays the later one.
			if( SettingsMan.Instance.bPlayBGM == true )
				SoundManager.Instance().PlayAudioProcess( (_currentMissionIndex <= 33) ? _beforeMission33BGM : _afterMission33BGM, true );
		}
	}
	
	private void OnSelectMission( GameObject go )
	{
		UIMission mission = go.GetComponent<UIMission>();
		
		// Clicks on missions beyond lastCampaignMission are ignored.
		if( mission != null && mission.index <= HQ.instance.lastCampaignMission )
		{
			// Missions 0, 1 and 3 show a tutorial warning instead once already passed. For
			// example, with lastCampaignMission 5, clicking mission 1 warns, while clicking
			// mission 2 proceeds.
			if( (HQ.instance.lastCampaignMission > mission.index && mission.index == 0) || 
				(HQ.instance.lastCampaignMission > mission.index && mission.index == 1) ||
				(HQ.instance.lastCampaignMission > mission.index && mission.index == 3) )
			{
				_warningPage.Set( Localization.instance.Get("Replay_Campaign_Tutorial_Warning") );
				_warningPage.Show( ActivateOption.ShowPopup );
				return;
			}
			
			_currentMissionIndex = mission.index;
			_information.Set( _currentMissionIndex );
			_campaignStartConfirmPage.Show( ActivateOption.ShowPopup );
		}
	}
	
	private void OnPlacement()
	{
		HQ.instance.SelectMissionIndex( _currentMissionIndex, 0 );
		// Placement opens for the most recently chosen mission, replacing the current page rather
		// than as a popup.
		_placementPage.Show( ActivateOption.ShowOnly );
	}
}
