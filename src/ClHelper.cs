/*
 * Static helpers shared across the game: classifying unit identifiers by numeric range, rotating
 * 2D points, scaling UI by screen height, and resolving clan minions, heroes, reward entries and
 * items. Most lookups read HQ.instance when it exists and otherwise fall back to fixed defaults or
 * to ClGame state. The reward helpers build RewardDialog.RewardData entries and append them to a
 * list the caller owns. The item helpers create ItemData, filter it by the database's isGain flag,
 * and push treasure-box contents and gold into the inventory reached through
 * HQ.instance.playerData.
 */
using System;
using UnityEngine;

public class ClHelper
{
    /// <summary>
    /// 유닛 식별자로 유닛 타입을 얻어냄
    /// </summary>
    /// <param name="unitIdx">유닛 식별자</param>
    /// <returns>유닛 타입</returns>
    public static UNIT_TYPE GetUnitType(EUnitID unitIdx)
    {
		// The ranges are checked in ascending order, so each branch only needs an upper bound. For
		// example, 1500 fails < 1000 and passes < 2000, giving MINION. Values from 3000 to 14999
		// give NEXUS, 15000 and above give TURRET, and negative values give HERO.
		if( (int)unitIdx < 1000 )
        {
            return UNIT_TYPE.HERO;
        }
		if( (int)unitIdx < 2000 )
        {
            return UNIT_TYPE.MINION;
        }
		if( (int)unitIdx < 3000 )
        {
            return UNIT_TYPE.NEUTRAL;
        }
		if( (int)unitIdx < 15000 )
        {
            return UNIT_TYPE.NEXUS;
        }
        else
        {
            return UNIT_TYPE.TURRET;
		}		
    }

    /// <summary>
    /// Collider로부터 유닛 스크립트를 얻어냄
    /// <see cref="ClUnit"/>
    /// </summary>
    /// <param name="other">Collider</param>
    /// <returns>유닛 스크립트</returns>
    public static ClUnit GetUnit(Collider other)		
    {		
        // Only the collider's own GameObject is searched, not its parents or children, so the
        // result is null when ClUnit sits elsewhere in the hierarchy.
        return other.GetComponent<ClUnit>();		
    }

    /// <summary>
    /// Rotates v about pivot by angle in radians, because Mathf.Cos and Mathf.Sin take radians.
    /// Example: v (2,1), pivot (1,1) and angle π/2 give dir (1,0), which rotates to (0,1) and, with
    /// the pivot added back, becomes (1,2).
    /// </summary>
    public static Vector2 RotateByAngleV2D(Vector2 v, Vector2 pivot, float angle)
    {
        Vector2 dir = v - pivot;
        float _cos = Mathf.Cos(angle);
        float _sin = Mathf.Sin(angle);
        // The pre-rotation x is saved because dir.x is overwritten before the y formula needs it.
        float temp = dir.x;
        dir.x = temp * _cos - dir.y * _sin + pivot.x;
        dir.y = temp * _sin + dir.y * _cos + pivot.y;
        return dir;
    }

	/// <summary>
	/// Each resolution test prefers HQ.instance.screenHeight when HQ.instance exists and reads
	/// Screen.height directly otherwise.
	/// </summary>
	static private bool IsVeryBigsizeResolution()
	{
		if(HQ.instance)
		{
			return HQ.instance.screenHeight > 1190;
		}
		
		return Screen.height > 1190;
	}
    static private bool IsBigsizeResolution()
    {
		if( HQ.instance )
		{
			return HQ.instance.screenHeight > 700;
		}
		
		return Screen.height > 700;
    }
	
	static public bool IsSmallResolution()
	{
		if(HQ.instance)
		{
			return HQ.instance.screenHeight < 600;
		}
		
		return Screen.height < 600;
	}
	
	static public bool Is320Resolution()
	{
		if(HQ.instance)
		{
			return HQ.instance.screenHeight <= 320;
		}
		
		return Screen.height <= 320;
	}
	
	/// <summary>
	/// Chooses one uniform scale by height: above 1190 gives veryBig, above 700 gives big, 320 or
	/// less gives _480Ratio, below 600 gives small, and anything else gives normal. Is320Resolution
	/// is tested before IsSmallResolution because every height of 320 or less is also below 600;
	/// swapping them would make _480Ratio unreachable. Examples: 480 gives small, 650 gives normal,
	/// 900 gives big.
	/// </summary>
	static public void SetScaleByResolution(Transform uiTransform, float veryBigRatio, float bigRatio, float normalRatio, float smallRatio, float _480Ratio)
	{
		// A null transform returns silently and nothing is scaled.
		if(uiTransform == null)
			return;
		
		if(IsVeryBigsizeResolution())
		{
			uiTransform.localScale = new Vector3(veryBigRatio, veryBigRatio, veryBigRatio);
		}
		else if(IsBigsizeResolution())
		{
			uiTransform.localScale = new Vector3(bigRatio, bigRatio, bigRatio);
		}
		else if(Is320Resolution())
		{
			uiTransform.localScale = new Vector3(_480Ratio, _480Ratio, _480Ratio);
		}
		else if(IsSmallResolution())
		{
			uiTransform.localScale = new Vector3(smallRatio, smallRatio, smallRatio);
		}
		else
		{
			uiTransform.localScale = new Vector3(normalRatio, normalRatio, normalRatio);
		}
	}

	
	public static MinionID GetMeleeByCurrentSelectedClan()
	{
		if(HQ.instance == null)
			return MinionID.SteelKnight;
		
		// Without HQ.instance this returns SteelKnight. Otherwise it reads the melee minion of the
		// clan stored in campaignCompensationClanID from the database.
		ClanID	clanID	= HQ.instance.campaignCompensationClanID;
		UIDatabase.Clan	clanData	= HQ.instance.database.GetClan(clanID);
		
		return clanData.meleeID;
	}
	
	public static MinionID GetRangedByCurrentSelectedClan()
	{
		if(HQ.instance == null)
			return MinionID.Archer;
		
		// This is the same clan lookup as the melee variant, but it returns rangeID and defaults
		// to Archer.
		ClanID	clanID	= HQ.instance.campaignCompensationClanID;
		UIDatabase.Clan	clanData	= HQ.instance.database.GetClan(clanID);
		
		return clanData.rangeID;
	}
	
	public static HeroID GetBlueHeroByCurrentSelected(Placement.CampType type)
	{
		if(HQ.instance == null)
			// practice mode
			return (HeroID)ClGame.Instance().currentControlUnit.unitID;
		
		// With HQ.instance, the hero comes from the player's own placement for the requested camp
		// type.
		return HQ.instance.playerData.placement.GetHero(type).ID;
	}
	
	public static HeroID GetRedHeroByCurrentSelected(Placement.CampType type)
	{
		if(HQ.instance == null)
		{
			// BovineCaptain is the fallback both when ClGame has no enemyChamp and, further down,
			// when the enemy placement has no hero for the camp type.
			HeroID	redHeroType	= HeroID.BovineCaptain;
			
			// practice mode
			if(ClGame.Instance().enemyChamp)
				redHeroType	= (HeroID)ClGame.Instance().enemyChamp.unitID;
			
			return redHeroType;
		}
		
		if(HQ.instance.enemyPlacement.GetHero(type) == null)
			return HeroID.BovineCaptain;
		
		return HQ.instance.enemyPlacement.GetHero(type).ID;
	}
	
	public static MinionID GetRedteamMinionName(int idx)
	{
		if(HQ.instance == null)
		{
			// practice mode
			if(idx == 0)
				return MinionID.SteelKnight;
			else
				return MinionID.Archer;
		}
		
		// This always reads the enemy minions of the HQ camp. idx must be a valid index into this
		// array, or the indexing throws IndexOutOfRangeException.
		MinionData[]	minions	= HQ.instance.enemyPlacement.GetMinions(Placement.CampType.HQ);
		
		MinionID	minionType		= minions[idx].ID;
		
		return minionType;		
	}


    /// <summary>
    /// 유닛을 중심으로 효과를 부착함. 자동 스케일 조정 및 부모 설정
    /// </summary>
    /// <param name="unitTransform">유닛</param>
    /// <param name="particleName">효과 이름</param>
    /// <param name="destroyDelayTime">자동 제거 지연 시간</param>
    /// <returns>효과 오브젝트</returns>
    public static GameObject CreateItemParticleForUnit(Transform unitTransform, string particleName, float destroyDelayTime)
    {
        GameObject go;
        // The prefab is loaded by path from Resources and cast to GameObject.
        go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(particleName));
        go.transform.position = unitTransform.position;
        // The world position is set before parenting, so the effect starts centred on the unit and
        // then moves with it.
        go.transform.parent = unitTransform;

        // DestroyParticleByUnitState is attached to every instance. A destroyDelayTime of zero or
        // less schedules no timed Destroy.
        go.AddComponent<DestroyParticleByUnitState>();		

        if (destroyDelayTime > 0)
            UnityEngine.Object.Destroy(go, destroyDelayTime);

        return go;
    }

	public static RewardDialog.RewardData GetEnemyMinion(int idx)
	{
        RewardDialog.RewardData data = new RewardDialog.RewardData();
        // The entry is always typed MINION. Only value changes: the enemy HQ-camp minion's index
        // when HQ.instance exists, otherwise the fixed defaults below.
        data.windowStyle = AddCollectionManager.CURRENTWINDOWSTYLE.MINION;

        // The bool cast uses Unity's object truth test, the same check the other methods write as
        // a comparison with null.
        if ((bool)HQ.instance)
        {
            MinionData[] minions = HQ.instance.enemyPlacement.GetMinions(Placement.CampType.HQ);
            data.value = minions[idx].index;
        }
        else if (idx == 0)
        {
			data.value = 1060;  // 근접용 이름은 솔저미니언
        }
        else
        {
			data.value = 1050; //원거리용 이름 캐논미니언
		}
        return data;
	}
	
	public static void AddRewardData(ref System.Collections.Generic.List<RewardDialog.RewardData> listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE windowStyle, int value)	
	{
		// A thin wrapper that appends an entry with extra set to null.
		AddRewardDataWithExtra(ref listRewardData, windowStyle, value, null);
	}
	
	public static void AddRewardDataWithExtra(ref System.Collections.Generic.List<RewardDialog.RewardData> listRewardData, AddCollectionManager.CURRENTWINDOWSTYLE windowStyle, int value, string extra)	
	{
		// Gold entries with a value of zero or less are dropped. Every other window style is
		// appended even when its value is 0 or negative.
		if( windowStyle == AddCollectionManager.CURRENTWINDOWSTYLE.GOLD &&
			value <= 0)
			return;
		
        RewardDialog.RewardData rewardData = new RewardDialog.RewardData();
        rewardData.windowStyle = windowStyle;
        rewardData.value = value;
        rewardData.extra = extra;
        listRewardData.Add(rewardData);		
	}
	
    public static void AddTreasureBoxItemToInventory(ref System.Collections.Generic.List<TreasureBoxData> listTreasureBoxData, int gold)
    {
        // When HQ.instance is null, nothing is added, not even the gold.
        if (HQ.instance == null)
        {
            return;
        }
	
        for ( int k = 0; k < listTreasureBoxData.Count; k++)
        {
            TreasureBoxData	boxData		= listTreasureBoxData[k];
			
			// When a stackable item is not yet in the inventory, a new ItemData with the same ID
			// and amount is added instead of the box's object. When the item is already there, the
			// box's item is handed to AddItem as is.
			if( boxData.itemData != null && ItemData.IsStackableItem( boxData.itemData.ID ) == true )
			{
				ItemData itemData			= HQ.instance.playerData.inventory.GetItem(boxData.itemData.ID);
			
				// 인벤토리에 없으면 새로 추가
				if( itemData == null )
				{
                    ItemData newItemData = new ItemData(boxData.itemData.ID);
                    newItemData.amount = boxData.itemData.amount;

                    HQ.instance.playerData.inventory.AddItem(newItemData);
				}
				else
				{
                    HQ.instance.playerData.inventory.AddItem(boxData.itemData);
				}
			}
			else
			{
                // Non-stackable items and boxes whose itemData is null both reach AddItem
                // unchanged.
                HQ.instance.playerData.inventory.AddItem(boxData.itemData);
			}
		}
		
        // Gold is added once after the loop, so an empty box list still grants it.
        HQ.instance.playerData.gold += gold;
    }
	
	public static ItemData GetRandomItem(ItemType itemType, int rank, int amount)
	{
		ItemID[]	boxItems	= ItemData.GetItemIDs(itemType);
		
		// Random.Range with int bounds excludes the upper bound, so every index from 0 to Length-1
		// is equally likely.
		ItemID	randomID	= boxItems[ UnityEngine.Random.Range(0, boxItems.Length) ];
		
		// 획득 가능한 아이템이면 리턴
		if(HQ.instance.database.GetItem(randomID).isGain == true)
			return GetItem(randomID, rank, amount);

		// 획득 불가능한 아이템이면 다시 구하기
        return GetRandomItem(itemType, rank, amount);
	}
	
	public static ItemData GetItem(ItemID itemID, int rank, int amount)
	{
        // The item is built first and then dropped when the database's isGain is false, so callers
        // must handle a null return.
        ItemData itemData       = new ItemData(itemID);
	
        itemData.rank           = rank;
        itemData.amount         = amount;
		
		// 획득 가능한 아이템이면 리턴
		if(HQ.instance.database.GetItem(itemID).isGain == true)
			return itemData;
		
		// 획득 불가능한 아이템이면 null 반환
        return null;
	}
}
