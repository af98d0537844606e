using UnityEngine;

public class ClBuildingBonus {
	
	#region Inner Functions
	
	/// <summary>
	/// Blue team bonuses come from the player's placement and red team bonuses from the enemy's
	/// placement; any other team, or a missing HQ or player data, gets no bonus.
	/// </summary>
	private static bool CurrentBuilding( BuildingID buildingID, ETeamType teamType )
	{
		if ( HQ.instance == null )
		{
			return false;
		}
		
		if ( HQ.instance.playerData == null )
		{
			return false;
		}
		
		if ( teamType == ETeamType.TT_BLUE )
		{
			Placement placementToUse = HQ.instance.playerData.placement;
			return CurrentBuilding( buildingID, placementToUse );
		}
		else if ( teamType == ETeamType.TT_RED )
		{
			return CurrentBuilding( buildingID, HQ.instance.enemyPlacement );
		}
		
		return false;
	}
	
	/// <summary>
	/// A building counts when it sits in the HQ slot or the Camp slot; with no HQ building, the
	/// camp is not checked.
	/// </summary>
	private static bool CurrentBuilding( BuildingID buildingID, Placement placement )
	{
		BuildingData hqData = placement.GetBuilding(Placement.CampType.HQ);
		
		if ( hqData == null )
		{
			return false;
		}
		
		if ( hqData.ID == buildingID )
		{
			return true;
		}
		
		BuildingData campData = placement.GetBuilding( Placement.CampType.Camp );
		
		if ( campData != null && campData.ID == buildingID )
		{
			return true;
		}
		
		return false;
	}
	
	#endregion
	
	#region Public Functions
	
	/// <summary>
	/// +1 attack for building season #2
	/// </summary>
	public static float GetSentryGuardBonus( ETeamType teamtype ) 
	{ 
		if ( CurrentBuilding( BuildingID.SentryGuardBarrack, teamtype ) )
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// +0.1 mana regen for building season #3
	/// </summary>
	public static float GetEternianCastleBonus( ETeamType teamtype )
	{
		if ( CurrentBuilding( BuildingID.EternianCastle, teamtype ) )
		{
			return .1f;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// +0.1 health regen for building season #3
	/// </summary>
	public static float GetRoninInn( ETeamType teamtype )
	{
		if ( CurrentBuilding( BuildingID.RoninInn, teamtype ) )
		{
			return 0.1f;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// +5% of a corpse for building colony 4
	/// </summary>
	public static float GetGraveyard( ETeamType teamtype )
	{
		if ( CurrentBuilding( BuildingID.Graveyard, teamtype ) )
		{
			return 0.049999997f;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// +20 kashfauna for building Grove
	/// </summary>
	public static int GetMatherTree( ETeamType teamtype )
	{
		if ( CurrentBuilding( BuildingID.MotherTree, teamtype ) )
		{
			return 20;
		}
		else
		{
			return 0;
		}
	}

	// kashfauna 생산 증가 건물 : 박물관
	public static int GetMuseum( ETeamType teamtype )
	{
		if ( CurrentBuilding( BuildingID.Museum, teamtype ) )
		{
			return 20;
		}
		else
		{
			return 0;
		}
	}


	public static int GetGanesh( ETeamType teamtype )
	{
		if ( CurrentBuilding( BuildingID.Ganesh, teamtype ) )
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}
	/// <summary>
	/// +7 mana for building season #7
	/// </summary>
	public static int GetMonastery( ETeamType teamtype )
	{
		if ( CurrentBuilding( BuildingID.Monastery, teamtype ) )
		{
			return 7;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// +0.1 health bonus for building season #8
	/// </summary>
	public static float GetTaoSchool( ETeamType teamtype )
	{
		if ( CurrentBuilding( BuildingID.TaoSchool, teamtype ) )
		{
			return 0.1f;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// +0.1 mana regen bonus to non machines for building season #9
	/// </summary>
	public static float GetMachineCity( ETeamType teamtype )
	{
		if ( CurrentBuilding( BuildingID.MachineCity, teamtype ) )
		{
			return 0.1f;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// 0.5 attack bonus at campfire is placed for building colony camp
	/// </summary>
	public static float GetSpartanCamp( ETeamType teamtype )
	{
		if ( CurrentBuilding( BuildingID.SpartanCamp, teamtype ) )
		{
			return 0.5f;
		}
		else
		{
			return 0;
		}
	}
	
	/// <summary>
	/// x1.1 attack bonus at nexus is placed at zone 3
	/// </summary>
	public static float GetOutwardNexus( ETeamType teamtype )
	{
		if ( CurrentBuilding( BuildingID.OutwardNexus, teamtype ) )
		{
			return 1.1f;
		}
		else
		{
			return 1;
		}
	}
	
	/// <summary>
	/// x2 attack for building season #11
	/// </summary>
	public static float GetSchooner( ETeamType teamtype )
	{
		if ( CurrentBuilding( BuildingID.Schooner, teamtype ) )
		{
			return 2f;
		}
		else
		{
			return 1;
		}
	}

	public static float GetDoraLab( ETeamType teamtype )
	{
		if ( CurrentBuilding( BuildingID.DoraLab, teamtype ) )
		{
			return 0.001f;
		}
		else
		{
			return 0;
		}
	}

	public static bool HasDoraLab( ETeamType teamtype )
	{
		return CurrentBuilding( BuildingID.DoraLab, teamtype );
	}

	public static int GetAuraTemple( ETeamType teamtype )
	{
		if ( CurrentBuilding( BuildingID.AuraTemple, teamtype ) )
		{
			return 5;
		}
		else
		{
			return 0;
		}
	}

	public static int GetMonkeyComplex( ETeamType teamtype )
	{
		if ( CurrentBuilding( BuildingID.MonkeyComplex, teamtype ) )
		{
			return 7;
		}
		else
		{
			return 0;
		}
	}

	public static int GetUnion( ETeamType teamtype )
	{
		if ( CurrentBuilding( BuildingID.Union, teamtype ) )
		{
			return 2;
		}
		else
		{
			return 0;
		}
	}

	
	#endregion
}
