/*
 * A popup for choosing which building goes into the camp of the button that opened it. Set
 * receives that button. On enable, the page creates one grid item per player building from the
 * template, passing itself and the button's camp, and keeps OK hidden until an item reports a
 * selection. On disable, it destroys the items. OK writes the chosen building into the placement
 * and rebuilds the button.
 */
using UnityEngine;

public class UIPageQuickMatchBuilding : UIPage
{
    [SerializeField] private UIQuickMatchBuilding _template = null;

    private Transform _transform = null;
    private Transform _buttonOK = null;
    private Transform _buttonBack = null;
    private UIButtonQuickMatchBuilding _quickMatchBuildingUI;

    /// <summary>
    /// Written by grid items through SelectedBuildingID; it holds the enum default until an item is
    /// selected.
    /// </summary>
    private BuildingID _selectedBuildingID;
    private UIGrid _grid = null;
    
    public override void OnInit()
    {
        _transform = transform;
        _buttonOK = Utilities.Find(_transform, "Button - OK");
        _buttonBack = Utilities.Find(_transform, "Button - Back");
        _grid = Utilities.FindComponent<UIGrid>(_transform, "Grid");
    }

    public void Set(UIButtonQuickMatchBuilding quickMatchBuildingUI)
    {        
        _quickMatchBuildingUI = quickMatchBuildingUI;       
    }

    void OnEnablePage()
    {
        if (_transform != null)
        {
            // Rebuild runs only after OnInit, because _transform is set there.
            Rebuild();

            // OK stays hidden until something is selected, and Back is shown meanwhile.
            Utilities.SetActive(_buttonOK, false);
            Utilities.SetActive(_buttonBack, true);
        }
    }

    void OnDisablePage()
    {
        // Removing the items on disable keeps the next enable from stacking a second set in the
        // grid.
        foreach (Transform child in _grid.transform)
        {
            GameObject.Destroy(child.gameObject);            
        }
    }

    public void Rebuild()
    {
        if (_transform != null)
        {            
            BuildingData[] buildingDatas = HQ.instance.playerData.GetBuildingDatas();                        
            for (int i = 0; i < buildingDatas.Length; i++)
            {
                GameObject gameObject = NGUITools.AddChild(_grid.gameObject, _template.gameObject);
                // The index is padded to two digits, so index 3 gives "Building 03 - " followed by
                // the building ID.
                gameObject.name = string.Format("Building {0:D2} - {1}", i, buildingDatas[i].ID);
                gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, -10.0f);
                gameObject.transform.localScale = Vector3.one;                

                UIQuickMatchBuilding buildingUI = gameObject.GetComponent<UIQuickMatchBuilding>();
                // Set must have been called first, because the button's camp is read here.
                buildingUI.Init(this, _quickMatchBuildingUI.camp, buildingDatas[i]);
            }

            _grid.Reposition();
        }

    }

    public void SelectedBuildingID(BuildingID buildingID)
    {
        _selectedBuildingID = buildingID;
        // Buttons swap only while Back is still active; later selections only update the stored
        // ID.
        if (_buttonBack.gameObject.active)
        {
            Utilities.SetActive(_buttonOK, true);
            Utilities.SetActive(_buttonBack, false);
        }
    }

    void OnOK()
    {
        PlayerData playerData = HQ.instance.playerData;
        // The building is looked up by the selected ID and placed in the button's camp, and then
        // the button redraws.
        playerData.placement.SetBuilding(_quickMatchBuildingUI.camp, playerData.GetBuildingData(_selectedBuildingID));
        _quickMatchBuildingUI.Rebuild();
    }
}
