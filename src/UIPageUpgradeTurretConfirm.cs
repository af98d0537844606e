/*
 * Confirmation popup that shows the message passed to Set in the label found by OnInit.
 */
using UnityEngine;

public class UIPageUpgradeTurretConfirm : UIPage
{
    Transform _transform;
    UILabel _message;

    public override void OnInit()
    {
        _transform = transform;
        _message = Utilities.FindComponent<UILabel>(_transform, "Label - Desc");
    }

    public void Set(string message)
    {
        _message.text = message;
    }
}
