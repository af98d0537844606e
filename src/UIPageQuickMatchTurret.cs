/*
 * A popup for choosing the player's turret. Set receives the button that opened it. On enable, the
 * page creates one grid item per player turret and hides OK until an item calls SelectedTurretID.
 * OK writes that turret into the placement. On disable, the page rebuilds the calling button and
 * then destroys the items.
 */
using UnityEngine;

public class UIPageQuickMatchTurret : UIPage
{
    [SerializeField] private UIQuickMatchTurret _template = null;

    private Transform _transform = null;
    private Transform _buttonOK = null;
    private Transform _buttonBack = null;
    private UIGrid _grid = null;
    private UIButtonQuickMatchTurret _placementTurretUI;

    /// <summary>
    /// Starts as StandardTurret, so OK before any selection places the standard turret.
    /// </summary>
    private TurretID _selectedTurretID = TurretID.StandardTurret;

    public override void OnInit()
    {
        _transform = transform;
        _buttonOK = Utilities.Find(_transform, "Button - OK");
        _buttonBack = Utilities.Find(_transform, "Button - Back");
        _grid = Utilities.FindComponent<UIGrid>(_transform, "Grid");
    }

    public void Set(UIButtonQuickMatchTurret placementTurretUI)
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
        // Refreshes the calling button so it shows the result of OK; Set must have been called
        // before the page was shown.
        _placementTurretUI.Rebuild();

        foreach (Transform child in _grid.transform)
        {
            GameObject.Destroy(child.gameObject);            
        }
    }
    
    public void Rebuild()
    {
        // Guarded by the template rather than _transform, unlike the building and hero pages.
        if (_template != null)
        {            
            TurretData[] turretDatas = HQ.instance.playerData.GetTurretDatas();

            for (int i = 0; i < turretDatas.Length; i++)
            {
                GameObject gameObject = NGUITools.AddChild(_grid.gameObject, _template.gameObject);
                gameObject.name = string.Format("Turret {0:D2} - {1}", i, turretDatas[i].ID);
                // Items are placed at the local origin here, while the other two pages use z =
                // -10.
                gameObject.transform.localPosition = Vector3.zero;
                gameObject.transform.localScale = Vector3.one;

                UIQuickMatchTurret turretUI = gameObject.GetComponent<UIQuickMatchTurret>();
                turretUI.Init(this, turretDatas[i].ID);
            }

            _grid.Reposition();
        }

    }

    void OnOK()
    {
        PlayerData playerData = HQ.instance.playerData;
        // SetTurret takes no camp, unlike the building and hero setters.
        playerData.placement.SetTurret(playerData.GetTurretData(_selectedTurretID));
    }

    public void SelectedTurretID(TurretID turretID)
    {
        _selectedTurretID = turretID;
        // Buttons swap only on the first selection, while Back is still active.
        if (_buttonBack.gameObject.active)
        {
            Utilities.SetActive(_buttonOK, true);
            Utilities.SetActive(_buttonBack, false);
        }
    }


}
