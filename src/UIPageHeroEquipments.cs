/*
 * Runs a hero's equipment popup. Set binds the hero's inventory and the player's inventory, draws
 * the page, and registers Rebuild as a replace listener, so moving items refreshes the stats. On
 * close, the caller's card inventory is rebuilt and heroes and inventory are saved. Selling looks
 * up an item that shares the hero's enum name, credits its first sell price, removes the hero,
 * saves, and refreshes the hero list.
 */
using UnityEngine;

public class UIPageHeroEquipments : UIPage
{
	public UIPageHeroInformations _heroInformationsPage;
	public UIPageHeroes _heroPage;
    [SerializeField]
    private UIPageItemSaleConfirm 	_saleConfirmPage;
    [SerializeField]
    private UIPageWarning 			_warningPage;
    [SerializeField]
    private UIButtonPressedButton 	_Dismiss_Button;

    private Transform 		_transform;
    private UILabel 		_name;
    private UISprite		_illustration;
    private UIHeroStats 	_stats;
    private UIInventory 	_heroInventory;
    private UIInventory 	_inventory;
	private UIInventory 	_resultInventory;
    private HeroData 		_heroData;
    private bool			_isPlaced;
	
	public override void OnInit()
	{
		_transform 		= transform;
		_name 			= Utilities.FindComponent<UILabel>(_transform			, "Label - Name");
		_illustration	= Utilities.FindComponent<UISprite>(_transform			, "Illustration");
		_stats 			= Utilities.FindComponent<UIHeroStats>(_transform		, "Stats");
		_heroInventory 	= Utilities.FindComponent<UIInventory>(_transform	, "Hero Inventory");
		_inventory 		= Utilities.FindComponent<UIInventory>(_transform	, "Inventory");
	}
	
	// 각 캐릭터 스테이터스를셋팅하는 곳.
    public void Set(HeroData heroData , UIInventory resultInventory, bool isPlaced)
    {
        _heroData 			= heroData;
		_resultInventory 	= resultInventory;
		// heroData must be non-null, and OnInit must already have found both inventory widgets.
		_heroInventory.inventory = _heroData.inventory;
		_inventory.inventory = HQ.instance.playerData.inventory;
        _isPlaced 			= isPlaced;
   		Rebuild();
		// The listener is added on every Set call.
		_heroInventory.AddReplaceEventListener(new UIInventory.UpdateEventListener(Rebuild));
    }
    // 페이지를 닫을때 아이템저장
	private void OnDisablePage()
    {
		if(_resultInventory != null)
		{
			_resultInventory.Rebuild();
		}
        HQ.instance.playerData.SaveHeroes();
        HQ.instance.playerData.SaveInventory();
    }

    private void Rebuild()
    {
        string s = _heroData.ID.ToString();

        _illustration.spriteName 	= Utilities.CheckSpriteName(_illustration, s, "no_illustrations");
        // _isPlaced decides whether building bonuses enter the stats.
        _stats.Set(_heroData, _isPlaced);

        if(HQ.instance.gameMode == GameMode.Campaign)
        {
            _Dismiss_Button.gameObject.SetActiveRecursively(false);
        }
        else
        {
            _Dismiss_Button.gameObject.SetActiveRecursively(false);
        }
        OnLocalize(Localization.instance);
    }

    private void OnLocalize(Localization localization)
    {
        if (_transform && _heroData != null)
        {
            string s = _heroData.ID.ToString();
            _name.text 			= localization.Get(s);
        }
    }
    private void OnInformation()
    {
        if (_heroData != null)
        {
            _heroInformationsPage.Set(_heroData);
            _heroInformationsPage.Show(UIPageRoot.ActivateOption.ShowPopup);
        }
    }
    private void OnCheckSale()
    {
        // Enum.Parse throws ArgumentException when the hero's ID name has no ItemID member of the
        // same name.
        ItemID id 					= (ItemID)System.Enum.Parse(typeof(ItemID), _heroData.ID.ToString());
        UIDatabase.Item item 		= HQ.instance.database.GetItem(id);
        if(item != null && _saleConfirmPage != null)
        {
            int rank 				= item.sellPrice[0];
            _saleConfirmPage.Set(item.sellCurrency, rank);
            _saleConfirmPage.Show(UIPageRoot.ActivateOption.ShowPopup);
        }
    }
    private void OnSale()
    {
        ItemID id 					= (ItemID)System.Enum.Parse(typeof(ItemID), _heroData.ID.ToString());
        UIDatabase.Item item 		= HQ.instance.database.GetItem(id);
        if (item != null)
        {
            // The local named rank holds the first sell price, which is the amount credited.
            int rank 				= item.sellPrice[0];
            HQ.instance.playerData.RemoveHero(_heroData);
            // Gold goes to the player's gold, and any other currency is added to HQ.instance.CEL.
            if (item.sellCurrency == Currency.Gold)
            {
                HQ.instance.playerData.gold += rank;
            }
            else
            {
                HQ.instance.CEL += rank;
            }

            // Saving after both the removal and the credit stores them together.
            HQ.instance.Save();

            // The hero list is refreshed so the sold hero's card disappears before this popup
            // hides.
            _heroPage.OnRefresh();
            Show(UIPageRoot.ActivateOption.Hide);
        }
    }
}
