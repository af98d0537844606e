/*
 * Shows the building placed in one camp, with its illustration, name, level and description, and
 * opens the building selection popup when clicked. Set stores the camp and calls Rebuild. Rebuild
 * reads the camp's building from the player's placement, refreshes the labels and then rebuilds
 * each minion button found under the minion root.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIButtonPlacementBuilding : MonoBehaviour
{
	[SerializeField] private UIPagePlacementBuilding _buildingsPage;
	[SerializeField] private Transform _minionUIRoot;
	
	private Transform _transform;
	private UILabel _name;
	private UILabel _level;
	private UISprite _illustration;
	private UILabel _desc;

	private Placement.CampType _camp;
	private List<UIButtonPlacementMinion> _minionUIs = new List<UIButtonPlacementMinion>();
	
	public void Set(Placement.CampType camp)
	{
		_camp = camp;
		Rebuild();
	}
	
	public void Rebuild()
	{
		// _transform doubles as the lazy-init flag, so widget lookups and minion collection run
		// only on the first Rebuild.
		if (_transform == null)
		{
			_transform = transform;
			_name = Utilities.FindComponent<UILabel>(_transform, "Label - Name");
			_level = Utilities.FindComponent<UILabel>(_transform, "Label - Level");
			_illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");
			_desc = Utilities.FindComponent<UILabel>(_transform, "Label - Desc");
			if (_minionUIRoot != null)
			{
				_minionUIs.AddRange(_minionUIRoot.GetComponentsInChildren<UIButtonPlacementMinion>());
			}
		}
		BuildingData building = HQ.instance.playerData.placement.GetBuilding(_camp);
		if (building != null)
		{
			string id = building.ID.ToString();
			// Alpha is restored here because the empty-camp branch hides the sprite by setting it
			// to zero.
			_illustration.alpha = 1.0f;
			
			_illustration.spriteName = Utilities.CheckSpriteName(_illustration, id, "no_illustrations");
		}
		else
		{
			_illustration.alpha = 0.0f;
		}
		// The labels are filled by OnLocalize, which reads the building again and empties every
		// label when the camp has none.
		OnLocalize(Localization.instance);
		foreach (UIButtonPlacementMinion minionUI in _minionUIs)
		{
			minionUI.Rebuild();
		}
	}
	
	private void OnLocalize(Localization localization)
	{
		// This returns until Rebuild has run once, because the label fields are still null before
		// that.
		if (_transform != null)
		{
			BuildingData building = HQ.instance.playerData.placement.GetBuilding(_camp);
			if (building != null)
			{
				string id = building.ID.ToString();
				if (_name != null)
				{
					_name.text = localization.Get(id);
				}
				if (_level != null)
				{
					// The localized "Level" text is used as a format string, with the building
					// level as its only argument.
					_level.text = string.Format(localization.Get("Level"), building.level);
				}
				if (_desc != null)
				{
					_desc.text = localization.Get(id + "_Desc");
				}
			}
			else
			{
				if (_name != null)
				{
					_name.text = string.Empty;
				}
				if (_level != null)
				{
					_level.text = string.Empty;
				}
				if (_desc != null)
				{
					_desc.text = string.Empty;
				}
			}
		}
	}
	
	public void OnClick()
	{
		if (HQ.instance.gameMode != GameMode.Challenge || HQ.instance.challengeInfo.clearCount == ChallengeInfo.DO_NOT_START_CHALLENGE)
		{
			// Clicks pass in every mode except Challenge; in Challenge they pass only while
			// clearCount equals DO_NOT_START_CHALLENGE.
			_buildingsPage.Set(this);
			_buildingsPage.Show(UIPageRoot.ActivateOption.ShowPopup);
		}
	}

	public Placement.CampType camp
	{
		get
		{
			return _camp;
		}
	}
}
