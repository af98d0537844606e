/*
 * Shows the hero placed in one camp and routes clicks to the hero selection, equipment and
 * information popups. Set looks up the child widgets on its first call, stores the camp and then
 * rebuilds. Rebuild, OnEquipment and OnInformation all read from raidPlayerPlacement in Raid mode
 * and from the player's own placement otherwise, so the same button serves both modes.
 */
using UnityEngine;

public class UIButtonPlacementHero : MonoBehaviour
{
	[SerializeField] private UIPagePlacementHeroes _heroesPage;
	[SerializeField] private UIPageHeroEquipments _heroEquipmentPage;
	[SerializeField] private UIPageHeroInformations _heroInformationPage;
	[SerializeField] private UIPageWarning _warningPage;
	[SerializeField] private bool _debug = false;

	private Transform _transform;
	private Transform _heroUI;
	private UISprite _illustration;
	private UIInventory _inventory;
	private Placement.CampType _camp;

	public void Set(Placement.CampType camp)
	{
		if (_transform == null)
		{
			_transform = transform;
			_heroUI = Utilities.Find(_transform, "View");
			_illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");
			_inventory = Utilities.FindComponent<UIInventory>(_transform, "Inventory");
		}
		_camp = camp;
		Rebuild();
	}
	
	public void Rebuild()
	{
		HeroData heroData = null;
		if (HQ.instance.gameMode == GameMode.Raid)
		{
			heroData = HQ.instance.raidPlayerPlacement.GetHero(_camp);
		}
		else
		{
			heroData = HQ.instance.playerData.placement.GetHero(_camp);
		}

		// When there is no hero, the whole View child is hidden. The illustration and inventory
		// keep their last values but are not displayed.
		if (heroData != null)
		{
			Utilities.SetActive(_heroUI, true);
			string id = heroData.ID.ToString();
			_illustration.spriteName = Utilities.CheckSpriteName(_illustration, id, "no_illustrations");
			// The inventory widget may be missing under this object, so it is checked for null
			// before use.
			if (_inventory != null)
			{
				_inventory.inventory = heroData.inventory;
			}
		}
		else
		{
			Utilities.SetActive(_heroUI, false);
		}
	}
	
	private void OnClick()
	{
		// In Challenge mode, changes are refused once the challenge has started, which is when
		// clearCount no longer equals DO_NOT_START_CHALLENGE.
		if (HQ.instance.gameMode == GameMode.Challenge)
		{
			if (HQ.instance.challengeInfo.clearCount != ChallengeInfo.DO_NOT_START_CHALLENGE)
			{
				return;
			}
		}
		else if (HQ.instance.gameMode == GameMode.Campaign)
		{
			MissionInfo info = HQ.instance.selectedMissionInfo;
			if (info.type == MissionInfo.Type.Dungeon ||
			    info.type == MissionInfo.Type.TreasureHunt)
			{
				// In dungeon and treasure-hunt campaigns the hero cannot be changed, and a warning
				// popup is shown instead. Enabling the serialized _debug flag skips this block.
				if(!_debug)
				{
					_warningPage.Set(Localization.instance.Get("Placement_Hero_Error_Message"));
					_warningPage.Show(UIPageRoot.ActivateOption.ShowPopup);
					return;
				}
			}
		}

		_heroesPage.Set(this);
		_heroesPage.Show(UIPageRoot.ActivateOption.ShowPopup);
	}

	private void OnEquipment()
	{
		HeroData heroData = null;
		if (HQ.instance.gameMode == GameMode.Raid)
		{
			heroData = HQ.instance.raidPlayerPlacement.GetHero(_camp);
		}
		else
		{
			heroData = HQ.instance.playerData.placement.GetHero(_camp);
		}

		// Nothing opens when the camp has no hero.
		if (heroData != null)
		{
			_heroEquipmentPage.Set(heroData, _inventory, true);
			_heroEquipmentPage.Show(UIPageRoot.ActivateOption.ShowPopup);
		}
	}
	
	private void OnInformation()
	{
		HeroData heroData = null;
		if (HQ.instance.gameMode == GameMode.Raid)
		{
			heroData = HQ.instance.raidPlayerPlacement.GetHero(_camp);
		}
		else
		{
			heroData = HQ.instance.playerData.placement.GetHero(_camp);
		}
		if (heroData != null)
		{
			_heroInformationPage.Set(heroData);
			_heroInformationPage.Show(UIPageRoot.ActivateOption.ShowPopup);
		}
	}
	
	public Placement.CampType camp
	{
		get
		{
			return _camp;
		}
	}
}
