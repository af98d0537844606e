/*
 * Drives a two-step training flow. The player first picks a normal or max paper, then picks a
 * minion from a grid built from all of the player's minions. That choice opens either the max
 * confirm popup or the training popup. _ismaxpaper carries the paper choice into OnSelectMinion,
 * and both steps re-check the matching boost count from HQ. OnInit must run before the page is
 * enabled, because the title label, grid and panel are found there. Closing the page saves player
 * data and destroys the grid buttons.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPageTraining : UIPage
{
	[SerializeField] private UIPageWarning _warningPage;
	[SerializeField] private UIPageWarningAndStore _warning;
	private UILabel _titlelabel;
	
	// page
	[SerializeField] private UIPage _paperchoose;
	[SerializeField] private UITrainingBoostCount Boostcount;
	[SerializeField] private UITrainingMaxBoostCount MaxBoostcount;
	/// <summary>
	/// This field is public but not serialized. On_paper and OnMax_paper set it, and OnSelectMinion
	/// reads it.
	/// </summary>
	[System.NonSerialized] public bool _ismaxpaper;
	
	[SerializeField] private UIPage _unitchoose;
	
	// minion
	[SerializeField] private UIMinion _template;
	private UIGrid _grid;
	private UIDraggablePanel _panel;

	// minion select page
	[SerializeField] UIPageMinionTraining _miniontraining;
	[SerializeField] UIPageMinionTrainingConfirm _minionTrainingMaxConformPage;
	[SerializeField] UIPageMinions _rootminionspage;

	// Transform
	private Transform _transform;
	
	private int price;

	private bool _dismissUnits;
	
	private void OnEnablePage()	
	{
		_paperchoose.Show(UIPageRoot.ActivateOption.ShowOnly);
		_titlelabel.text =  string.Format(Localization.instance.Get("Unit_Training_paper"));
		
		Boostcount.Reset();
		MaxBoostcount.Reset();
	}

	private void OnDisablePage()
	{
		HQ.instance.playerData.SaveDefault();
		HQ.instance.playerData.SaveMinions();
		HQ.instance.playerData.SaveInventory();

		// Destroy is deferred until the end of the frame, so destroying children while iterating
		// over them does not disturb this loop.
		foreach (Transform child in _grid.transform) {
			GameObject.Destroy(child.gameObject);
		}
		_panel.ResetPosition();
	}
	
	public override void OnInit()
	{
		_transform = transform;
		_titlelabel = Utilities.FindComponent<UILabel>(Utilities.Find(_transform, "Window - Title"), "Label");
		_grid = Utilities.FindComponent<UIGrid>(_transform, "Grid");
		_panel = Utilities.FindComponent<UIDraggablePanel>(transform, "Minions Root");
	}

	public void OnPaperChoose()
	{
		_paperchoose.Show(UIPageRoot.ActivateOption.ShowOnly);
		_titlelabel.text =  string.Format(Localization.instance.Get("Unit_Training_paper"));
	}

	
	
	private bool isuseable_normalpaper()
	{
		if(HQ.instance.GetTrainingBoostCount() > 0)
			return true;

		return false;
	}
	private bool isuseable_maxpaper()
	{
		if(HQ.instance.GetTrainingMaxBoostCount() > 0)
			return true;

		return false;
	}
	
	public void On_paper()
	{
		if(isuseable_normalpaper())
		{
			_ismaxpaper = false;
			OnUnitChoose();
		}
		else
		{
			string msg = Localization.instance.Get("Boost_Training_Warning_Normal");
			
			_warning.Set(msg);
			_warning.Show(UIPageRoot.ActivateOption.ShowPopup);
		}
	}
	public void OnMax_paper()
	{
		if(isuseable_maxpaper())
		{
			_ismaxpaper = true;
			OnUnitChoose();
		}
		else
		{
			string msg = Localization.instance.Get("Boost_Training_Warning_Max");
			
			_warning.Set(msg);
			_warning.Show(UIPageRoot.ActivateOption.ShowPopup);
		}
	}
	
	private void ClearGrid()
	{
		// Children are first copied to a list and then detached before Destroy. Detaching means
		// the grid stops counting them immediately, even though destruction itself is deferred.
		List<Transform> children = new List<Transform>();
		foreach (Transform child in _grid.transform) {
			children.Add(child);
		}
		foreach (Transform child in children) {
			child.parent = null;
			GameObject.Destroy(child.gameObject);
		}
	}

	/// <summary>
	/// Clears the grid, then adds one button per minion.
	/// </summary>
	public void OnUnitChoose()
	{
		_unitchoose.Show(UIPageRoot.ActivateOption.ShowOnly);
		_titlelabel.text =  string.Format(Localization.instance.Get("Unit_Training_unit"));


		// Buttons are built only when both the grid and the template exist; the page switch and
		// the title change happen regardless.
		if (_grid != null && _template != null) {
			ClearGrid();
			MinionData[] minionDatas = HQ.instance.playerData.GetMinionDatas();
			for (int i = 0; i < minionDatas.Length; ++i) {

				GameObject newButton = NGUITools.AddChild(_grid.gameObject, _template.gameObject);
					// Names get a three-digit index prefix, such as "007 - " followed by the ID
					// for index 7, so they sort in array order.
					newButton.name = string.Format("{0:D3} - {1}", i, minionDatas[i].ID);
					newButton.transform.localScale = Vector3.one;
					newButton.transform.localPosition = new Vector3(0f, 0f, -5f);
	
					UIMinion minion = newButton.GetComponent<UIMinion>();
					minion.Init(minionDatas[i]);
			}
			_grid.Reposition();
		}
	}

	public void Rebuild_UnitChoose()
	{
		_titlelabel.text =  string.Format(Localization.instance.Get("Unit_Training_unit"));


		// The panel is deactivated while the grid is cleared and its scroll position is reset. It
		// is reactivated after the rebuild, and then the minions page is told to refresh.
		_panel.gameObject.SetActiveRecursively(false);
		ClearGrid();
		_panel.ResetPosition();


		if (_grid != null && _template != null) {
			MinionData[] minionDatas = HQ.instance.playerData.GetMinionDatas();
			for (int i = 0; i < minionDatas.Length; ++i) {

				GameObject newButton = NGUITools.AddChild(_grid.gameObject, _template.gameObject);
					newButton.name = string.Format("{0:D3} - {1}", i, minionDatas[i].ID);
					newButton.transform.localScale = Vector3.one;
					newButton.transform.localPosition = new Vector3(0f, 0f, -5f);
	
					UIMinion minion = newButton.GetComponent<UIMinion>();
					minion.Init(minionDatas[i]);
			}
			_grid.Reposition();
		}

		_panel.gameObject.SetActiveRecursively(true);
		_rootminionspage.OnRefresh();
	}


	void OnSelectMinion(GameObject go)
	{
		UIMinion selected = go.GetComponent<UIMinion>();
		MinionData minionData = selected.minionData;
		
		// A missing minion, or a minion of rank 10 or higher, is ignored without any feedback.
		if(minionData != null
		   && minionData.rank < 10)
		{
			if(selected.isMercenary)
			{
				_warningPage.Set(Localization.instance.Get("Mercenary_Warning_Message"));
				_warningPage.Show(UIPageRoot.ActivateOption.ShowPopup);
			}
			else
			{
				// The boost count is checked again because it may have changed since the paper was
				// picked. If it has run out, the warning for the chosen paper type is shown.
				if(_ismaxpaper && HQ.instance.GetTrainingMaxBoostCount() > 0)
				{
					// For the max paper, the minion is set on both the confirm page and the
					// training page, but only the confirm popup is shown.
					_minionTrainingMaxConformPage.Set_Max(minionData);
					_miniontraining.settingMinion(minionData);
					_minionTrainingMaxConformPage.Show(UIPageRoot.ActivateOption.ShowPopup);
				}
				else if(_ismaxpaper == false && HQ.instance.GetTrainingBoostCount() > 0)
				{
					_miniontraining._isTraining = true;
					_miniontraining.settingTitle("Unit_Training_type");
					_miniontraining.settingMinion(minionData);
					_miniontraining.Show(UIPageRoot.ActivateOption.ShowPopup);
					// The training popup is shown first, and then its default sub-page is shown as
					// the only page inside it.
					_miniontraining._defaultpage.Show(UIPageRoot.ActivateOption.ShowOnly);
				}
				else
				{
					if(_ismaxpaper)
					{
						string msg = Localization.instance.Get("Boost_Training_Warning_Max");
						
						_warning.Set(msg);
						_warning.Show(UIPageRoot.ActivateOption.ShowPopup);
					}
					else
					{
						string msg = Localization.instance.Get("Boost_Training_Warning_Normal");
						
						_warning.Set(msg);
						_warning.Show(UIPageRoot.ActivateOption.ShowPopup);
					}
				}
			}
		}
	}

}
