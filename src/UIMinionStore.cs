/*
 * Shows one minion for hire in the store. Init caches the child widgets on its first call, stores
 * the MinionID, sets the illustration, and fills the name and price through OnLocalize.
 * OnInformation opens the store information page and OnClick opens the hire confirmation page,
 * both for this ID. The price shown is the database hire price, adjusted by the InductionCenter
 * strategy when the player owns it; UIPageMinionHireConfirm uses the same rule for the amount it
 * charges.
 */
using UnityEngine;

public class UIMinionStore : MonoBehaviour
{
	public UIMinionStore() {}
	
	[SerializeField]
	UIPageStoreMinionInformations _storeMinionInformationsPage;
	[SerializeField]
	UIPageMinionHireConfirm _minionHireConfirmPage;
	
	Transform _transform;
	UISprite _illustration;
	UILabel _name;
	UILabel _price;
	Transform _informationButton;
	
	MinionID _minionID;
    public MinionID minionID { get { return this._minionID; } }
	
	public void Init(MinionID minionID)
	{
		if(_transform == null)
		{
			_transform = transform;
			_illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");

			_name = Utilities.FindComponent<UILabel>(_transform, "Label - Name");

			_price = Utilities.FindComponent<UILabel>(_transform, "Label - Price");

			_informationButton = Utilities.Find(_transform, "Button - Information");
		}
		
		_minionID = minionID;
		
		if(_transform != null)
		{
			// CheckSpriteName picks between the minion ID and "no_illustrations" as the sprite
			// name.
			_illustration.spriteName = Utilities.CheckSpriteName(_illustration, _minionID.ToString(), "no_illustrations");
			
			OnLocalize(Localization.instance);
		}
		
	}
	
	void OnLocalize(Localization localization)
	{
        // Whatever the shop lock flag and game mode, every branch sets the name and price in the
        // same way. A missing minion or prefab leaves both labels unchanged.
        if (HQ.instance._shop_islock)
        {
            if (HQ.instance.gameMode == GameMode.Campaign)
            {
                UIDatabase.Minion minion = HQ.instance.database.GetMinion(_minionID);
                if (minion != null && minion.prefab != null)
                {
                    _name.text = localization.Get(_minionID.ToString());
                    int price = minion.hirePrice;

                    if (HQ.instance.playerData.HasStrategy(StrategyID.InductionCenter))
                    {
                        UIDatabase.Strategy strategy = HQ.instance.database.GetStrategy(StrategyID.InductionCenter);
                        if (strategy != null)
                        {
                             // Calculate's result is added to the base price and the sum is cast
                             // to int, which truncates toward zero. For example, a base of 100
                             // with a result of -12.5 gives 87.
                             price = (int)(price + strategy.Calculate(price));
                        }
                    }
                    _price.text = Utilities.ConvertToPrice(Currency.Gold, price);
                }

            }
        else
            {
                UIDatabase.Minion minion = HQ.instance.database.GetMinion(_minionID);
                if (minion != null && minion.prefab != null)
                {
                    _name.text = localization.Get(_minionID.ToString());
                    int price = minion.hirePrice;

                    if (HQ.instance.playerData.HasStrategy(StrategyID.InductionCenter))
                    {
                        UIDatabase.Strategy strategy = HQ.instance.database.GetStrategy(StrategyID.InductionCenter);
                        if (strategy != null)
                        {
                            price = (int)(price + strategy.Calculate(price));
                        }
                    }
                    _price.text = Utilities.ConvertToPrice(Currency.Gold, price);
                }

            }
        }
        else
        {
            UIDatabase.Minion minion = HQ.instance.database.GetMinion(_minionID);
            if (minion != null && minion.prefab != null)
            {
                _name.text = localization.Get(_minionID.ToString());
                int price = minion.hirePrice;

                if (HQ.instance.playerData.HasStrategy(StrategyID.InductionCenter))
                {
                    UIDatabase.Strategy strategy = HQ.instance.database.GetStrategy(StrategyID.InductionCenter);
                    if (strategy != null)
                    {
                        price = (int)(price + strategy.Calculate(price));
                    }
                }
                _price.text = Utilities.ConvertToPrice(Currency.Gold, price);
            }

        }
	}
	
	void OnInformation()
	{
		_storeMinionInformationsPage.Set(_minionID);
		_storeMinionInformationsPage.Show(UIPageRoot.ActivateOption.ShowPopup);
	}
	
	/// <summary>
	/// Both popups receive only the ID; the confirm page computes the price again itself.
	/// </summary>
	void OnClick()
	{
		_minionHireConfirmPage.Set(_minionID);
		_minionHireConfirmPage.Show(UIPageRoot.ActivateOption.ShowPopup);
	}
}
