/*
 * Plain data holders for a stage. StageInfo lists nexus and turret entries; NexusInfo keeps a
 * building's placement and its per-wave spawn tables; TurretInfo keeps a turret's position, combat
 * stats, upgrade levels and camp type. The NexusInfo initializers only set fields and allocate
 * arrays.
 */
using System.Collections.Generic;
using UnityEngine;

public class NexusInfo

{
	public int buildingLevel;

    //---------------
    // place
    //---------------   
    public int posX;
    public int posZ;
    public EUnitID unitID;
    public ETeamType teamType;

    //---------------
    // spawn
    //---------------    
    public int spawnX;
    public int spawnZ;
    public float spawnRotAngleY;
    public float spawnInitTime;
    public int waveCount;
    public int[] spawnNumPerWave;
    public EUnitID[,] spawnUnitID;
    public float[,] spawnDelay;

    public int[,] trainingHpLevel;    
    public int[,] trainingAttackDamageLevel;    
    public int[,] trainingDefenseLevel;    
    
    /// <summary>
    /// Starts true, and none of the initializers here change it.
    /// </summary>
    public bool isMissionBuilding = true;
    
	//---------------
	// place
	//---------------    
	public void InitPlaceInfo(int _posX, int _posZ, EUnitID _unitID, ETeamType _teamType)
	{
		posX = _posX;
		posZ = _posZ;
		unitID = _unitID;
		teamType = _teamType;
		// Setting the placement also resets buildingLevel to 1.
		buildingLevel = 1;
	}
	
	//---------------
	// spawn
	//--------------- 
	public void InitSpawnInfo(float _spawnInitTime, int _spawnX, int _spawnZ, float _spawnRotationAngleY)
	{
		spawnInitTime = _spawnInitTime;
		spawnX = _spawnX;
		spawnZ = _spawnZ;
		spawnRotAngleY = _spawnRotationAngleY;
	}   
	public void InitSpawnWaveInfo(int _waveCount, int _spawnNpcCnt)
	{
		// Allocates every wave table at once: spawnNumPerWave has one slot per wave, and the other
		// tables are indexed [wave, slot], so InitSpawnWaveInfo(3, 5) gives 3-by-5 arrays. A
		// repeat call replaces all earlier contents.
		waveCount = _waveCount;
	    spawnNumPerWave = new int[_waveCount];
	    spawnUnitID = new EUnitID[_waveCount, _spawnNpcCnt];
	    spawnDelay = new float[_waveCount, _spawnNpcCnt];
        trainingHpLevel = new int[_waveCount, _spawnNpcCnt];
        trainingAttackDamageLevel = new int[_waveCount, _spawnNpcCnt];
        trainingDefenseLevel = new int[_waveCount, _spawnNpcCnt];
    }   
}

public class TurretInfo
{
	public enum CAMPTYPE
	{
        NONE            = 0,
		HQ	            = 1,
        CAMP            = 2,
	};
	
	public int posX;
	public int posZ;
	public EUnitID unitID;
	public ETeamType teamType;
    public float damage;
    public float armor;
    public float magicResist;
    public float attackSpeed;
	
    public int upgradeRangeLevel;
    public int upgradeAttackDamageLevel;
    public int upgradeDefenseLevel;
    
    public TurretInfo.CAMPTYPE campType;
}

public class StageInfo
{
	public int stageIndex;
	public string stageFileName;
	
	/// <summary>
	/// Both lists start empty, so a new StageInfo is ready for Add calls.
	/// </summary>
	public List<NexusInfo> listNexusInfo = new List<NexusInfo>();
	public List<TurretInfo> listTurretInfo = new List<TurretInfo>();
}
