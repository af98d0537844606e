/*
 * Shows one hero card in a list of owned heroes. Init caches the child widgets on its first call,
 * then sets the illustration from the hero's ID and binds the card's inventory widget to the
 * hero's inventory. The two button handlers open the equipment or information popup for the stored
 * hero. The equipment page also receives this card's inventory, so it can rebuild the card when it
 * closes.
 */
using UnityEngine;

public class UIHero : MonoBehaviour
{
    [SerializeField]
    private UIPageHeroInformations 	_heroInformationsPage;
    [SerializeField]
    private UIPageHeroEquipments 	_heroEquipmentsPage;

    private Transform			_transform;
    private UISprite			_illustration;
    private Transform			_informationButton;
    private Transform 			_equipmentButton;
    private UIInventory			_inventory;
    private HeroData 			_heroData;

    public void Init(HeroData heroData)
    {
        // The cached transform marks that lookup is done, so later Init calls on the same card
        // only rebind data.
        if (_transform == null)
        {
            _transform = transform;
            _illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");
            _informationButton = Utilities.Find(_transform, "Button - Informations");
            _equipmentButton = Utilities.Find(_transform, "Button - Equipments");
			_inventory = Utilities.FindComponent<UIInventory> (_transform, "Inventory");
			_inventory.Init();
        }
        _heroData = heroData;
        if (_transform && _heroData != null)
        {
            // The hero ID's enum name is the sprite name, with "no_illustrations" passed to
            // CheckSpriteName as the fallback.
            _illustration.spriteName = Utilities.CheckSpriteName(_illustration, _heroData.ID.ToString(), "no_illustrations");
			_inventory.inventory = heroData.inventory;
        }
    }

    // Show UIPageHeroEquipment
    private void OnEquipment()
    {
        if (_heroData != null)
        {
            _heroEquipmentsPage.Set(_heroData, _inventory, false);
            _heroEquipmentsPage.Show(UIPageRoot.ActivateOption.ShowPopup);
        }
    }

    // Show UIPageHeroInformation
    private void OnInformation()
    {
        if (_heroData != null)
        {
			_heroInformationsPage.Set(_heroData);
			_heroInformationsPage.Show(UIPageRoot.ActivateOption.ShowPopup);
        }
    }

}
