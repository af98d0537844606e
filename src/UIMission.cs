/*
 * Draws one campaign mission button. Its background sprite name is built from the mission type and
 * whether the mission is cleared, an icon appears for most types, and a marker appears on the
 * current mission. Init caches the children once, stores the index and rebuilds. Rebuild can be
 * called again to reflect later progress in HQ.instance.
 */
using UnityEngine;

public class UIMission : MonoBehaviour
{
	public UISprite _icon = null;
	public UISprite _background = null;
	public Transform _marker = null;
	
	private Transform _transform = null;
	/// <summary>
	/// Stays -1 until Init assigns the mission's position.
	/// </summary>
	private int _index = -1;
	
	public void Init( int index )
	{
		if( _transform == null )
		{
			_transform = transform;
			
			_icon = Utilities.FindComponent<UISprite>( _transform, "Icon" );
			_background = Utilities.FindComponent<UISprite>( _transform, "Background" );
			_marker = Utilities.Find( _transform, "Marker" );
		}
		
		_index = index;
		Rebuild();
	}
	
	public void Rebuild()
	{
		// Example: a RegularWar mission with an index below lastCampaignMission ends up with
		// icon_campaign_background_RegularWar_clear.
		string backgroundName = "icon_campaign_background_";
		_icon.alpha = 0.0f;
		
		MissionInfo info = HQ.instance.missionDatabase.GetMissionInfo( _index );
		
		if( info != null )
		{
			// End missions use the Special background. RegularWar and PvP keep the icon hidden.
			// Any other type also shows icon_campaign_ followed by the type name.
			if( info.type == MissionInfo.Type.End )
			{
				backgroundName += "Special";
			}
			else if( info.type == MissionInfo.Type.RegularWar )
			{
				backgroundName += info.type;
			}
			else if( info.type == MissionInfo.Type.PvP )
			{
				backgroundName += info.type;
			}
			else
			{
				_icon.alpha = 1.0f;
				_icon.spriteName = "icon_campaign_" + info.type;
				
				backgroundName += info.type;
			}
			
			if( _index < HQ.instance.lastCampaignMission )
			{
				backgroundName += "_clear";
			}
		}
		else
		{
			// Missing mission info falls back to the uncleared RegularWar background.
			backgroundName = "icon_campaign_background_RegularWar";
		}
		
		// The marker shows only on the mission whose index equals lastCampaignMission.
		Utilities.SetActive( _marker, _index == HQ.instance.lastCampaignMission );
		
		_background.spriteName = backgroundName;
		// Resizes the widget to match the newly chosen sprite.
		_background.MakePixelPerfect();
	}
	
	public int index { get { return _index; } }
}
