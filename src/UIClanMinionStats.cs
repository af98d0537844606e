/*
 * Displays a minion's HP, attack damage, ability power, armor and magic resist. Set reads these
 * from the minion's prefab in the HQ database and writes them into five value labels. The labels
 * are found the first time Set runs.
 */
using UnityEngine;

public class UIClanMinionStats : MonoBehaviour
{
	private Transform _transform;
	
	private UILabel _HP;
	private UILabel _attackDamage;
	private UILabel _abilityPower;
	private UILabel _armor;
	private UILabel _magicResist;
	
	private void Init()
	{
		// _transform doubles as the initialized flag, so the child lookups run only once.
		if (_transform == null)
		{
			_transform = this.transform;
			
			_HP = Utilities.FindComponent<UILabel>(_transform.FindChild("HP"), "Label - Value");
			_attackDamage = Utilities.FindComponent<UILabel>(_transform.FindChild("Attack Damage"), "Label - Value");
			_abilityPower = Utilities.FindComponent<UILabel>(_transform.FindChild("Ability Power"), "Label - Value");
			_armor = Utilities.FindComponent<UILabel>(_transform.FindChild("Armor"), "Label - Value");
			_magicResist = Utilities.FindComponent<UILabel>(_transform.FindChild("Magic Resist"), "Label - Value");
		}
	}
	
	public void Set(MinionID minionID)
	{
		Init();
		
		UIDatabase.Minion database = HQ.instance.database.GetMinion(minionID);
		// A missing minion or prefab leaves the labels showing their previous values.
		if (database != null && database.prefab != null)
		{
			_HP.text = database.prefab.HPMax.ToString();
			_attackDamage.text = database.prefab.AD.ToString();
			_abilityPower.text = database.prefab.AP.ToString();
			_armor.text = database.prefab.armor.ToString();
			_magicResist.text = database.prefab.magicResist.ToString();
		}
	}
}
