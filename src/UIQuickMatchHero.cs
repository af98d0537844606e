/*
 * Quick match hero card. Init caches the child widgets once, stores the owning page, camp and hero
 * ID, and then fills the illustration, placement label and inventory from the player's hero data.
 * Activating the card reports its hero to the owning page. The equipment and information buttons
 * open popups for that hero.
 */
using UnityEngine;

public class UIQuickMatchHero : MonoBehaviour
{
	[SerializeField] private UIPageHeroEquipments _heroEquipmentPage;
	[SerializeField] private UIPageHeroInformations _heroInformationPage;

	private Transform _transform;

	private UISprite _illustration;
	private UILabel _slot;
	
	private UIInventory _inventory;
	
	private UIPageQuickMatchHeroes _heroesUI;
	private Placement.CampType _camp;
	private HeroID _heroID;

	public void Init(UIPageQuickMatchHeroes heroesUI, Placement.CampType camp, HeroID heroID)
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
		
		// This is always true here, since the block above assigns _transform whenever it was null.
		if (_transform != null)
		{
			HeroData heroData = HQ.instance.playerData.GetHeroData(_heroID);
			// A hero the player does not own leaves the card showing its previous contents.
			if (heroData != null)
			{
				string name = heroData.ID.ToString();
				_illustration.spriteName = Utilities.CheckSpriteName(_illustration, name, "no_illustrations");

				// The label is cleared first and then set to HQ or Camp if the hero is placed
				// there; when both match, Camp is written last and wins.
				_slot.text = string.Empty;
				
				HeroData heroHQ = HQ.instance.playerData.placement.GetHero(Placement.CampType.HQ);
				if (heroHQ != null && heroHQ.ID == heroID)
				{
					_slot.text = Localization.instance.Get("HQ");
				}
				
				HeroData heroCamp = HQ.instance.playerData.placement.GetHero(Placement.CampType.Camp);
				if (heroCamp != null && heroCamp.ID == heroID)
				{
					_slot.text = Localization.instance.Get("Camp");
				}
					
				_inventory.inventory = heroData.inventory;
			}
		}
	}

	void OnActivate(bool isActive)
	{
		if (isActive)
		{
			if (_heroesUI != null)
			{
				_heroesUI.SelectedHeroID(_heroID);
			}
		}
	}

	void OnEquipment()
	{
		HeroData hero = HQ.instance.playerData.GetHeroData(_heroID);
		if (hero != null)
		{
			// Equipment opens only for owned heroes and passes this card's inventory widget.
			_heroEquipmentPage.Set(hero, _inventory, false);
			_heroEquipmentPage.Show(UIPageRoot.ActivateOption.ShowPopup);
		}
	}

	void OnInformation()
	{
		HeroData hero = HQ.instance.playerData.GetHeroData(_heroID);
		if (hero != null)
		{
			// When the player does not own the hero, the information page falls back to the bare
			// hero ID.
			_heroInformationPage.Set(hero);
		}
		else
		{
			_heroInformationPage.Set(_heroID);
		}
		_heroInformationPage.Show(UIPageRoot.ActivateOption.ShowPopup);
	}
}
