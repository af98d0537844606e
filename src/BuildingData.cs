/*
 * Saved state of one building: its ID, its level and an in-memory slot index. ID and level are
 * stored in PlayerPrefs under "<prefix>building ID" and "<prefix>building level". Capacity is read
 * from the database prefab for the current level.
 */
using UnityEngine;

public class BuildingData {
	
	public const int MaxCollectionLevel = 5;
	public const int MaxCampaignLevel = 3;
	public const int MinCapacity = 2;
	public const int MaxCapacity = 6;
	
	public enum State {
		Purchased,
		Unlocked,
		Locked,
	}
	
	public BuildingData(BuildingID buildingID) {
		_ID = buildingID;
	}
	
	public BuildingData(string prefix) {
		Load(prefix);
	}
	
	/// <summary>
	/// A missing level key gives 1, and a missing ID key gives enum value 0. The stored level is
	/// assigned to the field directly, so it skips the setter's clamp.
	/// </summary>
	public void Load(string prefix) {
		prefix += "building ";
		_ID = (BuildingID)PlayerPrefs.GetInt(prefix + "ID");
		_level = PlayerPrefs.GetInt(prefix + "level", 1);
	}
	
	public void Save(string prefix) {
		prefix += "building ";
		PlayerPrefs.SetInt(prefix + "ID", (int)_ID);
		PlayerPrefs.SetInt(prefix + "level", _level);
	}
	
	/// <summary>
	/// Deletes both keys built from the prefix.
	/// </summary>
	public static void ClearSaveData(string prefix, BuildingID buildingID) {
		prefix += "building ";
		PlayerPrefs.DeleteKey(prefix + "ID");
		PlayerPrefs.DeleteKey(prefix + "level");
	}
	
	/// <summary>
	/// Starts at -1 and is not saved or loaded.
	/// </summary>
	public int index {
		get { return _index; }
		set { _index = value; }
	}
	
	public BuildingID ID {
		get { return _ID; }
	}
	
	public int level {
		get { return _level; }
		// The setter clamps to 1..MaxCollectionLevel, for example 7 becomes 5 and 0 becomes 1.
		set { _level = Mathf.Clamp(value, 1, MaxCollectionLevel); }
	}
	
	public int capacity {
		// Requires HQ.instance. Falls back to MinCapacity (2) when the building or its prefab is
		// missing.
		get {
			UIDatabase.Building building = HQ.instance.database.GetBuilding(_ID);
			if (building != null && building.prefab != null)
				return building.prefab.GetUnitCapacity(level);
			return MinCapacity;
		}
	}
	
	int _index = -1;
	BuildingID _ID;
	int _level = 1;
}
