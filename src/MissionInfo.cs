/*
 * Serializable mission settings: mission type, time limit, whether the player's camp and turrets
 * are available, minimum minion counts, music, candidate scenes and enemy placement.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MissionInfo
{
    public enum Type { RegularWar, ClanWar, Dungeon, TreasureHunt, End, PvP}

    public Type type; 
    public int minutes;
    public int seconds;
    public bool availablePlayerCamp;
    public bool availablePlayerTurret;

    public int minPlayerMinionCount = 1;
    public int minPlayerCampMinionCount = 1;

    public AudioClip BGM;
    public List<string> scenes = new List<string>();
    public EnemyPlacement placement = new EnemyPlacement();
}
