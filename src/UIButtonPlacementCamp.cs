/*
 * Shows one camp's hero illustration, hero inventory and minion slots. For the HQ camp it also
 * forces a fixed lineup before dungeon and treasure-hunt missions. OnEnablePage calls Init,
 * applies those mission overrides to the player's placement, and then calls Rebuild to refresh the
 * hero visuals and every minion widget.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIButtonPlacementCamp : MonoBehaviour
{
	[SerializeField] private Placement.CampType _camp;

	private Transform _transform;
	private UISprite _heroIllustration;
	private UIInventory _heroInventory;
	private List<UIPlacementCampMinion> _minions = new List<UIPlacementCampMinion>();

	public void Init()
	{
		if (_transform == null)
		{
			_transform = transform;
			_heroIllustration = Utilities.FindComponent<UISprite>(_transform, "Hero Illustration");
			_heroInventory = Utilities.FindComponent<UIInventory>(_transform, "Hero Inventory");
			// The minion widgets are collected only once, on the first Init call.
			_minions.AddRange(Utilities.Find(_transform, "Minions").GetComponentsInChildren<UIPlacementCampMinion>());
			// Sorting by object name ties slot indices to names rather than to hierarchy order.
			// For example, children named B and then A receive slots 1 and 0.
			_minions.Sort((lhs, rhs) => { return lhs.name.CompareTo(rhs.name); });
			
			for (int i = 0; i < _minions.Count; ++i)
			{
				_minions[i].Init(_camp, i);
			}
		}
	}
	
	private void OnEnablePage()
	{
		Init();

		if (_camp == Placement.CampType.HQ)
		{
			MissionInfo info = HQ.instance.selectedMissionInfo;
			
			PlayerData playerData = HQ.instance.playerData;
			
			// 영웅 보상 던전
			if (info.type == MissionInfo.Type.Dungeon ||
			    info.type == MissionInfo.Type.TreasureHunt)
			{
				// Dungeon and treasure-hunt missions replace the HQ hero with the hero whose ID is
				// campaignCompensationHeroID, overwriting whatever the player had placed there.
				playerData.placement.SetHero(Placement.CampType.HQ, playerData.GetHeroData(HQ.instance.campaignCompensationHeroID));
			}
			// 미니언 보상 던전
			if (info.type == MissionInfo.Type.Dungeon)
			{
				// Dungeon missions also clear the HQ minions and then fill slots 0 and 1 through
				// SetMinion.
				playerData.placement.ClearMinions(Placement.CampType.HQ);
				playerData.placement.SetMinion(Placement.CampType.HQ, 0, 0);
				playerData.placement.SetMinion(Placement.CampType.HQ, 1, 1);
			}
		}
		Rebuild();
	}
	
	public void Rebuild()
	{
		PlayerPlacement placement = HQ.instance.playerData.placement;
		
		// Rebuild does nothing until Init has run, so it is safe to call before the page is
		// enabled.
		if (_transform != null && placement != null)
		{
			HeroData hero = placement.GetHero(_camp);
			if (hero != null)
			{
				_heroIllustration.alpha = 1.0f;
				_heroIllustration.spriteName = Utilities.CheckSpriteName(_heroIllustration, hero.ID.ToString(), "no_illustrations");
				_heroInventory.inventory = hero.inventory;
			}
			else
			{
				_heroIllustration.alpha = 0.0f;
				_heroInventory.inventory = null;
			}
			
			BuildingData building = placement.GetBuilding(_camp);
			if (building != null)
			{
				UIDatabase.Building buildingData = HQ.instance.database.GetBuilding(building.ID);
				// A building that has no database entry or no prefab is only reported through a
				// warning here.
				if(buildingData == null || buildingData.prefab == null)
				{
					Debug.LogWarning("Building prefab(" + building.ID + ") is not connected in UIDatabase.\n"+
					                 "Unit capacity is set to "+2+" to force.");
				}
			}

			for (int i = 0; i < _minions.Count; ++i)
			{
				_minions[i].Rebuild();
			}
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
