/*
 * Shows an enhancement result: an item icon, an enchantment badge for high-rank weapons, and an
 * effect sprite that fades in with iTween each time the object is enabled. Awake finds the three
 * child sprites. OnEnable resets the effect alpha and starts a 0 to 1 value tween that feeds
 * OnUpdate. Assigning resultItemData fills the icon and badge.
 */
using UnityEngine;
using System.Collections;

public class UIEnhancementResult : MonoBehaviour
{
	[HideInInspector] public UISprite _icon;
	[HideInInspector] public UISprite _enchantment;
	private UISprite _effect;
	
	public float _time = 1.0f;
	public iTween.EaseType _easeType = iTween.EaseType.linear;
	
	void Awake()
	{
		Transform transform = base.transform;
		_icon = Utilities.FindComponent<UISprite>(transform, "Icon");
		_enchantment = Utilities.FindComponent<UISprite>(transform, "Enchantment");
		_effect = Utilities.FindComponent<UISprite>(transform, "Effect");
	}
	
	void OnEnable()
	{
		_effect.alpha = 0.0f;
		
		// Stopping any running tween first makes a re-enable mid-fade restart from zero instead of
		// running two tweens on the same alpha.
		iTween.Stop(gameObject);

		Hashtable args = new Hashtable();
		args.Add("from", 0.0f);
		args.Add("to", 1.0f);
		args.Add("time", _time);
		
		args.Add("easetype", _easeType);
		args.Add("looptype", iTween.LoopType.none);
		args.Add("onupdate", "OnUpdate");
		iTween.ValueTo(gameObject, args);
	}
	
	void OnUpdate(float delta)
	{
		_effect.alpha = delta;
	}
	
	public ItemData resultItemData
	{
		set
		{
			// A null item leaves the previous icon and badge unchanged.
			if (value == null)
			{
				return;
			}
			
			string name = value.GetIconName();
			_icon.spriteName = Utilities.CheckSpriteName(_icon, name, "no_icon");
			
			// Non-weapons, and weapons ranked below Epic_D, hide the badge through alpha rather
			// than by deactivating it.
			if (ItemData.GetItemType(value.ID) != ItemType.Weapon || value.rank < ItemRank.Epic_D)
			{
				_enchantment.alpha = 0.0f;
			}
			else
			{
				name = "Enchantment_" + value.enchantment;
				_enchantment.spriteName = Utilities.CheckSpriteName(_enchantment, name, "no_icon");
				// The badge is drawn at half alpha when the name check yields the "no_icon"
				// fallback, and at full alpha otherwise.
				_enchantment.alpha = (_enchantment.spriteName == "no_icon" ? 0.5f : 1.0f);
			}
		}
	}
}
