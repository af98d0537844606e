/*
 * One row of the turret shop list. Ownership, read from player data, decides whether the Buy or
 * the Upgrade button is visible. Those buttons open the buy or upgrade popup for this row's
 * turret. UIPageTurret finds the row by turretID and calls Rebuild after a purchase.
 */
using UnityEngine;

public class UITurret : MonoBehaviour
{
    [SerializeField] TurretID _turretID;
    [SerializeField] UIPageBuyTurret _buyTurretPage;
    [SerializeField] UIPageUpgradeTurret _upgradeTurretPage;
    
    Transform _transform;
    Transform _buyButton;
    Transform _upgradeButton;
    
    public TurretID turretID
    {
        get { return _turretID; }
    }
    
    /// <summary>
    /// The lookups run only once, because a non-null _transform doubles as the initialized flag.
    /// </summary>
    void Init()
    {
        if (_transform == null)
        {
            _transform = transform;
            
            _buyButton = Utilities.Find(_transform, "Button - Buy");
            _upgradeButton = Utilities.Find(_transform, "Button - Upgrade");
        }
    }
    
    /// <summary>
    /// Only hides one of the buttons and doesn't activate the other. It relies on OnDisablePage
    /// having turned both back on, whereas Rebuild sets both explicitly.
    /// </summary>
    void OnEnablePage()
    {
        Init();
        
        TurretData item = HQ.instance.playerData.GetTurretData(_turretID);
        if (item != null)
        {
            NGUITools.SetActive(_buyButton.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(_upgradeButton.gameObject, false);
        }
    }
    
    public void Rebuild()
    {
        TurretData item = HQ.instance.playerData.GetTurretData(_turretID);
        if (item != null)
        {
            NGUITools.SetActive(_buyButton.gameObject, false);
            NGUITools.SetActive(_upgradeButton.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(_buyButton.gameObject, true);
            NGUITools.SetActive(_upgradeButton.gameObject, false);
        }
    }
    
    /// <summary>
    /// Turns both buttons back on so that the next OnEnablePage starts from both visible. It uses
    /// the buttons found by Init.
    /// </summary>
    void OnDisablePage()
    {
        NGUITools.SetActive(_buyButton.gameObject, true);
        NGUITools.SetActive(_upgradeButton.gameObject, true);
    }
    
    void OnBuy()
    {
        _buyTurretPage.Set(_turretID);
        _buyTurretPage.Show(UIPageRoot.ActivateOption.ShowPopup);
    }
    
    void OnUpgrade()
    {
        _upgradeTurretPage.Set(_turretID);
        _upgradeTurretPage.Show(UIPageRoot.ActivateOption.ShowPopup);
    }
}
