/*
 * Tracks challenge-mode counters and the generated challenge lineups, persisted in PlayerPrefs.
 * Load reads stored values when the total clear count key exists. Otherwise Load sets the total to
 * 0 and calls Create, which resets the counters, draws shuffled heroes, enemies and clans from the
 * HQ database, builds MAX_CHALLENGE entries and saves them. Save and Load must use identical key
 * strings.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChallengeInfo
{
	const string CHALLENGE_TOTAL_CLEAR_COUNT_TAG    = "challenge total clear count";
    const string CHALLENGE_CLEAR_COUNT_TAG					= "challenge clear count";
	const string CHALLENGE_TOTAL_PLAY_SECONDS_TAG   = "challenge total play seconds";
	const string CHALLENGE_HERO_KILLS_TAG					= "challenge hero kills";
	const string CHALLENGE_MINION_KILLS_TAG					= "challenge minion kills";
	
	public static int DO_NOT_START_CHALLENGE = 0;
	
	public int totalClearCount = -1;  // -1 is disable challenge, 0 is activate, but no clear yet. 0(or upper) is clear count.
	public int clearCount = DO_NOT_START_CHALLENGE;
	public int totalPlaySeconds = 0;
	public int heroKills = 0;
	public int minionKills = 0;
    public List<ChallengeData> challengeDatas = new List<ChallengeData>();
	
	/// <summary>
	/// Key text, spelling included, is part of the saved data, and changing it loses the values
	/// stored under the old key. Challenge 2 gives "challange 2 hero ID", and minion 4 of challenge
	/// 2 gives "challenge 2 minion 4 ID".
	/// </summary>
	string CHALLENGE_HERO_ID_TAG(int challengeIndex) 		{ return "challange " + challengeIndex + " hero ID"; }
	string CHALLENGE_BUILDING_ID_TAG(int challengeIndex) 	{ return "challange " + challengeIndex + " building ID"; }
	string CHALLENGE_MINION_ID_TAG(int challengeIndex, int minionIndex) { return "challenge " + challengeIndex + " minion " + minionIndex + " ID"; }
	
	public void Load()
	{
		challengeDatas.Clear();
		// A missing key returns -1, which marks a first run and sends control to Create.
		totalClearCount = PlayerPrefs.GetInt(CHALLENGE_TOTAL_CLEAR_COUNT_TAG, -1);
		if (totalClearCount > -1)
		{
			clearCount = PlayerPrefs.GetInt(CHALLENGE_CLEAR_COUNT_TAG, DO_NOT_START_CHALLENGE);
			totalPlaySeconds = PlayerPrefs.GetInt(CHALLENGE_TOTAL_PLAY_SECONDS_TAG, 0);
			heroKills = PlayerPrefs.GetInt(CHALLENGE_HERO_KILLS_TAG, 0);
			minionKills = PlayerPrefs.GetInt(CHALLENGE_MINION_KILLS_TAG, 0);
			// Always rebuilds exactly MAX_CHALLENGE entries. Keys that are absent read as enum
			// value 0.
			for (int i = 0; i < UIChallengeDatabase.MAX_CHALLENGE; i++)
			{
				ChallengeData data = new ChallengeData();
				data.heroID = (HeroID)PlayerPrefs.GetInt(CHALLENGE_HERO_ID_TAG(i));
				data.buildingID = (BuildingID)PlayerPrefs.GetInt(CHALLENGE_BUILDING_ID_TAG(i));
				for (int j = 0; j < 6; j++)
				{
					data.minionIDs[j] = (MinionID)PlayerPrefs.GetInt(CHALLENGE_MINION_ID_TAG(i, j));
				}
				challengeDatas.Add(data);
			}
		}
		else
		{
			totalClearCount = 0;
			Create();
		}
	}
	
	/// <summary>
	/// Indexes challengeDatas up to MAX_CHALLENGE - 1, so the list must already hold that many
	/// entries, as Load or Create leave it. Details are written only when totalClearCount is above
	/// -1.
	/// </summary>
	public void Save()
	{
		PlayerPrefs.SetInt(CHALLENGE_TOTAL_CLEAR_COUNT_TAG, totalClearCount);
		if (totalClearCount > -1)
		{
			PlayerPrefs.SetInt(CHALLENGE_CLEAR_COUNT_TAG, clearCount);
			PlayerPrefs.SetInt(CHALLENGE_TOTAL_PLAY_SECONDS_TAG, totalPlaySeconds);
			PlayerPrefs.SetInt(CHALLENGE_HERO_KILLS_TAG, heroKills);
			PlayerPrefs.SetInt(CHALLENGE_MINION_KILLS_TAG, minionKills);
			for (int i = 0; i < UIChallengeDatabase.MAX_CHALLENGE; i++)
			{
				PlayerPrefs.SetInt(CHALLENGE_HERO_ID_TAG(i), (int)challengeDatas[i].heroID);
				PlayerPrefs.SetInt(CHALLENGE_BUILDING_ID_TAG(i), (int)challengeDatas[i].buildingID);
				for (int j = 0; j < 6; j++)
				{
					PlayerPrefs.SetInt(CHALLENGE_MINION_ID_TAG(i, j), (int)challengeDatas[i].minionIDs[j]);
				}
			}
		}
	}
	
    /// <summary>
    /// Requires HQ.instance and its database.
    /// </summary>
    public void Create()
    {
		Reset();
		clearCount = 0;
		
		List<HeroID> heroIDs = new List<HeroID>();
        heroIDs.AddRange(HQ.instance.database.GetHeroIDs(UIDatabase.Hero.State.Playable));
		heroIDs.AddRange(HQ.instance.database.GetHeroIDs(UIDatabase.Hero.State.Hidden));
		CheckHeroPrefab(ref heroIDs);
		Utilities.Shuffle(heroIDs);
		
		List<HeroID> enemyIDs = new List<HeroID>();
        enemyIDs.AddRange(HQ.instance.database.GetHeroIDs(UIDatabase.Hero.State.Enemy));
		CheckHeroPrefab(ref enemyIDs);
		Utilities.Shuffle(enemyIDs);
		
		List<UIDatabase.Clan> clans = new List<UIDatabase.Clan>();
		clans.AddRange(HQ.instance.database.GetClans());
		CheckClansPrefab(ref clans);
		Utilities.Shuffle(clans);
		
		challengeDatas.Clear();
		for (int i = 0; i < UIChallengeDatabase.MAX_CHALLENGE; i++)
		{
			ChallengeData data = new ChallengeData();
			
			// Even indices take player heroes and odd indices take enemies, both at i/2. So i=0
			// gives hero[0], 1 gives enemy[0], 2 gives hero[1] and 3 gives enemy[1]. After
			// filtering, the lists need enough heroes, enemies and MAX_CHALLENGE clans, or
			// indexing throws.
			data.heroID = ((i % 2) == 0) ? heroIDs[i/2] : enemyIDs[i/2]; 
			data.buildingID = clans[i].buildingID;
			for (int j = 0; j < 6; j++)
			{
				// Slots 0 to 2 get the clan's melee minion and slots 3 to 5 its ranged minion.
				data.minionIDs[j] = (j < 3) ? clans[i].meleeID : clans[i].rangeID;
			}
			
			challengeDatas.Add(data);
		}
		
		Save();
    }
    
    /// <summary>
    /// Deletes only the counter keys; the total clear count and lineup keys stay stored. In memory,
    /// the list and counters are cleared.
    /// </summary>
    public void Reset()
    {
		PlayerPrefs.DeleteKey(CHALLENGE_CLEAR_COUNT_TAG);
		PlayerPrefs.DeleteKey(CHALLENGE_TOTAL_PLAY_SECONDS_TAG);
		PlayerPrefs.DeleteKey(CHALLENGE_HERO_KILLS_TAG);
		PlayerPrefs.DeleteKey(CHALLENGE_MINION_KILLS_TAG);
		challengeDatas.Clear();
		clearCount = DO_NOT_START_CHALLENGE;
		totalPlaySeconds = 0;
		heroKills = 0;
		minionKills = 0;
    }
	
	// 이 매소드는 xls에 등록된 character 중에 prefab이 없는 그런 이상한 녀석은 없애준다.
	void CheckHeroPrefab(ref List<HeroID> heroIDs)
	{
		// The index advances only when an entry is kept, so back-to-back removals are not skipped.
		int i = 0;
		while (i < heroIDs.Count)
		{
			UIDatabase.Hero hero = HQ.instance.database.GetHero(heroIDs[i]);
			if (hero == null || hero.prefab == null)
			{
				heroIDs.RemoveAt(i);
				continue;
			}
			i++;
		}
	}
	
	/// <summary>
	/// Keeps a clan only if it is non-null and its building, melee minion and ranged minion all
	/// exist with prefabs. A clan whose ranged prefab is missing is removed.
	/// </summary>
	void CheckClansPrefab(ref List<UIDatabase.Clan> clans)
	{
		int i = 0;
		while (i < clans.Count)
		{
			if (clans[i] != null)
			{
				UIDatabase.Building building = HQ.instance.database.GetBuilding(clans[i].buildingID);
				UIDatabase.Minion meleeMinion = HQ.instance.database.GetMinion(clans[i].meleeID);
				UIDatabase.Minion rangeMinion = HQ.instance.database.GetMinion(clans[i].rangeID);
				
				if ((building != null && building.prefab != null) &&
					(meleeMinion != null && meleeMinion.prefab != null) &&
					(rangeMinion != null && rangeMinion.prefab != null))
				{
					i++;
					continue;
				}
			}
			clans.RemoveAt(i);
		}
	}
}
