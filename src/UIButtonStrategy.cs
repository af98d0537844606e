/*
 * Shows a strategy button's icon as checked or unchecked, depending on whether the player owns
 * that strategy. OnEnablePage redraws it, and the strategyID property tells pages which strategy
 * the button stands for.
 */
using UnityEngine;

public class UIButtonStrategy : MonoBehaviour
{
	[SerializeField] StrategyID _strategyID;

	Transform	_transform;
	UISprite	_icon;

	void OnEnablePage()
	{
		Rebuild();
	}

	public void Rebuild()
	{
		// The transform and icon are looked up only on the first call, while _transform is still
		// null.
		if ( _transform == null)
		{
			_transform	= transform;
			_icon		= Utilities.FindComponent<UISprite>( _transform, "Icon");

		}

		string iconName = "strategy_" + _strategyID;
		if ( HQ.instance.playerData.HasStrategy( _strategyID))
		{
			iconName += "_check";
		}
		else
		{
			iconName += "_uncheck";
		}
		_icon.spriteName = iconName;
	}

	public StrategyID strategyID
	{
		get { return _strategyID; }
	}
}
