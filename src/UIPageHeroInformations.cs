/*
 * Shows a hero's name, illustration, description, stats, skills and items as a popup. Set(HeroID)
 * selects a template view with no inventory, and Set(HeroData) selects an owned hero with its
 * items. Both overloads defer to OnLocalize, which chooses the branch by whether _heroData is
 * null.
 */
using UnityEngine;

public class UIPageHeroInformations : UIPage
{
    private Transform 			_transform;
    private UILabel 			_name;
    private UISprite			_illustration;
    private UILabel 			_description;
    private UIHeroStats 		_stats;
    private UISkills 			_skills;
    private UIDraggablePanel	_draggablePanel;
    private UIInventory 		_inventory;
    private HeroID				_heroID;
    private HeroData			_heroData;

    public override void OnInit()
	{
        _transform			= transform;
        _name 				= Utilities.FindComponent<UILabel>(_transform				, "Label - Name");
       	_illustration 		= Utilities.FindComponent<UISprite>(_transform				, "Illustration");
        _description 		= Utilities.FindComponent<UILabel>(_transform				, "Label - Desc");
        _stats 				= Utilities.FindComponent<UIHeroStats>(_transform			, "Stats");
        _skills 			= Utilities.FindComponent<UISkills>(_transform				, "Skills");
        _draggablePanel 	= Utilities.FindComponent<UIDraggablePanel>(_transform		, "Text");
        _inventory 			= Utilities.FindComponent<UIInventory>(_transform			, "Hero Inventory");
    }
    private void OnDisablePage()
    {
        // Resets the description scroll when the page closes.
        _draggablePanel.ResetPosition();
    }
    // 영웅 스테이터스 보기 페이지 열때 셋팅하는 곳
    public void Set(HeroID heroID)
    {
        _heroID 			= heroID;
        // Clearing _heroData makes OnLocalize take the template branch.
        _heroData 			= null;
        OnLocalize(Localization.instance);
    }
    // 영웅 스테이터스 보기 페이지 열때 셋팅하는 곳
    public void Set(HeroData heroData)
    {
        _heroData 			= heroData;
        OnLocalize(Localization.instance);
    }
    private void OnLocalize(Localization localization)
    {
        // Nothing is drawn before OnInit has set _transform.
        if (_transform)
        {
            if(_heroData == null)
            {
                string s 			= _heroID.ToString();
                _name.text 			= localization.Get(s);
                _illustration.spriteName = Utilities.CheckSpriteName(_illustration, s, "no_illustrations");
                _description.text 	= localization.Get(s + "_Desc");
                _stats.Set(_heroID);
                _skills.Set(s);
                _inventory.inventory = null;
            }else{
                string s 			= _heroData.ID.ToString();
                _name.text 			= localization.Get(s);
                _illustration.spriteName = Utilities.CheckSpriteName(_illustration, s, "no_illustrations");
                _description.text 	= localization.Get(s + "_Desc");
                // isPlaced is false here, so building bonuses never appear on this page.
                _stats.Set(_heroData, false);
                _skills.Set(s);
                _inventory.inventory = _heroData.inventory;
            }
        }
    }
}
