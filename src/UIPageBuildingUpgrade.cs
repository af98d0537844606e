/*
 * Upgrade detail page for an owned building. Set stores the data, and Rebuild calls OnLocalize,
 * which fills the level-prefixed name, the illustration and the description and passes the data to
 * UIBuildingUpgradeStats. OnUpgrade enforces a level cap of 3 in Campaign mode and 5 in any other
 * mode. Below the cap it opens the confirm popup; at or above the cap it shows a warning with a
 * message for that mode.
 */
using UnityEngine;

public class UIPageBuildingUpgrade : UIPage
{
	public UIPageBuildingUpgradeConfirm 	_upgradeConfirmPage;
	public UIPageWarning					_warningPage;

	private Transform _transform;
	private UILabel _name;
	private UISprite _illustration;
	private UILabel _description;
	private UIBuildingUpgradeStats _stats;
	
	private BuildingData _buildingData;	

	public override void OnInit()
	{		
		if(_transform == null)
		{
			_transform = this.transform;
			
			_name        = Utilities.FindComponent<UILabel>(_transform, "Label - Name");
			_illustration= Utilities.FindComponent<UISprite>(_transform, "Illustration");
			_description = Utilities.FindComponent<UILabel>(_transform, "Label - Desc");

			_stats		 = Utilities.FindComponent<UIBuildingUpgradeStats>(_transform, "Stats");
		}
	}

	public void Set(BuildingData buildingData)
	{
		_buildingData = buildingData;
		Rebuild();
	}
	
	public void Rebuild()
	{
		//그리고 Refresh.
		OnLocalize(Localization.instance);
	}

	private void OnLocalize (Localization localization)
	{
		// Nothing is drawn until OnInit has run and Set has supplied data.
		if(_transform != null && _buildingData != null)
		{
			string id = _buildingData.ID.ToString();
			_name.text        = string.Format(localization.Get("Level"), _buildingData.level) + " " + localization.Get(id);
			_illustration.spriteName = Utilities.CheckSpriteName(_illustration, id, "no_illustrations");
			_description.text = localization.Get(id + "_Desc");

			// The stats panel also redraws itself through its own UpdateBuilding subscription.
			_stats.Set(_buildingData);
		}
	}

	void OnUpgrade()
	{
		if(_buildingData != null)
		{
			if (HQ.instance.gameMode == GameMode.Campaign)
			{
				// Example: in Campaign, level 2 opens the confirm popup and level 3 shows the
				// max-level message.
				if (_buildingData.level < 3)
				{
					_upgradeConfirmPage.Set(_buildingData);
					_upgradeConfirmPage.Show(UIPageRoot.ActivateOption.ShowPopup);
				}
				else
				{
					Localization localization = Localization.instance;
					
					// If Localization.instance is null, no popup appears at all.
					if(localization != null)
					{
						_warningPage.Set(localization.Get("Campaign_Building_Upgrade_Max_Message"));
						_warningPage.Show(UIPageRoot.ActivateOption.ShowPopup);
					}
				}
			}
			else
			{
				// Every mode other than Campaign uses a cap of 5.
				if (_buildingData.level < 5)
				{
					_upgradeConfirmPage.Set(_buildingData);
					_upgradeConfirmPage.Show(UIPageRoot.ActivateOption.ShowPopup);
				}
				else
				{
					Localization localization = Localization.instance;
					
					if(localization != null)
					{
						_warningPage.Set(localization.Get("Collection_Building_Upgrade_Max_Message"));
						_warningPage.Show(UIPageRoot.ActivateOption.ShowPopup);
					}
				}
			}
		}
	}
}
