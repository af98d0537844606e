/*
 * Shows the purchase popup for one turret and carries out the purchase. Set stores the turret ID
 * and fills the illustration, stats and localized name, price and description from the database
 * entry. OnBuy reads that entry's buy price, takes the gold from player data, raises the
 * coin-update event, records ownership and asks the turret list page to rebuild that turret's row.
 * When gold is short, the warning page is shown instead. OnInit has to run before Set so the child
 * labels and sprite are found.
 */
using UnityEngine;

public class UIPageBuyTurret : UIPage
{
    [SerializeField] UIPageTurret _turretPage;
    [SerializeField] UIPageWarningAndStore _buyWarningPage;
    
    Transform _transform;
    UILabel _name;
    UISprite _illustration;
    UILabel _price;
    UITurretStats _stats;
    UILabel _desc;
    
    /// <summary>
    /// Turret chosen by the last Set call. OnLocalize and OnBuy both read it, so Set has to come
    /// first.
    /// </summary>
    TurretID _turretID;

    public override void OnInit()
    {
        _transform = transform;
        _name = Utilities.FindComponent<UILabel>(_transform, "Label - Name");
        _illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");
        _price = Utilities.FindComponent<UILabel>(_transform, "Label - Price");
        _stats = Utilities.FindComponent<UITurretStats>(_transform, "Stats");
        _desc = Utilities.FindComponent<UILabel>(_transform, "Label - Desc");
    }
        
    public void Set(TurretID turretID)
    {
        _turretID = turretID;
        
        UIDatabase.Turret turret = HQ.instance.database.GetTurret(_turretID);
        // An entry without a prefab counts as missing, so the view keeps whatever it showed before
        // and no text is refreshed.
        if (turret != null && turret.prefab != null)
        {
            _illustration.spriteName = _turretID.ToString();
            _stats.Set(turret);
            OnLocalize(Localization.instance);
        }
    }
    
    void OnLocalize(Localization localization)
    {
        // _transform is assigned only in OnInit, so nothing is updated until the page has been
        // initialized.
        if (_transform != null)
        {
            string key = _turretID.ToString();
            _name.text = localization.Get(key);
            
            // Price stays 0 when the entry or its prefab is missing, so the label then shows a
            // zero gold price.
            int price = 0;
            UIDatabase.Turret turret = HQ.instance.database.GetTurret(_turretID);
            if (turret != null && turret.prefab != null)
            {
                price = turret.buyPrice;
            }
            _price.text = Utilities.ConvertToPrice(Currency.Gold, price);
            
            _desc.text = localization.Get(key + "_Desc");
        }
    }
    
    void OnBuy()
    {
        Show(UIPageRoot.ActivateOption.Hide);
        
        int price = 0;
        UIDatabase.Turret turret = HQ.instance.database.GetTurret(_turretID);
        if (turret != null && turret.prefab != null)
        {
            price = turret.buyPrice;
        }
        // Equal gold is enough. With 100 gold and a price of 100 the purchase goes through and
        // leaves 0.
        if (HQ.instance.playerData.gold >= price)
        {
            HQ.instance.playerData.gold -= price;
            HQ.ExecuteEvent(HQ.EventType.UpdateCoin);

            HQ.instance.playerData.AddTurretData(_turretID);
            
            _turretPage.Rebuild(_turretID);
        }
        else
        {
            _buyWarningPage.Set(Localization.instance.Get("Buy_Warning"));
            _buyWarningPage.Show(UIPageRoot.ActivateOption.ShowPopup);
        }
    }
}
