/*
 * Keeps running ranking totals and a challenge-clear record, read from and written to PlayerPrefs
 * under fixed key names with no per-player prefix, so every PlayerData shares them. Load and Save
 * touch the same keys, and the constructor puts each value at the default Load falls back to.
 */
using UnityEngine;


//랭킹정보 매니저 클래스
public class RankingInfo
{
	//각각의 랭킹정보의 키의 이름을 맞춤..
	public const string CEC_TOTAL_GAIN_GOLD_COUNT = "CEC Total Gain Gold Count";
	public int totalGainGoldCount = 0;
	
	public const string CEC_TOTAL_KILL_SCORE = "CEC Total Kill Score";
	public int totalKillScore = 0;

	public const string CEC_CHALLENGE_CLEAR_RECODESEC = "CEC Challenge Clear Recode Sec";
	public int challengeClearRecodeSec = 0;
	
	public const string CEC_CHALLENGE_CLEAR_HERO = "CEC Challenge Clear Hero";
	public const string CEC_CHALLENGE_CLEAR_MINION = "CEC Challenge Clear Minion";
	
	/// <summary>
	/// -1 marks no hero recorded; the constructor and Load both use it.
	/// </summary>
	public int challengeClearHero = -1; 
	/// <summary>
	/// Six minion slots, each saved under the minion key followed by its slot number, so slot 0
	/// uses that key with 0 appended; -1 marks an empty slot.
	/// </summary>
	public int[] challengeClearMinions = new int[6];
	
	public const string CEC_TOTAL_MINION_KILL_COUNT = "Total Minion Kill Count";
	public int totalMinionKillCount = 0;
	
	public const string CEC_DUNGEON_CLEAR_SCORE = "Dungeon Clear Score";
	public int dungeonClearScore = 0;

	public const string CEC_TOTAL_GAIN_GOLDBOX_COUNT = "Tocal Gain GoldBox Count";
	public int totalGainGoldBoxCount = 0;
	
	//기본 생성자~
	public RankingInfo()
	{
		totalGainGoldCount = 0;
		totalKillScore = 0;
		challengeClearRecodeSec = 0;
		challengeClearHero = -1;
		
		// New int arrays start at 0, so this loop is what sets each slot to the -1 empty marker.
		for (int i = 0; i < 6; ++i)
		{
			challengeClearMinions[i] = -1;
		}
		totalMinionKillCount = 0;
		dungeonClearScore = 0;
		totalGainGoldBoxCount = 0;
	}
	
	public void Load ()
	{
		totalGainGoldCount = PlayerPrefs.GetInt(CEC_TOTAL_GAIN_GOLD_COUNT, 0);
		totalKillScore = PlayerPrefs.GetInt(CEC_TOTAL_KILL_SCORE, 0);
		challengeClearRecodeSec = PlayerPrefs.GetInt(CEC_CHALLENGE_CLEAR_RECODESEC, 0);
		challengeClearHero = PlayerPrefs.GetInt(CEC_CHALLENGE_CLEAR_HERO, -1);
		
		for (int i = 0; i < 6; ++i)
		{
			challengeClearMinions[i] = PlayerPrefs.GetInt(CEC_CHALLENGE_CLEAR_MINION + i, -1);
		}
		
		totalMinionKillCount = PlayerPrefs.GetInt(CEC_TOTAL_MINION_KILL_COUNT, 0);
		dungeonClearScore = PlayerPrefs.GetInt(CEC_DUNGEON_CLEAR_SCORE, 0);
		totalGainGoldBoxCount = PlayerPrefs.GetInt(CEC_TOTAL_GAIN_GOLDBOX_COUNT, 0);
	}
	
	public void Save ()
	{
		PlayerPrefs.SetInt(CEC_TOTAL_GAIN_GOLD_COUNT, totalGainGoldCount);
		PlayerPrefs.SetInt(CEC_TOTAL_KILL_SCORE, totalKillScore);
		PlayerPrefs.SetInt(CEC_CHALLENGE_CLEAR_RECODESEC, challengeClearRecodeSec);
		PlayerPrefs.SetInt(CEC_CHALLENGE_CLEAR_HERO, challengeClearHero);
		
		for (int i = 0; i < 6; ++i)
		{
			PlayerPrefs.SetInt(CEC_CHALLENGE_CLEAR_MINION + i, challengeClearMinions[i]);
		}
		
		PlayerPrefs.SetInt(CEC_TOTAL_MINION_KILL_COUNT, totalMinionKillCount);
		PlayerPrefs.SetInt(CEC_DUNGEON_CLEAR_SCORE, dungeonClearScore);
		PlayerPrefs.SetInt(CEC_TOTAL_GAIN_GOLDBOX_COUNT, totalGainGoldBoxCount);
	}
}
