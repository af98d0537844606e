/*
 * A button that shows the hero placed in one camp and reports that hero to the quick-match page.
 * Set finds the child widgets on its first call, stores the camp and the owning page, then calls
 * Rebuild. Rebuild reads the hero from the player's placement. When a hero is present, it shows
 * the view, records the hero ID, sends the ID to the page through OnEnemyChanged, and fills the
 * illustration and inventory; otherwise it hides the view. A click opens the hero selection page
 * only in PvP. The equipment and information handlers read the hero again and open their popups.
 */
using UnityEngine;

public class UIButtonQuickMatchHero : MonoBehaviour
{
    /// <summary>
    /// Hero selection page; its OnDisablePage calls this button's Rebuild, which is how a new
    /// choice shows up here.
    /// </summary>
    [SerializeField] private UIPageQuickMatchHeroes _heroesPage = null;
    [SerializeField] private UIPageHeroEquipments _heroEquipmentPage = null;
    [SerializeField] private UIPageHeroInformations _heroInformationPage = null;
    [SerializeField] private UIPageWarning _warningPage = null;

    private Transform _transform = null;
    /// <summary>
    /// "View" child, made active or inactive depending on whether a hero is placed.
    /// </summary>
    private Transform _heroUI = null;
    private UISprite _illustration = null;
    private UIInventory _inventory = null;

    private Placement.CampType _camp;
    /// <summary>
    /// Set must run before Rebuild, since Rebuild calls OnEnemyChanged on this page.
    /// </summary>
    private UIPageQuickMatch _pageQuickMatch;
    /// <summary>
    /// Hero ID seen by the last Rebuild that found a hero; it is not cleared when no hero is
    /// placed.
    /// </summary>
    private HeroID _heroID;

    public void Set(UIPageQuickMatch pageQuickMatch, Placement.CampType camp)
    {
        // Widget lookups run only on the first Set.
        if( _transform == null)
        {
            _transform = transform;

            _heroUI = Utilities.Find(_transform, "View"); 
            _illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");            
            _inventory = Utilities.FindComponent<UIInventory>(_transform, "Inventory");
        }

        _camp = camp;
        _pageQuickMatch = pageQuickMatch;

        Rebuild();
    }
    
    public Placement.CampType camp
    {
        get { return _camp; }
    }

    public HeroID heroID
    {
        get{ return _heroID; }
    }
    
    public void Rebuild()
    {
        // A null result means no hero is placed in this camp.
        HeroData heroData = HQ.instance.playerData.placement.GetHero(_camp);
        if (heroData != null)
        {
            Utilities.SetActive(_heroUI, true);
            
            _heroID = heroData.ID;

            // Every Rebuild that finds a hero announces it. The page forwards the ID to the other
            // peers while networked, and they show it as their enemy.
            _pageQuickMatch.OnEnemyChanged(_heroID.ToString());

            _illustration.spriteName = Utilities.CheckSpriteName(_illustration, _heroID.ToString(), "no_illustrations");
            

            // The inventory widget is optional; without it, only the illustration is updated.
            if (_inventory != null)
            {
                _inventory.inventory = heroData.inventory;
            }
        } 
        else
        {
            // Only the view is hidden; _heroID and the inventory keep their earlier values.
            Utilities.SetActive(_heroUI, false);
        }

    }

    private void OnClick()
    {
        // Outside PvP the click does nothing.
        if (HQ.instance.gameMode == GameMode.PvP)
        {
            _heroesPage.Set(this);
            _heroesPage.Show(UIPageRoot.ActivateOption.ShowPopup);
        }        
    }

    private void OnEquipment()
    {
        // Reads the placement again rather than using _heroID, so the popup gets the hero placed
        // now.
        HeroData heroData = HQ.instance.playerData.placement.GetHero(_camp);
        if( heroData != null)
        {
            _heroEquipmentPage.Set(heroData, _inventory, true);
            _heroEquipmentPage.Show(UIPageRoot.ActivateOption.ShowPopup);
        }               
    }

    private void OnInformation()
    {
        HeroData heroData = HQ.instance.playerData.placement.GetHero(_camp);
        if (heroData != null)
        {
            _heroInformationPage.Set(heroData);
            _heroInformationPage.Show(UIPageRoot.ActivateOption.ShowPopup);
        }  
    }
}
