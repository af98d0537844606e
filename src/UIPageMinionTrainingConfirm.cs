/*
 * Shows a before-and-after preview of a minion's stats for a pending training, in up to five rows
 * of name, old value, arrow and new value. OnInit finds the description and the first two rows by
 * child name; the other three rows come from the inspector. Set previews one stat type trained by
 * a given amount, while Set_Max previews every stat raised to training level 10. Both compute each
 * value as the prefab's base stat plus AdditionalStatPerLevel at a training level. Neither does
 * anything if the minion or its database entry is missing.
 */
using UnityEngine;

public class UIPageMinionTrainingConfirm : UIPage 
{
	UnityEngine.Transform _transform;
	UILabel _trainingDescription;
	UILabel _1stStatName;
	UILabel _1stPrevStat;
	UISprite _1stArrow;
	UILabel _1stNextStat;
	UILabel _2ndStatName;
	UILabel _2ndPrevStat;
	UISprite _2ndArrow;
	UILabel _2ndNextStat;
	
	/// <summary>
	/// Rows three to five are assigned in the inspector, and only Set_Max fills them.
	/// </summary>
	public UILabel _3thStatName;
	public UILabel _3thPrevStat;
	public UISprite _3thArrow;
	public UILabel _3thNextStat;
	
	public UILabel _4thStatName;
	public UILabel _4thPrevStat;
	public UISprite _4thArrow;
	public UILabel _4thNextStat;
	
	public UILabel _5thStatName;
	public UILabel _5thPrevStat;
	public UISprite _5thArrow;
	public UILabel _5thNextStat;
	
	public override void OnInit()
	{
		_transform = transform;
		
		_trainingDescription = Utilities.FindComponent<UILabel>(_transform, "Label - Description");
		
		_1stStatName = Utilities.FindComponent<UILabel>(_transform, "Label - 1st Stat Name");
		_1stPrevStat = Utilities.FindComponent<UILabel>(_transform, "Label - 1st Prev Stat");
		_1stArrow = Utilities.FindComponent<UISprite>(_transform, "1st Arrow");
		_1stNextStat = Utilities.FindComponent<UILabel>(_transform, "Label - 1st Next Stat");
		
		_2ndStatName = Utilities.FindComponent<UILabel>(_transform, "Label - 2nd Stat Name");
		_2ndPrevStat = Utilities.FindComponent<UILabel>(_transform, "Label - 2nd Prev Stat");
		_2ndArrow = Utilities.FindComponent<UISprite>(_transform, "2nd Arrow");
		_2ndNextStat = Utilities.FindComponent<UILabel>(_transform, "Label - 2nd Next Stat");
		
		// Runs once here so the rows start blank before the first preview.
		Reset();
	}
	
	/// <summary>
	/// Row one is left alone because every case of Set and Set_Max writes it; arrows are hidden by
	/// setting their alpha to zero.
	/// </summary>
	void Reset()
	{
		_2ndStatName.text = string.Empty;
		_2ndPrevStat.text = string.Empty;
		_2ndArrow.alpha = 0;
		_2ndNextStat.text = string.Empty;
		
		// The third row's name label stands in for rows three to five: if it is unset, none of
		// them is touched.
		if(_3thStatName != null)
		{
			_3thStatName.text = string.Empty;
			_3thPrevStat.text = string.Empty;
			_3thArrow.alpha = 0;
			_3thNextStat.text = string.Empty;
		
			_4thStatName.text = string.Empty;
			_4thPrevStat.text = string.Empty;
			_4thArrow.alpha = 0;
			_4thNextStat.text = string.Empty;
			
			_5thStatName.text = string.Empty;
			_5thPrevStat.text = string.Empty;
			_5thArrow.alpha = 0;
			_5thNextStat.text = string.Empty;
		}
	}
	
	public void Set(MinionData.TrainingType trainingType, MinionData minionData , int boostercount)
	{
		if (minionData != null)
		{
			var database = HQ.instance.database;
			var info = database.GetMinion(minionData.ID);
			if (info != null)
			{
				var localization = Localization.instance;
				
				// The message key is formatted with the localized stat-type name as its argument,
				// looked up under the enum value's name.
				var trainNm = string.Format("Training_Type_Message");				
				var nm = trainingType.ToString();
				var typeNm = localization.Get(nm);
				
				_trainingDescription.text = string.Format(localization.Get(trainNm), typeNm);
				
				// Without a prefab, only the description changes and the rows keep their previous
				// contents.
				if (info.prefab != null)
				{
					// Clears rows that an earlier Offense, Defense or Set_Max preview may have
					// filled, since HP writes only row one.
					Reset();
					switch (trainingType)
					{
						case MinionData.TrainingType.HP:
							{
								// Before and after differ only in the level passed: the current
								// count versus count plus the chosen amount. With count 3 and
								// amount 2, HPMax plus the level-3 bonus is compared with HPMax
								// plus the level-5 bonus.
								var cnt = minionData.GetTrainingCount(MinionData.TrainingType.HP);
								var statBefore = info.prefab.HPMax + info.prefab.AdditionalStatPerLevel(cnt, Stat.HP);
								var statAfter = info.prefab.HPMax + info.prefab.AdditionalStatPerLevel(cnt + boostercount, Stat.HP);
								_1stStatName.text = "HP";
								_1stPrevStat.text = statBefore.ToString();
								_1stArrow.alpha = 1;
								_1stNextStat.text = statAfter.ToString();
							}
							break;
						// Offense covers two stats, attack damage and ability power, so it fills
						// rows one and two.
						case MinionData.TrainingType.Offense:
							{
								var cnt = minionData.GetTrainingCount(MinionData.TrainingType.Offense);
								var attckDmgBefore = info.prefab.AD + info.prefab.AdditionalStatPerLevel(cnt, Stat.AttackDamage);
								var attckDmgAfter = info.prefab.AD + info.prefab.AdditionalStatPerLevel(cnt + boostercount, Stat.AttackDamage);
								var abltyPwrBefore = info.prefab.AP + info.prefab.AdditionalStatPerLevel(cnt, Stat.AbilityPower);
								var abltyPwrAfter = info.prefab.AP + info.prefab.AdditionalStatPerLevel(cnt + boostercount, Stat.AbilityPower);
								
								_1stStatName.text = "AD";
								_1stPrevStat.text = attckDmgBefore.ToString();
								_1stArrow.alpha = 1;
								_1stNextStat.text = attckDmgAfter.ToString();
								_2ndStatName.text = "AP";
								_2ndPrevStat.text = abltyPwrBefore.ToString();
								_2ndArrow.alpha = 1;
								_2ndNextStat.text = abltyPwrAfter.ToString();
							}
							break;
						// Defense likewise fills armor and magic resist into rows one and two.
						case MinionData.TrainingType.Defense:
							{
								var cnt = minionData.GetTrainingCount(MinionData.TrainingType.Defense);
								var armorBefore = info.prefab.armor + info.prefab.AdditionalStatPerLevel(cnt, Stat.Armor);
								var armorAfter = info.prefab.armor + info.prefab.AdditionalStatPerLevel(cnt + boostercount, Stat.Armor);
								var magicResistBefore = info.prefab.magicResist + info.prefab.AdditionalStatPerLevel(cnt, Stat.MagicResist);
								var magicResistAfter = info.prefab.magicResist + info.prefab.AdditionalStatPerLevel(cnt + boostercount, Stat.MagicResist);
								
								_1stStatName.text = "AR";
								_1stPrevStat.text = armorBefore.ToString();
								_1stArrow.alpha = 1;
								_1stNextStat.text = armorAfter.ToString();
								_2ndStatName.text = "MR";
								_2ndPrevStat.text = magicResistBefore.ToString();
								_2ndArrow.alpha = 1;
								_2ndNextStat.text = magicResistAfter.ToString();
							}
							break;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Previews max training by showing every stat at training level 10, whatever its current
	/// count. All five rows are written, so no Reset is needed.
	/// </summary>
	public void Set_Max(MinionData minionData)
	{
		if (minionData != null)
		{
			var database = HQ.instance.database;
			var info = database.GetMinion(minionData.ID);
			if (info != null)
			{
				var localization = Localization.instance;
				
				var trainNm = string.Format("Training_Type_Message_Max");
				
				_trainingDescription.text = string.Format(localization.Get(trainNm));
				
				if (info.prefab != null)
				{
					// The minion's own count is the before level and 10 the after level; an HP
					// count of 4 compares level 4 with level 10.
					var cnt = minionData.GetTrainingCount(MinionData.TrainingType.HP);
					var statBefore = info.prefab.HPMax + info.prefab.AdditionalStatPerLevel(cnt, Stat.HP);
					var statAfter = info.prefab.HPMax + info.prefab.AdditionalStatPerLevel(10, Stat.HP);
					_1stStatName.text = "HP";
					_1stPrevStat.text = statBefore.ToString();
					_1stArrow.alpha = 1;
					_1stNextStat.text = statAfter.ToString();
					
					cnt = minionData.GetTrainingCount(MinionData.TrainingType.Offense);
					var attckDmgBefore = info.prefab.AD + info.prefab.AdditionalStatPerLevel(cnt, Stat.AttackDamage);
					var attckDmgAfter = info.prefab.AD + info.prefab.AdditionalStatPerLevel(10, Stat.AttackDamage);
					var abltyPwrBefore = info.prefab.AP + info.prefab.AdditionalStatPerLevel(cnt, Stat.AbilityPower);
					var abltyPwrAfter = info.prefab.AP + info.prefab.AdditionalStatPerLevel(10, Stat.AbilityPower);
					// Offense and defense take two rows each here, moving AD to row two and AP, AR
					// and MR to rows three to five.
					_2ndStatName.text = "AD";
					_2ndPrevStat.text = attckDmgBefore.ToString();
					_2ndArrow.alpha = 1;
					_2ndNextStat.text = attckDmgAfter.ToString();
					_3thStatName.text = "AP";
					_3thPrevStat.text = abltyPwrBefore.ToString();
					_3thArrow.alpha = 1;
					_3thNextStat.text = abltyPwrAfter.ToString();
					
					cnt = minionData.GetTrainingCount(MinionData.TrainingType.Defense);
					var armorBefore = info.prefab.armor + info.prefab.AdditionalStatPerLevel(cnt, Stat.Armor);
					var armorAfter = info.prefab.armor + info.prefab.AdditionalStatPerLevel(10, Stat.Armor);
					var magicResistBefore = info.prefab.magicResist + info.prefab.AdditionalStatPerLevel(cnt, Stat.MagicResist);
					var magicResistAfter = info.prefab.magicResist + info.prefab.AdditionalStatPerLevel(10, Stat.MagicResist);
					_4thStatName.text = "AR";
					_4thPrevStat.text = armorBefore.ToString();
					_4thArrow.alpha = 1;
					_4thNextStat.text = armorAfter.ToString();
					_5thStatName.text = "MR";
					_5thPrevStat.text = magicResistBefore.ToString();
					_5thArrow.alpha = 1;
					_5thNextStat.text = magicResistAfter.ToString();
				}
			}
		}
	}
}
