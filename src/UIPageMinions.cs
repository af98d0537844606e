/*
 * Lists the player's minions in a scrolling grid and routes a tap on one to either training or
 * dismissal. The _dismissUnits flag, set by the menu buttons, decides which path is taken. In
 * dismiss mode a selection shows the minion's details with a sale price, and dismiss_OK pays the
 * player and removes the minion. Otherwise the selection opens the training popup for that minion.
 * OnRefresh rebuilds the grid by running the disable and enable handlers back to back, and the
 * dismissal and training-menu paths use it after data changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPageMinions : UIPage 
{
	[SerializeField]
	private UIMinion _template;
	[SerializeField]
	private UIPage _minionTrainingBoostConfirmPage;
	[SerializeField]
	private UIPageWarningAndStore _minionTrainingBoostWarningPage;
	[SerializeField]
	private UIPageMinionTrainingConfirm _minionTrainingConformPage;
	[SerializeField]
	private UIPageWarning _warningPage;
	
	[SerializeField]
	private UILabel _trainingboostDescription;
	[SerializeField]
	private UIPageMinionInformations _miniondismissinfo;
	[SerializeField]
	private UIButtonMessage _minionDismissButton;
	[SerializeField]
	private UIPage _minionDismissConfirm;
	[SerializeField]
	private UILabel _minionDismissLabel;
	
	[SerializeField]
	private UITrainingBoostCount _boostcount;
	[SerializeField]
	private UITrainingMaxBoostCount _maxboostcount;
	
	UnityEngine.Transform _transform;
	UIGrid _grid;

	[SerializeField]
	private UIPageTraining _trainingMenu;
	
	[SerializeField]
	private UIPageMinionTraining _miniontraining;
	
	UIDraggablePanel _panel;
	
	UIMinion _selectedMinionUI;
	
	MinionData.TrainingType _selectedTrainingType;
	
	
	/// <summary>
	/// Gold paid for dismissing the selected minion; set on selection and read when dismissal is
	/// confirmed.
	/// </summary>
	int price;
	
	
	bool _dismissUnits;

	public override void OnInit()
	{
		_transform = transform;
		_grid = Utilities.FindComponent<UIGrid>(_transform, "Grid");
		_panel = Utilities.FindComponent<UIDraggablePanel>(transform, "Minions Root");
		_minionDismissButton.gameObject.SetActiveRecursively(false);
	}

	void OnEnablePage()
	{
		if (_grid != null && _template != null)
		{
			var minionDatas = HQ.instance.playerData.GetMinionDatas();

			for( int i = 0 ; i < minionDatas.Length ; i++ )
			{
				var go = NGUITools.AddChild(_grid.gameObject, _template.gameObject);
				// The index is zero-padded to three digits, so names compare in list order as
				// strings for up to 1000 minions.
				go.name = string.Format("{0:D3} - {1}", i, minionDatas[i].ID);
				go.transform.localScale = Vector3.one;
				go.transform.localPosition = new Vector3(0f, 0f, -10f);
				var minion = go.GetComponent<UIMinion>();
				minion.Init(minionDatas[i]);
			}
			
			_grid.Reposition();
		}
		
		// In campaign mode the dismiss button is hidden and the boost description uses its
		// campaign text.
		if(HQ.instance.gameMode == GameMode.Campaign)
		{
			_minionDismissButton.gameObject.SetActiveRecursively(false);
			_trainingboostDescription.text = string.Format(Localization.instance.Get("Training_Boost_Description1"));
		}
		else
		{
			_minionDismissButton.gameObject.SetActiveRecursively(true);
			_trainingboostDescription.text = string.Format(Localization.instance.Get("Training_Boost_Description2"));
		}
		
		_boostcount.Reset();
		_maxboostcount.Reset();

	}
	
	void OnDisablePage()
	{
		// Children are copied to a list first because detaching them changes the transform being
		// enumerated. Each is detached before Destroy, which Unity defers to the end of the frame,
		// so an immediate OnEnablePage in OnRefresh repositions only the new entries.
		var children = new List<Transform>();
		foreach (var t in _grid.transform)
			children.Add(t as Transform);
		foreach (var c in children)
		{
			c.gameObject.SetActiveRecursively(false);
			c.parent = null;
			Destroy(c.gameObject);
		}
		
		_panel.ResetPosition();
	}
	
	void OnDefaultMenu()
	{
		_dismissUnits = false;
	}
	
	void OnTrainingMenu()
	{
		_dismissUnits = false;
		_trainingMenu.Show(UIPageRoot.ActivateOption.ShowPopup);
		
		OnRefresh();
	}
	
	void OnSelectMinion(GameObject go)
	{
		var minion = go.GetComponent<UIMinion>();
		
		MinionData minionData = minion.minionData;
		
		if (minionData != null)
		{
			_selectedMinionUI = minion;
			if(_dismissUnits)
			{
				
				var info = HQ.instance.database.GetMinion(minionData.ID);
				// Integer division rounds down: a hire price of 301 pays back 150.
				price = info.hirePrice/2;
				_miniondismissinfo.Set(_selectedMinionUI.minionData);
				// The skills and back controls are hidden for the dismiss view; Dismiss_Cancel and
				// dismiss_OK turn them back on.
				_miniondismissinfo._skills.gameObject.SetActiveRecursively(false);
				_miniondismissinfo._Back.gameObject.SetActiveRecursively(false);
				_miniondismissinfo.Show(UIPageRoot.ActivateOption.ShowPopup);
				_minionDismissLabel.text = string.Format(Localization.instance.Get("Dismiss_Confirm"), price);				
				_minionDismissConfirm.Show(UIPageRoot.ActivateOption.ShowPopup);
			}
			else
			{
				// Opens the training popup with training not yet active and with the selected
				// minion set before the page is shown.
				_miniontraining._isTraining = false;
				_miniontraining.settingTitle("Unit_Training_count1");
				_miniontraining.settingMinion(minionData);
				_miniontraining.Show(UIPageRoot.ActivateOption.ShowPopup);
				_miniontraining._defaultpage.Show(UIPageRoot.ActivateOption.ShowOnly);
			}
		}
		
	}
	
	void OnHire_Minion()
	{
		
		_trainingboostDescription.text = string.Format(Localization.instance.Get("Training_Boost_Description"));
		_dismissUnits = false;
	}
	
	void OnDismiss_Minion()
	{

		_trainingboostDescription.text = string.Format(Localization.instance.Get("Dismiss_Units"));
		_dismissUnits = true;
		
	}
	
	void Dismiss_Cancel()
	{
		_miniondismissinfo.Show(UIPageRoot.ActivateOption.Hide);
		_miniondismissinfo._skills.gameObject.SetActiveRecursively(true);
		_miniondismissinfo._Back.gameObject.SetActiveRecursively(true);
	}
	
	void dismiss_OK()
	{
		_miniondismissinfo.Show(UIPageRoot.ActivateOption.Hide);
		_miniondismissinfo._skills.gameObject.SetActiveRecursively(true);
		_miniondismissinfo._Back.gameObject.SetActiveRecursively(true);
		
		OnDismiss_Process();
	}
	
	void OnDismiss_Process()
	{
		// Gold is paid and the minion removed before saving; the grid is then rebuilt so the
		// dismissed entry disappears.
		HQ.instance.playerData.gold += price;
		HQ.instance.playerData.RemoveMinion(_selectedMinionUI.minionData);
		HQ.instance.Save();
		
		OnRefresh();
	}
	
	public void OnRefresh()
	{
		// The panel stays deactivated while the grid is cleared and refilled, then is turned back
		// on.
		_panel.gameObject.SetActiveRecursively(false);
		OnDisablePage();
		
		OnEnablePage();
		_panel.gameObject.SetActiveRecursively(true);
	}
	
	
}
