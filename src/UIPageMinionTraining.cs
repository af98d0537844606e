/*
 * Drives the popup that trains one minion's HP, offense or defense with boost items counted by HQ.
 * UIPageMinions calls settingMinion and settingTitle before showing it. The stat buttons open the
 * input editor with TrainingAmountCheck as its callback, and that callback hands the chosen amount
 * to the confirm popup. OnTrainingMinion and OnMaxTrainingMinion apply the training, deduct boost
 * items, update the rank achievements, save and rebuild the unit chooser. The minion, stat type
 * and amount are kept in fields between these calls, so the confirm handlers depend on the earlier
 * steps having run.
 */
using UnityEngine;

public class UIPageMinionTraining : UIPage {
	private UnityEngine.Transform _transform;
	public UILabel _title;
	
	[SerializeField]
	public UIPage _defaultpage;
	
	/// <summary>
	/// Gates the stat buttons: while false they do nothing, and both training handlers set it back
	/// to false after applying.
	/// </summary>
	public bool _isTraining;
	public UILabel _Hp_count;
	public UILabel _Offense_count;
	public UILabel _Defence_count;

	[SerializeField]
	public UIPageInputEditor _inputEditor;
	[SerializeField]
	private UIPageTraining _pagetraining;
	[SerializeField]
	private UIPageWarning _warningPage;
	[SerializeField]
	private UIPageMinionTrainingConfirm _minionTrainingConformPage;
	[SerializeField]
	private UIPageMinionTrainingConfirm _minionTrainingMaxConformPage;
	
	[SerializeField]
	private UITrainingBoostCount boostcount;
	[SerializeField]
	private UITrainingMaxBoostCount maxboostcount;
	

	/// <summary>
	/// Amount accepted by TrainingAmountCheck, held until OnTrainingMinion spends it.
	/// </summary>
	int _value;
	/// <summary>
	/// Minion last passed to settingMinion; the handlers read it without a null check, so
	/// settingMinion must run first.
	/// </summary>
	MinionData tempminion;
	MinionData.TrainingType _selectedTrainingType;
	
	public override void OnInit() {
		_transform = transform;
	}
	
	void OnEnable()
	{
		// Each time this page becomes active, the default sub-page is shown again and the title
		// resets.
		_defaultpage.Show(UIPageRoot.ActivateOption.ShowOnly);
		settingTitle("Unit_Training_type");
	}
	
	void OnDisable()
	{
		if(!_defaultpage.isActive )
		{
			_defaultpage.Show(UIPageRoot.ActivateOption.ShowOnly);
		}
		settingTitle("Unit_Training_type");
	}
	
	void OnHP()
	{
		if(_isTraining)
		{
			// Each stat trains at most 10 times, and the editor is given the remaining count as
			// its limit: a count of 7 allows up to 3. It also receives the boost-item count HQ
			// reports.
			if(tempminion.GetTrainingCount(MinionData.TrainingType.HP) < 10)
			{
				_selectedTrainingType = MinionData.TrainingType.HP;
				
				settingTitle("Unit_Training_count2");
				_inputEditor.Set(10 - tempminion.GetTrainingCount(MinionData.TrainingType.HP), HQ.instance.GetTrainingBoostCount(), TrainingAmountCheck);
				_inputEditor.Show(UIPageRoot.ActivateOption.ShowOnly);
			}
		}
		else
		{
		}
	}
	
	void OnOffense()
	{
		if(_isTraining)
		{
			if(tempminion.GetTrainingCount(MinionData.TrainingType.Offense) < 10)
			{
				_selectedTrainingType = MinionData.TrainingType.Offense;
				
				settingTitle("Unit_Training_count2");
				_inputEditor.Set(10 - tempminion.GetTrainingCount(MinionData.TrainingType.Offense), HQ.instance.GetTrainingBoostCount(), TrainingAmountCheck);
				_inputEditor.Show(UIPageRoot.ActivateOption.ShowOnly);
			}
		}
		else
		{
		}
	}
	
	void OnDefence()
	{
		if(_isTraining)
		{
			if(tempminion.GetTrainingCount(MinionData.TrainingType.Defense) < 10)
			{
				_selectedTrainingType = MinionData.TrainingType.Defense;
				
				settingTitle("Unit_Training_count2");
				_inputEditor.Set(10 - tempminion.GetTrainingCount(MinionData.TrainingType.Defense), HQ.instance.GetTrainingBoostCount(), TrainingAmountCheck);
				_inputEditor.Show(UIPageRoot.ActivateOption.ShowOnly);
			}
		}
		else
		{
		}
	}
	
	public void settingTitle(string str)
	{
		_title.text = string.Format(Localization.instance.Get(str));
	}
	
	public void settingMinion(MinionData _minionData)
	{
		tempminion = _minionData;
		_Hp_count.text = _minionData.GetTrainingCount(MinionData.TrainingType.HP).ToString();
		_Offense_count.text = _minionData.GetTrainingCount(MinionData.TrainingType.Offense).ToString();
		_Defence_count.text = _minionData.GetTrainingCount(MinionData.TrainingType.Defense).ToString();		
	}
	
	/// <summary>
	/// Input editor callback. A positive value is stored and previewed on the confirm popup, -1 and
	/// -2 both show the same booster-count warning, and zero or any other value does nothing.
	/// </summary>
	void TrainingAmountCheck(int value)
	{
		if(value > 0)
		{
			_value = value;
			_minionTrainingConformPage.Set(_selectedTrainingType,tempminion, _value);
			_minionTrainingConformPage.Show(UIPageRoot.ActivateOption.ShowPopup);
		}
		else if(value == -1)
		{
			 _warningPage.Set(Localization.instance.Get("BoosterCount_Warning"));
			_warningPage.Show(UIPageRoot.ActivateOption.ShowPopup);
		}
		else if(value == -2)
		{
			_warningPage.Set(Localization.instance.Get("BoosterCount_Warning"));
			_warningPage.Show(UIPageRoot.ActivateOption.ShowPopup);
		}
	}
	
	void OnTrainingMinion()
	{
		_minionTrainingConformPage.Show(UIPageRoot.ActivateOption.Hide);
		// The boost count is read and written back minus the trained amount; holding 12 and
		// training 3 leaves 9.
		var loseBoosterCount = HQ.instance.GetTrainingBoostCount();
		HQ.instance.SetTrainingBoostCount(loseBoosterCount - _value);
	
		tempminion.Training(_selectedTrainingType, _value);
		
		// The three rank achievements share one progress value, the highest rank reached, which a
		// weaker minion never lowers: stored 8 with this minion at rank 6 keeps 8.
		int maxRank = Mathf.Max(tempminion.rank, HQ.instance.achievementInfos[11].subData);
		HQ.instance.achievementInfos[11].subData = maxRank;
		HQ.instance.achievementInfos[12].subData = maxRank;
		HQ.instance.achievementInfos[13].subData = maxRank;
		
		//Instructor
		if( tempminion.rank >= 5 && !HQ.instance.achievementInfos[11].isClear )
		{
			// Each threshold is checked independently and only while its entry is uncleared. A
			// jump from rank 4 to rank 11 therefore clears both the rank-5 and rank-10 entries in
			// one call, granting 10 + 20 = 30 training boosts.
			HQ.instance.achievementInfos[11].isClear = true;
			
			// The achievement is posted through FBManager only when the build's Facebook flag is
			// set.
			if (CustomBuild.instance._isfacebook)
			{
				FBManager.PostAchievement(
				"Gained the Instructor Achievement!",
				"The best mobile AOS action game!",
				"http://www.game-studio.example/facebook_icons/achievement.jpg");
			}
			
			// The rank-5 reward is ten training boost items added to the collection inventory; the
			// rank-10 and rank-15 blocks give 20 and 40.
			ItemData item = new ItemData(ItemID.TrainingBoost);
			item.amount = 10;
			HQ.instance.collectionPlayerData.inventory.AddItem(item);
		}
		
		if( tempminion.rank >= 10 && !HQ.instance.achievementInfos[12].isClear )
		{
			HQ.instance.achievementInfos[12].isClear = true;
			
			if ( CustomBuild.instance._isfacebook)
			{
				FBManager.PostAchievement(
				"Gained the Officer Achievement!",
				"The best mobile AOS action game!",
				"http://www.game-studio.example/facebook_icons/achievement.jpg");
			}
			
			ItemData item = new ItemData(ItemID.TrainingBoost);
			item.amount = 20;
			HQ.instance.collectionPlayerData.inventory.AddItem(item);
		}
		
		if( tempminion.rank >= 15 && !HQ.instance.achievementInfos[13].isClear )
		{
			HQ.instance.achievementInfos[13].isClear = true;
			
			if ( CustomBuild.instance._isfacebook)
			{
				FBManager.PostAchievement(
				"Gained the General Achievement!",
				"The best mobile AOS action game!",
				"http://www.game-studio.example/facebook_icons/achievement.jpg");
			}
			
			ItemData item = new ItemData(ItemID.TrainingBoost);
			item.amount = 40;
			HQ.instance.collectionPlayerData.inventory.AddItem(item);
		}
		
		// The flag is cleared and the game saved only after all rewards, so the save holds the
		// trained stats, achievements and items together.
		_isTraining = false;
		HQ.instance.Save();
		Show(UIPageRoot.ActivateOption.Hide);
		_pagetraining.Rebuild_UnitChoose();
		boostcount.Reset();
	}
	

	
	
	/// <summary>
	/// Counterpart of OnTrainingMinion for the max-training confirm popup: it spends a max-boost
	/// item, calls MaxTraining and applies the same rank achievements and item rewards.
	/// </summary>
	void OnMaxTrainingMinion()
	{
		_minionTrainingMaxConformPage.Show(UIPageRoot.ActivateOption.Hide);
		var loseBoosterCount = HQ.instance.GetTrainingMaxBoostCount();
		// One max-boost item is consumed per use, however many levels MaxTraining adds.
		HQ.instance.SetMaxTrainingBoostCount(loseBoosterCount - 1);

		tempminion.MaxTraining();
		
		int maxRank = Mathf.Max(tempminion.rank, HQ.instance.achievementInfos[11].subData);
		HQ.instance.achievementInfos[11].subData = maxRank;
		HQ.instance.achievementInfos[12].subData = maxRank;
		HQ.instance.achievementInfos[13].subData = maxRank;
		
		//Instructor
		if( tempminion.rank >= 5 && !HQ.instance.achievementInfos[11].isClear )
		{
			HQ.instance.achievementInfos[11].isClear = true;
			
			ItemData item = new ItemData(ItemID.TrainingBoost);
			item.amount = 10;
			HQ.instance.collectionPlayerData.inventory.AddItem(item);
		}
		
		if( tempminion.rank >= 10 && !HQ.instance.achievementInfos[12].isClear )
		{
			HQ.instance.achievementInfos[12].isClear = true;
			
			ItemData item = new ItemData(ItemID.TrainingBoost);
			item.amount = 20;
			HQ.instance.collectionPlayerData.inventory.AddItem(item);
		}
		
		if( tempminion.rank >= 15 && !HQ.instance.achievementInfos[13].isClear )
		{
			HQ.instance.achievementInfos[13].isClear = true;
			
			ItemData item = new ItemData(ItemID.TrainingBoost);
			item.amount = 40;
			HQ.instance.collectionPlayerData.inventory.AddItem(item);
		}
		
		_isTraining = false;
		HQ.instance.Save();

		_pagetraining.Rebuild_UnitChoose();
	
		Show(UIPageRoot.ActivateOption.Hide);
		maxboostcount.Reset();
	}
}
