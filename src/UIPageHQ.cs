/*
 * Runs the headquarters page for campaign mode and, in any other mode, the collection view. On
 * enable it grants the gifts for that target, hides the next-mission button outside campaign, sets
 * the localized title and description for the mode, and plays the background music if the setting
 * allows. On disable the button is shown again. The main-menu handler returns to the main screen,
 * and the shop handler opens the hero item page as a popup.
 */
using UnityEngine;

public class UIPageHQ : UIPage
{
    [SerializeField]
    private UIMain _mainUI;
    [SerializeField]
    private UIPageMainDummy _dummyUI;
    [SerializeField]
    private UIPageShop _shopPage;
    [SerializeField]
    private AudioClip _BGM;

    private Transform 	_transform;
    private UILabel 	_title;
    private UILabel 	_desc;
	private Transform 	_nextMissionButton;

    public override void OnInit ()
	{
        _transform		= transform;
        _title			= Utilities.FindComponent<UILabel>(_transform	, "Label - Title");
		_desc			= Utilities.FindComponent<UILabel>(_transform	, "Label - Desc");
		_nextMissionButton = Utilities.Find(_transform, "Button - Next Mission");
    }

	public void OnEnablePage()
    {
		if(HQ.instance.gameMode == GameMode.Campaign)
		{
			HQ.instance.AddGiftToInventory(GiftData.Target.Campaign);
		}
		else
		{
			HQ.instance.AddGiftToInventory(GiftData.Target.Collection);
			Utilities.SetActive(_nextMissionButton,false);
		}
        OnLocalize(Localization.instance);
		if(SettingsMan.Instance.bPlayBGM)
		{
        	SoundManager.Instance().PlayAudioProcess(_BGM,true);
		}
    }
	/// <summary>
	/// Enable only ever hides the button, so re-showing it here means a later campaign visit finds
	/// it visible.
	/// </summary>
	public void OnDisablePage()
	{
		Utilities.SetActive(_nextMissionButton,true);
	}

    private void OnLocalize(Localization localization)
    {
        // _transform is set only in OnInit, so labels are left untouched until the page is
        // initialized.
        if (_transform)
		{
			if(HQ.instance.gameMode == GameMode.Campaign)
			{
        		_title.text = localization.Get("HQ");
				_desc.text = localization.Get("HQ_Desc");
			}
			else
			{
				_title.text = localization.Get("Collection");
				_desc.text = localization.Get("Collection_Desc");
			}
		}
    }
    // Open UIMain
    private void OnMainMenu()
    {
        // The dummy page is shown and the mode switched before OpenMain runs.
        _dummyUI.Show(UIPageRoot.ActivateOption.ShowOnly);
        HQ.instance.gameMode = GameMode.Main;
        _mainUI.OpenMain();
    }
	public void OnShop()
	{
		_shopPage.SetItemPage("Hero");
		_shopPage.Show(UIPageRoot.ActivateOption.ShowPopup);
	}
}
