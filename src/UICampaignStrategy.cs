/*
 * When its page is enabled, sets its icon to "strategy_<ID>_check" or "strategy_<ID>_uncheck",
 * depending on whether the collection data already holds that strategy.
 */
using UnityEngine;

public class UICampaignStrategy : MonoBehaviour
{
	public StrategyID _strategyID;
	
	private UISprite _icon;
	
	private void OnEnablePage()
	{
		if(_icon == null)
		{
			_icon = Utilities.FindComponent<UISprite>(transform, "Icon");
		}

		if(_icon != null)
		{
			string iconString = "strategy_" + _strategyID;
			
			if(HQ.instance.collectionPlayerData.HasStrategy(_strategyID)) {
				iconString += "_check";
			} else {
				iconString += "_uncheck";
			}
			
			_icon.spriteName = iconString;
			
		}
	}
}
