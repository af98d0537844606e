/*
 * Three Placement subclasses supply the hero, building, minions, spells and turrets used for each
 * camp in a battle. PlayerPlacement keeps the player's own choices as IDs or indices per camp and
 * stores them in PlayerPrefs. Its setters keep each hero, building and minion in at most one camp.
 * EnemyPlacement and ChallengePlacement build fresh data objects on every call from serialized
 * nested configuration classes. EnemyPlacement swaps in clan content when clanWarIndex is set, and
 * ChallengePlacement draws IDs from the challenge selected by index. In campaign missions 30 and
 * 31, player and enemy getters read the snapshot keys written by SaveFor31n32, with the HQ and
 * Camp snapshots swapped between the two sides.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PlayerPlacement : Placement {
	/// <summary>
	/// Built as the constructor's prefix plus "placement ". Every key for this object's own saved
	/// state starts with it, and the spell inventories' names derive from it. The mission 31 &amp;
	/// 32 snapshot keys do not use it.
	/// </summary>
	private string _prefix;
	/// <summary>
	/// The arrays below hold only IDs or minion indices; each getter resolves them through this
	/// object on every call.
	/// </summary>
	private PlayerData _playerData;
	private int[] _heroIDs = new int[maxCamp];				//camp: CampType
	private int[] _buildingIDs = new int[maxCamp];			//camp: CampType
	/// <summary>
	/// Six slots per camp, created in the constructor. Each slot holds a minion index into
	/// playerData, not a MinionID, and -1 marks an empty slot.
	/// </summary>
	private int[][] _minionIndices = new int[maxCamp][];	//camp: CampType X minion slot always 6
	private Inventory[] _spells = new Inventory[maxCamp];	//camp: CampType
	/// <summary>
	/// A single turret for the whole placement rather than one per camp; -1 means no turret.
	/// </summary>
	private int _turretID = -1;

	/// <summary>
	/// Starts every camp with -1 in its hero, building and all six minion slots. Each camp gets a
	/// two-slot spell inventory that takes Spell items and rejects resurrection. Camp 0's inventory
	/// name omits the camp number and the others include it: with prefix "p1 ", camp 0 is "p1
	/// placement spell " and camp 1 is "p1 placement 1spell ".
	/// </summary>
	public PlayerPlacement( string prefix, PlayerData playerData ) {
		_prefix = prefix + "placement ";
		_playerData = playerData;
		
		for( int i=0; i< maxCamp; ++i ) {
			_heroIDs[i] = -1;
			_buildingIDs[i] = -1;
			_minionIndices[i] = new int[6];
			for( int k=0; k<6; ++k ) {
				_minionIndices[i][k] = -1;
			}
			if( i == 0 ) {
				_spells[i] = new Inventory( _prefix + "spell ", 2 );
				_spells[i].AddCategory( ItemType.Spell );
				_spells[i].AddRejectList( ItemID.Spell_Resurrection );
			} else {
				_spells[i] = new Inventory( _prefix + i + "spell ", 2 );
				_spells[i].AddCategory( ItemType.Spell );
				_spells[i].AddRejectList( ItemID.Spell_Resurrection );
			}
		}
	}
	/// <summary>
	/// Keys are the prefix plus the camp name, for example "&lt;prefix&gt;placement HQ hero ID". A
	/// missing key defaults to -1, so a profile that was never saved loads as empty camps. Spell
	/// inventories load through their own keys.
	/// </summary>
	public void Load() {
		for( int i=0; i< maxCamp; ++i ) {
			string prefix = _prefix + ((CampType) i).ToString();
			_heroIDs[i] = PlayerPrefs.GetInt( prefix + " hero ID", -1 );
			_buildingIDs[i] = PlayerPrefs.GetInt( prefix + " building ID", -1 );
			for( int k=0; k<6; ++k ) {
				int index = PlayerPrefs.GetInt( prefix + " minion slot " + k, -1 );
				_minionIndices[i][k] = index;
			}
			_spells[i].Load();
		}
		_turretID = PlayerPrefs.GetInt( _prefix + " turret ID", -1 );
	}
	/// <summary>
	/// Writes a snapshot under fixed keys built only from the camp name, so camp HQ's hero goes to
	/// "HQ save for mission 31 &amp; 32 hero ID". The mission 30 and 31 branches of both placement
	/// classes read these keys. Spells are not part of the snapshot.
	/// </summary>
	public void SaveFor31n32() {
		for( int i=0; i< maxCamp; ++i ) {
			PlayerPrefs.SetInt( ((CampType)i).ToString() + " save for mission 31 & 32 hero ID", _heroIDs[i] );
			PlayerPrefs.SetInt( ((CampType)i).ToString() + " save for mission 31 & 32 building ID", _buildingIDs[i] );
			for( int k=0; k<6; ++k ) {
				PlayerPrefs.SetInt( ((CampType)i).ToString() + " save for mission 31 & 32 minion slot " + k, _minionIndices[i][k] );
			}
		}
		PlayerPrefs.SetInt( "save for mission 31 & 32 turret ID", _turretID );
	}
	/// <summary>
	/// Writes exactly the keys Load reads, so the two must change together.
	/// </summary>
	public void Save() {
		for( int i=0; i< maxCamp; ++i ) {
			string prefix = _prefix + ((CampType) i).ToString();
			PlayerPrefs.SetInt( prefix + " hero ID", _heroIDs[i] );
			PlayerPrefs.SetInt( prefix + " building ID", _buildingIDs[i] );
			for( int k=0; k<6; ++k ) {
				PlayerPrefs.SetInt( prefix + " minion slot " + k, _minionIndices[i][k] );
			}
			_spells[i].Save();
		}
		PlayerPrefs.SetInt( _prefix + " turret ID", _turretID );
	}
	/// <summary>
	/// Deletes the stored keys but leaves the in-memory arrays as they are. A later Load then sees
	/// the -1 defaults.
	/// </summary>
	public void Reset() {
		for( int i=0; i< maxCamp; ++i ) {
			string prefix = _prefix + ((CampType) i).ToString();
			PlayerPrefs.DeleteKey( prefix + " hero ID" );
			PlayerPrefs.DeleteKey( prefix + " building ID" );
			for( int k=0; k<6; ++k ) {
				PlayerPrefs.DeleteKey( prefix + " minion slot " + k );
			}
			_spells[i].Reset();
		}
		PlayerPrefs.DeleteKey( _prefix + " turret ID" );
	}

	/// <summary>
	/// For campaign missions 30 and 31, only camp 0 gets a hero, taken from the HQ or the Camp
	/// snapshot respectively. Other camps get null, and the stored arrays are ignored.
	/// </summary>
	public override HeroData GetHero( CampType camp ) {
		if( HQ.instance.gameMode == GameMode.Campaign ) {
			if( HQ.instance.missionIndex == 30 ) {
				if( (int)camp == 0 ) {
					int heroID = PlayerPrefs.GetInt( "HQ save for mission 31 & 32 hero ID" );
					if( heroID != -1 ) {
						return _playerData.GetHeroData( (HeroID)heroID );
					}
				}
			} else if( HQ.instance.missionIndex == 31 ) {
				if( (int)camp == 0 ) {
					int heroID = PlayerPrefs.GetInt( "Camp save for mission 31 & 32 hero ID" );
					if( heroID != -1 ) {
						return _playerData.GetHeroData( (HeroID)heroID );
					}
				}
			} else {
				// In other campaign missions, the Camp camp is hidden when the selected mission
				// does not offer a player camp.
				if( camp == CampType.Camp && HQ.instance.selectedMissionInfo.availablePlayerCamp == false ) {
					return null;
				}
				if( _playerData != null && _heroIDs[(int)camp] != -1 ) {
					return _playerData.GetHeroData( (HeroID)_heroIDs[(int)camp] );
				}
			}
		} else if( HQ.instance.gameMode == GameMode.PvP ) {
			if( _playerData != null && _heroIDs[(int)camp] != -1 ) {
				return _playerData.GetHeroData( (HeroID)_heroIDs[(int)camp] );
			}
		} else {
			if( _playerData != null && _heroIDs[(int)camp] != -1 ) {
				return _playerData.GetHeroData( (HeroID)_heroIDs[(int)camp] );
			}
		}
		return null;
	}
	/// <summary>
	/// Null empties only this camp. Otherwise the first camp already holding the same hero ID is
	/// cleared before assigning. Example: hero 7 in camp 1, then SetHero(camp 0, hero 7), leaves
	/// camp 1 at -1 and camp 0 at 7.
	/// </summary>
	public void SetHero( CampType camp, HeroData heroData ) {
		if( heroData == null ) {
			_heroIDs[(int)camp] = -1;
		} else {
			for( int i=0; i<_heroIDs.Length; ++i ) {
				if( _heroIDs[i] == (int)heroData.ID ) {
					_heroIDs[i] = -1;
					break;
				}
			}
			_heroIDs[(int)camp] = (int)heroData.ID;
		}
	}

	/// <summary>
	/// Same branching as GetHero, except that every non-campaign mode shares one lookup.
	/// </summary>
	public override BuildingData GetBuilding( CampType camp ) {
		if( HQ.instance.gameMode == GameMode.Campaign ) {
			if( HQ.instance.missionIndex == 30 ) {
				if( (int)camp == 0 ) {
					int buildingID = PlayerPrefs.GetInt( "HQ save for mission 31 & 32 building ID" );
					if( buildingID != -1 ) {
						return _playerData.GetBuildingData( (BuildingID)buildingID );
					}
				}
			} else if( HQ.instance.missionIndex == 31 ) {
				if( (int)camp == 0 ) {
					int buildingID = PlayerPrefs.GetInt( "Camp save for mission 31 & 32 building ID" );
					if( buildingID != -1 ) {
						return _playerData.GetBuildingData( (BuildingID)buildingID );
					}
				}
			} else {
				if( camp == CampType.Camp && HQ.instance.selectedMissionInfo.availablePlayerCamp == false ) {
					return null;
				}
				if( _playerData != null && _buildingIDs[(int)camp] != -1 ) {
					return _playerData.GetBuildingData( (BuildingID)_buildingIDs[(int)camp] );
				}
			}
		} else {
			if( _playerData != null && _buildingIDs[(int)camp] != -1 ) {
				return _playerData.GetBuildingData( (BuildingID)_buildingIDs[(int)camp] );
			}
		}
		return null;
	}
	/// <summary>
	/// Null removes the building and empties all six minion slots of the camp. Re-setting the
	/// building the camp already has changes nothing. A building taken from another camp leaves
	/// that camp without a building and without minions.
	/// </summary>
	public void SetBuilding( CampType camp, BuildingData buildingData ) {
		if( buildingData == null ) {
			_buildingIDs[(int)camp] = -1;
			for( int i=0; i<6; ++i ) {
				_minionIndices[(int)camp][i] = -1;
			}
		} else {
			if( _buildingIDs[(int)camp] != (int)buildingData.ID ) {
				foreach( CampType key in System.Enum.GetValues(typeof(CampType)) ) {
					if( _buildingIDs[(int)key] == (int)buildingData.ID ) {
						_buildingIDs[(int)key] = -1;
						for( int k=0; k<6; ++k ) {
							_minionIndices[(int)key][k] = -1;
						}
						break;
					}
				}
				
				// Current capacity comes from the camp's present building, or 2 when the lookup
				// returns null. This step runs after the removal loop, which cannot touch this
				// camp because its ID differs.
				int currentCapacity = 2;
				BuildingData b = HQ.instance.playerData.GetBuildingData( (BuildingID)_buildingIDs[(int)camp] );
				if( b != null ) {
					currentCapacity = b.capacity;
				}
				
				int nextCapacity = buildingData.capacity;
				// Only shrinking clears slots. Going from capacity 4 to 2 clears slots 2 and 3,
				// while going from 2 to 4 leaves all slots as they were.
				if( currentCapacity > nextCapacity ) {
					for( int k=nextCapacity; k<currentCapacity; ++k ) {
						_minionIndices[(int)camp][k] = -1;
					}
				}
				_buildingIDs[(int)camp] = (int)buildingData.ID;
			}
		}
	}

	/// <summary>
	/// Skips entries whose lookup returns null, so the array is packed. It can be shorter than six
	/// and no longer tells which slot each minion came from.
	/// </summary>
	public override MinionData[] GetMinions( CampType camp ) {
		List<MinionData> minions = new List<MinionData>();
		if( HQ.instance.gameMode == GameMode.Campaign ) {
			if( HQ.instance.missionIndex == 30 ) {
				if( (int)camp == 0 ) {
					for( int k=0; k<6; ++k ) {
						int missionMinionIndex = PlayerPrefs.GetInt( "HQ save for mission 31 & 32 minion slot " + k );
						MinionData minion = _playerData.GetMinionData( missionMinionIndex );
						if( minion != null ) {
							minions.Add( minion );
						}
					}
				}
			} else if( HQ.instance.missionIndex == 31 ) {
				if( (int)camp == 0 ) {
					for( int k=0; k<6; ++k ) {
						int missionMinionIndex = PlayerPrefs.GetInt( "Camp save for mission 31 & 32 minion slot " + k );
						MinionData minion = _playerData.GetMinionData( missionMinionIndex );
						if( minion != null ) {
							minions.Add( minion );
						}
					}
				}
			} else {
				// A hidden Camp camp returns an empty array rather than null.
				if( camp == CampType.Camp && HQ.instance.selectedMissionInfo.availablePlayerCamp == false ) {
					return minions.ToArray();
				}
				if( _playerData != null ) {
					foreach( int missionMinionIndex in _minionIndices[(int)camp] ) {
						MinionData minion = _playerData.GetMinionData( missionMinionIndex );
						if( minion != null ) {
							minions.Add( minion );
						}
					}
				}
			}
		} else {
			if( _playerData != null ) {
				foreach( int missionMinionIndex in _minionIndices[(int)camp] ) {
					MinionData minion = _playerData.GetMinionData( missionMinionIndex );
					if( minion != null ) {
						minions.Add( minion );
					}
				}
			}
		}
		return minions.ToArray();
	}

	/// <summary>
	/// Returns the live array, so a caller's writes change this placement directly.
	/// </summary>
	public int[] GetMinionIndices( CampType camp ) {
		return _minionIndices[(int)camp];
	}

	/// <summary>
	/// Valid slots are 0 through 5.
	/// </summary>
	private bool IsCorrectMinionSlot( int slot ) {
		return 0<=slot && slot<6;
	}
	public int GetMinionIndex( CampType camp, int slot ) {
		return IsCorrectMinionSlot(slot) ? _minionIndices[(int)camp][slot] : -1;
	}
	/// <summary>
	/// Checks the mission index without checking the game mode. In missions 30 and 31, camps other
	/// than 0 keep -1 and pass it to GetMinionData.
	/// </summary>
	public MinionData GetMinion( CampType camp, int slot ) {
		if( IsCorrectMinionSlot(slot) ) {
			int minionIndex = -1;
			if( HQ.instance.missionIndex == 30 ) {
				if( (int)camp == 0 ) {
					minionIndex = PlayerPrefs.GetInt( "HQ save for mission 31 & 32 minion slot " + slot );
				}
			} else if( HQ.instance.missionIndex == 31 ) {
				if( (int)camp == 0 ) {
					minionIndex = PlayerPrefs.GetInt( "Camp save for mission 31 & 32 minion slot " + slot );
				}
			} else {
				minionIndex = _minionIndices[(int)camp][slot];
			}
			return _playerData.GetMinionData( minionIndex );
		}
		return null;
	}
	/// <summary>
	/// Invalid slots are ignored, and -1 empties the slot. Otherwise the first other slot holding
	/// the same index, in this or another camp, is cleared before assigning. Example: minion 3 in
	/// camp 0 slot 1, then SetMinion(camp 1, slot 0, 3), leaves camp 0 slot 1 at -1 and camp 1 slot
	/// 0 at 3.
	/// </summary>
	public void SetMinion( CampType camp, int slot, int minionIndex ) {
		if( IsCorrectMinionSlot(slot) ) {
			if( minionIndex == -1 ) {
				_minionIndices[(int)camp][slot] = -1;
			} else if( _minionIndices[(int)camp][slot] != minionIndex ) {
				foreach( CampType key in System.Enum.GetValues(typeof(CampType)) ) {
					int findSlot = FindMinionSlot( key, minionIndex );
					if( findSlot != -1 ) {
						_minionIndices[(int)key][findSlot] = -1;
						break;
					}
				}
				_minionIndices[(int)camp][slot] = minionIndex;
			}
		}
	}
	public void ClearMinions( CampType camp) {
		for( int i=0; i<6; ++i ) {
			_minionIndices[(int)camp][i] = -1;
		}
	}

	/// <summary>
	/// Returns -1 when there is no player data, or when the index falls outside the player's minion
	/// list. An index of -1 or one beyond the list is therefore never found, even if it sits in a
	/// slot.
	/// </summary>
	public int FindMinionSlot( CampType camp, int minionIndex ) {
		if( _playerData != null ) {
			if( 0<=minionIndex && minionIndex<_playerData.GetMinionDatas().Length ) {
				for( int i=0; i<_minionIndices[(int)camp].Length; ++i ) {
					if( _minionIndices[(int)camp][i] == minionIndex ) {
						return i;
					}
				}
			}
		}
		return -1;
	}

	public override ItemData[] GetSpells( CampType camp ) {
		return _spells[(int)camp].GetItems();
	}
	public ItemData GetSpell( CampType camp, int slot ) {
		return _spells[(int)camp].GetItem( slot );
	}
	/// <summary>
	/// Null empties the slot, non-spell items are ignored, and placing the same object again does
	/// nothing. Otherwise the item leaves its source inventory and goes into the slot, and any item
	/// it displaces returns to that source inventory.
	/// </summary>
	public void SetSpell( CampType camp, int slot, ItemData itemData ) {
		if( itemData == null ) {
			_spells[(int)camp].ReplaceItem( slot, null );
		} else {
			if( itemData.GetItemType() == ItemType.Spell ) {
				if( (object)itemData != (object)_spells[(int)camp].GetItem( slot ) ) {
					Inventory inventory = itemData.inventory;
					if( inventory != null ) {
						inventory.RemoveItem( itemData );
					}
					ItemData prev = _spells[(int)camp].ReplaceItem( slot, itemData );
					if( inventory != null ) {
						if( prev != null ) {
							inventory.AddItem( prev );
						}
						// Challenge and PvP cap the stack at maxChallengeSpell and return the
						// excess as a new item with the same ID. Example: amount 5 with a cap of 3
						// keeps 3 in the slot and returns 2 to the source. The cap applies only
						// when the item came from an inventory.
						if( HQ.instance.gameMode == GameMode.Challenge ) {
							ItemData item = _spells[(int)camp].GetItem( slot );
							if( item.amount > HQ.instance.maxChallengeSpell ) {
								ItemData back = new ItemData( item.ID );
								back.amount = item.amount - HQ.instance.maxChallengeSpell;
								inventory.AddItem( back );
								item.amount = HQ.instance.maxChallengeSpell;
							}
						} else if( HQ.instance.gameMode == GameMode.PvP ) {
							ItemData item = _spells[(int)camp].GetItem( slot );
							if( item.amount > HQ.instance.maxChallengeSpell ) {
								ItemData back = new ItemData( item.ID );
								back.amount = item.amount - HQ.instance.maxChallengeSpell;
								inventory.AddItem( back );
								item.amount = HQ.instance.maxChallengeSpell;
							}
						}
					}
					// Raised after every actual change made with a non-null spell, including when
					// no source inventory was involved.
					HQ.ExecuteEvent( HQ.EventType.UpdateInventory );
				}
			}
		}
	}

	/// <summary>
	/// Returns at most one turret. In missions 30 and 31 it comes from the shared snapshot whatever
	/// the camps hold.
	/// </summary>
	public override TurretData[] GetTurrets() {
		List<TurretData> turrets = new List<TurretData>();
		if( HQ.instance.gameMode == GameMode.Campaign ) {
			if( HQ.instance.missionIndex == 30 || HQ.instance.missionIndex == 31 ) {
				int turretID = PlayerPrefs.GetInt( "save for mission 31 & 32 turret ID" );
				if( _playerData != null && turretID != -1 ) {
					turrets.Add( _playerData.GetTurretData( (TurretID)turretID ) );
				}
			} else {
				if( _playerData != null && _turretID != -1 ) {
					turrets.Add( _playerData.GetTurretData( (TurretID)_turretID ) );
				}
			}
		} else {
			if( _playerData != null && _turretID != -1 ) {
				turrets.Add( _playerData.GetTurretData( (TurretID)_turretID ) );
			}
		}
		return turrets.ToArray();
	}

	public void SetTurret( TurretData turret ) {
		// Null clears the turret. The placement update event fires on every call, even when the ID
		// does not change.
		_turretID = turret != null ? (int)turret.ID : -1;
		HQ.ExecuteEvent( HQ.EventType.UpdatePlamcement );
	}
}

/************************************************************************/
//	EnemyPlacement
/************************************************************************/
[System.Serializable]
public class EnemyPlacement : Placement {
	/// <summary>
	/// Forces the configured hero and minions even in clan wars; GetBuilding does not check it.
	/// </summary>
	public bool clanWarDebug = false;
	/// <summary>
	/// At 0 the configured camps are used as they are. Values 1 to 6 swap in heroes, buildings and
	/// minions from HQ's campaign lists, and other values give no hero, no building override and no
	/// minions.
	/// </summary>
	public int clanWarIndex = 0;

	public List<Turret> turrets = new List<Turret>();
	/// <summary>
	/// List position equals the CampType value. The constructor adds one Camp so camp 0 exists, and
	/// a camp beyond Count yields null or an empty array.
	/// </summary>
	public List<Camp> camps = new List<Camp>();
	
	public EnemyPlacement() {
		camps.Add( new Camp() );
	}
	/// <summary>
	/// Missions 30 and 31 read the snapshot opposite to PlayerPlacement. In mission 30 the enemy's
	/// camp 0 uses the Camp snapshot while the player's uses the HQ one, and mission 31 reverses
	/// this. Both resolve through campaignPlayerData.
	/// </summary>
	public override HeroData GetHero( CampType camp ) {
		HeroData hero = null;
		if( HQ.instance.missionIndex == 30 ) {
			if( (int)camp == 0 ) {
				int heroID = PlayerPrefs.GetInt( "Camp save for mission 31 & 32 hero ID" );
				if( heroID != -1 ) {
					return HQ.instance.campaignPlayerData.GetHeroData( (HeroID)heroID );
				}
			}
		} else if( HQ.instance.missionIndex == 31 ) {
			if( (int)camp == 0 ) {
				int heroID = PlayerPrefs.GetInt( "HQ save for mission 31 & 32 hero ID" );
				if( heroID != -1 ) {
					return HQ.instance.campaignPlayerData.GetHeroData( (HeroID)heroID );
				}
			}
		} else if( (int)camp < camps.Count ) {
			Hero placementHero = camps[(int)camp].hero;
			// Parsed as (clanWarIndex == 0 && enable) || clanWarDebug. With index 0 and the hero
			// disabled, control reaches the switches, which have no case 0, so the result is null.
			if( clanWarIndex == 0 && placementHero.enable || clanWarDebug ) {
				hero = new HeroData( "", placementHero.ID );
			} else {
				if( (int)camp == 0 ) {
					// Camp 0 has no case for 1, so clan war 1 gives it no hero. Other camps only
					// get heroes for 5 and 6.
					switch( clanWarIndex ) {
					case 2:	hero = new HeroData( "", HQ.instance.campaignHeroList[0] );	break;
					case 3:	hero = new HeroData( "", HQ.instance.campaignHeroList[1] );	break;
					case 4:	hero = new HeroData( "", HQ.instance.campaignHeroList[2] );	break;
					case 5:	hero = new HeroData( "", HQ.instance.campaignHeroList[3] );	break;
					case 6:	hero = new HeroData( "", HeroID.BovineCaptain );			break;
					}
				} else {
					switch( clanWarIndex ) {
					case 5:	hero = new HeroData( "", HQ.instance.campaignHeroList[4] );	break;
					case 6:	hero = new HeroData( "", HeroID.Elvira );					break;
					}
				}
			}
			// The configured inventory is applied to whichever hero was chosen, substituted ones
			// included. Only enabled items are copied, each with its rank and enchantment, into
			// the same slot number.
			if( hero != null ) {
				for( int k=0; k<HeroData.MaxInventorySlot; ++k ) {
					if( placementHero.inventory[k].enable ) {
						ItemData item = new ItemData( placementHero.inventory[k].ID );
						item.rank = placementHero.inventory[k].rank;
						item.enchantment = placementHero.inventory[k].enchantment;
						hero.inventory.ReplaceItem( k, item );
					}
				}
			}
		}
		return hero;
	}
	/// <summary>
	/// Builds a new BuildingData on every call. In clan wars, only the building ID comes from the
	/// clan, while the level always comes from the configured building.
	/// </summary>
	public override BuildingData GetBuilding( CampType camp ) {
		BuildingData building = null;
		if( HQ.instance.missionIndex == 30 ) {
			if( (int)camp == 0 ) {
				int buildingID = PlayerPrefs.GetInt( "Camp save for mission 31 & 32 building ID" );
				if( buildingID != -1 ) {
					return HQ.instance.campaignPlayerData.GetBuildingData( (BuildingID)buildingID );
				}
			}
		} else if( HQ.instance.missionIndex == 31 ) {
			if( (int)camp == 0 ) {
				int buildingID = PlayerPrefs.GetInt( "HQ save for mission 31 & 32 building ID" );
				if( buildingID != -1 ) {
					return HQ.instance.campaignPlayerData.GetBuildingData( (BuildingID)buildingID );
				}
			}
		} else if( (int)camp < camps.Count ) {
			Building placementBuilding = camps[(int)camp].building;
			if( clanWarIndex == 0 ) {
				building = new BuildingData( placementBuilding.ID );
			} else {
				UIDatabase db = HQ.instance.database;
				ClanID[] clanIDs = HQ.instance.campaignClanList;
				if( (int)camp == 0 ) {
					// Clan war 6 uses clan list entry 10 for camp 0 and entry 13 for the other
					// camps. These are the same starting groups that GetMinions computes for 6.
					switch( clanWarIndex ) {
					case 1: building = new BuildingData( db.GetClan( clanIDs[0] ).buildingID );	break;
					case 2: building = new BuildingData( db.GetClan( clanIDs[1] ).buildingID );	break;
					case 3: building = new BuildingData( db.GetClan( clanIDs[2] ).buildingID );	break;
					case 4: building = new BuildingData( db.GetClan( clanIDs[3] ).buildingID );	break;
					case 5: building = new BuildingData( db.GetClan( clanIDs[4] ).buildingID );	break;
					case 6: building = new BuildingData( db.GetClan( clanIDs[10] ).buildingID );break;
					}
				} else {
					switch( clanWarIndex ) {
					case 5: building = new BuildingData( db.GetClan( clanIDs[7] ).buildingID );	break;
					case 6: building = new BuildingData( db.GetClan( clanIDs[13] ).buildingID );	break;
					}
				}
			}
			if( building != null ) {
				building.level = placementBuilding.level;
			}
		}
		return building;
	}
	public override MinionData[] GetMinions( CampType camp ) {
		List<MinionData> minions = new List<MinionData>();
		if( HQ.instance.missionIndex == 30 ) {
			if( (int)camp == 0 ) {
				for( int k=0; k<6; ++k ) {
					int missionMinionIndex = PlayerPrefs.GetInt( "Camp save for mission 31 & 32 minion slot " + k );
					MinionData minion = HQ.instance.campaignPlayerData.GetMinionData( missionMinionIndex );
					if( minion != null ) {
						minions.Add( minion );
					}
				}
			}
		} else if( HQ.instance.missionIndex == 31 ) {
			if( (int)camp == 0 ) {
				for( int k=0; k<6; ++k ) {
					int missionMinionIndex = PlayerPrefs.GetInt( "HQ save for mission 31 & 32 minion slot " + k );
					MinionData minion = HQ.instance.campaignPlayerData.GetMinionData( missionMinionIndex );
					if( minion != null ) {
						minions.Add( minion );
					}
				}
			}
		} else if( (int)camp < camps.Count ) {
			// Copies each configured minion's ID and one training value per TrainingType, in list
			// order.
			if( clanWarIndex == 0 || clanWarDebug ) {
				foreach( Minion placementMinion in camps[(int)camp].minions ) {
					MinionData minion = new MinionData( placementMinion.ID );
					foreach( MinionData.TrainingType key in System.Enum.GetValues(typeof(MinionData.TrainingType)) ) {
						minion.SetTraining( key, placementMinion.training[(int)key] );
					}
					minions.Add( minion );
				}
			} else {
				UIDatabase db = HQ.instance.database;
				ClanID[] clanIDs = HQ.instance.campaignClanList;
				// Clan wars 1 to 4 draw every minion from clan clanWarIndex-1. The first ceil(n/2)
				// minions are melee and the rest ranged: 5 minions give ceil(2.5) = 3 melee and 2
				// ranged.
				if( 1<=clanWarIndex && clanWarIndex<=4 ) {
					UIDatabase.Clan clan = db.GetClan( clanIDs[clanWarIndex-1] );
					List<Minion> placementMinions = camps[(int)camp].minions;
					for( int i=0; i<placementMinions.Count; ++i ) {
						MinionData minion = new MinionData( i<Mathf.Ceil(placementMinions.Count * 0.5f) ? clan.meleeID : clan.rangeID );
						foreach( MinionData.TrainingType key in System.Enum.GetValues(typeof(MinionData.TrainingType)) ) {
							minion.SetTraining( key, placementMinions[i].training[(int)key] );
						}
						minions.Add( minion );
					}
				} else if( 5<=clanWarIndex && clanWarIndex<=6 ) {
					// The starting clan entry is 4 or 10 for camp 0 in wars 5 or 6, and 3 more for
					// other camps. For war 6, camp 0, four minions: ranged then melee from entry
					// 10, then ranged then melee from entry 11.
					int group = 4 + (clanWarIndex-5) * 6;
					if( (int)camp != 0 ) {
						group += 3;
					}
					// Only the count and training of the configured minions are used here; their
					// IDs are replaced by the clan's.
					List<Minion> placementMinions = camps[(int)camp].minions;
					for( int i=0; i<placementMinions.Count; ++i ) {
						UIDatabase.Clan clan = db.GetClan( clanIDs[group + i/2] );
						MinionData minion = new MinionData( i%2==1 ? clan.meleeID : clan.rangeID );
						foreach( MinionData.TrainingType key in System.Enum.GetValues(typeof(MinionData.TrainingType)) ) {
							minion.SetTraining( key, placementMinions[i].training[(int)key] );
						}
						minions.Add( minion );
					}
				}
			}
		}
		return minions.ToArray();
	}
	/// <summary>
	/// PvP gets no spells. Otherwise fresh inventories are built on each call, each holding one
	/// healing and one escape spell, and only the requested camp's items are returned. The same two
	/// item objects are added to every inventory, and no Load or Save is called on them.
	/// </summary>
	public override ItemData[] GetSpells( CampType camp ) {
		string prefix = "enemy_placement ";
		if( HQ.instance.gameMode == GameMode.PvP ) {
			List<ItemData> list = new List<ItemData>();
			return list.ToArray();
		} else {
			Inventory[] spells = new Inventory[maxCamp];
			ItemData healingSpell = new ItemData( ItemID.Spell_Healing );
			ItemData escapeSprll = new ItemData( ItemID.Spell_Escape );
			for( int i=0; i<maxCamp; ++i ) {
				spells[i] = new Inventory( prefix + i + "enemy_spell ", 2 );
				spells[i].AddCategory( ItemType.Spell );
				spells[i].AddRejectList( ItemID.Spell_Resurrection );
				spells[i].AddItem( healingSpell );
				spells[i].AddItem( escapeSprll );
			}
			return spells[(int)camp].GetItems();
		}
	}
	/// <summary>
	/// In missions 30 and 31 the snapshot turret is returned linked to the HQ camp. Every other
	/// case converts the configured turrets with their upgrade counts and link settings.
	/// </summary>
	public override TurretData[] GetTurrets() {
		List<TurretData> turrets = new List<TurretData>();
		if( HQ.instance.gameMode == GameMode.Campaign ) {
			if( HQ.instance.missionIndex == 30 || HQ.instance.missionIndex == 31 ){
				int turretID = PlayerPrefs.GetInt( "save for mission 31 & 32 turret ID" );
				if( turretID != -1 ) {
					TurretData turret = HQ.instance.campaignPlayerData.GetTurretData( (TurretID)turretID );
					turret.isLink = true;
					turret.linkCamp = CampType.HQ;
					turrets.Add( turret );
				}
			} else {
				foreach( Turret placementTurret in this.turrets ) {
					TurretData turret = new TurretData( placementTurret.ID );
					foreach( TurretData.UpgradePart key in System.Enum.GetValues(typeof(TurretData.UpgradePart)) ) {
						turret.SetUpgradeCount( key, placementTurret.upgrade[(int)key] );
					}
					turret.isLink = placementTurret.isLink;
					turret.linkCamp = placementTurret.linkCamp;
					turrets.Add( turret );
				}
			}
		} else {
			foreach( Turret placementTurret in this.turrets ) {
				TurretData turret = new TurretData( placementTurret.ID );
				foreach( TurretData.UpgradePart key in System.Enum.GetValues(typeof(TurretData.UpgradePart)) ) {
					turret.SetUpgradeCount( key, placementTurret.upgrade[(int)key] );
				}
				turret.isLink = placementTurret.isLink;
				turret.linkCamp = placementTurret.linkCamp;
				turrets.Add( turret );
			}
		}
		return turrets.ToArray();
	}

	/************************************************************************/
	//	Placement Classes
	/************************************************************************/
	[System.Serializable]
	public class Turret {
		/// <summary>
		/// Copied as-is into the TurretData's link fields.
		/// </summary>
		public bool isLink = false;
		public CampType linkCamp = CampType.HQ;
		public TurretID ID = TurretID.StandardTurret;
		/// <summary>
		/// One upgrade count per UpgradePart, indexed by the enum's integer value.
		/// </summary>
		public int[] upgrade = new int[TurretData.maxUpgradeParts];
	}
	[System.Serializable]
	public class Item {
		/// <summary>
		/// Only enabled items are copied onto the hero.
		/// </summary>
		public bool enable = false;
		public ItemID ID;
		public int rank = 1;
		public ItemEnchantment enchantment = ItemEnchantment.None;
	}
	[System.Serializable]
	public class Building {
		public BuildingID ID = BuildingID.EternianCastle;
		/// <summary>
		/// Applied to the resulting building, substituted clan buildings included.
		/// </summary>
		public int level = 1;
	}
	[System.Serializable]
	public class Hero {
		/// <summary>
		/// Consulted only when clanWarIndex is 0.
		/// </summary>
		public bool enable = true;
		public HeroID ID = HeroID.DragonKnight;
		/// <summary>
		/// GetHero reads the enable flag of every one of the MaxInventorySlot entries, so each
		/// entry must be filled.
		/// </summary>
		public Item[] inventory = new Item[HeroData.MaxInventorySlot];
	}
	[System.Serializable]
	public class Minion {
		public MinionID ID = MinionID.SteelKnight;
		/// <summary>
		/// Indexed by TrainingType value. The ID is ignored for clan wars 1 to 6.
		/// </summary>
		public int[] training = new int[MinionData.maxTrainingType];
	}
	[System.Serializable]
	public class Camp {
		/// <summary>
		/// One camp's full configuration, located by its position in camps.
		/// </summary>
		public Building building = new Building();
		public Hero hero = new Hero();
		public List<Minion> minions = new List<Minion>();
	}
}

/************************************************************************/
//	ChallengePlacement
/************************************************************************/
[System.Serializable]
public class ChallengePlacement : Placement {
	/// <summary>
	/// Selects the entry in HQ's challenge list. An index past the list's end gives a null hero, a
	/// null building and no minions.
	/// </summary>
	public int index = 0;

	public List<Turret> turrets = new List<Turret>();
	/// <summary>
	/// Overrides the level of the challenge's building.
	/// </summary>
	public int buildingLevel = 1;
	/// <summary>
	/// Inventory presets looked up by HeroID. The first preset matching the challenge's hero is
	/// used, and a hero without one gets no preset items.
	/// </summary>
	public List<Hero> heroes = new List<Hero>();
	/// <summary>
	/// Supplies only training, by position; the minion IDs come from the challenge.
	/// </summary>
	public List<Minion> minions = new List<Minion>();
	public ChallengePlacement() {}
	/// <summary>
	/// Only camp 0 is populated; every other camp gets null.
	/// </summary>
	public override HeroData GetHero( CampType camp ) {
		HeroData hero = null;
		if( (int)camp == 0 ) {
			if( index < HQ.instance.challengeInfo.challengeDatas.Count ) {
				ChallengeData challenge = HQ.instance.challengeInfo.challengeDatas[index];
				hero = new HeroData( "", challenge.heroID );
				foreach( Hero placementHero in heroes ) {
					if( placementHero.ID == challenge.heroID ) {
						for( int k=0; k<HeroData.MaxInventorySlot; ++k ) {
							if( placementHero.inventory[k].enable ) {
								ItemData item = new ItemData( placementHero.inventory[k].ID );
								item.rank = placementHero.inventory[k].rank;
								item.enchantment = placementHero.inventory[k].enchantment;
								hero.inventory.ReplaceItem( k, item );
							}
						}
						break;
					}
				}
			}
		}
		return hero;
	}
	public override BuildingData GetBuilding( CampType camp ) {
		BuildingData building = null;
		if( (int)camp == 0 ) {
			if( index < HQ.instance.challengeInfo.challengeDatas.Count ) {
				ChallengeData challenge = HQ.instance.challengeInfo.challengeDatas[index];
				building = new BuildingData( challenge.buildingID );
				building.level = buildingLevel;
			}
		}
		return building;
	}
	/// <summary>
	/// The count is the smaller of the challenge's ID list and the preset list. Six IDs with four
	/// presets give four minions, the first four IDs paired with the presets in order.
	/// </summary>
	public override MinionData[] GetMinions( CampType camp ) {
		List<MinionData> minions = new List<MinionData>();
		if( (int)camp == 0 ) {
			if( index < HQ.instance.challengeInfo.challengeDatas.Count ) {
				ChallengeData challenge = HQ.instance.challengeInfo.challengeDatas[index];
				for( int i=0; i<challenge.minionIDs.Length && i<this.minions.Count; ++i ) {
					MinionData minion = new MinionData( challenge.minionIDs[i] );
					foreach( MinionData.TrainingType key in System.Enum.GetValues(typeof(MinionData.TrainingType)) ) {
						minion.SetTraining( key, this.minions[i].training[(int)key] );
					}
					minions.Add( minion );
				}
			}
		}
		return minions.ToArray();
	}
	/// <summary>
	/// Same as EnemyPlacement.GetSpells, differing only in the inventory name prefix.
	/// </summary>
	public override ItemData[] GetSpells( CampType camp ) {
		string prefix = "collection_placement ";
		if( HQ.instance.gameMode == GameMode.PvP ) {
			List<ItemData> list = new List<ItemData>();
			return list.ToArray();
		} else {
			Inventory[] spells = new Inventory[maxCamp];
			ItemData healingSpell = new ItemData( ItemID.Spell_Healing );
			ItemData escapeSprll = new ItemData( ItemID.Spell_Escape );
			for( int i=0; i<maxCamp; ++i ) {
				spells[i] = new Inventory( prefix + i + "enemy_spell ", 2 );
				spells[i].AddCategory( ItemType.Spell );
				spells[i].AddRejectList( ItemID.Spell_Resurrection );
				spells[i].AddItem( healingSpell );
				spells[i].AddItem( escapeSprll );
			}
			return spells[(int)camp].GetItems();
		}
	}
	/// <summary>
	/// Ignores mission snapshots and sets no link fields, so those keep whatever TurretData's
	/// constructor gives them.
	/// </summary>
	public override TurretData[] GetTurrets() {
		List<TurretData> turrets = new List<TurretData>();
		foreach( Turret placementTurret in this.turrets ) {
			TurretData turret = new TurretData( placementTurret.ID );
			foreach( TurretData.UpgradePart key in System.Enum.GetValues(typeof(TurretData.UpgradePart)) ) {
				turret.SetUpgradeCount( key, placementTurret.upgrade[(int)key] );
			}
			turrets.Add( turret );
		}
		return turrets.ToArray();
	}
	/************************************************************************/
	//	Placement Classes
	/************************************************************************/
	[System.Serializable]
	public class Turret {
		public TurretID ID = TurretID.StandardTurret;
		/// <summary>
		/// One upgrade count per UpgradePart, indexed by the enum's integer value.
		/// </summary>
		public int[] upgrade = new int[TurretData.maxUpgradeParts];
	}
	[System.Serializable]
	public class Item {
		/// <summary>
		/// Only enabled items are copied onto the challenge hero.
		/// </summary>
		public bool enable = false;
		public ItemID ID;
		public int rank = 1;
		public ItemEnchantment enchantment = ItemEnchantment.None;
	}
	[System.Serializable]
	public class Hero {
		/// <summary>
		/// Matched against the challenge's hero ID to choose this preset.
		/// </summary>
		public HeroID ID;
		public Item[] inventory = new Item[HeroData.MaxInventorySlot];
	}
	[System.Serializable]
	public class Minion {
		/// <summary>
		/// Indexed by TrainingType value and paired with the challenge's minion ID at the same
		/// position.
		/// </summary>
		public int[] training = new int[MinionData.maxTrainingType];
	}
}
