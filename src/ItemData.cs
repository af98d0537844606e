/*
 * Describes one item stack, with its ID, rank, enchantment and amount, and loads and saves it in
 * PlayerPrefs under a prefix from the caller. The item type comes from numeric ID ranges, and that
 * type decides which fields apply: rank and enchantment only for hero items, and amount only for
 * stackable or charge items. An item placed in an Inventory keeps a back-reference, so setting its
 * amount to zero or less removes it from that inventory.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


// 아이템 데이터
public class ItemData
{
    public const int MaxRank = 4;
	
	private Inventory _inventory;
	
	// 아이템 식별 아이디
	private ItemID _ID = ItemID.HealthPotion;
	
	// 강화
	private ItemEnchantment _enchantment = ItemEnchantment.None;
	
	//계급
	private int _rank = 1;
	
	// 수량
	private int _amount = 1;
	
    // 선물받은 상품들
    private List<ItemData> _giftList = new List<ItemData>();
	
	// Constructor
	public ItemData(ItemID itemID)
	{
		_ID = itemID;
	}
    public ItemData(UIDatabase.Item item)
    {
        _ID = item.ID;
        _amount = item.charge;
    }


	public ItemData(string prefix)
	{
		Load(prefix);
	}
	
	// Property
	public ItemID ID
	{
		get { return _ID; }
	}

	public ItemEnchantment enchantment
	{
		get { 
            if( GetItemType() == ItemType.PowerScroll)
            {
                string[] idname = _ID.ToString().Split('_');
                // A power scroll's enchantment comes from the ID's enum name. The part after the
                // first underscore must name an ItemEnchantment value, or Enum.Parse throws.
                return (ItemEnchantment)Enum.Parse( typeof( ItemEnchantment ), idname[1] );
            }
            // Other items report their stored enchantment only at MaxRank and report None below
            // it.
            return ( rank == MaxRank ) ? _enchantment : ItemEnchantment.None; 
        }
		set { 
            // A hero item accepts an enchantment only once its rank is already MaxRank.
            if (GetItemType() == ItemType.PowerScroll || (GetItemType() == ItemType.HeroItem && rank == MaxRank)) 
                _enchantment = value; 
        }
	}
	
	public int rank
	{
		get { return  (GetItemType() == ItemType.HeroItem ? _rank : 1); }
		// Non-hero items always report rank 1 and ignore writes. Hero ranks are clamped to 1..4,
		// so 0 becomes 1 and 7 becomes 4.
		set { if(GetItemType() == ItemType.HeroItem) _rank = Mathf.Clamp(value, 1, MaxRank); }
	}
	
	public int amount
	{
		get { return _amount; }
		set
		{
			// Items that are neither stackable nor charge items keep their amount. Negative values
			// are stored as 0.
			if(IsStackableItem(_ID) || IsChargeItem(_ID))
			{
				_amount = Mathf.Max(value, 0);
			}
			
			// At zero or below, the item removes itself from its inventory, so lowering amount can
			// empty a slot.
			if(_amount <= 0 && _inventory != null)
			{
				_inventory.RemoveItem(this);
			}
		}
	}

	public Inventory inventory
	{
		get { return _inventory; }
		set { _inventory = value; }
	}

	public string key
	{
		// Hero item keys add the rank or, at MaxRank, the enchantment, for example "<ID>_2" for
		// rank 2. Other items use the ID name alone, so all stacks of one ID share a key.
		get { return GetItemType() != ItemType.HeroItem ? _ID.ToString() : _ID + "_" + (rank == MaxRank ? enchantment.ToString() : rank.ToString());}
	}
	
	// Io
	public void Load(string prefix)
	{
		_ID = (ItemID)PlayerPrefs.GetInt(prefix + "ID");
		
		// ID must be read first because the rank and enchantment setters depend on the type. Rank
		// must come before enchantment because a hero enchantment is kept only at MaxRank.
		if(GetItemType() == ItemType.HeroItem)
		{
			rank = PlayerPrefs.GetInt(prefix + "rank"); // uses property
			enchantment = (ItemEnchantment)PlayerPrefs.GetInt(prefix + "enchantment"); // uses property
		}
		
		if(IsStackableItem(_ID) || IsChargeItem(_ID))
		{
			// During construction the inventory is still null, so a saved amount of 0 does not
			// trigger removal.
			amount = PlayerPrefs.GetInt(prefix + "amount"); // uses property
		}
	}

	public void Save(string prefix)
	{
		PlayerPrefs.SetInt(prefix + "ID", (int)_ID);
		
		if(GetItemType() == ItemType.HeroItem)
		{
			PlayerPrefs.SetInt(prefix + "rank", rank);
			PlayerPrefs.SetInt(prefix + "enchantment", (int)enchantment);
		}

		if(IsStackableItem(_ID) || IsChargeItem(_ID))
		{
			PlayerPrefs.SetInt(prefix + "amount", amount);
		}
	}

	public static void RemoveSaveData(string prefix)
	{
		PlayerPrefs.DeleteKey(prefix + "ID");
		PlayerPrefs.DeleteKey(prefix + "rank");
		PlayerPrefs.DeleteKey(prefix + "enchantment");
		PlayerPrefs.DeleteKey(prefix + "amount");
		PlayerPrefs.DeleteKey(prefix + "gift count");
	}
	
	// Type
	public ItemType GetItemType()
	{
		return GetItemType(ID);
	}

	public string GetIconName()
	{
		return GetIconName(ID, rank);
	}

	public static ItemType GetItemType(ItemID itemID)
	{
		// The type is chosen by numeric ID range. For example, 10050 falls in 10000..19999 and is
		// a Potion. Values outside every range, including negatives, become Hero.
		if(0 <= (int)itemID && (int)itemID < 10000)
		{
			return ItemType.HeroItem;
		}
		else if(10000 <= (int)itemID && (int)itemID < 20000)
		{
			return ItemType.Potion;
		}
		else if(20000 <= (int)itemID && (int)itemID < 30000)
		{
			return ItemType.Spell;
		}
		else if(30000 <= (int)itemID && (int)itemID < 40000)
		{
			return ItemType.TurretUpgradeParts;
		}
		else if(40000 <= (int)itemID && (int)itemID < 50000)
		{
			return ItemType.PowerScroll;
		}
		else if(50000 <= (int)itemID && (int)itemID < 55000)
		{
			return ItemType.Etc;
		}
		else if(55000 <= (int)itemID && (int)itemID < 70000)
		{
			return ItemType.Quest;
		}
		else if(70000 <= (int)itemID && (int)itemID < 70100)
		{
			return ItemType.CELPack;
		}
		else if(70100 <= (int)itemID && (int)itemID < 80000)
		{
			return ItemType.GoldPack;
		}
		else if(80000 <= (int)itemID && (int)itemID < 500001)
		{
			return ItemType.Strategy;
		}
		else if(500001 <= (int)itemID && (int)itemID < 600000)
		{
			return ItemType.ItemPack;
		}
		return ItemType.Hero;
	}


	public static ItemID[] GetItemIDs(ItemType itemType)
	{
		List<ItemID> results = new List<ItemID>();

		foreach(ItemID itemID in Enum.GetValues(typeof(ItemID)))
		{
			if(GetItemType(itemID) == itemType)
			{
				results.Add(itemID);
			}
		}

		return results.ToArray();
	}


	public static bool IsStackableItem(ItemID itemID)
	{
		ItemType itemType = GetItemType(itemID);
		// Every type except hero and quest items stacks.
		return (itemType != ItemType.HeroItem && itemType != ItemType.Quest);
	}

	public static bool IsChargeItem(ItemID itemID)
	{
		ItemType itemType = GetItemType(itemID);
		return itemType == ItemType.Spell || itemType == ItemType.Potion || ((itemType == ItemType.PowerScroll)) || itemType == ItemType.ItemPack || itemID == ItemID.TrainingBoost;
	}
	
	public static bool IsSameItem(ItemData lhs, ItemData rhs)
	{
		// Compares the raw _rank, not the rank property, along with ID and enchantment.
		return lhs._ID == rhs._ID && lhs._rank == rhs._rank && lhs.enchantment == rhs.enchantment;
	}
	
	public static string GetIconName(ItemID itemID, int rank)
	{
		if(GetItemType(itemID) == ItemType.HeroItem)
		{
			// Ranks at or above MaxRank share the icon for MaxRank - 1, so rank 4 uses the suffix
			// _3.
			if(rank >= ItemData.MaxRank) rank = (int)ItemData.MaxRank - 1;
			return itemID + "_" + rank;
		}
		else
		{
			return itemID.ToString();
		}
	}
}
