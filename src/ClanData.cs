/*
 * Saved clan choice: only the clan ID, stored under "<prefix>clan ID". Loading from a missing key
 * yields ClanID value 0.
 */
using UnityEngine;

public class ClanData {
	
	public ClanData(ClanID clanID) {
		_ID = clanID;
	}
	
	public ClanData(string prefix) {
		Load(prefix);
	}
	
	public void Load(string prefix) {
		prefix += "clan ";
		_ID = (ClanID)PlayerPrefs.GetInt(prefix + "ID");
	}
	
	public void Save(string prefix) {
		prefix += "clan ";
		PlayerPrefs.SetInt(prefix + "ID", (int)_ID);
	}
	
	public static void ClearSaveData(string prefix, ClanID clanID) {
		prefix += "clan ";
		PlayerPrefs.DeleteKey(prefix + "ID");
	}
	
	public ClanID ID {
		get { return _ID; }
	}
	
	ClanID _ID;
}
