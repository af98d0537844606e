/*
 * Holds a fixed table of challenge missions and returns one by index, stamping the index into its
 * placement.
 */
using UnityEngine;

[System.Serializable]
public class UIQuickMatchDatabase : MonoBehaviour
{
    public UIDatabase database;
    /// <summary>
    /// Static but not readonly, and also used to size the array when the component is created.
    /// </summary>
    public static int MAX_CHALLENGE = 10;


    public ChallengeMissionInfo[] missionInfos = new ChallengeMissionInfo[MAX_CHALLENGE];
    public ChallengeMissionInfo GetMissionInfo(int index)
    {
        if (index >= 0 && index < MAX_CHALLENGE)
        {
            // The index is written into the mission's placement on every lookup, so it always
            // matches its position; an index outside 0 to 9 returns null.
            missionInfos[index].placement.index = index;
            return missionInfos[index];
        }
        return null;
    }
    public int count
    {
        get
        {
            // Reports the constant, not the array's current length.
            return MAX_CHALLENGE;
        }
    }
}
