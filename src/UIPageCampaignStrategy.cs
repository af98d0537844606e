/*
 * Lets the player pick a campaign strategy and start the campaign. Each enable clears the
 * description panel and hides the select button. Clicking a strategy entry passes its GameObject
 * to OnSelectStrategy, which stores the ID, sets an owned or unowned icon, fills the localized
 * text and reveals the select button. OnNextPage then records the stored ID in HQ, starts the
 * campaign and shows the intro page.
 */
using UnityEngine;

public class UIPageCampaignStrategy : UIPage
{
    [SerializeField]
    private UIPageIntro _introPage;

    private Transform _transform;
    private UISprite _icon;
    private UILabel _name;
    private UILabel _desc;
    private UILabel _notOwned;
    private Transform _selectButton;

    private StrategyID _strategyID;

    public override void OnInit()
    {
        _transform = transform;

        Transform descriptopn = Utilities.Find(_transform, "Description");
        _icon = Utilities.FindComponent<UISprite>(descriptopn, "Icon");
        _name = Utilities.FindComponent<UILabel>(descriptopn, "Label - Strategy Name");
        _desc = Utilities.FindComponent<UILabel>(descriptopn, "Label - Desc");
        _notOwned = Utilities.FindComponent<UILabel>(descriptopn, "Label - Not Owned");
        _selectButton = Utilities.Find(descriptopn, "Button - Select");
    }

    private void OnEnablePage()
    {
        _icon.alpha = 0f;
        _name.text = string.Empty;
        _desc.text = string.Empty;
        _notOwned.alpha = 0f;
        // Hiding the select button here means OnNextPage can be reached only after a strategy has
        // been selected during this visit.
        Utilities.SetActive(_selectButton, false);
    }

    private void OnLocalize(Localization localization)
    {
        if (_transform != null)
        {
            string strategyID = _strategyID.ToString();

            _name.text = localization.Get(strategyID);
            _desc.text = localization.Get(strategyID + "_Desc");
        }
    }

    private void OnSelectStrategy(GameObject go)
    {
        UICampaignStrategy strategy = go.GetComponent<UICampaignStrategy>();

        // GameObjects without a UICampaignStrategy are ignored, and the panel stays as it was.
        if (strategy != null)
        {
            _strategyID = strategy._strategyID;

            string strategyID = _strategyID.ToString();
            _icon.alpha = 1f;

            bool hasStrategy = HQ.instance.collectionPlayerData.HasStrategy(_strategyID);
            // Example: an owned strategy X uses the sprite "strategy_X_check", and an unowned one
            // uses "strategy_X_uncheck".
            _icon.spriteName = "strategy_" + strategyID + (hasStrategy ? "_check" : "_uncheck");
            _notOwned.alpha = (hasStrategy ? 0f : 1f);

            OnLocalize(Localization.instance);

            Utilities.SetActive(_selectButton, true);
        }
    }

    private void OnNextPage()
    {
        HQ.instance.campaignCompensationStrategyID = _strategyID;

        HQ.instance.StartNewCampaign();

        _introPage.Show(ActivateOption.ShowOnly);
    }
}
