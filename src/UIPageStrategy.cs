/*
 * Fills a description panel for whichever strategy button the player selects. OnInit caches the
 * panel widgets, and OnEnablePage blanks them. OnSelectStrategy reads the clicked button's
 * strategy and shows its checked or unchecked icon. It shows the not-owned label only when the
 * player lacks that strategy, then fills the name and description through OnLocalize.
 */
using UnityEngine;

public class UIPageStrategy : UIPage
{
	Transform			_transform;

	UISprite			_icon;
	UILabel				_name;
	UILabel				_desc;
	UILabel				_notOwned;

	UIButtonStrategy	_selectedStrategyUI;

	public override void OnInit()
	{
		_transform = transform;

		Transform desc = Utilities.Find( _transform, "Description");
		
		_icon		= Utilities.FindComponent<UISprite>( desc, "Icon");
		_name		= Utilities.FindComponent<UILabel>( desc, "Label - Name");
		_desc		= Utilities.FindComponent<UILabel>( desc, "Label - Desc");
		_notOwned	= Utilities.FindComponent<UILabel>( desc, "Label - Not Owned");
	}

	void OnEnablePage()
	{
		_icon.alpha		= 0.0f;
		_name.text		= string.Empty;
		_desc.text		= string.Empty;
		_notOwned.alpha	= 0.0f;
	}

	void OnSelectStrategy( GameObject go)
	{
		_selectedStrategyUI = go.GetComponent<UIButtonStrategy>();

		if ( _selectedStrategyUI != null)
		{
			StrategyID strategyID = _selectedStrategyUI.strategyID;
			bool owned = HQ.instance.playerData.HasStrategy( strategyID);
			_icon.spriteName = "strategy_" + strategyID + ( owned ? "_check" : "_uncheck");
			_icon.alpha = 1.0f;
			_notOwned.alpha = owned ? 0.0f : 1.0f;
			OnLocalize( Localization.instance);
		}
	}

	void OnLocalize( Localization localization)
	{
		// OnInit sets _transform, so this skips calls that arrive before the widgets are cached.
		// The text keys are the strategy's enum name and that name plus "_Desc".
		if ( _transform != null)
		{
			if ( _selectedStrategyUI != null)
			{
				string strategy		= _selectedStrategyUI.strategyID.ToString();
				_name.text			= localization.Get( strategy);
				_desc.text			= localization.Get( strategy + "_Desc");
			}
			else
			{
				_name.text = string.Empty;
				_desc.text = string.Empty;
			}
		}
	}
}
