/*
 * Shows a clan's description and its building description through two child components. It also
 * resets the scroll position of the Text panel each time its page is enabled.
 */
using UnityEngine;

public class UIClanSelect : MonoBehaviour
{
	private Transform _transform;
	private UIClanDescription _clanDescription;
	private UIClanBuildingDescription _buildingDescription;
	private UIDraggablePanel _draggablePanel;
	private ClanID _selectedClanID;
	
	private void Awake()
	{
		Init();
	}
	
	private void OnEnablePage()
	{
		if(_draggablePanel== null)
		{
			// The panel is found on first page enable, using the _transform that Init set.
			_draggablePanel=Utilities.FindComponent<UIDraggablePanel>(_transform , "Text");
		}
		if(_draggablePanel!= null)
		{
			_draggablePanel.ResetPosition();
		}
	}
	
	public void Init()
	{
		// Once _transform is set, later calls return at once, so the lookups happen only once.
		if (_transform != null)
		{
			return;
		}
		
		_transform = this.transform;
		_clanDescription = Utilities.FindComponent<UIClanDescription>(_transform, "Clan Description");
		_buildingDescription = Utilities.FindComponent<UIClanBuildingDescription>(_transform, "Building Description");
	}
	
	public void Set(UIDatabase.Clan clan)
	{
		// A null clan leaves the display and the stored ID unchanged.
		if (clan == null)
		{
			return;
		}
		
		_selectedClanID = clan.ID;
		
		_clanDescription.Set(clan.ID);
		_buildingDescription.Set(clan.buildingID);
	}
	
	private void OnSelectHero()
	{
	}
}
