/*
 * Popup listing the player's buildings for one camp. Set must be called with the camp's button
 * before the page is shown, because Rebuild reads that button's camp and OnOK writes to it.
 * Showing the page fills the grid and shows Back instead of OK. Picking an item records its ID
 * through SelectedBuildingID and swaps Back for OK. OnOK places the chosen building and redraws
 * the button. Hiding destroys the generated items.
 */
using UnityEngine;

public class UIPagePlacementBuilding : UIPage {

    [SerializeField]
    UIPlacementBuilding _template;

    Transform _transform;
    Transform _buttonOK;
    Transform _buttonBack;

    UIButtonPlacementBuilding _placementBuildingUI;
    BuildingID _selectedBuildingID;

    UIGrid _grid;


    public override void OnInit()
    {
        _transform = transform;
        _buttonOK = Utilities.Find(_transform, "Button - OK");
        _buttonBack = Utilities.Find(_transform, "Button - Back");
        _grid = Utilities.FindComponent<UIGrid>(_transform, "Grid");
    }

    public void Set(UIButtonPlacementBuilding placementBuildingUI)
    {
        _placementBuildingUI = placementBuildingUI;
    }

    void OnEnablePage()
    {
        // _transform is set only in OnInit, so enabling before initialisation does nothing.
        if (_transform != null)
        {
            Rebuild();

            Utilities.SetActive(_buttonOK, false);
            Utilities.SetActive(_buttonBack, true);
        }
    }

    void OnDisablePage()
    {
        // Destroy icons
        foreach (Transform child in _grid.transform)
        {
            Destroy(child.gameObject);
        }
    }

    public void Rebuild()
    {
        if (_transform != null)
        {
            BuildingData[] buildingDatas = HQ.instance.playerData.GetBuildingDatas();
            for (int i = 0; i < buildingDatas.Length; ++i)
            {
                GameObject child = NGUITools.AddChild(_grid.gameObject, _template.gameObject);
                // Names carry a two-digit index; for example, i = 3 gives "Building 03 - "
                // followed by the ID.
                child.name = string.Format("Building {0:D2} - {1}", i, buildingDatas[i].ID);
                child.transform.localPosition = new Vector3(0, 0, -10);
                child.transform.localScale = Vector3.one;

                UIPlacementBuilding building = child.GetComponent<UIPlacementBuilding>();
                building.Init(this, _placementBuildingUI.camp, buildingDatas[i]);
            }
            _grid.Reposition();
        }
    }

    public void SelectedBuildingID(BuildingID buildingID)
    {
        _selectedBuildingID = buildingID;

        // Only the first selection swaps the buttons. Later picks just replace the stored ID.
        if (_buttonBack.gameObject.active == true)
        {
            Utilities.SetActive(_buttonOK, true);
            Utilities.SetActive(_buttonBack, false);
        }
    }

    void OnOK()
    {
        PlayerData playerData = HQ.instance.playerData;
        // Looks up the building by the last selected ID. OK becomes visible only after a
        // selection, so an ID has normally been set.
        playerData.placement.SetBuilding(_placementBuildingUI.camp, playerData.GetBuildingData(_selectedBuildingID));

        _placementBuildingUI.Rebuild();
    }
}
