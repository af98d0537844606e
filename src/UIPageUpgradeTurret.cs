/*
 * Shows the upgrade popup for an owned turret and spends upgrade parts on it. Set stores the
 * turret ID, and Rebuild redraws the illustration, stats and text. Each of the three upgrade
 * handlers calls CheckUpgrade, which remembers the chosen part and opens one of three popups: a
 * max-level warning, a parts purchase warning, or the confirm page. OnUpgrade runs after
 * confirmation; it checks the part count again, applies one level, takes one part and redraws.
 * _selectedUpgradeParts is the state that carries the choice from the check to the confirmed
 * upgrade.
 */
using UnityEngine;

public class UIPageUpgradeTurret : UIPage
{
    [SerializeField] UIPageUpgradeTurretConfirm _confirmPage;
    [SerializeField] UIPageWarningAndStore _buyWarningPage;
    [SerializeField] UIPageWarning _warningPage;
    
    Transform _transform;
    UILabel _name;
    UISprite _illustration;
    UITurretStats _stats;
    UILabel _desc;
    
    Transform _rangeButton;
    Transform _offenseButton;
    Transform _defenseButton;
    
    TurretID _turretID;
    
    /// <summary>
    /// Set in CheckUpgrade and read again in OnUpgrade, so it holds the choice while the confirm
    /// popup is open.
    /// </summary>
    TurretData.UpgradePart _selectedUpgradeParts;

    public override void OnInit()
    {
        _transform = transform;
        _name = Utilities.FindComponent<UILabel>(_transform, "Label - Name");
        _illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");
        _stats = Utilities.FindComponent<UITurretStats>(_transform, "Stats");
        _desc = Utilities.FindComponent<UILabel>(_transform, "Label - Desc");
        _rangeButton = Utilities.Find(_transform, "Button - Upgrade Range");
        _offenseButton = Utilities.Find(_transform, "Button - Upgrade Offense");
        _defenseButton = Utilities.Find(_transform, "Button - Upgrade Defense");
    }
        
    public void Set(TurretID turretID)
    {
        _turretID = turretID;
        
        Rebuild();
    }
    
    public void Rebuild()
    {
        _illustration.spriteName = _turretID.ToString();
        // enegy turret은 사거리 강화 없다.
        Utilities.SetActive(_rangeButton, _turretID != TurretID.EnergyTurret);
        
        // No null check is made here. UITurretStats.Set itself leaves its labels unchanged for a
        // missing entry or prefab.
        _stats.Set(HQ.instance.database.GetTurret(_turretID));
        OnLocalize(Localization.instance);
    }
    
    void OnLocalize(Localization localization)
    {
        // Skipped until OnInit has stored _transform.
        if (_transform != null)
        {
            string key = _turretID.ToString();
            _name.text = localization.Get(key);
            _desc.text = localization.Get(key + "_Desc");
        }
    }
		
	void OnUpgradeRange()
    {
        CheckUpgrade(TurretData.UpgradePart.Range);
    }
		
	void OnUpgradeAttackDamage()
    {
        CheckUpgrade(TurretData.UpgradePart.Offense);
    }
		
	void OnUpgradeDefense()
    {
        CheckUpgrade(TurretData.UpgradePart.Defense);
    }
    
    void CheckUpgrade(TurretData.UpgradePart upgradeParts)
    {
        // The checks run in order, and the max-level check comes first. A maxed part therefore
        // shows that warning even when the player holds none of its parts.
        _selectedUpgradeParts = upgradeParts;
        
        TurretData item = HQ.instance.playerData.GetTurretData(_turretID);
        // If the player doesn't own this turret, no popup opens at all.
        if (item != null)
        {
            Localization localization = Localization.instance;
            if (item.IsMaxUpgradeParts(_selectedUpgradeParts))
            {
                _warningPage.Set(localization.Get("Turraet_Upgrade_Max_Message"));
                _warningPage.Show(UIPageRoot.ActivateOption.ShowPopup);
            }
            else if (HQ.instance.GetTurretUpgradePartsCount(_selectedUpgradeParts) == 0)
            {
                _buyWarningPage.Set(localization.Get("Turret_Upgarde_Parts_Buy_Message"));
                _buyWarningPage.Show(UIPageRoot.ActivateOption.ShowPopup);
            }
            else
            {
                // The key is built from the enum name. For example, Offense gives
                // Turret_Offense_Upgrade_Message.
                _confirmPage.Set(localization.Get("Turret_" + _selectedUpgradeParts + "_Upgrade_Message"));
                _confirmPage.Show(UIPageRoot.ActivateOption.ShowPopup);
            }
        }
    }
    
    void OnUpgrade()
    {
        _confirmPage.Show(UIPageRoot.ActivateOption.Hide);
        
        TurretData item = HQ.instance.playerData.GetTurretData(_turretID);
        if (item != null)
        {
            Localization localization = Localization.instance;
            // The count is read again here rather than carried over from CheckUpgrade. If it is
            // zero, the purchase warning opens instead of an upgrade.
            int count = HQ.instance.GetTurretUpgradePartsCount(_selectedUpgradeParts);
            if (count == 0)
            {
                _buyWarningPage.Set(localization.Get("Turret_Upgarde_Parts_Buy_Message"));
                _buyWarningPage.Show(UIPageRoot.ActivateOption.ShowPopup);
            }
            else
            {
                item.Upgrade(_selectedUpgradeParts, 1);
                // Example: with 3 Range parts, one Range level is added and the stored count
                // becomes 2.
                HQ.instance.SetTurretUpgradePartsCount(_selectedUpgradeParts, count - 1);
                
                Rebuild();
            }
        }
        
        // Save runs whether or not an upgrade happened, and also when the turret isn't owned.
        HQ.instance.Save();
    }
}
