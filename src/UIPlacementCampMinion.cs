/*
 * One minion slot inside a camp view. It is shown only when its slot number is below the camp's
 * capacity. Capacity is 2 for Campaign dungeon missions. Otherwise it comes from the placed
 * building's prefab at the building's level, with 2 as the fallback when the database entry or
 * prefab is missing, and 0 when no building is placed, which hides every slot. Init caches the
 * widgets once, then calls Rebuild.
 */
using UnityEngine;

public class UIPlacementCampMinion : MonoBehaviour {

    Transform _transform;
    UISprite _illustration;
    UILabel _rank;
    UISprite _background;
    Transform _informationButton;

    Placement.CampType _camp;
    int _slot;
    MinionData _minionData;

    public void Init(Placement.CampType camp, int slot)
    {
        if (_transform == null)
        {
            _transform = transform;
            _illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");
            _rank = Utilities.FindComponent<UILabel>(_transform, "Label");
            _background = Utilities.FindComponent<UISprite>(_transform, "Background");
            _informationButton = Utilities.Find(_transform, "Button - Information");
        }

        _camp = camp;
        // Example: slot -1 becomes 0 and 9 becomes 6. Slot 6 appears only when the capacity is at
        // least 7.
        _slot = Mathf.Clamp(slot, 0, 6);

        Rebuild();
    }

    public void Rebuild()
    {
        if (_transform != null)
        {
            int campacityCount = 0;
            if (HQ.instance.gameMode == GameMode.Campaign && HQ.instance.selectedMissionInfo.type == MissionInfo.Type.Dungeon)
            {
                campacityCount = 2;
            }
            else
            {
                BuildingData buildingData = HQ.instance.playerData.placement.GetBuilding(_camp);
                if (buildingData != null)
                {
                    UIDatabase.Building building = HQ.instance.database.GetBuilding(buildingData.ID);
                    if (building != null && building.prefab != null)
                    {
                        campacityCount = building.prefab.GetUnitCapacity(buildingData.level);
                    }
                    else
                    {
                        campacityCount = 2;
                    }
                }
            }

            // Example: a capacity of 3 shows slots 0, 1 and 2 and hides slot 3 and above.
            if (_slot < campacityCount)
            {
                Utilities.SetActive(_transform, true);

                _minionData = HQ.instance.playerData.placement.GetMinion(_camp, _slot);
                if (_minionData != null)
                {
                    string illustrationName = _minionData.ID.ToString();
                    _illustration.alpha = 1.0f;
                    _illustration.spriteName = Utilities.CheckSpriteName(_illustration, illustrationName, "no_illustrations");
                }
                else
                {
                    // An empty slot stays active with a fully transparent illustration, and its
                    // information button is hidden.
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

    void OnLocalize( Localization localization )
    {
        // OnLocalize can arrive while the slot is inactive or before Init; both cases are skipped.
        // An empty slot gets empty rank text.
        if (_transform != null && gameObject.active == true)
        {
            string rankText = string.Empty;
            if (_minionData != null)
            {
                rankText = string.Format(localization.Get("Rank"), _minionData.rank);
            }
            _rank.text = rankText;
        }
    }
}
