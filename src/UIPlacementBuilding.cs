/*
 * One item in the building list. Init finds its widgets once, on the first call, and reuses them
 * on later calls. It shows the building illustration and a slot label that marks whether the
 * building is placed in HQ or Camp. OnActivate reports a selection to the list page, and OnDetail
 * opens the building upgrade popup for this building.
 */
using UnityEngine;

public class UIPlacementBuilding : MonoBehaviour {

    [SerializeField]
    UIPageBuildingUpgrade _buildingUpgradePage;

    Transform _transform;
    UIPagePlacementBuilding _buildingUI;
    UISprite _illustration;
    UILabel _slot;

    Placement.CampType _camp;
    BuildingData _buildingData;


    public void Init(UIPagePlacementBuilding buildingUI, Placement.CampType camp, BuildingData buildingData)
    {
        if (_transform == null)
        {
            _transform = transform;
            _illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");
            _slot = Utilities.FindComponent<UILabel>(_transform, "Label - Slot");
        }
        _buildingUI = buildingUI;
        _camp = camp;
        _buildingData = buildingData;

        if (_transform != null)
        {
            string illustrationName = _buildingData.ID.ToString();
            _illustration.spriteName = Utilities.CheckSpriteName(_illustration, illustrationName, "no_illustrations");

            // The label is cleared first, then checked against HQ and then Camp. If both camps
            // hold this building, the Camp check runs last, so the label reads "Camp".
            _slot.text = string.Empty;

            BuildingData buildingData_placementHQ = HQ.instance.playerData.placement.GetBuilding(Placement.CampType.HQ);
            if (buildingData_placementHQ != null && buildingData_placementHQ.ID == _buildingData.ID)
            {
                _slot.text = Localization.instance.Get("HQ");
            }

            BuildingData buildingData_placementCamp = HQ.instance.playerData.placement.GetBuilding(Placement.CampType.Camp);
            if (buildingData_placementCamp != null && buildingData_placementCamp.ID == _buildingData.ID)
            {
                _slot.text = Localization.instance.Get("Camp");
            }
        }
    }

    void OnActivate( bool isActive )
    {
        // Only activation with true is reported; deactivation and items without a list page are
        // ignored.
        if (isActive && _buildingUI != null)
        {
            _buildingUI.SelectedBuildingID(_buildingData.ID);
        }
    }

    void OnDetail()
    {
        _buildingUpgradePage.Set(_buildingData);
        _buildingUpgradePage.Show(UIPageRoot.ActivateOption.ShowPopup);
    }
}
