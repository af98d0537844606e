/*
 * Shows the details of one mission: its localized title and description, plus the enemy hero and
 * minions at the HQ and at the camp, each drawn by a UIEnemyCampView. Set caches the children,
 * stores the index, and fills both views from the mission's placement or clears them. Then it
 * writes the text.
 */
using UnityEngine;

public class UIMissionInformation : MonoBehaviour
{
	private Transform _transform = null;
	private UILabel _description = null;
	private UIEnemyCampView _HQ = null;
	private UIEnemyCampView _camp = null;
	private int _index = 0;
	
	private void Init()
	{
		if( _transform == null )
		{
			_transform = transform;
			
			_description = Utilities.FindComponent<UILabel>( _transform, "Label - Description" );
			_HQ = Utilities.FindComponent<UIEnemyCampView>( _transform, "Enemy HQ" );
			_camp = Utilities.FindComponent<UIEnemyCampView>( _transform, "Enemy Camp" );
		}
	}
	
	public void Set( int index )
	{
		Init();
		
		_index = index;
		
		MissionInfo info = HQ.instance.missionDatabase.GetMissionInfo( _index );
		
		if( info != null )
		{
			EnemyPlacement placement = info.placement;
			
			_HQ.Set( placement.GetHero( Placement.CampType.HQ ), placement.GetMinions( Placement.CampType.HQ ) );
			_camp.Set( placement.GetHero( Placement.CampType.Camp ), placement.GetMinions( Placement.CampType.Camp ) );
		}
		else
		{
			// Unknown missions clear both views, which also hides their frames.
			_HQ.Set( null, null );
			_camp.Set( null, null );
		}
		
		OnLocalize( Localization.instance );
	}
	
	private void OnLocalize( Localization localization )
	{
		// Skips until Init has run, in case a localization call arrives before the first Set.
		if( _transform != null )
		{
			// Keys are one-based: index 0 reads Mission_1_Title and Mission_1_Desc, joined by a
			// newline.
			int key = _index + 1;
			
			_description.text = localization.Get( "Mission_" + key + "_Title" );
			_description.text += "\n";
			_description.text += localization.Get( "Mission_" + key + "_Desc" );
		}
	}
}
