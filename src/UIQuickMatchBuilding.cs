/*
 * One building item in the quick-match building selection page. Init finds the widgets once,
 * stores the page, the camp and the building data, and shows the building's illustration. Its
 * label tells whether the building sits in the HQ or the Camp slot. Activation reports the
 * building ID to the page, and the detail button opens the upgrade page for this building.
 */
using UnityEngine;

public class UIQuickMatchBuilding : MonoBehaviour
{
    [SerializeField] private UIPageBuildingUpgrade _buildingUpgradePage = null;    

    private Transform _transform = null;
    
    private UIPageQuickMatchBuilding _buildingUI;
    private UISprite _illustration = null;
    private UILabel _slot = null;

    private Placement.CampType _camp;
    private BuildingData _buildingData;

    public void Init(UIPageQuickMatchBuilding buildingUI, Placement.CampType camp, BuildingData buildingData)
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
            string heroID = _buildingData.ID.ToString();
            _illustration.spriteName = Utilities.CheckSpriteName(_illustration, heroID, "no_illustrations");
            // Cleared first, so a building in neither camp shows an empty label.
            _slot.text = string.Empty;

            BuildingData hqBuilding = HQ.instance.playerData.placement.GetBuilding(Placement.CampType.HQ);
            if (hqBuilding != null && hqBuilding.ID == _buildingData.ID)
            {
                _slot.text = Localization.instance.Get("HQ");
            }

            // Checked after HQ, so a building placed in both camps shows the "Camp" label.
            BuildingData campBuilding = HQ.instance.playerData.placement.GetBuilding(Placement.CampType.Camp);
            if (campBuilding != null && campBuilding.ID == _buildingData.ID)
            {
                _slot.text = Localization.instance.Get("Camp");
            }
        }
       
    }


    void OnActivate(bool isActive)
    {
        if (isActive && _buildingUI != null)
        {
            // Init must run first, because _buildingData is read here.
            _buildingUI.SelectedBuildingID(_buildingData.ID);
        }
    }

    void OnDetail()
    {
        _buildingUpgradePage.Set(_buildingData);
        _buildingUpgradePage.Show(UIPageRoot.ActivateOption.ShowPopup);
    }

}
