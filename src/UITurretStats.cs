/*
 * Fills four stat labels for a turret. Base values come from the database prefab, and per-level
 * bonuses are added when the player owns the turret. The range, offense and defense upgrade counts
 * each go through AdditionalStatPerLevel. The single defense count raises both armor and magic
 * resist, and an owned turret also gains the armor research value on both.
 */
using UnityEngine;

public class UITurretStats : MonoBehaviour
{
    UILabel _range;
    UILabel _offense;
    UILabel _armor;
    UILabel _magicResist;

    void Awake()
    {
        Transform _transform = transform;
        
        _range = Utilities.FindComponent<UILabel>(Utilities.Find(_transform, "Range"), "Label - Value");
        _offense = Utilities.FindComponent<UILabel>(Utilities.Find(_transform, "Offense"), "Label - Value");
        _armor = Utilities.FindComponent<UILabel>(Utilities.Find(_transform, "Armor"), "Label - Value");
        _magicResist = Utilities.FindComponent<UILabel>(Utilities.Find(_transform, "Magic Resist"), "Label - Value");
    }
    
    public void Set(UIDatabase.Turret turret)
    {
        // A missing entry or prefab leaves all four labels unchanged.
        if (turret != null && turret.prefab != null)
        {
            TurretData item = HQ.instance.playerData.GetTurretData(turret.ID);
            float range = turret.prefab.attackRange;

            //에너지 타워는 AP.
            float offense = (turret.ID == TurretID.EnergyTurret)? turret.prefab.AP : turret.prefab.AD;
            float armor = turret.prefab.armor;
            float magicResist = turret.prefab.magicResist;
            // An unowned turret shows base stats only, without upgrade or research bonuses.
            if (item != null)
            {
                range += turret.prefab.AdditionalStatPerLevel(item.GetUpgradeCount(TurretData.UpgradePart.Range), Stat.AttackRange);
                //에너지 타워는 AP.
                offense += turret.prefab.AdditionalStatPerLevel(item.GetUpgradeCount(TurretData.UpgradePart.Offense), turret.ID == TurretID.EnergyTurret ? Stat.AbilityPower : Stat.AttackDamage);
                // Example: with 2 Defense upgrades, armor and magic resist each add
                // AdditionalStatPerLevel(2, …) for their own stat.
                armor += turret.prefab.AdditionalStatPerLevel(item.GetUpgradeCount(TurretData.UpgradePart.Defense), Stat.Armor);
                magicResist += turret.prefab.AdditionalStatPerLevel(item.GetUpgradeCount(TurretData.UpgradePart.Defense), Stat.MagicResist);
			
                armor += ClStrategyHelper.ArmorResearch_Value();
                magicResist += ClStrategyHelper.ArmorResearch_Value();
            }
            
            // Concatenation uses the float's default string form, so 12.5 shows as 12.5 and 10
            // shows as 10.
            _range.text = "" + range;
            _offense.text = "" + offense;
            _armor.text = "" + armor;
            _magicResist.text = "" + magicResist;
        }
    }
}
