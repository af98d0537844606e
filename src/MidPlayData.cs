/*
 * Snapshot of a run in progress: mission, level, hero stats, four skill levels and gold.
 */
using UnityEngine;

// 미드 플레이 데이터
public class MidPlayData
{
	public int missionIndex;
	public int levelIndex;
	
	public int heroLevel;
	public float heroEXP;
	public float heroHP;
	public float heroMP;
	
	public int remainSkillPoint;
	public int[] skillLevels = new int[4];
	
	public int gold;
}
