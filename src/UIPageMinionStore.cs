/*
 * Fills a scrolling grid with store entries cloned from a template: one for each clan's melee
 * minion and one for its ranged minion. When the page closes, it tears the grid down again. OnInit
 * caches the draggable panel and grid that the other methods rely on. OnEnablePage chooses which
 * clans to list and AddMinionUI instantiates each entry. OnDisablePage destroys the entries,
 * resets the scroll position and saves the default and minion data.
 */
using UnityEngine;

public class UIPageMinionStore : UIPage 
{
	public UIMinionStore _template;
	
	UnityEngine.Transform _transform;
	UIDraggablePanel _panel;
	UIGrid _grid;

	public override void OnInit()
	{
		_transform = transform;
		_panel = Utilities.FindComponent<UIDraggablePanel>(_transform, "Minions Root");
		_grid = Utilities.FindComponent<UIGrid>(_transform, "Grid");
	}
	
	void OnEnablePage()
	{
		if (_grid != null && _template != null)
		{
			// When the shop is locked, only the clans recorded in player data are listed; both
			// game-mode branches below build the same list.
			if(HQ.instance._shop_islock)
			{
				if(HQ.instance.gameMode == GameMode.Campaign)
				{
					if(HQ.instance.gameMode == GameMode.Campaign)
					{
						ClanData[] clandatas = HQ.instance.playerData.GetClanDatas();
						for(int i=0;i<clandatas.Length;i++)
						{
							UIDatabase.Clan clan = HQ.instance.database.GetClan(clandatas[i].ID);
							if(clan == null)	continue;
							// Each clan takes two consecutive slots, melee at i*2 and ranged at
							// i*2+1, so clan 1 yields entries 02 and 03. A clan missing from the
							// database leaves its two indices unused.
							AddMinionUI(i*2, clan.meleeID);
							AddMinionUI(i*2+1, clan.rangeID);
						}
						_grid.Reposition();
					}
				}
				else
				{
					ClanData[] clandatas = HQ.instance.playerData.GetClanDatas();
					for(int i=0;i<clandatas.Length;i++)
					{
						UIDatabase.Clan clan = HQ.instance.database.GetClan(clandatas[i].ID);
						if(clan == null)	continue;
						AddMinionUI(i*2, clan.meleeID);
						AddMinionUI(i*2+1, clan.rangeID);
					}
					_grid.Reposition();
				}
			}
			else
			{
				// With the shop unlocked, every clan in the database is listed.
				UIDatabase.Clan[] clans = HQ.instance.database.GetClans();
							
				for( int i = 0 ; i < clans.Length ; i++ )
				{
					UIDatabase.Clan clan = clans[i];
					if(clan == null)	continue;
					AddMinionUI(i*2, clan.meleeID);
					AddMinionUI(i*2+1, clan.rangeID);
				}
				
				_grid.Reposition();
			}
		}
	}
	
	void OnDisablePage()
	{
		foreach (var t in _grid.transform)
			Destroy((t as Transform).gameObject);
			
		_panel.ResetPosition();
		
		HQ.instance.playerData.SaveDefault();
		HQ.instance.playerData.SaveMinions();
	}

	void AddMinionUI(int index, MinionID minionID)
	{
		var go = NGUITools.AddChild(_grid.gameObject, _template.gameObject);
		// The slot index is zero-padded to two digits and combined with the minion ID to form the
		// object name.
		go.name = string.Format("{0:D2} - {1}", index, minionID);
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = new Vector3(0f, 0f, -10f);
		var uiMinionStore = go.GetComponent<UIMinionStore>();
		uiMinionStore.Init(minionID);
	}
}
