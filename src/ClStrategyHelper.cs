/*
 * Gives values for the player's owned strategies, read through the HQ singleton. Each public
 * accessor checks whether the player has the strategy; if so, it reads the strategy's value from
 * the database, and if not, it returns a default. The overload taking a float default turns the
 * value into a multiplier of (value + 100) / 100. The overload taking an int default returns the
 * raw value, so the default's type decides the conversion.
 */
using UnityEngine;
using Strategy = UIDatabase.Strategy;

public class ClStrategyHelper {
    public static UIDatabase      uiDatabase = null;
	/// <summary>
	/// Returns false when the HQ instance or its player data is missing, so every accessor falls
	/// back to its default before that data exists.
	/// </summary>
	private static bool HasStrategy(StrategyID strategyID)
	{
		if(HQ.instance == null) return false;
		if(HQ.instance.playerData == null) return false;
		return HQ.instance.playerData.HasStrategy(strategyID);
	}
	
	private static float GetValueByStrategy(StrategyID id, float defaultValue)
	{
		if(HasStrategy(id))
		{
			Strategy sd = HQ.instance.database.GetStrategy(id);
			// Turns a percentage into a multiplier: a value of 25 gives 1.25, and -10 gives 0.9.
			return (sd.value + 100)*0.01f;
		}
		return defaultValue;
	}
	
	private static float GetValueByStrategy(StrategyID id, int defaultValue)
	{
		if(HasStrategy(id))
		{
			Strategy sd = HQ.instance.database.GetStrategy(id);
			// Raw value; the int accessors cast the returned float back to int.
			return sd.value;
		}
		else
			return defaultValue;		
	}

	//////////Acids's////////////
	public static float FirstAcid_Value()
	{
		return GetValueByStrategy(StrategyID.FirstAid, 1f);
	}
	
	public static int MaterialResearch_Value()
	{
		return (int)GetValueByStrategy(StrategyID.MaterialResearch, 0);
	}
	
	///////////Caitiff's/////////////
	public static int BootCamp_Value()
	{
		return (int)GetValueByStrategy(StrategyID.BootCamp, 0);
	}
	
	public static int Morale_Value()
	{
		return (int)GetValueByStrategy(StrategyID.Morale, 0);
	}
	
	
	
	///////////Mutants's////////////
	public static int ArmorResearch_Value()
	{
		return (int)GetValueByStrategy(StrategyID.ArmorResearch, 0);
	}
	
	public static float Repair_Value()
	{
		// The 0f default selects the multiplier overload, so owning Repair yields (value + 100) /
		// 100, while not owning it yields 0.
		return GetValueByStrategy(StrategyID.Repair, 0f);
	}
	
	////////////Eldyrn's////////////
	public static int MartialArtAcademy_Value()
	{
		return (int)GetValueByStrategy(StrategyID.MartialArtAcademy, 0);
	}
	
	public static int MagicAcademy_Value()
	{
		return (int)GetValueByStrategy(StrategyID.MagicAcademy, 0);
	}
	
	public static float TrainingAct_Value()
	{
		return GetValueByStrategy(StrategyID.TrainingAct, 1f);
	}
	
	////////////Izarian's/////////////
	public static int Wisdom_Value()
	{
		return (int)GetValueByStrategy(StrategyID.Wisdom, 0);
	}
	
	public static int Valor_Value()
	{
		return (int)GetValueByStrategy(StrategyID.Valor, 0);
	}	
	
	public static int Encouragement_Value()
	{
		return (int)GetValueByStrategy(StrategyID.Encouragement, 0);
	}
	
	public static float Experience_Value()
	{
		return GetValueByStrategy(StrategyID.Experience, 1f);
	}

	public static bool HasStrategyAboutEncouragement()
	{
		return HasStrategy(StrategyID.Encouragement);
	}

}
