/*
 * Quick match turret card. Init caches its widgets once, stores the turret ID and owning page,
 * sets the illustration sprite from the ID's name, and fills the name label through OnLocalize.
 * Activating the card reports the turret to the page.
 */
using UnityEngine;

public class UIQuickMatchTurret : MonoBehaviour
{
	private Transform _transform;
	
	private UISprite _illustration;
	private UILabel _name;
	
	private TurretID _turretID;
	
	private UIPageQuickMatchTurret _turretUI;

	public void Init(UIPageQuickMatchTurret turretUI, TurretID turretID)
	{
		if (_transform == null)
		{
			_transform = transform;
			
			_illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");
			_name = Utilities.FindComponent<UILabel>(_transform, "Label - Name");
		}
		
		_turretID = turretID;
		_turretUI = turretUI;
		
		if (_transform != null)
		{
			string name = turretID.ToString();
			
			// The enum name is used directly as the sprite name, with no fallback check as used
			// elsewhere.
			_illustration.spriteName = name;
		}
		
		OnLocalize(Localization.instance);
	}
	
	void OnLocalize(Localization localization)
	{
		if (_transform != null)
		{
			string name = _turretID.ToString();
			// The enum name also serves as the localization key for the turret's displayed name.
			_name.text = localization.Get(name);
		}
	}

	void OnActivate(bool isActive)
	{
		if (isActive)
		{
			if (_turretUI != null)
			{
				_turretUI.SelectedTurretID(_turretID);
			}
		}
	}
}
