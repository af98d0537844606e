/*
 * One turret choice in the placement turret page. Init finds the widgets once, stores the turret
 * ID and the page, sets the illustration to the sprite named by the ID, and fills the localized
 * name. Activation reports the ID to the page.
 */
using UnityEngine;

public class UIPlacementTurret : MonoBehaviour
{
    private Transform _transform = null;

    private UISprite _illustration = null;
    private UILabel _name = null;

    private TurretID _turretID;
    private UIPagePlacementTurret _turretUI;

    public void Init(UIPagePlacementTurret turretUI, TurretID turretID)
    {
        if (_transform == null)
        {
            _transform = transform;
            _illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");
            _name = Utilities.FindComponent<UILabel>(_transform, "Label - Name");
        }

        _turretID = turretID;
        _turretUI = turretUI;

        if( _transform != null)
        {
            string turretName = turretID.ToString();
            _illustration.spriteName = turretName;
        }

        // The name is filled through OnLocalize, and that method does nothing until the widgets
        // are found.
        OnLocalize(Localization.instance);
    }

    private void OnLocalize(Localization localization)
    {
        if( _transform != null)
        {
            string turretName = _turretID.ToString();
            // The turret ID string serves as the localization key.
            _name.text = localization.Get(turretName);
        }                
    }

    private void OnActivate(bool isActive)
    {
        // Only activation is reported, and only when a page is set.
        if (isActive && _turretUI != null)
        {
            _turretUI.SelectedTurretID(_turretID);
        }
    }
}
