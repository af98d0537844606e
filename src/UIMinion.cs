/*
 * Shows one owned minion as a card. Init stores the MinionData, and Rebuild sets the illustration,
 * rank label and mercenary tag from it, looking up the child widgets only on the first Rebuild.
 * OnInformation hands the same data to the minion information page and opens it as a popup.
 */
using UnityEngine;

public class UIMinion : MonoBehaviour
{
	public UIMinion() {}
	
	[SerializeField]
	UIPageMinionInformations _minionInformationsPage;
	
	Transform _transform;
	UISprite _illustration;
	UILabel _rank;
	UILabel _mercenary;
	
	MinionData _minionData;
    /// <summary>
    /// Stays true until a Rebuild with data decides otherwise.
    /// </summary>
    private bool _isMercenary = true;

    public MinionData minionData{get{return _minionData;}}
    public bool isMercenary { get { return _isMercenary; } }
	
	public void Init(MinionData minionData)
	{
		_minionData = minionData;
		Rebuild();
	}
	
	public void Rebuild()
	{
		#region Get Components
		// A null _transform marks the first call; later rebuilds reuse the cached widgets.
		if(_transform == null)
		{
			_transform = transform;
			_illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");
			_rank = Utilities.FindComponent<UILabel>(_transform, "Label - Rank");
			_mercenary = Utilities.FindComponent<UILabel>(_transform, "Label - Mercenary");
		}
		#endregion
		
		if(_minionData != null)
		{
			string id = minionData.ID.ToString();
			
			_illustration.spriteName = Utilities.CheckSpriteName(_illustration, id, "no_illustrations");

            UIDatabase.Clan clan = HQ.instance.database.FindClan(_minionData.ID);
            // A minion counts as a mercenary only in Campaign when its clan differs from the
            // compensation clan. The flag and the tag are set again on every Rebuild.
            if (HQ.instance.gameMode != GameMode.Campaign || clan.ID == HQ.instance.campaignCompensationClanID)
            {
                _isMercenary = false;
                _mercenary.alpha = 0;
            }
            else
            {
                _isMercenary = true;
                _mercenary.alpha = 1;
            }

			
			OnLocalize(Localization.instance);
		}
	}
	
	void OnLocalize(Localization localization)
	{
		// _transform stays null until the first Rebuild, so a localization pass before then does
		// nothing.
		if(_transform != null && _minionData != null)
		{
			_rank.text = string.Format(localization.Get("Rank"), _minionData.rank);
		}
	}
	
	void OnInformation()
	{
		_minionInformationsPage.Set(_minionData);
		_minionInformationsPage.Show(UIPageRoot.ActivateOption.ShowPopup);
	}
}
