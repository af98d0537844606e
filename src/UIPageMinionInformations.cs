/*
 * Popup page with one minion's details. OnInit finds the name, rank, illustration, stats, skills,
 * back button and training widgets and subscribes Reset to UpdateMinion. Set passes one MinionData
 * to every child widget before localizing the name and rank. Reset refreshes only the rank and the
 * training counts.
 */
using UnityEngine;

public class UIPageMinionInformations : UIPage
{
	public UIPageMinionInformations() {}
	
	Transform _transform;
	UILabel _name;
	UILabel _rank;
	UISprite _illustration;
	UIMinionStats _stats;
	[System.NonSerialized]
	public UISkills _skills;
	[System.NonSerialized]
	public UIButtonPressedButton _Back;
	UIMinionTrainingState _trainingState;
	
	MinionData _minionData;
	
	public override void OnInit()
	{
		_transform = transform;

		_name = Utilities.FindComponent<UILabel>(_transform, "Label - Name");

		_rank = Utilities.FindComponent<UILabel>(_transform, "Label - Rank");

		_illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");

		_stats = Utilities.FindComponent<UIMinionStats>(_transform, "Stats");
		_skills = Utilities.FindComponent<UISkills>(_transform, "Skills");

		_Back = Utilities.FindComponent<UIButtonPressedButton>(_transform, "Button - Back");

		_trainingState = Utilities.FindComponent<UIMinionTrainingState>(_transform, "Training");

		HQ.RegistEvent(HQ.EventType.UpdateMinion, Reset);
	}

	void OnDestroy()
	{
		HQ.RemoveEvent(HQ.EventType.UpdateMinion, Reset);
	}

	/// <summary>
	/// Writes the bare rank number, whereas OnLocalize formats it through the "Rank" template. The
	/// stat bars refresh through UIMinionStats' own UpdateMinion handler.
	/// </summary>
	void Reset()
	{
		if(_minionData != null)
		{
			_rank.text = _minionData.rank.ToString();
			_trainingState.UpdateState();
		}
	}
	
	public void Set(MinionData minionData)
	{
		_minionData = minionData;

		// A null MinionData is still stored, but every widget keeps what it showed before.
		if(_minionData != null)
		{
			string id = _minionData.ID.ToString();
			
			_illustration.spriteName = Utilities.CheckSpriteName(_illustration, id, "no_illustrations");
			
			_stats.Set(_minionData);
			
			_skills.Set(_minionData.ID.ToString());
			_trainingState.Set(_minionData);
			
			OnLocalize(Localization.instance);
		}
	}
	
	void OnLocalize(Localization localization)
	{
		if(_minionData != null )
		{
            string name = _minionData.ID.ToString();
            _name.text = localization.Get(name);
            _rank.text = string.Format(localization.Get("Rank"), _minionData.rank);
		}
	}
}
