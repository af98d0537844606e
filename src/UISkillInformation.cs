using UnityEngine;

/// <summary>
/// Attached to a gameobject responsible for identifying a skill informations.
/// </summary>

public class UISkillInformation : MonoBehaviour
{
	private UILabel _name;
	private UILabel _desc;
	private UISprite _icon;
	private Transform _transform;

	private void Awake()
	{
		_transform = transform;

		_name = Utilities.FindComponent<UILabel>(_transform, "Label - Name");
		_desc = Utilities.FindComponent<UILabel>(_transform, "Label - Desc");
		_icon = Utilities.FindComponent<UISprite>(_transform, "Icon");
	}

	/// <summary>
	/// Values go in as given; nothing is localized or checked here.
	/// </summary>
	public void SetInfo(string name, string desc, string iconSpriteName)
	{
		_name.text = name;
		_desc.text = desc;
		_icon.spriteName = iconSpriteName;
	}
}
