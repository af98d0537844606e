/*
 * Shows how many times a minion has been trained in HP, offense and defense. Awake finds the three
 * value labels, and Set stores the MinionData and calls UpdateState, which can be called again
 * later to refresh the counts.
 */
using UnityEngine;

public class UIMinionTrainingState : MonoBehaviour
{
	public UIMinionTrainingState() {}

	UILabel _HP;
	UILabel _attackDamage;
	UILabel _defense;
	
	MinionData _minionData;
	
	void Awake()
	{
		Transform tf = transform;
		
		_HP = Utilities.FindComponent<UILabel>(tf.FindChild("HP"), "Label - Value");
		_attackDamage = Utilities.FindComponent<UILabel>(tf.FindChild("Attack Damage"), "Label - Value");
		_defense = Utilities.FindComponent<UILabel>(tf.FindChild("Defense"), "Label - Value");
	}
	
	public void UpdateState()
	{
		if(_minionData != null)
		{
			// Offense training is shown under the "Attack Damage" child.
			_HP.text = _minionData.GetTrainingCount(MinionData.TrainingType.HP).ToString();
			_attackDamage.text = _minionData.GetTrainingCount(MinionData.TrainingType.Offense).ToString();
			_defense.text = _minionData.GetTrainingCount(MinionData.TrainingType.Defense).ToString();
		}
	}
	
	public void Set(MinionData minionData)
	{
		_minionData = minionData;
		UpdateState();
	}
}
