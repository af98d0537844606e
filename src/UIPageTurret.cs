using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turret shop list. Turret ownership, inventory and gold are saved when the page is disabled.
/// </summary>
public class UIPageTurret : UIPage
{
    Transform _transform;
    List<UITurret> _turretUIs = new List<UITurret>();
    
    public override void OnInit()
    {
        _transform = transform;
        
        _turretUIs.AddRange(Utilities.Find(_transform, "Turret List").GetComponentsInChildren<UITurret>());
    }
    
    void OnDisablePage()
    {
        HQ.instance.playerData.SaveTurrets();
        HQ.instance.playerData.SaveInventory();
        HQ.instance.playerData.SaveDefault();
    }
    
    /// <summary>
    /// Updates only the first entry with this ID. Later duplicates are left as they are.
    /// </summary>
    public void Rebuild(TurretID turretID)
    {
        foreach (UITurret turretUI in _turretUIs)
        {
            if (turretUI.turretID == turretID)
            {
                turretUI.Rebuild();
                break;
            }
        }
    }
}
