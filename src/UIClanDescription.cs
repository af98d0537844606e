/*
 * Shows a clan's localized name and description, and scrolls its text panel back to the start
 * whenever the page is enabled. Init is guarded by the cached transform, so Awake and any outside
 * caller can both invoke it. Set looks up two keys: the enum name and that name plus _Desc.
 */
using UnityEngine;

public class UIClanDescription : MonoBehaviour
{
	private Transform _transform = null;
	private UILabel _name = null;
	private UILabel _description = null;
	
	private UIDraggablePanel _draggablePanel;
	
	private void Awake()
	{
		Init();
	}
	
	private void OnEnablePage()
	{
		// The draggable panel under Text is looked up lazily on the first enable, which comes
		// after Awake has set _transform.
		if( _draggablePanel == null )
		{
			_draggablePanel = Utilities.FindComponent<UIDraggablePanel>( _transform, "Text" );
		}
		
		if( _draggablePanel != null )
		{
			_draggablePanel.ResetPosition();
		}
	}
	
	public void Init()
	{
		// Returns early once the transform is cached, so repeated calls keep the first lookups.
		if( _transform != null )
		{
			return;
		}
		
		_transform = transform;
		
		_name = Utilities.FindComponent<UILabel>( _transform, "Label - Name" );
		_description = Utilities.FindComponent<UILabel>( _transform, "Label - Desc" );
	}
	
	public void Set( ClanID clanID )
	{
		Localization localization = Localization.instance;
		
		if( localization == null )
		{
			return;
		}
		
		string id = clanID.ToString();
		
		_name.text = localization.Get( id );
		_description.text = localization.Get( id + "_Desc" );
	}
}
