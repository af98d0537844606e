/*
 * Shows one gift. The icon sprite is "gift_" plus the gift's target, and the label holds the
 * localized "for_" text for that target with the date on a second line as "year. month. day".
 */
using UnityEngine;

public class UIGift : MonoBehaviour
{
	private Transform _transform;
	private UISprite	_icon;
	private UILabel		_label;

	public void Init(GiftData giftData)
	{
		if(_transform == null)
		{
			_transform	= transform;
			_icon		= Utilities.FindComponent<UISprite>(_transform, "Icon");
			_label		= Utilities.FindComponent<UILabel>(_transform, "Label");
		}

		if(giftData != null)
		{
			_icon.spriteName 	= "gift_" + giftData.target;
			_label.text 		= Localization.instance.Get("for_" + giftData.target) + "\n" + giftData.year + ". " + giftData.month + ". " + giftData.day;
		}
	}
}
