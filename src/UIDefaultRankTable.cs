/*
 * Fills a ten-row score ranking board in the same way as the challenge table. Init finds "Rank 01"
 * to "Rank 10" and wraps their rank, name and score labels. Set clears every row before writing
 * the list, and gives the last entry the framed tenth row when its name equals HQ's nickname.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDefaultRankTable : MonoBehaviour
{
	private Transform _transform;

	private List<UIRankItem> _rankItems = new List<UIRankItem>();
	
	public void Init()
	{
		if(_transform == null)
		{
			_transform = transform;
			
			var count = 10;
			for(int i = 0; i < count; i++)
			{
				Transform rankObject = Utilities.Find(_transform, string.Format("Rank {0:D2}", i + 1));
				_rankItems.Add(new UIRankItem(Utilities.FindComponent<UILabel>(rankObject, "Label - Rank"),
				                              Utilities.FindComponent<UILabel>(rankObject, "Label - Name"),
				                              Utilities.FindComponent<UILabel>(rankObject, "Label - Score")));
			}
			
		}
	}

	/// <summary>
	/// Set does nothing before Init and expects at most ten entries; with a single entry that is
	/// the player's own, only row 10 is filled.
	/// </summary>
	public void Set(List<ClNetwork.DefaultRankDisplay> list)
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
			UILabel 	_score	;
			
			public UIRankItem(UILabel rank, UILabel name, UILabel score)
			{
				_rank			= rank;
				_name			= name;
				_score			= score;
			}
						
			public void Set(ClNetwork.DefaultRankDisplay rankDisplay)
			{
				_rank.text = Utilities.ConvertToStringAddComma(rankDisplay.rank);
				_name.text = rankDisplay.name;
				_score.text = Utilities.ConvertToStringAddComma(rankDisplay.score);
			}
			
			/// <summary>
			/// Clearing empties the three labels only; the tenth row's frame alpha stays as the
			/// last Set left it.
			/// </summary>
			public void Clear()
			{
				_rank.text = string.Empty;
				_name.text = string.Empty;
				_score.text = string.Empty;
			}
	}
}
