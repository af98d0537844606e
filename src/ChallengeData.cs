/*
 * One challenge's lineup: a hero, a building and six minion slots.
 */
using UnityEngine;

public class ChallengeData {
	
	public HeroID heroID;
	public BuildingID buildingID;
	public MinionID[] minionIDs = new MinionID[6];
	
}
