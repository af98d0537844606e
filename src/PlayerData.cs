/*
 * Holds one player's saved progress (gold, strategy bit flags, clans, buildings, heroes, turrets,
 * minions, inventory, placement and stage-clear flags) and moves it to and from PlayerPrefs under
 * keys that begin with a per-player prefix. Load rebuilds each list from a stored count, giving
 * every entry the prefix plus its list position, and Save writes the counts and entries back, so
 * an entry's stored keys depend on where it sits in its list. Gold is paired with a key and a
 * verify value that must stay equal to gold plus key, which GoldCheck tests. RemoveHero and
 * RemoveMinion keep list positions and the keys or indices built from them in step.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PlayerData
{
	private string _prefix;

	private int _gold;
	private int _strategyFlags;
	
	private Inventory _inventory;
	/// <summary>
	/// Slot count given to a new inventory, and the fallback when no inventory count is stored.
	/// </summary>
	static public int MaxInventorySlot = 28;
	
	private List<ClanData> _clanDatas = new List<ClanData>();
	private List<BuildingData> _buildingDatas = new List<BuildingData>();
	private List<TurretData> _turretDatas = new List<TurretData>();
	
	private List<HeroData> _heroDatas = new List<HeroData>();
	
	private List<MinionData> _minionDatas = new List<MinionData>();
	
	private PlayerPlacement _placement;

	//치팅방지
	private int _goldControlKey = 0;
	/// <summary>
	/// GoldCheck accepts gold only while this equals _gold plus _goldControlKey; the gold setter
	/// and Load keep the pair in step.
	/// </summary>
	private int _goldControlVerify = 0;
	
	public void Load ()
	{
		// Missing keys fall back: gold to the value already held, strategy flags to none.
		_gold = PlayerPrefs.GetInt(_prefix + "gold", _gold);
		_strategyFlags = PlayerPrefs.GetInt(_prefix + "strategy flags", 0);
		
		// With no stored key a new one is drawn from 234234 to just under 9080234, and the verify
		// value then defaults to key plus gold, so first-time data passes GoldCheck; e.g. key
		// 300000 and gold 50 give verify 300050.
		int goldControlKey = PlayerPrefs.GetInt(_prefix + "goldkey", UnityEngine.Random.Range(234234, 9080234));
		int goldControlVerify = PlayerPrefs.GetInt(_prefix + "goldverify", goldControlKey + _gold);
		
		_goldControlKey = goldControlKey;
		_goldControlVerify = goldControlVerify;
		
		_clanDatas.Clear();
		int clanCount = PlayerPrefs.GetInt(_prefix + "clan count", 0);
		for (int i = 0; i < clanCount; i++)
		{
			// Each entry reads under the prefix plus its position and a space, so with prefix "p
			// player " entry 0 uses "p player 0 ".
			_clanDatas.Add(new ClanData(_prefix + i + ' '));
		}
		
		_buildingDatas.Clear();
		int buildingCount = PlayerPrefs.GetInt(_prefix + "building count", 0);
		for (int i = 0; i < buildingCount; i++)
		{
			// Buildings and minions go through their Add methods so each one's index is set to its
			// list position.
			AddBuildingData(new BuildingData(_prefix + i + ' '));
		}
		
		_heroDatas.Clear();
		int heroCount = PlayerPrefs.GetInt(_prefix + "hero count", 0);
		for (int i = 0; i < heroCount; i++)
		{
			_heroDatas.Add(new HeroData(_prefix + i + ' '));
		}

		_turretDatas.Clear();
		int turretCount = PlayerPrefs.GetInt(_prefix + "turret count", 0);
		for (int i = 0; i < turretCount; i++)
		{
			_turretDatas.Add(new TurretData(_prefix + i + ' '));
		}
		
		_minionDatas.Clear();
		// With no default given, a missing count reads as 0.
		int minionCount = PlayerPrefs.GetInt(_prefix + "minion count");
		for (int i = 0; i < minionCount; i++)
		{
			AddMinionData(new MinionData(_prefix + i + ' '));
		}

		// A missing inventory count falls back to MaxInventorySlot, 28.
		int inventoryCount = PlayerPrefs.GetInt(_prefix + "inventory count", PlayerData.MaxInventorySlot);
		_inventory = new Inventory(_prefix, inventoryCount);
		_inventory.Load();
		
		// Load works on the player's own placement, not the raid placement the placement property
		// may return.
		_placement.Load();

		_bClearStage3 = PlayerPrefs.GetInt (_prefix + "bClearStage3", 0);
		_bClearStage8 = PlayerPrefs.GetInt (_prefix + "bClearStage8", 0);
		_bClearStage14 = PlayerPrefs.GetInt (_prefix + "bClearStage14", 0);
		_bClearStage21 = PlayerPrefs.GetInt (_prefix + "bClearStage21", 0);
		_bClearStage29 = PlayerPrefs.GetInt (_prefix + "bClearStage29", 0);
		_bClearStage35 = PlayerPrefs.GetInt (_prefix + "bClearStage35", 0);
	}
	
	public PlayerData (string prefix)
	{
		// Every stored key begins with this; e.g. prefix "A" gives "A player ".
		_prefix = prefix + " player ";
		_inventory = new Inventory(_prefix, MaxInventorySlot);
		_placement = new PlayerPlacement(_prefix, this);
	}
	
	public PlayerPlacement placement
	{
		get
		{
			// In Raid mode callers get the HQ's raid placement; Save, Load and Reset still work on
			// _placement.
			if (HQ.instance.gameMode == GameMode.Raid)
				return HQ.instance.raidPlayerPlacement;
			
			return _placement;
		}
	}
	
	public int gold
	{
		get { return _gold; }
		set 
		{ 
			// Negative amounts clamp to 0 and the verify value is recomputed, so gold set through
			// this property keeps passing GoldCheck; e.g. key 500000 and value -20 store gold 0
			// and verify 500000.
			_gold = Mathf.Max(value, 0);
			
			_goldControlVerify = _gold + _goldControlKey;
		}
	}
	
	public Inventory inventory
	{
		get { return _inventory; }
	}
	
	//여기서 체크하는 용도로 사용!
	public bool GoldCheck()
	{
		// Fails when gold and verify no longer differ by the key, such as when saved gold and
		// verify values were loaded out of step.
		if (_gold + _goldControlKey == _goldControlVerify)
		{
			return true;
		}
		return false;
	}
	
	public void Save()
	{
		// The counts written here are what Load later reads to know how many entries to rebuild.
		SaveDefault();
		
		SaveClans();
		
		SaveBuildings();
		
		SaveHeroes();
		
		SaveTurrets();
		
		SaveMinions();
		
		SaveInventory();
		
		SavePlacement();

		SaveMissionClears ();
	}

	public void SaveDefault()
	{
		PlayerPrefs.SetInt(_prefix + "gold", _gold);
		PlayerPrefs.SetInt(_prefix + "strategy flags", _strategyFlags);
		

		// Key and verify are saved alongside gold so the next Load can recheck the pair.
		PlayerPrefs.SetInt(_prefix + "goldkey", _goldControlKey);
		PlayerPrefs.SetInt(_prefix + "goldverify", _goldControlVerify);
	}
	
	//임의로 걷어낼때만.. 사용하자.
	public void SaveResetVerify()
	{
		// Writes only the stored verify value, from the current gold and key; the in-memory verify
		// is left as it is.
		PlayerPrefs.SetInt(_prefix + "goldverify", _goldControlKey + _gold);
	}
	
	public void SaveClans()
	{
		PlayerPrefs.SetInt(_prefix + "clan count", _clanDatas.Count);
		for (int i = 0; i < _clanDatas.Count; i++)
			_clanDatas[i].Save(_prefix + i + ' ');
	}
	
	public void SaveBuildings()
	{
		PlayerPrefs.SetInt(_prefix + "building count", _buildingDatas.Count);
		for (int i = 0; i < _buildingDatas.Count; i++)
			_buildingDatas[i].Save(_prefix + i + ' ');
	}
	
	public void SaveHeroes()
	{
		PlayerPrefs.SetInt(_prefix + "hero count", _heroDatas.Count);
		
		for (int i = 0; i < _heroDatas.Count; i++)
			_heroDatas[i].Save();
	}
	
	public void SaveTurrets()
	{
		PlayerPrefs.SetInt(_prefix + "turret count", _turretDatas.Count);
		for (int i = 0; i < _turretDatas.Count; i++)
			_turretDatas[i].Save(_prefix + i + ' ');
	}
	
	public void SaveMinions()
	{
		PlayerPrefs.SetInt(_prefix + "minion count", _minionDatas.Count);
		for (int i = 0; i < _minionDatas.Count; i++)
			_minionDatas[i].Save(_prefix + i + ' ');
	}
	
	public void SaveInventory()
	{
		PlayerPrefs.SetInt(_prefix + "inventory count", _inventory.maxSize);
		_inventory.Save();
	}
	
	public void SavePlacement()
	{
		_placement.Save();
	}

	/// <summary>
	/// Stage-clear flags are ints, loaded with 0 as the default and written by SaveMissionClears.
	/// </summary>
	int _bClearStage3;
	int _bClearStage8;
	int _bClearStage14;
	int _bClearStage21;
	int _bClearStage29;
	int _bClearStage35;
	public int Stage3ClearFlag
	{
		get { return _bClearStage3; }
		set { _bClearStage3 = value; }
	}
	public int Stage8ClearFlag
	{
		get { return _bClearStage8; }
		set { _bClearStage8 = value; }
	}
	public int Stage14ClearFlag
	{
		get { return _bClearStage14; }
		set { _bClearStage14 = value; }
	}
	public int Stage21ClearFlag
	{
		get { return _bClearStage21; }
		set { _bClearStage21 = value; }
	}
	public int Stage29ClearFlag
	{
		get { return _bClearStage29; }
		set { _bClearStage29 = value; }
	}
	public int Stage35ClearFlag
	{
		get { return _bClearStage35; }
		set { _bClearStage35 = value; }
	}

	public void SaveMissionClears()
	{
		PlayerPrefs.SetInt(_prefix + "bClearStage3", _bClearStage3);
		PlayerPrefs.SetInt(_prefix + "bClearStage8", _bClearStage8);
		PlayerPrefs.SetInt(_prefix + "bClearStage14", _bClearStage14);
		PlayerPrefs.SetInt(_prefix + "bClearStage21", _bClearStage21);
		PlayerPrefs.SetInt(_prefix + "bClearStage29", _bClearStage29);
		PlayerPrefs.SetInt(_prefix + "bClearStage35", _bClearStage35);
	}
	
	public void Reset()
	{
		if (!string.IsNullOrEmpty(_prefix))
		{
			// Deletes the top-level keys and has inventory and placement clear theirs; the
			// in-memory lists and values are left as they are.
			PlayerPrefs.DeleteKey(_prefix + "gold");
			PlayerPrefs.DeleteKey(_prefix + "last campaign");
			PlayerPrefs.DeleteKey(_prefix + "strategy flags");
			
			PlayerPrefs.DeleteKey(_prefix + "clan count");
			PlayerPrefs.DeleteKey(_prefix + "building count");
			PlayerPrefs.DeleteKey(_prefix + "turret count");
			PlayerPrefs.DeleteKey(_prefix + "hero count");
			PlayerPrefs.DeleteKey(_prefix + "minion count");
			
			PlayerPrefs.DeleteKey(_prefix + "inventory count");

			_inventory.Reset();
			
			_placement.Reset();
		}
	}
	
	public bool HasStrategy(StrategyID strategyID)
	{
		// Tests bit strategyID of the flag word; e.g. ID 3 checks the bit with value 8.
		return ((_strategyFlags & (1 << (int)strategyID)) != 0);
	}
	
	public void AddStrategy(StrategyID strategyID)
	{
		// The ID is masked to 0..31 so the shift stays inside the 32-bit flag word; e.g. ID 35
		// sets the same bit as ID 3.
		_strategyFlags |= (1 << ((int)strategyID & 31));
	}

	public ClanData AddClanData(ClanID clanID)
	{
		// Returns the existing entry for an ID instead of adding another, so a clan ID added
		// through here appears once.
		foreach (ClanData clanData in _clanDatas)
			if (clanData.ID == clanID)
				return clanData;
		
		ClanData newClanData = new ClanData(clanID);
		_clanDatas.Add(newClanData);
		return newClanData;
	}
	
	public ClanData GetClanData(ClanID clanID)
	{
		foreach (ClanData clanData in _clanDatas)
			if (clanData.ID == clanID)
				return clanData;
		
		return null;
	}

	public ClanData[] GetClanDatas()
	{
		return _clanDatas.ToArray();
	}
	
	public int AddBuildingData(BuildingData buildingData)
	{
		if (buildingData == null)
			return -1;
		
		// The same object added twice keeps its first position; a null argument gives -1.
		if (_buildingDatas.Contains(buildingData))
			return _buildingDatas.IndexOf(buildingData);
		
		// The index is the list position, which the save prefix and minion placements depend on.
		buildingData.index = _buildingDatas.Count;
		_buildingDatas.Add(buildingData);
		return buildingData.index;
	}
	
	public BuildingData GetBuildingData(BuildingID buildingID)
	{
		foreach (BuildingData buildingData in _buildingDatas)
			if (buildingData.ID == buildingID)
				return buildingData;
		
		return null;
	}

	public BuildingData[] GetBuildingDatas()
	{
		return _buildingDatas.ToArray();
	}
	
	public TurretData AddTurretData(TurretID turretID)
	{
		foreach (TurretData turretData in _turretDatas)
			if (turretData.ID == turretID)
				return turretData;
		
		TurretData newTurretData = new TurretData(turretID);
		_turretDatas.Add(newTurretData);
		return newTurretData;
	}
	
	public TurretData GetTurretData(TurretID turretID)
	{
		foreach (TurretData turretData in _turretDatas)
			if (turretData.ID == turretID)
				return turretData;
		
		return null;
	}
	
	public TurretData[] GetTurretDatas()
	{
		return _turretDatas.ToArray();
	}

	public HeroData AddHeroData(HeroID heroID)
	{
		foreach (HeroData heroData in _heroDatas)
			if (heroData.ID == heroID)
				return heroData;
		
		// The new hero's key prefix uses the current count, which is the position it is about to
		// take.
		HeroData newHeroData = new HeroData(_prefix + _heroDatas.Count + ' ', heroID);
		_heroDatas.Add(newHeroData);
		return newHeroData;
	}
	
	public HeroData GetHeroData(HeroID heroID)
	{
		foreach (HeroData heroData in _heroDatas)
			if (heroData.ID == heroID)
				return heroData;
		
		return null;
	}
	
	public bool HasHero(HeroID heroID)
	{
		bool ret = false;
		foreach (HeroData heroData in _heroDatas)
			if (heroData.ID == heroID)
				ret = true;
				
		return ret;
	}

	public HeroData GetHeroData(string stringHeroID)
	{
		foreach (HeroData heroData in _heroDatas)
		{
			if (heroData.ID.ToString().Equals(stringHeroID))
			{
				return heroData;
			}
		}
		
		return null;
	}

	
	/// <summary>
	/// Heroes are saved and loaded by list position, so the later heroes move down one and are
	/// re-keyed to their new positions, items included.
	/// </summary>
	public HeroData RemoveHero(HeroData heroData)
	{
		if (heroData != null)
		{
			int removed = _heroDatas.IndexOf(heroData);
			_heroDatas.Remove(heroData);
			// The removed check skips the loop when the hero was not in the list.
			for (int i = removed; removed != -1 && i < _heroDatas.Count; i++)
			{
				// A fresh HeroData keyed to position i replaces the old one; its inventory is
				// resized and filled slot by slot so the items carry over.
				HeroData moved = new HeroData(_prefix + i + ' ', _heroDatas[i].ID);
				moved.inventory.ChangeSize(_heroDatas[i].inventory.maxSize);
				for (int slot = 0; slot < moved.inventory.maxSize; slot++)
					moved.inventory.ReplaceItem(slot, _heroDatas[i].inventory.GetItem(slot));
				_heroDatas[i] = moved;
			}
			return heroData;
		}
		
		return null;
	}
	
	public HeroData[] GetHeroDatas()
	{
		return _heroDatas.ToArray();
	}
	
	public int AddMinionData(MinionData minionData)
	{
		if (minionData == null)
			return -1;
		
		if (_minionDatas.Contains(minionData))
			return _minionDatas.IndexOf(minionData);
		
		minionData.index = _minionDatas.Count;
		_minionDatas.Add(minionData);
		return minionData.index;
	}
	
	public MinionData GetMinionData(int index)
	{
		// Out-of-range indices, negatives included, give null.
		if (index >= 0 && index < _minionDatas.Count)
			return _minionDatas[index];
		
		return null;
	}
	
	public MinionData RemoveMinion(MinionData minionData)
	{
		if (minionData != null)
		{
			// Minion indices and placements hold list positions, so the later minions move down one
			// and a slot that held the removed minion is emptied (the raid placement uses the collection's).
			int removed = _minionDatas.IndexOf(minionData);
			_minionDatas.Remove(minionData);
			// Every remaining minion is renumbered to its new position.
			for (int i = 0; i < _minionDatas.Count; i++)
				_minionDatas[i].index = i;
			// The raid placement is included only when this object is HQ's collection data;
			// otherwise it is null and yields an empty index list.
			PlayerPlacement raid = HQ.instance != null && HQ.instance.collectionPlayerData == this ? HQ.instance.raidPlayerPlacement : null;
			foreach (PlayerPlacement playerPlacement in new PlayerPlacement[] { _placement, raid })
				foreach (Placement.CampType camp in Enum.GetValues(typeof(Placement.CampType)))
				{
					int[] indices = playerPlacement != null && removed != -1 ? playerPlacement.GetMinionIndices(camp) : new int[0];
					// Entries below the removed position stay; e.g. removing 2 turns [0, 2, 3]
					// into [0, -1, 2].
					for (int slot = 0; slot < indices.Length; slot++)
						if (indices[slot] >= removed)
							indices[slot] = indices[slot] == removed ? -1 : indices[slot] - 1;
				}
			return minionData;
		}
		
		return null;
	}
	
	public MinionData[] GetMinionDatas()
	{
		// ToArray returns a new array, so callers cannot add to or remove from the list through
		// it.
		return _minionDatas.ToArray();
	}
	
	public MinionData[] GetMinionDatas(MinionID minionID)
	{
		List<MinionData> minionDatas = new List<MinionData>();
		// Several minions can share one ID, so all matches are returned; no match gives an empty
		// array.
		foreach (MinionData minionData in _minionDatas)
			if (minionData.ID == minionID)
				minionDatas.Add(minionData);
	
		return minionDatas.ToArray();
	}
	
	public string prefix
	{
		get { return _prefix; }
	}
}
