/*
 * Raid mission selection page. It sets the game mode to Raid while shown, and on hide it unchecks
 * every mission checkbox and returns the mode to Main. Mission buttons report their portrait and
 * index through SetMissionInfo, which selects that mission in HQ, and OnSelectPlacement opens the
 * placement popup for the selected mission.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPageRaid : UIPage
{
	[SerializeField]
	private UIPageRaidPlacement _placementPage;
	
	private Transform _transform;
	private string _portaitName;
	
	private List<UICheckbox> _buttons = new List<UICheckbox>();

	public override void OnInit()
	{
		_transform = transform;
		
		Transform buttons = Utilities.Find(_transform, "Buttons");
		if (buttons != null)
		{
			_buttons.AddRange(buttons.GetComponentsInChildren<UICheckbox>());
		}
	}
	
	void OnEnablePage()
	{
		HQ.instance.gameMode = GameMode.Raid;
	}
	
	void OnDisablePage()
	{
		foreach (UICheckbox button in _buttons)
		{
			button.isChecked = false;
		}
		
		HQ.instance.gameMode = GameMode.Main;
	}
	
	public void SetMissionInfo(string portaitName, int index)
	{
		_portaitName = portaitName;
		HQ.instance.SelectMissionIndex(index, 0);
	}
	
	void OnSelectPlacement()
	{
		_placementPage.Set(_portaitName, HQ.instance.missionIndex);
		_placementPage.Show(UIPageRoot.ActivateOption.ShowPopup);
	}
}
