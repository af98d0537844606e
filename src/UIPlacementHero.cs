/*
 * One item in the hero list. Init finds its widgets once, on the first call. It shows the hero's
 * illustration and inventory and a slot label marking whether the hero is placed in HQ or Camp.
 * OnActivate reports the hero ID to the list page. OnEquipment opens the equipment popup, and
 * OnInformation opens the information popup.
 */
using UnityEngine;

public class UIPlacementHero : MonoBehaviour {

    [SerializeField]
    UIPageHeroEquipments _heroEquipmentPage;

    [SerializeField]
    UIPageHeroInformations _heroInformationPage;

    Transform _transform;
    UISprite _illustration;
    UILabel _slot;
    UIInventory _inventory;
    
    UIPagePlacementHeroes _heroesUI;
    Placement.CampType _camp;
    HeroID _heroID;


	public void Init(UIPagePlacementHeroes heroesUI, Placement.CampType camp, HeroID heroID)
    {
        if (_transform == null)
        {
            _transform = transform;
            _illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");
            _slot = Utilities.FindComponent<UILabel>(_transform, "Label - Slot");
            _inventory = Utilities.FindComponent<UIInventory>(_transform, "Inventory");
        }
        _heroesUI = heroesUI;
        _camp = camp;
        _heroID = heroID;

        if (_transform != null)
        {
            HeroData heroData = HQ.instance.playerData.GetHeroData(_heroID);
            // For an ID the player has no data for, the widgets keep whatever they showed before.
            if (heroData != null)
            {
                string illustrationName = heroData.ID.ToString();
                _illustration.spriteName = Utilities.CheckSpriteName(_illustration, illustrationName, "no_illustrations");

                // The label is cleared first, then checked against HQ and then Camp. If both camps
                // hold this hero, the Camp check runs last, so the label reads "Camp".
                _slot.text = string.Empty;

                HeroData heroData_placementHQ = HQ.instance.playerData.placement.GetHero(Placement.CampType.HQ);
                if (heroData_placementHQ != null && heroData_placementHQ.ID == heroID)
                {
                    _slot.text = Localization.instance.Get("HQ");
                }

                HeroData heroData_placementCamp = HQ.instance.playerData.placement.GetHero(Placement.CampType.Camp);
                if (heroData_placementCamp != null && heroData_placementCamp.ID == heroID)
                {
                    _slot.text = Localization.instance.Get("Camp");
                }

                _inventory.inventory = heroData.inventory;
            }
        }
    }

    void OnActivate( bool isActive )
    {
        if (isActive && _heroesUI != null)
        {
            _heroesUI.SelectedHeroID(_heroID);
        }
    }

    void OnEquipment()
    {
        HeroData heroData = HQ.instance.playerData.GetHeroData(_heroID);
        if (heroData != null)
        {
            // Passes this item's own inventory widget together with the hero data.
            _heroEquipmentPage.Set(heroData, _inventory, false);
            _heroEquipmentPage.Show(UIPageRoot.ActivateOption.ShowPopup);
        }
    }

    void OnInformation()
    {
        HeroData heroData = HQ.instance.playerData.GetHeroData(_heroID);
        if (heroData != null)
        {
            _heroInformationPage.Set(heroData);
        }
        else
        {
            // When the player has no data for this ID, the information page is set from the ID
            // alone, so it still opens.
            _heroInformationPage.Set(_heroID);
        }

        _heroInformationPage.Show(UIPageRoot.ActivateOption.ShowPopup);
    }
}
