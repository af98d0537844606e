/*
 * Tracks one turret's ID and an upgrade count per UpgradePart, kept from 0 to MaxUpgrade, and
 * saves them to PlayerPrefs under a caller prefix followed by "turret "; e.g. the Range count uses
 * that prefix plus "turret Range". Changes through SetUpgradeCount or Upgrade raise HQ's
 * UpdateTurret event.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TurretData
{
	public enum UpgradePart
	{
		Range = 0,
		Offense = 1,
		Defense = 2,
	}
	
	public const int MaxUpgrade = 10;
	
	private TurretID _ID;
	private Dictionary<UpgradePart, int> _upgradeCounts = new Dictionary<UpgradePart, int>();
	
	public bool isLink = false;
		
	public Placement.CampType linkCamp;
	
	public TurretData (TurretID turretID)
	{
		_ID = turretID;
	
		foreach (UpgradePart upgradePart in Enum.GetValues(typeof(UpgradePart)))
			_upgradeCounts.Add(upgradePart, 0);
	}

	public TurretData (string prefix)
	{
		// Load fills the count dictionary through its indexer, so every part gets an entry without
		// the zero-fill; missing keys read as 0.
		Load(prefix);
	}
	
	/// <summary>
	/// Number of UpgradePart members, three as declared.
	/// </summary>
	public static int maxUpgradeParts { get { return Enum.GetValues(typeof(UpgradePart)).Length; } }
	
	public void Load (string prefix)
	{
		prefix += "turret ";
		_ID = (TurretID)PlayerPrefs.GetInt(prefix + "ID");

		foreach (UpgradePart upgradePart in Enum.GetValues(typeof(UpgradePart)))
			_upgradeCounts[upgradePart] = PlayerPrefs.GetInt(prefix + upgradePart, 0);
	}
	
	public void Save (string prefix)
	{
		prefix += "turret ";
		PlayerPrefs.SetInt(prefix + "ID", (int)_ID);
		
		foreach (UpgradePart upgradePart in Enum.GetValues(typeof(UpgradePart)))
			PlayerPrefs.SetInt(prefix + upgradePart, _upgradeCounts[upgradePart]);
	}
	
	public static void ClearSaveData (string prefix, TurretID turretID)
	{
		prefix += "turret ";
		PlayerPrefs.DeleteKey(prefix + "ID");
		
		foreach (UpgradePart upgradePart in Enum.GetValues(typeof(UpgradePart)))
			PlayerPrefs.DeleteKey(prefix + upgradePart);
	}
	
	public TurretID ID
	{
		get { return _ID; }
	}
	
	public int GetUpgradeCount(UpgradePart upgradePart)
	{
		return _upgradeCounts[upgradePart];
	}
	
	public void SetUpgradeCount(UpgradePart upgradePart, int count)
	{
		// Counts outside 0..10 are ignored and raise no event.
		if (count >= 0 && count <= MaxUpgrade)
		{
			_upgradeCounts[upgradePart] = count;
			
			HQ.ExecuteEvent(HQ.EventType.UpdateTurret);
		}
	}
	
	public bool IsMaxUpgradeParts(UpgradePart upgradePart)
	{
		return (GetUpgradeCount(upgradePart) >= MaxUpgrade);
	}
	
	public void Upgrade(UpgradePart upgradePart, int upgradeCount)
	{
		// An upgrade that would pass the cap is dropped whole; e.g. 8 plus 3 would reach 11, so
		// the count stays 8.
		if (!IsMaxUpgradeParts(upgradePart) && _upgradeCounts[upgradePart] + upgradeCount <= MaxUpgrade)
		{
			_upgradeCounts[upgradePart] += upgradeCount;
			
			HQ.ExecuteEvent(HQ.EventType.UpdateTurret);
		}
	}
}
