/*
 * Shows one hero's name, illustration, description, stats and skills, using localization keys
 * built from the hero ID. OnInit finds the child widgets by name. Set stores the ID, fills the
 * widgets and scrolls the text panel back to its start. The stored ID is also what OnSelect writes
 * to HQ as the campaign compensation hero.
 */
using UnityEngine;

public class UIPageCampaignHeroInformation : UIPage
{
    private Transform _transform;
    private UILabel _name;
    private UISprite _illustration;
    private UILabel _description;
    private UIHeroStats _stats;
    private UISkills _skills;
    private UIDraggablePanel _draggablePanel;

    private HeroID _heroID;

    public override void OnInit()
    {
        _transform = transform;
        _name = Utilities.FindComponent<UILabel>(_transform, "Label - Name");
        _illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");
        _description = Utilities.FindComponent<UILabel>(_transform, "Label - Desc");
        _stats = Utilities.FindComponent<UIHeroStats>(_transform, "Stats");
        _skills = Utilities.FindComponent<UISkills>(_transform, "Skills");
        _draggablePanel = Utilities.FindComponent<UIDraggablePanel>(_transform, "Text");
    }

    public void Set(HeroID heroID)
    {
        _heroID = heroID;

        OnLocalize(Localization.instance);

        _draggablePanel.ResetPosition();
    }

    private void OnLocalize(Localization localization)
    {
        // Skips the update until OnInit has run, because the widgets are only found there.
        if (_transform != null)
        {
            string heroID = _heroID.ToString();

            _name.text = localization.Get(heroID);
            _illustration.spriteName = Utilities.CheckSpriteName(_illustration, heroID, "no_illustrations");
            // The description key is the hero ID followed by "_Desc".
            _description.text = localization.Get(heroID + "_Desc");
            _stats.Set(_heroID);
            _skills.Set(heroID);
        }
    }

    private void OnSelect()
    {
        HQ.instance.campaignCompensationHeroID = _heroID;
    }
}
