/*
 * Drives one building entry: Init caches its child widgets, stores the BuildingData and calls
 * Rebuild, which sets the illustration from the building ID and then refreshes the name label
 * through OnLocalize. OnDetail and OnBuy pass the same data to the upgrade page or the buy-confirm
 * page and open that page as a popup.
 */
using UnityEngine;

public class UIBuilding : MonoBehaviour
{
	[SerializeField] private UIPageBuildingUpgrade		_bulidingUpgradePage;
	[SerializeField] private UIPageBuildingBuyConfirm	_bulidingBuyPage;

	private Transform _transform;
	private UISprite _illustration;
	private UILabel _name;
	[SerializeField] public UIButtonPressedButton _buy;
	[SerializeField] public UIButtonPressedButton _detail;

	private BuildingData _buildingData;	

	public void Init(BuildingData buildingData)
	{
		// _transform doubles as the "already initialised" flag, so the child lookups and hiding of
		// both buttons run only on the first Init; later calls just replace the data and redraw.
		if(_transform == null)
		{
			_transform = this.transform;

			_illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");
			_name		 = Utilities.FindComponent<UILabel>(_transform, "Label - Name");
			
			_buy		= Utilities.FindComponent<UIButtonPressedButton>(_transform, "Button - Building Buy");
            _buy.gameObject.SetActiveRecursively(false);
			_detail		= Utilities.FindComponent<UIButtonPressedButton>(_transform, "Button - Building Detail");
            _detail.gameObject.SetActiveRecursively(false);
            
		} 

		_buildingData = buildingData;

		Rebuild();
	}

	public void Rebuild()
	{
		if(_transform != null && _buildingData != null)
		{
			string filename = _buildingData.ID.ToString();
			// The building ID string is the sprite name, and "no_illustrations" is given to
			// CheckSpriteName as the alternative name.
			_illustration.spriteName = Utilities.CheckSpriteName(_illustration, filename, "no_illustrations");
		}

		//그리고 Refresh.
		OnLocalize(Localization.instance);
	}

	void OnLocalize(Localization localization)
	{
		if(_transform != null && _buildingData != null)
		{
			// The localized "Level" text is used as a format string filled with the level,
			// followed by a space and the localized text keyed by the building ID.
			_name.text  = string.Format(localization.Get("Level"), _buildingData.level) + " " + localization.Get(_buildingData.ID.ToString());
		} 
	}

	void OnDetail()
	{
		if(_buildingData != null)
		{
			_bulidingUpgradePage.Set(_buildingData);
			_bulidingUpgradePage.Show(UIPageRoot.ActivateOption.ShowPopup);
		}
	}

	void OnBuy()
	{
		if(_buildingData != null)
		{
			_bulidingBuyPage.Set(_buildingData);
			_bulidingBuyPage.Show(UIPageRoot.ActivateOption.ShowPopup);
		}
	}
}
