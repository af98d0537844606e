/*
 * Shows one hero's illustration in the campaign list, with a mark when the hero already exists in
 * the collection data. On click it hands the hero ID to the information page and opens that page
 * as a popup.
 */
using UnityEngine;

public class UICampaignHero : MonoBehaviour
{
	public UIPageCampaignHeroInformation _selectPage;
	private Transform _transform;
	private UISprite _illustration;
	
	private Transform _alreadyReservedMark;
	
	private HeroID _heroID;
	
	public void Init(HeroID heroID)
	{
		// Child lookups happen once; later calls only refresh the sprite and the mark for the new
		// hero.
		if(_transform == null)
		{
			_transform = transform;
			_illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");
			_alreadyReservedMark = Utilities.Find(_transform, "Already Reserved Mark");
		}
		
		_heroID = heroID;
		
		if(_transform != null)
		{
			_illustration.spriteName = Utilities.CheckSpriteName(_illustration, _heroID.ToString (), "no_illustrations");
			
			bool alreadyReserved = HQ.instance.collectionPlayerData.GetHeroData(_heroID) != null;
			Utilities.SetActive(_alreadyReservedMark, alreadyReserved);
		}
	}
	
	private void OnClick()
	{
		if(_selectPage != null)
		{
			_selectPage.Set(_heroID);
			_selectPage.Show(UIPageRoot.ActivateOption.ShowPopup);
		}
	}
}
