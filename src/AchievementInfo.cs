/*
 * Holds fixed achievement tuning data. Max maps each achievement type to its target count, and the
 * static getters return fixed reward values for single achievements. An instance carries one
 * achievement's progress: a clear flag and an integer counter.
 */
using System;

public class AchievementInfo
{
	public enum Type
	{
		NOVICE = 0,
		ASSASSIN_1,
		ASSASSIN_2,
		HERO_0,
		HERO_1,
		HERO_2,
		HERO_3,
		TREASURE_1,
		TREASURE_2,
		TREASURE_3,
		ANCIENTDOLL,
		GENERAL_1,
		GENERAL_2,
		GENERAL_3,
	}

	/// <summary>
	/// The target is chosen per type, for example ASSASSIN_2 gives 20 and TREASURE_3 gives 200. An
	/// int cast to Type that matches no listed member reaches the final return and gets 0.
	/// </summary>
	public static int Max(Type type)
	{
		switch (type)
		{
			case Type.NOVICE:
				return 1;

			case Type.ASSASSIN_1:
				return 10;
			case Type.ASSASSIN_2:
				return 20;
				
			case Type.HERO_0:
				return 1;
			case Type.HERO_1:
				return 30;
			case Type.HERO_2:
				return 50;
			case Type.HERO_3:
				return 100;
				
			case Type.TREASURE_1:
				return 50;
			case Type.TREASURE_2:
				return 100;
			case Type.TREASURE_3:
				return 200;
				
			case Type.ANCIENTDOLL:
				return 1;
				
			case Type.GENERAL_1:
				return 5;
			case Type.GENERAL_2:
				return 10;
			case Type.GENERAL_3:
				return 15;
		}
		
		return 0;
	}
	
	public static int GetNovice()
	{
		return 300;
	}
	
	public static ItemID GetAssasin1_ItemID()
	{
		return ItemID.RejuvenationPotion;
	}
	public static int GetAssasin1_Amount()
	{
		return 10;
	}
	
	public static ItemID GetAssasin2_ItemID()
	{
		return ItemID.PowerScroll_Phoenix;
	}
	
	public static ItemID GetHero0_ItemID()
	{
		return ItemID.EnhancementStone;
	}
	public static int GetHero0_Amount()
	{
		return 4;
	}
	public static int GetHero1_Amount()
	{
		return 1000;
	}
	public static int GetHero2_Amount()
	{
		return 2000;
	}
	public static int GetHero3_Amount()
	{
		return 5000;
	}
	
	public static int GetTreasure1_Gold()
	{
		return 10000;
	}
	public static int GetTreasure2_Gold()
	{
		return 30000;
	}
	public static HeroID GetTreasure3_Hero()
	{
		return HeroID.Dahlia;
	}

	/// <summary>
	/// Per-instance progress starts uncleared with a zero counter. Each AchievementInfo object
	/// tracks one achievement; the static members above are shared by all of them.
	/// </summary>
	public bool isClear = false;
	public int subData = 0;
}
