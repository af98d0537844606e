/*
 * Tracks a minion's ID and its training count for each TrainingType, stored in PlayerPrefs under
 * the caller's prefix plus "minion ". Both constructors fill every training type with 0, so
 * dictionary lookups always find a key, and the prefix-based one then loads the saved values. Rank
 * is worked out from the training counts rather than stored.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MinionData
{
	public enum TrainingType
	{
		HP,
		Offense,
		Defense
	};

	public static int maxTrainingType { get { return Enum.GetValues(typeof(TrainingType)).Length; } }
	public const int MaxTrainingCount = 10;

	private int _index = -1;
	private MinionID _ID = MinionID.SteelKnight;
	private Dictionary<TrainingType, int> _trainingCounts = new Dictionary<TrainingType, int>();

	public MinionData(MinionID minionID)
	{
		_ID = minionID;

		foreach(TrainingType type in Enum.GetValues(typeof(TrainingType)))
		{
			_trainingCounts.Add(type, 0);
		}
	}

	public MinionData(string prefix)
	{
		foreach(TrainingType type in Enum.GetValues(typeof(TrainingType)))
		{
			_trainingCounts.Add(type, 0);
		}

		Load(prefix);
	}
	
	// Io
	public void Load(string prefix)
	{
		prefix = prefix + "minion ";
		
		_ID = (MinionID)PlayerPrefs.GetInt(prefix + "ID");
		foreach(TrainingType type in Enum.GetValues(typeof(TrainingType)))
		{
			// Keys use the enum name, for example "<prefix>minion Offense", and a missing key
			// reads as 0.
			_trainingCounts[type] = PlayerPrefs.GetInt(prefix + type, 0);
		}
	}

	public void Save(string prefix)
	{
		prefix = prefix + "minion ";
		
		PlayerPrefs.SetInt(prefix + "ID", (int)_ID);
		foreach(TrainingType type in Enum.GetValues(typeof(TrainingType)))
		{
			PlayerPrefs.SetInt(prefix + type, _trainingCounts[type]);
		}
	}
	
	public static void ClearSaveData(string prefix, int index)
	{
		prefix = prefix + "minion ";
		
		PlayerPrefs.DeleteKey(prefix + "ID");
		foreach(TrainingType type in Enum.GetValues(typeof(TrainingType)))
		{
			PlayerPrefs.DeleteKey(prefix + type);
		}
	}
	
	// Getter Setter
	public MinionID ID { get { return _ID; } set { _ID = value; } }
	public int index { get { return _index; } set { _index = value; } }
	
	public int rank
	{
		get
		{
			int rank = 0;
			
			foreach(int trainingCount in _trainingCounts.Values)
			{
				rank += trainingCount;
			}
			
			// Rank is the integer average of all counts, so 10, 10 and 4 give 24 / 3 = 8.
			return rank / Enum.GetValues(typeof(TrainingType)).Length;
		}
	}

	public int requireTrainingBoostCount
	{
		get { return 1; }
	}
	
	public int GetTrainingCount(TrainingType type)
	{
		if(_trainingCounts.ContainsKey(type))
		{
			return _trainingCounts[type];
		}
		return 0;
	}
	
	public void SetTraining(TrainingType type, int count)
	{
		// Clamped to 0..10, so -2 stores 0 and 15 stores 10.
		_trainingCounts[type] = Mathf.Clamp(count, 0, MaxTrainingCount);
	}
	
	public bool Training(MinionData.TrainingType type, int trainingcount)
	{
		// Training is allowed while the count is below 10, and the full trainingcount is then
		// added; for example, 9 plus 3 gives 12.
		if ( _trainingCounts[type] < MaxTrainingCount )
		{
			_trainingCounts[type] += trainingcount;
			return true;
		}
		return false;
	}

	public void MaxTraining()
	{
		// Sets all three types to the cap of 10.
		_trainingCounts[TrainingType.HP] = MaxTrainingCount;
		_trainingCounts[TrainingType.Offense] = MaxTrainingCount;
		_trainingCounts[TrainingType.Defense] = MaxTrainingCount;
	}
}
