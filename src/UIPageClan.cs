/*
 * Builds a grid of clan entries once, when the page initializes. It clones a template for each
 * clan the database returns and skips enemy clans unless unit test mode is on. Cancelling hides
 * all pages, reloads campaign data and reopens the main UI.
 */
using System;
using UnityEngine;

public class UIPageClan : UIPage
{
	[SerializeField] private UIClan _template;
	[SerializeField] private UIMain _mainUI;
	
	private Transform _transform;
	private UIGrid _grid;
	private UIDraggablePanel _draggablePanel;

	public override void OnInit()
	{
		_transform = this.transform;
		_grid = Utilities.FindComponent<UIGrid>(_transform, "Grid");
		_draggablePanel=this.GetComponentInChildren<UIDraggablePanel>();
		Rebuild();
	}
	
	void OnEnablePage()
    {
		// _transform is set in OnInit, so an enable that comes before init skips the reset.
		if (_transform != null)
        {
			_draggablePanel.ResetPosition();//스크롤 높이에 의해
		}
	}
	
	private void OnCancel()
	{
		Show(UIPageRoot.ActivateOption.HideAll);
		
		HQ.instance.LoadCampaignData();
		_mainUI.OpenMain ();

	}
	
	private void Rebuild()
	{
		if (_grid != null && _template != null)
		{
			int index = 0;
			
			foreach (ClanID ID in Enum.GetValues(typeof(ClanID)))
			{
				UIDatabase.Clan clan = HQ.instance.database.GetClan(ID);
				if (clan != null)
				{
					if ((clan.state != UIDatabase.Clan.State.Enemy) || HQ.instance.unitTest)
					{
						GameObject go = NGUITools.AddChild(_grid.gameObject, _template.gameObject);
						// Entries are numbered in visit order, so the third clan added, with an ID
						// printing as X, is named 02 - X.
						go.name = string.Format("{0:D2} - {1}", index++, ID.ToString());
						go.transform.localScale = Vector3.one;
						go.transform.localPosition = new Vector3(0, 0, -10);
						
						UIClan code = go.GetComponent<UIClan>();
						code.Init(clan);
					}
				}
			}
			
			// Runs once after all entries are added, to lay them out.
			_grid.Reposition();
		}
	}
}
