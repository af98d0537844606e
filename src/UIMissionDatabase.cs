/*
 * Holds mission entries in a fixed array of MAX_MISSION slots; lookups outside 0 to MAX_MISSION -
 * 1 return null, and Count is always MAX_MISSION.
 */
using UnityEngine;

[System.Serializable]
public class UIMissionDatabase : MonoBehaviour
{
    public static int MAX_MISSION = 40;

    public MissionInfo[] missionInfos = new MissionInfo[MAX_MISSION];

    public MissionInfo GetMissionInfo(int index)
    {
        if (index < 0 || index >= MAX_MISSION)
        {
            return null;
        }

        return missionInfos[index];
    }

    public int Count
    {
        get { return MAX_MISSION; }
    }
}
