/*
 * Holds a fixed array of MAX_CHALLENGE mission entries and returns them by index.
 */
using UnityEngine;
using System;

[Serializable]
public class UIChallengeDatabase : MonoBehaviour
{
	public UIDatabase database;
    public static int MAX_CHALLENGE = 10;
	public ChallengeMissionInfo[] missionInfos = new ChallengeMissionInfo[MAX_CHALLENGE];

    public ChallengeMissionInfo GetMissionInfo(int index)
	{
		if (0 <= index && index < MAX_CHALLENGE)
		{
			// Each lookup stamps the entry's placement with its index; indexes outside 0 to
			// MAX_CHALLENGE - 1 return null.
			missionInfos[index].placement.index = index;
			return missionInfos[index];
		}
		
		return null;
	}

    public int count
	{
		get
		{
			// This is the constant, not the array's length.
			return MAX_CHALLENGE;
		}
	}
}
