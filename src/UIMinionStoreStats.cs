/*
 * Shows the base stats of a minion type in the store, without training or strategy bonuses. Set
 * looks up the database entry for a MinionID and assigns the prefab's HP, attack damage, ability
 * power, armor and magic resist to five label-and-bar pairs.
 */
using UnityEngine;

public class UIMinionStoreStats : MonoBehaviour
{
	public UIMinionStoreStats(){}
	
	/// <summary>
	/// Same label-and-bar pairing as the UIStat class in UIMinionStats, declared separately here.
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
	
	/// <summary>
	/// Does its lookups only on the first Set. It registers for no events, so the values change
	/// only when Set is called again.
	/// </summary>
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
		}
	}
	
	public void Set(MinionID minionID)
	{
		Init();
		
		UIDatabase.Minion minion = HQ.instance.database.GetMinion(minionID);
		
		// A missing entry or prefab leaves the bars at their previous values.
		if(minion != null && minion.prefab != null)
		{
			_HP.Assign(minion.prefab.HPMax);
			_attackDamage.Assign(minion.prefab.AD);
			_abilityPower.Assign(minion.prefab.AP);
			_armor.Assign(minion.prefab.armor);
			_magicResist.Assign(minion.prefab.magicResist);
		}
	}
}
