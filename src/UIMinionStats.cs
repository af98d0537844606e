/*
 * Shows five stat bars for an owned minion. Set caches the stat widgets and registers Rebuild for
 * UpdateMinion events on first use. Rebuild then computes each stat from the minion's prefab, its
 * training counts and strategy bonuses. OnDestroy removes the registration.
 */
using UnityEngine;

public class UIMinionStats : MonoBehaviour
{
	public UIMinionStats(){}
	
	/// <summary>
	/// Pairs a value label with a progress bar scaled by a fixed maximum. If the child transform is
	/// missing, both widgets stay null.
	/// </summary>
	class UIStat
	{
		float _max;
		UILabel _value;
		UISlider _progress;
		
		public UIStat(Transform statTransform, float max)
		{
			_max = max;
			
			if(statTransform != null)
			{
				_value = Utilities.FindComponent<UILabel>(statTransform, "Label - Value");

				_progress = Utilities.FindComponent<UISlider>(statTransform, "Progress Bar");
			}
		}
		
		public void Assign(float value)
		{
			_value.text = value.ToString();
			_progress.sliderValue = Utilities.ToPercentage(value, _max);
		}
	}
	
	Transform _transform;
	UIStat _HP;
	UIStat _attackDamage;
	UIStat _abilityPower;
	UIStat _armor;
	UIStat _magicResist;
	
	/// <summary>
	/// Inspector-set maximums that scale each bar. Init reads them once, so later changes don't
	/// reach the UIStat objects it already built.
	/// </summary>
	[SerializeField]
	float _maxHP = 500;
	[SerializeField]
	float _maxAttackDamage = 100;
	[SerializeField]
	float _maxAbilityPower = 100;
	[SerializeField]
	float _maxArmor = 100;
	[SerializeField]
	float _maxMagicResist = 100;
	
	MinionData _minionData;
	
	void Init()
	{
		if(_transform == null)
		{
			_transform = transform;
			
			_HP = new UIStat(_transform.FindChild("HP"), _maxHP);
			_attackDamage = new UIStat(_transform.FindChild("Attack Damage"), _maxAttackDamage);
			_abilityPower = new UIStat(_transform.FindChild("Ability Power"), _maxAbilityPower);
			_armor = new UIStat(_transform.FindChild("Armor"), _maxArmor);
			_magicResist = new UIStat(_transform.FindChild("Magic Resist"), _maxMagicResist);

			HQ.RegistEvent(HQ.EventType.UpdateMinion, Rebuild);
		}
	}

	void OnDestroy()
	{
		HQ.RemoveEvent(HQ.EventType.UpdateMinion, Rebuild);
	}

	public void Set(MinionData minionData)
	{
		Init();

		_minionData = minionData;
		
		Rebuild();
	}
	
	void Rebuild()
	{
		// Returns early when Set has not yet supplied data or when the database has no prefab for
		// the ID; the previous values stay on screen.
		if(_minionData == null) return;
		UIDatabase.Minion minion = HQ.instance.database.GetMinion(_minionData.ID);
		
		if(minion == null || minion.prefab == null) return;

		int hp = _minionData.GetTrainingCount(MinionData.TrainingType.HP);
		int offense = _minionData.GetTrainingCount(MinionData.TrainingType.Offense);
		int defnese = _minionData.GetTrainingCount(MinionData.TrainingType.Defense);
		
		// Each stat is the prefab base plus AdditionalStatPerLevel for the matching training
		// count. HP, attack damage and ability power also add a ClStrategyHelper bonus, while
		// armor and magic resist do not.
		_HP.Assign(minion.prefab.HPMax + minion.prefab.AdditionalStatPerLevel(hp, Stat.HP) + ClStrategyHelper.BootCamp_Value());
		_attackDamage.Assign(minion.prefab.AD + minion.prefab.AdditionalStatPerLevel(offense, Stat.AttackDamage) + ClStrategyHelper.MartialArtAcademy_Value());
		_abilityPower.Assign(minion.prefab.AP + minion.prefab.AdditionalStatPerLevel(offense, Stat.AttackDamage) + ClStrategyHelper.MagicAcademy_Value());
		_armor.Assign(minion.prefab.armor + minion.prefab.AdditionalStatPerLevel(defnese, Stat.Armor));
		_magicResist.Assign(minion.prefab.magicResist + minion.prefab.AdditionalStatPerLevel(defnese, Stat.MagicResist));
	}
}
