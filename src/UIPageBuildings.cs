/*
 * Lists buildings in a scrollable grid by cloning a template item for each one. On enable, a
 * locked shop lists only the buildings the player owns, with their detail button shown. An
 * unlocked shop lists every building in the database, showing buy for unowned ones and detail,
 * with the player's data, for owned ones. Disabling destroys the clones, resets the scroll and
 * saves player data, so the list is rebuilt from current data on every enable; Rebuild refreshes
 * the existing items in place.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPageBuildings : UIPage
{
	[SerializeField] private UIBuilding _template = null;
	
	private Transform _transform = null;
	private UIDraggablePanel _panel = null;
	private UIGrid _grid = null;
	/// <summary>
	/// Items created by the last enable; the list is cleared on disable.
	/// </summary>
	private List<UIBuilding> _buildings = new List<UIBuilding>();
	
	public override void OnInit()
	{
		_transform = transform;
		
		_panel = Utilities.FindComponent<UIDraggablePanel>( _transform, "Buildings Root" );
		_grid = Utilities.FindComponent<UIGrid>( _transform, "Grid" );
	}
	
	private void OnEnablePage()
	{
		if( _grid != null && _template != null )
		{
			if( HQ.instance._shop_islock == true )
			{	
				// Campaign and every other mode build the same list of owned buildings.
				if( HQ.instance.gameMode == GameMode.Campaign )
				{
					BuildingData[] playerDatas = HQ.instance.playerData.GetBuildingDatas();
					
					for( int i = 0; i < playerDatas.Length; i++ )
					{
						GameObject go = NGUITools.AddChild( _grid.gameObject, _template.gameObject );
						// Names carry a two-digit position and the building ID; for example, index
						// 3 gives a name starting with 03 - .
						go.name = string.Format( "{0:D2} - {1}", i, playerDatas[i].ID );
						go.transform.localScale = Vector3.one;
						go.transform.localPosition = new Vector3( 0.0f, 0.0f, -10.0f );
						
						UIBuilding building = go.GetComponent<UIBuilding>();
						building.Init( playerDatas[i] );
						
						building._buy.gameObject.SetActiveRecursively(false);
						building._detail.gameObject.SetActiveRecursively(true);
						
						_buildings.Add( building );
					}
					
					_grid.Reposition();
				}
				else
				{
					BuildingData[] playerDatas = HQ.instance.playerData.GetBuildingDatas();
					
					for( int i = 0; i < playerDatas.Length; i++ )
					{
						GameObject go = NGUITools.AddChild( _grid.gameObject, _template.gameObject );
						go.name = string.Format( "{0:D2} - {1}", i, playerDatas[i].ID );
						go.transform.localScale = Vector3.one;
						go.transform.localPosition = new Vector3( 0.0f, 0.0f, -10.0f );
						
						UIBuilding building = go.GetComponent<UIBuilding>();
						building.Init( playerDatas[i] );
						
						building._buy.gameObject.SetActiveRecursively(false);
						building._detail.gameObject.SetActiveRecursively(true);
						
						_buildings.Add( building );
					}
					
					_grid.Reposition();
				}
			}
			
			else if( HQ.instance._shop_islock == false )
			{
				BuildingData[] playerDatas = HQ.instance.playerData.GetBuildingDatas();
				UIDatabase.Building[] buildings = HQ.instance.database.GetBuildings();
							
				for( int i = 0; i < buildings.Length; i++ )
				{
					// Each database building starts as a new, unowned BuildingData with the buy
					// button shown.
					BuildingData buildingData = new BuildingData( buildings[i].ID );
					
					GameObject go = NGUITools.AddChild( _grid.gameObject, _template.gameObject );
					go.name = string.Format( "{0:D2} - {1}", i, buildingData.ID );
					go.transform.localScale = Vector3.one;
					go.transform.localPosition = new Vector3( 0.0f, 0.0f, -10.0f );
					
					UIBuilding building = go.GetComponent<UIBuilding>();
					building.Init( buildingData );
					
					building._buy.gameObject.SetActiveRecursively(true);
					building._detail.gameObject.SetActiveRecursively(false);
					
					// If the player owns this building, the player's data replaces the new one and
					// the item switches to the detail button. If there are duplicate owned
					// entries, the last match wins.
					for( int j = 0; j < playerDatas.Length; j++ )
					{
						if( buildingData.ID == playerDatas[j].ID )
						{
							buildingData = playerDatas[j];	
							building.Init( buildingData );
							
							building._buy.gameObject.SetActiveRecursively(false);
							building._detail.gameObject.SetActiveRecursively(true);
						}
					}
					
					_buildings.Add( building );
				}
				
				_grid.Reposition();
			}
		}
	}
	
	private void OnDisablePage()
	{
		_buildings.Clear();
		
		// Destroying the children lets the next enable start from an empty grid.
		foreach( Transform child in _grid.transform )
		{
			Destroy( child.gameObject );
		}
		
		_panel.ResetPosition();
		// Player data is saved every time the page closes.
		HQ.instance.playerData.SaveDefault();
		HQ.instance.playerData.SaveBuildings();
	}
	
	/// <summary>
	/// Refreshes each listed item in place; the upgrade confirmation calls this after changing a
	/// building's level.
	/// </summary>
	public void Rebuild()
	{
		foreach( UIBuilding building in _buildings )
		{
			building.Rebuild();
		}
	}
}
