/*
 * Confirms the purchase of a building. Set stores the data, and OnLocalize computes the price from
 * the database buy price, adjusts it with the ConstructionResearch strategy if the player owns it,
 * and writes it into the localized message. OnBuy checks gold against that cached price. With
 * enough gold it deducts the price, fires UpdateCoin, adds the building and returns to the HQ
 * page; otherwise it shows the warning page with the "Buy_Warning" text.
 */
using UnityEngine;

public class UIPageBuildingBuyConfirm : UIPage
{
	[SerializeField] private UIPageBuildings _buildingsPage;
	[SerializeField] private UIPageWarningAndStore _buyWarningPage;
	[SerializeField] private UIPageHQ _hqPage;

	private Transform _transform;
	private UILabel _desc;

	private BuildingData _buildingData;
	private int _buyPrice;

	public override void OnInit()
	{
		_transform = this.transform;
		_desc = Utilities.FindComponent<UILabel>(_transform, "Label - Desc");
	}

	public void Set(BuildingData buildingData)
	{
		_buildingData = buildingData;
		OnLocalize(Localization.instance);
	}

	private void OnLocalize (Localization localization)
	{
		if(_buildingData != null)
		{
			UIDatabase.Building database = HQ.instance.database.GetBuilding(_buildingData.ID);

			if(database != null && database.prefab != null)
			{
				_buyPrice = database.buyPrice;

				if(HQ.instance.playerData.HasStrategy(StrategyID.ConstructionResearch) == true)
				{
					UIDatabase.Strategy research = HQ.instance.database.GetStrategy(StrategyID.ConstructionResearch);
					
					if(research != null)
					{
						// Calculate's result is added to the base price and the sum is truncated
						// to int; for example, a base of 1000 with Calculate returning 200.7 gives
						// 1200.
						_buyPrice = (int)(_buyPrice + research.Calculate(_buyPrice));
					}
				}

				string desc = localization.Get("Building_Buy_Message");
				_desc.text = string.Format(desc, Utilities.ConvertToStringAddComma(_buyPrice));
			}
		}
	}

	private void OnBuy()
	{		
		if(_buildingData != null)
		{
			// Compares against the price cached by the last OnLocalize run, so Set must come
			// before this.
			if(HQ.instance.playerData.gold >= _buyPrice)
			{
				HQ.instance.playerData.gold -= _buyPrice;
				// Fired right after the deduction so that listeners read the new gold value.
				HQ.ExecuteEvent(HQ.EventType.UpdateCoin);

				HQ.instance.playerData.AddBuildingData(_buildingData);
				_hqPage.Show(UIPageRoot.ActivateOption.ShowOnly);
			}
			else
			{
				Localization localization = Localization.instance;
				_buyWarningPage.Set(localization.Get("Buy_Warning"));
				_buyWarningPage.Show(UIPageRoot.ActivateOption.ShowPopup);
			}
		}
	}
}
