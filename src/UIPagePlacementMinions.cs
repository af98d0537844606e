/*
 * Popup listing minions for one slot of a camp, using the button passed to Set for the camp and
 * slot. Rebuild adds a "do not place" item first, then one item per minion the player owns.
 * Picking an item calls SetectedMinionIndex, which stores the index and swaps Back for OK. OnOK
 * writes that index into the slot, in either the raid or the player placement, then redraws the
 * affected slot buttons. Hiding destroys the generated items.
 */
using UnityEngine;

public class UIPagePlacementMinions : UIPage {

    [SerializeField]
    UIButtonPlacementMinion _placementMinionUI;

    [SerializeField]
    UIPlacementMinion _template;

    Transform _transform;
    Transform _buttonOK;
    Transform _buttonBack;

    int _selectedMinionIndex;
    
    UIGrid _grid;

    public override void OnInit()
    {
        _transform = transform;
        _buttonOK = Utilities.Find(_transform, "Button - OK");
        _buttonBack = Utilities.Find(_transform, "Button - Back");
        _grid = Utilities.FindComponent<UIGrid>(_transform, "Grid");
    }

    public void Set(UIButtonPlacementMinion placementMinionUI)
    {
        _placementMinionUI = placementMinionUI;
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
            GameObject child = null;
            UIPlacementMinion minion = null;

            //0, No Placement
            child = NGUITools.AddChild(_grid.gameObject, _template.gameObject);
            child.name = string.Format("Minion 00", 0);
            child.transform.localPosition = new Vector3(0, 0, -10);
            child.transform.localScale = Vector3.one;

            minion = child.GetComponent<UIPlacementMinion>();
            minion.InitDoNotPlacement(this, _placementMinionUI.camp);

            MinionData[] minionDatas = HQ.instance.playerData.GetMinionDatas();
            for (int i = 0; i < minionDatas.Length; ++i)
            {
                child = NGUITools.AddChild(_grid.gameObject, _template.gameObject);
                // Uses i + 1 because "00" is already taken by the "do not place" item; for
                // example, the first minion is named "Minion 01 - " followed by its ID.
                child.name = string.Format("Minion {0:D2} - {1}", i + 1, minionDatas[i].ID);
                child.transform.localPosition = new Vector3(0, 0, -10);
                child.transform.localScale = Vector3.one;

                minion = child.GetComponent<UIPlacementMinion>();
                // Passes the minion's own index field, not the loop counter, so the selected value
                // refers to the minion record itself.
                minion.Init(this, _placementMinionUI.camp, minionDatas[i].index);
            }

            _grid.Reposition();
        }
    }

    public void SetectedMinionIndex(int index)
    {
        _selectedMinionIndex = index;

        // Only the first pick swaps the buttons; later picks just replace the stored index.
        if (_buttonBack.gameObject.active == true)
        {
            Utilities.SetActive(_buttonOK, true);
            Utilities.SetActive(_buttonBack, false);
        }
    }

    void OnOK()
    {
        // Raid mode writes to HQ.instance.raidPlayerPlacement; other modes write to the player's
        // placement. Both use the button's camp and slot.
        if (HQ.instance.gameMode == GameMode.Raid)
        {
            // Raid Mode
            HQ.instance.raidPlayerPlacement.SetMinion(_placementMinionUI.camp, _placementMinionUI.slot, _selectedMinionIndex);
        }
        else
        {
            PlayerData playerData = HQ.instance.playerData;
            playerData.placement.SetMinion(_placementMinionUI.camp, _placementMinionUI.slot, _selectedMinionIndex);
        }

        // When the button has a root, every slot button under that root is redrawn, not only the
        // edited one.
        if (_placementMinionUI.root != null)
        {
            UIButtonPlacementMinion[] minionButtons = _placementMinionUI.root.GetComponentsInChildren<UIButtonPlacementMinion>();
            foreach (UIButtonPlacementMinion minionButton in minionButtons)
            {
                minionButton.Rebuild();
            }
        }
        else
        {
            _placementMinionUI.Rebuild();
        }
    }
}
