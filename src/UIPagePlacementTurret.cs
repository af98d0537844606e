/*
 * Popup listing the player's turrets. The turret applies to the placement as a whole, not to a
 * camp. Showing the page fills the grid and shows Back instead of OK. Picking an item calls
 * SelectedTurretID, which stores the ID and swaps Back for OK. OnOK places the chosen turret.
 * Hiding redraws the turret button passed to Set and destroys the generated items.
 */
using UnityEngine;

public class UIPagePlacementTurret : UIPage {

    [SerializeField]
    UIPlacementTurret _template;
    
    Transform _transform;
    Transform _buttonOK;
    Transform _buttonBack;

    UIGrid _grid;

    UIButtonPlacementTurret _placementTurretUI;
    /// <summary>
    /// Starts as StandardTurret, so the field always holds a valid ID before any pick.
    /// </summary>
    TurretID _selectedTurretID = TurretID.StandardTurret;


    public override void OnInit()
    {
        _transform = transform;
        _buttonOK = Utilities.Find(_transform, "Button - OK");
        _buttonBack = Utilities.Find(_transform, "Button - Back");
        _grid = Utilities.FindComponent<UIGrid>(_transform, "Grid");
    }

    public void Set(UIButtonPlacementTurret placementTurretUI)
    {
        _placementTurretUI = placementTurretUI;
    }

    void OnEnablePage()
    {
        if (_transform != null)
        {
            Rebuild();

            Utilities.SetActive(_buttonOK, false);
            Utilities.SetActive(_buttonBack, true);
        }
    }

    void OnDisablePage()
    {
        _placementTurretUI.Rebuild();

        // Destroy icons
        foreach (Transform child in _grid.transform)
        {
            Destroy(child.gameObject);
        }
    }

    public void Rebuild()
    {
        // Guarded by the inspector template, not by _transform, so it relies on OnInit having
        // found _grid before the page is enabled.
        if (_template != null)
        {
            TurretData[] turretDatas = HQ.instance.playerData.GetTurretDatas();
            for (int i = 0; i < turretDatas.Length; ++i)
            {
                GameObject child = NGUITools.AddChild(_grid.gameObject, _template.gameObject);
                child.name = string.Format("Turret {0:D2} - {1}", i, turretDatas[i].ID);
                child.transform.localPosition = Vector3.zero;
                child.transform.localScale = Vector3.one;

                UIPlacementTurret placementTurret = child.GetComponent<UIPlacementTurret>();
                placementTurret.Init(this, turretDatas[i].ID);
            }
            _grid.Reposition();
        }
    }

    void OnOK()
    {
        PlayerData playerData = HQ.instance.playerData;
        // SetTurret takes only the turret data, with no camp argument.
        playerData.placement.SetTurret(playerData.GetTurretData(_selectedTurretID));
    }

    public void SelectedTurretID(TurretID turretID)
    {
        _selectedTurretID = turretID;

        // Only the first pick swaps the buttons; later picks just replace the stored ID.
        if (_buttonBack.gameObject.active == true)
        {
            Utilities.SetActive(_buttonOK, true);
            Utilities.SetActive(_buttonBack, false);
        }
    }
}
