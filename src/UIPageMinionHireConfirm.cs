/*
 * Confirmation popup for hiring a minion. Set computes the price for a MinionID and fills the
 * message. OnHire closes the page, then either deducts the gold and adds a new MinionData to the
 * player, or opens the warning page when the player has too little gold.
 */
using UnityEngine;

public class UIPageMinionHireConfirm : UIPage
{
	public UIPageMinionHireConfirm() {}
	
	public UIPageWarningAndStore _buyWarningPage;
	
	Transform _transform;
	UILabel _message;
	
	MinionID _minionID;

	int _buyPrice;
	
	public override void OnInit()
	{
		if(_transform == null)
		{
			_transform = transform;
			_message = Utilities.FindComponent<UILabel>(_transform, "Label - Message");
		}
	}
	
	public void Set(MinionID minionID)
	{
		_minionID = minionID;
		UIDatabase.Minion minion = HQ.instance.database.GetMinion(_minionID);
		
		if(minion != null && minion.prefab != null)
		{
			// If the minion or prefab is missing, _buyPrice keeps whatever value it held before.
			_buyPrice = minion.hirePrice;

			if( HQ.instance.playerData.HasStrategy(StrategyID.InductionCenter) )
			{
				UIDatabase.Strategy strategy = HQ.instance.database.GetStrategy(StrategyID.InductionCenter);

				if(strategy != null)
				{
					_buyPrice = (int)(_buyPrice + strategy.Calculate(_buyPrice));
				}
			}
		}
		
		OnLocalize(Localization.instance);
	}
	
	void OnLocalize(Localization localization)
	{
		// _transform is set only in OnInit, so the message is written only after the page has
		// initialized.
		if(_transform != null)
		{
			_message.text = string.Format(localization.Get("Minion_Hire_Message"), localization.Get(_minionID.ToString()), _buyPrice);
		}
	}
	
	void OnHire()
	{
		Show(UIPageRoot.ActivateOption.Hide);
		
		// For example, with 150 gold and a price of 100, gold drops to 50, UpdateCoin fires and
		// the minion is added. With 80 gold nothing is charged and the warning shows.
		if(HQ.instance.playerData.gold >= _buyPrice)
		{
			HQ.instance.playerData.gold -= _buyPrice;
			HQ.ExecuteEvent(HQ.EventType.UpdateCoin);
			
			MinionData minionData = new MinionData(_minionID);
			HQ.instance.playerData.AddMinionData(minionData);
		}
		else
		{
			Localization localization = Localization.instance;
			
			_buyWarningPage.Set(localization.Get("Buy_Warning"));
			_buyWarningPage.Show(UIPageRoot.ActivateOption.ShowPopup);
		}
	}
}
