/*
 * Fills a ten-row challenge ranking board, and Init must run first. Init finds the rows "Rank 01"
 * to "Rank 10" and wraps each row's rank, name and time labels, hero icon and six minion icons in
 * a UIRankItem. Set clears all rows and then writes the list in order. The last entry is treated
 * as the local player's candidate and gets the framed tenth row when its name matches HQ's
 * nickname.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIChallengerRankTable : MonoBehaviour
{
	private Transform _transform;
	
	private List<UIRankItem> _rankItems = new List<UIRankItem>();
	
	public void Init()
	{
		if(_transform == null)
		{
			_transform = transform;
			
			int count = 10;
			for(int i = 0; i < count; i++)
			{
				Transform rankObject = Utilities.Find(_transform, string.Format("Rank {0:D2}", i + 1));
				
				List<UISprite> minionSprites = new List<UISprite>();
				int minionCount = 6;
				for(int j = 0; j < minionCount; j++)
				{
					minionSprites.Add(Utilities.FindComponent<UISprite>(rankObject, "Icon - M" + (j+1)));
				}
				
				_rankItems.Add(new UIRankItem(Utilities.FindComponent<UILabel>(rankObject, "Label - Rank"),
				                              Utilities.FindComponent<UILabel>(rankObject, "Label - Name"),
				                              Utilities.FindComponent<UILabel>(rankObject, "Label - Time"),
				                              Utilities.FindComponent<UISprite>(rankObject, "Icon - H"),
				                              minionSprites.ToArray()
				                              ));
			}
		}
	}
	
	/// <summary>
	/// The list may hold at most ten entries, because each entry before the last is written to the
	/// row with its own index.
	/// </summary>
	public void Set(List<ClNetwork.ChallengeRankDisplay> list)
	{
		if(_transform != null){
			//모두 클리어
			for(int i = 0; i < 10; i++)
			{
				_rankItems[i].Clear();
			}
			
			//세팅
			for(int i = 0; i < list.Count; i++)
			{
				// Example with four entries: rows 1 to 3 get the first three. If the fourth has
				// the player's nickname, it goes to row 10 with its frame shown and row 4 stays
				// empty. Otherwise it goes to row 4 and row 10's frame is hidden.
				if( i < list.Count-1 ){
					_rankItems[i].Set(list[i]);
				}else{
					if( i == list.Count-1 ){
						Transform rankObject = Utilities.Find(_transform, string.Format("Rank {0:D2}", 10));
						UISprite frame = Utilities.FindComponent<UISprite>(rankObject, "Frame");
						if( list[i].name == HQ.instance.nickname ){
							_rankItems[9].Set(list[i]);
							frame.alpha = 1.0f;
						}else{
							_rankItems[i].Set(list[i]);
							frame.alpha = 0f;
						}
					}
				}
			}

		}
	}
	
	private class UIRankItem
	{
			
			UILabel 	_rank	;
			UILabel 	_name	;
			UILabel 	_time	;
			UISprite	_hero	;
			UISprite[]	_minions;
			
			public UIRankItem(UILabel rank, UILabel name, UILabel time, UISprite hero, UISprite[] minions)
			{
				_rank			= rank;
				_name			= name;
				_time			= time;
				_hero			= hero;
				_minions		= minions;
			}
						
			public void Set(ClNetwork.ChallengeRankDisplay rankDisplay)
			{
				if(rankDisplay != null)
				{
					_rank.text = Utilities.ConvertToStringAddComma(rankDisplay.rank);
					_name.text = rankDisplay.name;
					// Example: 3725 seconds gives 1 hour with 125 seconds left, which is 2 minutes
					// and 5 seconds, shown as "01:02:05".
					int hour = rankDisplay.timeSec / 3600;
					int min = (rankDisplay.timeSec % 3600) / 60;
					int sec = (rankDisplay.timeSec % 3600) % 60;
					_time.text = string.Format("{0:D2}:{1:D2}:{2:D2}",hour, min, sec);
					
					
					// A hero ID of -1 leaves the icon at the zero alpha set by Clear. The same
					// holds for minion slots that hold -1 or lie beyond the received array.
					if(rankDisplay.heroID != -1)
					{
						_hero.alpha = 1.0f;
						_hero.spriteName = (HeroID)rankDisplay.heroID + "";
					}
					
					if(rankDisplay.minionIDs != null)
					{
						for(int i = 0; i < _minions.Length; i++)
						{
							if(i < rankDisplay.minionIDs.Length && rankDisplay.minionIDs[i]!=-1)
							{
								_minions[i].alpha = 1.0f;
								_minions[i].spriteName = (MinionID)rankDisplay.minionIDs[i] + "";
							}
						}
					}
				}
			}
			
			public void Clear()
			{
				_rank.text = string.Empty;
				_name.text = string.Empty;
				_time.text = string.Empty;
				_hero.alpha = 0.0f;
				for(int i = 0; i < _minions.Length; i++)
				{
					_minions[i].alpha = 0.0f;
				}
			}
	}
}
