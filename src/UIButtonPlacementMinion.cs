/*
 * Represents one minion slot of a camp. It shows the placed minion's illustration and rank, hides
 * itself when the slot is beyond the camp's capacity, and opens the minion picker or the
 * information popup. Init must run before Rebuild does anything, and Set then stores the camp and
 * rebuilds. Raid mode reads raidPlayerPlacement and skips the capacity check, while all other
 * modes read the player's placement.
 */
using UnityEngine;

public class UIButtonPlacementMinion : MonoBehaviour
{
	[SerializeField] private UIPagePlacementMinions _minionPages;
	[SerializeField] private UIPageMinionInformations _minionInformationPage;
	[SerializeField] private Transform _root;
	
	private Transform _transform;
	private UISprite _illustration;
	private UILabel _rank;
	private UISprite _background;
	private Transform _informationButton;
	
	private Placement.CampType _camp;
	private int _slot;
	
	private MinionData _minionData;
	
	public void Init(int slot)
	{
		if (_transform == null)
		{
			_transform = transform;
			_illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");
			_rank = Utilities.FindComponent<UILabel>(_transform, "Label - Rank");
			_background = Utilities.FindComponent<UISprite>(_transform, "Background");
			_informationButton = Utilities.Find(_transform, "Button - Information");
		}
		_slot = slot;
	}
	
	public void Set(Placement.CampType camp)
	{
		_camp = camp;
		Rebuild();
	}

	public void Rebuild()
	{
		if (_transform != null)
		{
			if (HQ.instance.gameMode == GameMode.Raid)
			{
				// Raid slots never change their own visibility here; only the illustration and the
				// information button react to an empty slot.
				_minionData = HQ.instance.raidPlayerPlacement.GetMinion(_camp, _slot);
				
				if (_minionData != null)
				{
					string id = _minionData.ID.ToString();
					_illustration.alpha = 1.0f;
					_illustration.spriteName = Utilities.CheckSpriteName(_illustration, id, "no_illustrations");
					Utilities.SetActive(_informationButton, true);
				}
				else
				{
					// The information button is hidden for an empty slot.
					Utilities.SetActive(_informationButton, false);
					_illustration.alpha = 0.0f;
				}
				OnLocalize(Localization.instance);
			}
			else
			{
				// Capacity is worked out as follows. Dungeon campaigns fix it at 2. Otherwise, no
				// building gives 0, which hides every slot. A building without a database entry or
				// prefab falls back to 2. A building with a prefab asks the prefab for the
				// capacity at the building's level.
				int unitCapacity = 0;
				if (HQ.instance.gameMode == GameMode.Campaign && HQ.instance.selectedMissionInfo.type == MissionInfo.Type.Dungeon)
				{
					unitCapacity = 2;
				}
				else
				{
					BuildingData building = HQ.instance.playerData.placement.GetBuilding(_camp);
					if (building != null)
					{
						unitCapacity = 2;
						UIDatabase.Building buildingData = HQ.instance.database.GetBuilding(building.ID);
						if (buildingData != null && buildingData.prefab != null)
						{
							unitCapacity = buildingData.prefab.GetUnitCapacity(building.level);
						}
					}
				}
				
				// Slots are zero-based, so with a capacity of 2, slots 0 and 1 are shown and slot
				// 2 and above are deactivated.
				if (_slot < unitCapacity)
				{
					Utilities.SetActive(_transform, true);
					
					_minionData = HQ.instance.playerData.placement.GetMinion(_camp, _slot);
					
					if (_minionData != null)
					{
						string id = _minionData.ID.ToString();
						_illustration.alpha = 1.0f;
						_illustration.spriteName = Utilities.CheckSpriteName(_illustration, id, "no_illustrations");
					}
					else
					{
						Utilities.SetActive(_informationButton, false);
						_illustration.alpha = 0.0f;
					}
					OnLocalize(Localization.instance);
				}
				else
				{
					Utilities.SetActive(_transform, false);
				}
			}
		}
	}
	
	private void OnLocalize(Localization localization)
	{
		// Rank text is refreshed only after Init and only for active slots. It formats the
		// localized "Rank" text with the minion's rank, and an empty slot gets an empty label.
		if (_transform != null && gameObject.active)
		{
			string rankText = string.Empty;
			if (_minionData != null)
			{
				rankText = string.Format(localization.Get("Rank"), _minionData.rank);
			}
			if (_rank != null)
			{
				_rank.text = rankText;
			}
		}
	}
	
	private void OnClick()
	{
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
			// Dungeon campaigns use a fixed minion lineup, so the picker is not opened.
			if (info.type == MissionInfo.Type.Dungeon)
			{
				return;
			}
		}
		_minionPages.Set(this);
		_minionPages.Show(UIPageRoot.ActivateOption.ShowPopup);
	}
	
	private void OnInformation()
	{
		// The slot is read again here rather than taken from _minionData, so the popup reflects
		// the current placement.
		MinionData minionData = HQ.instance.gameMode == GameMode.Raid ? HQ.instance.raidPlayerPlacement.GetMinion(_camp, _slot) : HQ.instance.playerData.placement.GetMinion(_camp, _slot);
		if (minionData != null)
		{
			_minionInformationPage.Set(minionData);
			_minionInformationPage.Show(UIPageRoot.ActivateOption.ShowPopup);
		}
	}

	public Transform root
	{
		get
		{
			return _root;
		}
	}
	
	public Placement.CampType camp
	{
		get
		{
			return _camp;
		}
	}
	
	public int slot
	{
		get
		{
			return _slot;
		}
	}
}
