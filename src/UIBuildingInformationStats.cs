/*
 * Shows a building's base HP, armor and magic resist, each as a number label plus a progress bar.
 * Set first builds, once, one UIStat for each of the children named HP, Armor and Magic Resist. It
 * then looks up the building in the HQ database and assigns the prefab's values. If the entry or
 * its prefab is missing, the widgets keep their previous contents.
 */
using UnityEngine;

public class UIBuildingInformationStats : MonoBehaviour
{
	private class UIStat
	{
		float		_max;
		UILabel		_value;
		UISlider	_progress;

		public UIStat(Transform transform, float max)
		{
			_max = max;

			if(transform != null)
			{
				_value		= Utilities.FindComponent<UILabel>(transform, "Label - Value");
				_progress	= Utilities.FindComponent<UISlider>(transform, "Progress Bar");
			}
		}

		public void Assign(float value)
		{
			_value.text = value.ToString();
			// The bar is filled by the value relative to this stat's maximum, for example 500 HP
			// against a _maxHP of 1000.
			_progress.sliderValue = Utilities.ToPercentage(value, _max);
		}
	}

	private Transform		_transform;
	private UIStat			_HP;
	private UIStat			_armor;
	private UIStat			_magicResist;
	
	[SerializeField] private float _maxHP		 = 1000.0f;
	[SerializeField] private float _maxArmor	 = 100.0f;
	[SerializeField] private float _maxMagicResist	 = 100.0f;

	/// <summary>
	/// Each maximum is copied into its UIStat when Init first runs, so later edits to the
	/// serialized maxima do not reach existing stats.
	/// </summary>
	private void Init()
	{
		if (this._transform == null)
		{
			this._transform = this.transform;
			this._HP		= new UIStat(_transform.FindChild("HP"), _maxHP);
			this._armor		= new UIStat(_transform.FindChild("Armor"), _maxArmor);
			this._magicResist = new UIStat(_transform.FindChild("Magic Resist"), _maxMagicResist);
		}
	}
	
	public void Set(BuildingID buildingID)
	{
		Init();

		UIDatabase.Building buildingData = HQ.instance.database.GetBuilding(buildingID);

		if (buildingData != null && buildingData.prefab != null)
		{
			_HP.Assign(buildingData.prefab.HPMax);
			_armor.Assign(buildingData.prefab.armor);
			_magicResist.Assign(buildingData.prefab.magicResist);
		}
	}
}
