/*
 * Popup listing the player's heroes for the camp of the hero button passed to Set, which must be
 * called before the page is shown. Showing it fills the grid and shows Back instead of OK. Picking
 * an item calls SelectedHeroID, which stores the ID and swaps Back for OK. OnOK assigns the chosen
 * hero to the camp in either the raid placement or the player placement. Hiding redraws the hero
 * button and destroys the generated items.
 */
using UnityEngine;

public class UIPagePlacementHeroes : UIPage {

    [SerializeField]
    UIPlacementHero _template;

    Transform _transform;
    Transform _buttonOK;
    Transform _buttonBack;

    UIGrid _grid;

    UIButtonPlacementHero _placementHeroUI;
    HeroID _selectedHeroID;

    public override void OnInit()
    {
        _transform = transform;
        _buttonOK = Utilities.Find(_transform, "Button - OK");
        _buttonBack = Utilities.Find(_transform, "Button - Back");
        _grid = Utilities.FindComponent<UIGrid>(_transform, "Grid");
    }

    public void Set(UIButtonPlacementHero placementHeroUI)
    {
        _placementHeroUI = placementHeroUI;
    }

    void OnEnablePage()
    {
        // _transform is set only in OnInit, so an enable before initialisation is ignored.
        if (_transform != null)
        {
            Rebuild();

            Utilities.SetActive(_buttonOK, false);
            Utilities.SetActive(_buttonBack, true);
        }
    }

    void OnDisablePage()
    {
        // OnOK does not redraw the button; the redraw here on close is what shows a newly chosen
        // hero.
        _placementHeroUI.Rebuild();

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
            HeroData[] heroDatas = HQ.instance.playerData.GetHeroDatas();
            for (int i = 0; i < heroDatas.Length; ++i)
            {
                GameObject child = NGUITools.AddChild(_grid.gameObject, _template.gameObject);
                child.name = string.Format("Hero {0:D2} - {1}", i, heroDatas[i].ID);
                child.transform.localPosition = new Vector3(0, 0, -10);
                child.transform.localScale = Vector3.one;

                UIPlacementHero Hero = child.GetComponent<UIPlacementHero>();
                // Only the ID is passed; UIPlacementHero looks up the hero data itself.
                Hero.Init(this, _placementHeroUI.camp, heroDatas[i].ID);
            }
            _grid.Reposition();
        }
    }

    public void SelectedHeroID(HeroID heroID)
    {
        _selectedHeroID = heroID;

        // Only the first pick swaps the buttons; later picks just replace the stored ID.
        if (_buttonBack.gameObject.active == true)
        {
            Utilities.SetActive(_buttonOK, true);
            Utilities.SetActive(_buttonBack, false);
        }
    }

    void OnOK()
    {
        PlayerData playerData = HQ.instance.playerData;
        // In Raid mode the hero goes into HQ.instance.raidPlayerPlacement; in every other mode it
        // goes into the player's own placement.
        if (HQ.instance.gameMode == GameMode.Raid)
        {
            // Raid Mode
            HQ.instance.raidPlayerPlacement.SetHero(_placementHeroUI.camp, playerData.GetHeroData(_selectedHeroID));
        }
        else
        {
            playerData.placement.SetHero(_placementHeroUI.camp, playerData.GetHeroData(_selectedHeroID));
        }
    }
}
