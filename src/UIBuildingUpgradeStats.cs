/*
 * Shows a building's stats at its current level. HP, armor and magic resist are each the prefab's
 * base value plus AdditionalStatPerLevel for that level, while unit capacity and production
 * interval come from the prefab for that level. Set runs a one-time Init, stores the data and
 * calls Rebuild. Init also subscribes Rebuild to the HQ UpdateBuilding event so the panel redraws
 * when that event fires, and OnDestroy unsubscribes. Rebuild does nothing until Set has supplied
 * data.
 */
using UnityEngine;

public class UIBuildingUpgradeStats : MonoBehaviour
{
	private class UIStat
	{
		float		_max;
		UILabel		_value;
		UISlider	_progress;

		public UIStat(Transform statTransform, float max)
		{
			_max = max;

			if(statTransform != null)
			{
				_value		= Utilities.FindComponent<UILabel>(statTransform, "Label - Value");
				_progress	= Utilities.FindComponent<UISlider>(statTransform, "Progress Bar");
			}
		}

		public void Assign(float value)
		{
			_value.text = value.ToString();
			_progress.sliderValue = Utilities.ToPercentage(value, _max);
		}
	}

	private Transform		_transform;
	private UIStat			_HP;
	private UIStat			_armor;
	private UIStat			_magicResist;
	private UILabel			_unitCapacity;
	private UILabel			_unitProductionInterval;

	/// <summary>
	/// Kept so that an event-driven Rebuild can re-read the building's ID and level.
	/// </summary>
	private BuildingData	_buildingData;

	[SerializeField] private float _maxHP		 = 1000.0f;
	[SerializeField] private float _maxArmor	 = 100.0f;
	[SerializeField] private float _maxMagicResist	 = 100.0f;

	private void Init()
	{
		if (this._transform == null)
		{
			this._transform = this.transform;
			this._HP		= new UIStat(_transform.FindChild("HP"), _maxHP);
			this._armor		= new UIStat(_transform.FindChild("Armor"), _maxArmor);
			this._magicResist = new UIStat(_transform.FindChild("Magic Resist"), _maxMagicResist);

			this._unitCapacity= Utilities.FindComponent<UILabel>(_transform.FindChild("Unit Capacity"), "Label - Value");
			this._unitProductionInterval =Utilities.FindComponent<UILabel>(_transform.FindChild("Unit Production Interval"), "Label - Value");

			// Registered inside the first-time block, so repeated Set calls add no further
			// listeners.
			HQ.RegistEvent(HQ.EventType.UpdateBuilding, new HQ.EventListener(Rebuild));
		}
	}

	private void OnDestroy()
	{
		// A new delegate is passed here; C# delegates for the same method on the same instance
		// compare equal.
		HQ.RemoveEvent(HQ.EventType.UpdateBuilding, new HQ.EventListener(Rebuild));
	}
	
	public void Set(BuildingData buildingData)
	{
		Init();

		_buildingData = buildingData;
		
		Rebuild();
	}

	private void Rebuild()
	{
		if (_buildingData != null)
		{
			UIDatabase.Building buildingDataTable = HQ.instance.database.GetBuilding(_buildingData.ID);
			
			if (buildingDataTable != null && buildingDataTable.prefab != null)
			{
				float additionalHP = buildingDataTable.prefab.AdditionalStatPerLevel(_buildingData.level, Stat.HP);
				// Example: a prefab HPMax of 800 plus 150 extra at this level shows 950, filled
				// against _maxHP.
				this._HP.Assign((buildingDataTable.prefab.HPMax + additionalHP));
				
				float additionalArmor = buildingDataTable.prefab.AdditionalStatPerLevel(_buildingData.level, Stat.Armor);
				this._armor.Assign((buildingDataTable.prefab.armor + additionalArmor));
				
				float additionalMagicResist = buildingDataTable.prefab.AdditionalStatPerLevel(_buildingData.level, Stat.MagicResist);
				this._magicResist.Assign((buildingDataTable.prefab.magicResist + additionalMagicResist));

				this._unitCapacity.text = buildingDataTable.prefab.GetUnitCapacity(_buildingData.level).ToString();
				this._unitProductionInterval.text = buildingDataTable.prefab.GetUnitProductionInterval(_buildingData.level).ToString();
			}
		}
	}
}
