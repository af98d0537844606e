/*
 * Fills in a building's name, description and illustration from its ID. Awake caches the widgets.
 * Set builds localization keys from the enum name: the ID alone gives the name, shown in upper
 * case, and the ID plus _Desc gives the description.
 */
using UnityEngine;

public class UIClanBuildingDescription : MonoBehaviour
{
	private UILabel _name;
	private UILabel _description;
	private UISprite _illustration;
	
	private void Awake()
	{
		Transform thisTransform = transform;
		
		_name = Utilities.FindComponent<UILabel>( thisTransform, "Label - Name" );
		_description = Utilities.FindComponent<UILabel>( thisTransform, "Label - Desc" );
		_illustration = Utilities.FindComponent<UISprite>( thisTransform, "Illustration" );
	}
	
	public void Set( BuildingID buildingID )
	{
		Localization localization = Localization.instance;
		
		// Without a localization instance nothing is updated, and the previous texts remain.
		if( localization == null )
		{
			return;
		}
		
		string id = buildingID.ToString();
		
		_name.text = localization.Get( id ).ToUpper();
		_description.text = localization.Get( id + "_Desc" );
		// The illustration sprite is named after the building ID, with no_illustrations as the
		// fallback argument.
		_illustration.spriteName = Utilities.CheckSpriteName( _illustration, id, "no_illustrations" );
	}
}
