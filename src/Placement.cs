/*
 * Abstract source of the heroes, buildings, minions, spells and turrets deployed for each camp
 * type, HQ or Camp; subclasses supply the data.
 */
using UnityEngine;

[System.Serializable]
public abstract class Placement
{
	public enum CampType
	{
		HQ,
		Camp
	}
	
	public static int maxCamp { get { return System.Enum.GetValues(typeof(CampType)).Length; } }
	public const int maxSpellSlot = 2;

	public abstract HeroData GetHero(CampType camp);
	public abstract BuildingData GetBuilding(CampType camp);
	public abstract MinionData[] GetMinions(CampType camp);
	public abstract ItemData[] GetSpells(CampType camp);
	public abstract TurretData[] GetTurrets();
}
