/*
 * A button that shows the player's turret choice. Init finds the illustration once, OnEnablePage
 * runs Init and then Rebuild, and a click hands this button to the turret selection page, whose
 * OnDisablePage calls Rebuild again.
 */
using UnityEngine;

public class UIButtonQuickMatchTurret : MonoBehaviour
{
    [SerializeField] private UIPageQuickMatchTurret _turretPage = null;

    private Transform _transform = null;
    private UISprite _illustration = null;

    /// <summary>
    /// Must run before Rebuild, which writes to _illustration.
    /// </summary>
    public void Init()
    {
        if (_transform == null)
        {
            _transform = transform;
            _illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");
        }
    }

    void OnEnablePage()
    {
        Init();
        Rebuild();
    }

    public void Rebuild()
    {
        // A turret is shown only in PvP or when the selected mission allows a player turret;
        // otherwise a fixed "turret_not_used" sprite is shown.
        if (HQ.instance.gameMode == GameMode.PvP ||
            HQ.instance.selectedMissionInfo.availablePlayerTurret)
        {
            TurretData[] turretDatas = HQ.instance.playerData.placement.GetTurrets();
            // Only the first turret is shown; an empty array or a null first entry hides the
            // illustration.
            if (turretDatas.Length > 0 && turretDatas[0] != null)
            {
                _illustration.alpha = 1.0f;
                _illustration.spriteName = turretDatas[0].ID.ToString();
            }
            else
            {
                _illustration.alpha = 0.0f;
            }
        }
        else
        {
            _illustration.alpha = 1.0f;
            _illustration.spriteName = "turret_not_used";
        }

    }

    void OnClick()
    {
        _turretPage.Set(this);
        _turretPage.Show(UIPageRoot.ActivateOption.ShowPopup);
    }
}
