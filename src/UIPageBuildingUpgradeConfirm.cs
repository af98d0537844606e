/*
 * Confirmation popup for raising a building by one level. Set stores the building and builds the
 * message, which computes the gold price and the stat gains from the current level to the next.
 * OnUpgrade then charges that cached price, raises the level and refreshes both building pages, or
 * opens a buy warning when gold is short. OnUpgrade depends on OnLocalize having run for the same
 * building, because it uses _upgradePrice instead of recomputing it.
 */
using UnityEngine;

public class UIPageBuildingUpgradeConfirm : UIPage 
{
	[SerializeField] private UIPageBuildings _buildingsPage = null;
	[SerializeField] private UIPageBuildingUpgrade _upgradePage = null;
	[SerializeField] private UIPageWarningAndStore _buyWarningPage = null;
	
	private Transform _transform = null;
	private UILabel _desc = null;
	
	private BuildingData _buildingData = null;
	/// <summary>
	/// Price computed by the last OnLocalize. It keeps its previous value if the building has no
	/// database entry or no prefab.
	/// </summary>
	private int _upgradePrice = 0;
	
	public override void OnInit()
	{
		_transform = transform;
		
		_desc = Utilities.FindComponent<UILabel>( _transform, "Label - Desc" );
	}
	
	public void Set( BuildingData buildingData )
	{
		_buildingData = buildingData;
		OnLocalize( Localization.instance );
	}
	
	private void OnLocalize( Localization localization )
	{
		if( _buildingData != null )
		{
			UIDatabase.Building building = HQ.instance.database.GetBuilding(_buildingData.ID);
			
			if( building != null && building.prefab != null )
			{
				int nextLevel = _buildingData.level + 1;
				
				// The price table is indexed by current level minus one, so a level 1 building
				// reads upgradePrice[0]. The level must be at least 1 and within the table's
				// length.
				_upgradePrice = building.upgradePrice[_buildingData.level - 1];
				
				if( HQ.instance.playerData.HasStrategy( StrategyID.ConstructionResearch ) )
				{
					UIDatabase.Strategy strategy = HQ.instance.database.GetStrategy( StrategyID.ConstructionResearch );
				
					if( strategy != null )
					{
						// The strategy's computed amount is added to the base price and the sum is
						// truncated to int. For example, if Calculate returns -100 for a base of
						// 1000, the price becomes 900.
						_upgradePrice = (int)( _upgradePrice + strategy.Calculate(_upgradePrice) );	
					}
				}			
	
				string message = localization.Get( "Building_Upgrade_Confirm_Message" );
			
				// The message template receives, in order: the comma-formatted price, then the
				// signed differences between the next and current level in HP, armor, magic
				// resist, unit capacity and unit production interval.
				_desc.text = 
					string.Format( 
						message,
						Utilities.ConvertToStringAddComma( _upgradePrice ),
						Utilities.ConvertToStringAddSign( building.prefab.AdditionalStatPerLevel( nextLevel, Stat.HP ) - building.prefab.AdditionalStatPerLevel( nextLevel - 1, Stat.HP ) ),
						Utilities.ConvertToStringAddSign( building.prefab.AdditionalStatPerLevel( nextLevel, Stat.Armor ) - building.prefab.AdditionalStatPerLevel( nextLevel - 1, Stat.Armor ) ),
						Utilities.ConvertToStringAddSign( building.prefab.AdditionalStatPerLevel( nextLevel, Stat.MagicResist ) - building.prefab.AdditionalStatPerLevel( nextLevel - 1, Stat.MagicResist ) ),
						Utilities.ConvertToStringAddSign( building.prefab.GetUnitCapacity( nextLevel ) - building.prefab.GetUnitCapacity( nextLevel - 1 ) ),
						Utilities.ConvertToStringAddSign( building.prefab.GetUnitProductionInterval( nextLevel ) - building.prefab.GetUnitProductionInterval( nextLevel - 1 ) ) );
			}
		}
	}
	
	private void OnUpgrade()
	{
		if( _buildingData != null )
		{
			// Gold exactly equal to the price is enough.
			if( HQ.instance.playerData.gold >= _upgradePrice )
			{
				HQ.instance.playerData.gold -= _upgradePrice;
				HQ.ExecuteEvent( HQ.EventType.UpdateCoin );
				
				// The level is raised before the refresh, so both pages redraw with the new level.
				_buildingData.level++;
				_buildingsPage.Rebuild();
				_upgradePage.Rebuild();
				// Closes this popup once the upgrade is applied.
				Show( ActivateOption.Hide );
			}
			else
			{
				Localization localization = Localization.instance;
				
				_buyWarningPage.Set( localization.Get( "Buy_Warning" ) );
				_buyWarningPage.Show( ActivateOption.ShowPopup );
			}
		}
	}
}
