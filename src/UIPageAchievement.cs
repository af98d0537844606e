/*
 * Shows achievement progress. OnInit finds one row per AchievementInfo.Type value, named
 * "Achievement 01" upward. OnEnablePage sets each row's check mark and slider from HQ's
 * achievementInfos at the same index.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPageAchievement : UIPage
{
	private Transform _tranform;
	private List<AchievementUI> _achievements = new List<AchievementUI>();
	
	public override void OnInit()
	{
		_tranform = transform;
		
		var count = System.Enum.GetValues(typeof(AchievementInfo.Type)).Length;
		for(int i = 0; i < count; i++){
			Transform achievement = Utilities.Find(_tranform, string.Format("Achievement {0:D2}", i + 1));
			AchievementUI a = new AchievementUI();
			a.checkMark = Utilities.FindComponent<UISprite>(achievement, "Clear Mark");
			a.progress = Utilities.FindComponent<UISlider>(achievement, "Progress Bar");
			
			_achievements.Add (a);
		}
	}
	
	private void OnEnablePage()
	{
		for(int i = 0; i < _achievements.Count; i++){
			_achievements[i].checkMark.alpha = HQ.instance.achievementInfos[i].isClear ? 1.0f : 0.0f;
			// The index also serves as the achievement type, so the lists must follow enum order.
			// For example, subData 3 against a Max of 10 gives 0.3.
			float rate = (float)(HQ.instance.achievementInfos[i].subData) / (float)AchievementInfo.Max((AchievementInfo.Type)i);
			_achievements[i].progress.sliderValue = rate;
		}
	}

	private class AchievementUI
	{
		public UISprite checkMark;
		public UISlider progress;
	}
}
