/*
 * Looks up the child widgets of one achievement entry by their object names and keeps them in
 * fields: a clear mark and an icon sprite, name, description and amount labels, and a progress
 * slider.
 */
using UnityEngine;

public class UIAchievement : MonoBehaviour
{

    private Transform _transform;

    //------------------------------------------------------------------
    // checkmark
    private UISprite _clearMark;

    // name
    private UILabel _name;

    // progress
    private UISlider _progress;

    // description
    private UILabel _desc;

    // icon
    private UISprite _icon;

    private UILabel _amount;
    //------------------------------------------------------------------

    public void Init()
    {
        // Init has no null guard, so every call repeats all six name lookups below against this
        // transform.
        _transform = transform;
            _clearMark = Utilities.FindComponent<UISprite>(_transform, "Clear Mark");
            _name = Utilities.FindComponent<UILabel>(_transform, "Label - Name");
            _progress = Utilities.FindComponent<UISlider>(_transform, "Progress Bar");
            _desc = Utilities.FindComponent<UILabel>(_transform, "Label - Desc");
            _icon = Utilities.FindComponent<UISprite>(_transform, "Icon");
            _amount = Utilities.FindComponent<UILabel>(_transform, "Label - Amount");
    }
}
