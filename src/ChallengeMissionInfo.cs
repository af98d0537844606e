/*
 * Serializable settings for a challenge mission: background music, scene name and unit placement.
 */
using UnityEngine;

[System.Serializable]
public class ChallengeMissionInfo
{
    public AudioClip BGM;
    public string scene = string.Empty;
    public ChallengePlacement placement = new ChallengePlacement();

    public ChallengeMissionInfo()
    {        
    }
}
