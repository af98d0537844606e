/*
 * Fills a skill information popup with a title, name, description and icon. The widgets are found
 * in OnInit, so SetInformations must come after it.
 */
using UnityEngine;

public class UIPageSkillInformations : UIPage
{
    private Transform	_transform;
    private UILabel 	_title;
    private UILabel 	_name;
    private UILabel 	_desc;
    private UISprite	_icon;
	
	public override void OnInit()
	{
        _transform 	= transform;
        _title 		= Utilities.FindComponent<UILabel> (_transform, "Label - Title");
        _name 		= Utilities.FindComponent<UILabel>(_transform, "Label - Name");
        _desc 		= Utilities.FindComponent<UILabel>(_transform, "Label - Desc");
        _icon 		= Utilities.FindComponent<UISprite>(_transform, "Icon");
    }

    public void SetInformations(string title, string name, string desc, string iconSpriteName)
    {
        _title.text = title;
        _name.text 	= name;
        _desc.text 	= desc;
        // "no_icon" is passed to CheckSpriteName as the fallback sprite name.
        _icon.spriteName = Utilities.CheckSpriteName(_icon, iconSpriteName, "no_icon");
    }
}
