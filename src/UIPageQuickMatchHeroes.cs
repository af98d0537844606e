/*
 * A popup for choosing the hero placed in the camp of the button that opened it. Set receives that
 * button. On enable, the page fills the grid with one item per player hero, each given this page,
 * the button's camp and the hero ID. OK stays hidden until an item calls SelectedHeroID. OK writes
 * the hero into the placement. On disable, the page rebuilds the calling button so it shows the
 * new hero, then destroys the grid items.
 */
using UnityEngine;

public class UIPageQuickMatchHeroes : UIPage
{
    [SerializeField] private UIQuickMatchHero _template = null;

    private Transform _transform = null;
    private Transform _buttonOK = null;
    private Transform _buttonBack = null;
    private UIGrid _grid = null;

    private UIButtonQuickMatchHero _quickMatchHeroUI;
    /// <summary>
    /// Set by grid items; it holds the enum default until one is selected.
    /// </summary>
    private HeroID _selectedHeroID;    

    public override void OnInit()
    {
        _transform = transform;
        _buttonOK = Utilities.Find(_transform, "Button - OK");
        _buttonBack = Utilities.Find(_transform, "Button - Back");
        _grid = Utilities.FindComponent<UIGrid>(_transform, "Grid");
    }

    public void Set(UIButtonQuickMatchHero quickMatchHeroUI)
    {        
        _quickMatchHeroUI = quickMatchHeroUI;       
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
        // OnOK does not redraw the button, so this Rebuild is what shows a new choice; Set must
        // have been called before the page was shown.
        _quickMatchHeroUI.Rebuild();

        // Destroying the items keeps the next enable from adding a second set.
        foreach (Transform child in _grid.transform)
        {
            GameObject.Destroy(child.gameObject);            
        }
    }

    
    public void Rebuild()
    {
        
        if (_transform != null)
        {            
            HeroData[] heroDatas = HQ.instance.playerData.GetHeroDatas();                        
            for (int i = 0; i < heroDatas.Length; i++)
            {
                GameObject gameObject = NGUITools.AddChild(_grid.gameObject, _template.gameObject);
                // Names follow "Hero NN - ID" with a two-digit index, such as "Hero 00 - "
                // followed by the first hero's ID.
                gameObject.name = string.Format("Hero {0:D2} - {1}", i, heroDatas[i].ID);
                gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, -10.0f);
                gameObject.transform.localScale = Vector3.one;                

                UIQuickMatchHero heroUI = gameObject.GetComponent<UIQuickMatchHero>();
                // Items get only the hero ID, not the hero data.
                heroUI.Init(this, _quickMatchHeroUI.camp, heroDatas[i].ID);  
            }

            _grid.Reposition();
        }
        
    }

    public void SelectedHeroID(HeroID heroID)
    {
        _selectedHeroID = heroID;

        // Unlike the building and turret pages, the buttons swap on every selection, not only the
        // first.
        Utilities.SetActive(_buttonOK, true);
        Utilities.SetActive(_buttonBack, false);
    }
    
    void OnOK()
    {
        PlayerData playerData = HQ.instance.playerData;
        // The hero is looked up by ID and written into the button's camp.
        playerData.placement.SetHero(_quickMatchHeroUI.camp, playerData.GetHeroData(_selectedHeroID));       
    }

}
