/*
 * Holds editable base stats and per-level stat gains for each hero, with one default HeroInfo
 * created for each HeroID enum value.
 */
using UnityEngine;
using System;


public class HeroInfoReader
{
	public HeroInfo[] list;

	public HeroInfoReader()
	{
		// Entries match HeroID values by position, and each starts with ID DragonKnight until it
		// is set.
		list = new HeroInfo[Enum.GetValues(typeof(HeroID)).Length];
		for(int i = 0; i < list.Length; i++)
		{
			list[i] = new HeroInfo();
		}
	}
}

[System.Serializable]
public class HeroInfo
{
	public enum Side { Default, Playable, AI }
	
	public Side side;
	public HeroID ID = HeroID.DragonKnight;
	public int buyPrice;
	public float HP;
	public float mana;
	public float attackPower;
	public float magicPower;
	public float armor;
	public float magicResist;
	
	public float addHPPerLevel;
	public float addManaPerLevel;
	public float addAttackPowerPerLevel;
	public float addMagicPowerPerLevel;
	public float addArmorPerLevel;
	public float addMagicResistPerLevel;
}
