using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Attached by a gameobject that shows the skills of a certain character.
/// </summary>

public class UISkills : MonoBehaviour
{
	public UIPageSkillInformations _skillInformationsPage;

	private string _key;
	private UISprite _attribute;
	private List<UISprite> _icons = new List<UISprite>();

	private void Awake()
	{
		Transform myTransform = transform;
		_attribute = Utilities.FindComponent<UISprite>(myTransform, "Attribute");

		// Looks for children named Skill_1 to Skill_4; missing ones are skipped, so _icons may
		// have fewer than four entries.
		for (int i = 1; i <= 4; i++)
		{
			UISprite sprite = Utilities.FindComponent<UISprite>(myTransform, "Skill_" + i);
			if (sprite != null) _icons.Add(sprite);
		}
	}

	public void Set(string key)
	{
		_key = key;

		// An empty or null key leaves the icons as they were, but _key is still cleared, which
		// turns ShowSkillInformations off.
		if (string.IsNullOrEmpty(_key))
				return;
		else
		{
			if (_attribute != null)
				_attribute.spriteName = _attribute.CheckSpriteName(key + "_Attribute", "no_icon");


			for (int i = 0; i < _icons.Count; ++i)
			{
				string sprite_name = _icons[i].CheckSpriteName(_key + "_Skill_" + (i + 1), "no_icon");
				// Hides any skill icon that has no sprite for this key.
				_icons[i].gameObject.active = (sprite_name != "no_icon");
				_icons[i].spriteName = sprite_name; 
			}



		}
	}

	private void ShowSkillInformations(GameObject go)
	{
		if (!string.IsNullOrEmpty(_key) && _skillInformationsPage != null)
		{
			// The name of the clicked object forms the key. Example: key "Hero" and object
			// "Skill_2" give "Hero_Skill_2", whose _Name and _Desc are then localized.
			string name = _key + "_" + go.name;
			_skillInformationsPage.SetInformations(Localization.instance.Get((go.name == "Attribute" ? "Attribute" : "Skill") + "_Description"), Localization.instance.Get(name + "_Name"), Localization.instance.Get(name + "_Desc"), name);
			_skillInformationsPage.Show(UIPageRoot.ActivateOption.ShowPopup);
		}
	}
}
