/*
 * Shows the name, illustration, description and base stats for a building ID. OnInit finds the
 * widgets once. Set stores the ID, hands it to the stats panel and fills the texts from
 * localization keys derived from the ID: the ID itself for the name and the ID plus "_Desc" for
 * the description.
 */
using UnityEngine;

public class UIPageBuildingInformations : UIPage
{
	private UILabel _name;
	private UISprite _illustration;
	private UILabel _description;
	private UIBuildingInformationStats _stats;
	
	private Transform _transform;

	private BuildingID _buildingID;

	public override void OnInit() 
	{
		if (this._transform == null)
		{
			this._transform		= this.transform;
			this._name			= Utilities.FindComponent<UILabel>(_transform, "Label - Name");
			this._illustration	= Utilities.FindComponent<UISprite>(_transform, "Illustration");
			this._description	= Utilities.FindComponent<UILabel>(_transform, "Label - Desc");

			this._stats		= Utilities.FindComponent<UIBuildingInformationStats>(_transform, "Stats");
		}
	}

	public void Set(BuildingID buildingID)
	{
		_buildingID = buildingID;
		
		// _stats is assigned in OnInit, so OnInit must have run before Set.
		this._stats.Set(_buildingID);
		OnLocalize(Localization.instance);
	}

	private void OnLocalize (Localization localization)
	{
		// Skips until OnInit has cached the widgets.
		if(_transform != null)
		{
			string id = _buildingID.ToString();
			this._name.text = localization.Get(id);

			this._illustration.spriteName = Utilities.CheckSpriteName(_illustration, id, "no_illustrations");

			this._description.text = localization.Get(id + "_Desc");
		}
	}
}
