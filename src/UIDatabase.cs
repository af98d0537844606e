/*
 * Holds configured tables of heroes, minions, buildings, clans, turrets, store app IDs, items,
 * strategies and item enhancement costs, and answers lookups on them. Each ID lookup scans its
 * list from the start and returns the first match or null, so with duplicate IDs only the earliest
 * entry is found. The array and ID-list methods build new arrays, so callers cannot add or remove
 * table entries through them. The nested classes are the serializable row types of these tables,
 * and most are constructed from their ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UIDatabase : MonoBehaviour
{
    //빌더
    public List<Hero> _heroes = new List<Hero>();
    public List<Minion> _minions = new List<Minion>();
    public List<Building> _buildings = new List<Building>();
    public List<Clan> _clans = new List<Clan>();
    public List<Turret> _turrets = new List<Turret>();

    //구매
    public List<string> _appIDs = new List<string>();
    public List<Item> _items = new List<Item>();

    //전략
    public List<Strategy> _strategies = new List<Strategy>();

    // 개조 테이블.
    public ItemEnhancement[] _itemEnhancementTable = new ItemEnhancement[3];

    public Hero GetHero(HeroID heroID)
    {
        foreach (var hero in _heroes)
        {
            if (hero.ID == heroID)
            {
                return hero;
            }
        }

        return null;
    }

    public Hero[] GetHeroes()
    {
        return _heroes.ToArray();
    }

    /// <summary>
    /// Filters by state into a new array, which is empty rather than null when nothing matches.
    /// </summary>
    public Hero[] GetHeroes(Hero.State state)
    {
        var heroes = new List<Hero>();

        foreach (var hero in _heroes)
        {
            if (hero.state == state)
            {
                heroes.Add(hero);
            }
        }

        return heroes.ToArray();
    }

    public HeroID[] GetHeroIDs(Hero.State state)
    {
        var list = new List<HeroID>();

        foreach (var hero in _heroes)
        {
            if (hero.state == state)
            {
                list.Add(hero.ID);
            }
        }

        return list.ToArray();
    }

    public Clan GetClan(ClanID clanID)
    {
        foreach (var clan in _clans)
        {
            if (clan.ID == clanID)
            {
                return clan;
            }
        }

        return null;
    }

    public Clan[] GetClans()
    {
        return _clans.ToArray();
    }

    /// <summary>
    /// Reverse lookup: returns the first clan whose buildingID matches, or null.
    /// </summary>
    public Clan FindClan(BuildingID buildingID)
    {
        foreach (var clan in _clans)
        {
            if (clan.buildingID == buildingID)
            {
                return clan;
            }
        }

        return null;
    }

    /// <summary>
    /// Matches a minion used by a clan in either its melee or its ranged slot.
    /// </summary>
    public Clan FindClan(MinionID minionID)
    {
        foreach (var clan in _clans)
        {
            if (clan.meleeID == minionID ||
                clan.rangeID == minionID)
            {
                return clan;
            }
        }

        return null;
    }

    public ClanID[] GetClanIDs()
    {
        var list = new List<ClanID>();

        foreach (var clan in _clans)
        {
            list.Add(clan.ID);
        }

        return list.ToArray();
    }

    public Minion GetMinion(MinionID minionID)
    {
        foreach (var minion in _minions)
        {
            if (minion.ID == minionID)
            {
                return minion;
            }
        }

        return null;
    }

    public MinionID[] GetMinionIDs()
    {
        var list = new List<MinionID>();

        foreach (var minion in _minions)
        {
            list.Add(minion.ID);
        }

        return list.ToArray();
    }

    public Building GetBuilding(BuildingID buildingID)
    {
        foreach (var building in _buildings)
        {
            if (building.ID == buildingID)
            {
                return building;
            }
        }

        return null;
    }

    public Building[] GetBuildings()
    {
        return _buildings.ToArray();
    }

    public BuildingID[] GetBuildingIDs()
    {
        var list = new List<BuildingID>();

        foreach (var building in _buildings)
        {
            list.Add(building.ID);
        }

        return list.ToArray();
    }

    public Turret GetTurret(TurretID turretID)
    {
        foreach (var turret in _turrets)
        {
            if (turret.ID == turretID)
            {
                return turret;
            }
        }

        return null;
    }

    public Turret[] GetTurrets()
    {
        return _turrets.ToArray();
    }

    /// <summary>
    /// Indexes by the numeric value of storeID, so _appIDs must be ordered to match StoreID; a
    /// value past the end throws ArgumentOutOfRangeException.
    /// </summary>
    public string GetAppID(StoreID storeID)
    {
        return _appIDs[(int)storeID];
    }

    public Item GetItem(ItemID itemID)
    {
        foreach (var item in _items)
        {
            if (item.ID == itemID)
            {
                return item;
            }
        }

        return null;
    }
	
	/// <summary>
	/// Searches _items exactly as GetItem does and returns the item with this ID, or null.
	/// </summary>
	public Item GetBuyHero(ItemID itemID)
    {
        foreach (var item in _items)
        {
            if (item.ID == itemID)
            {
                return item;
            }
        }

        return null;
    }

    public Strategy GetStrategy(StrategyID strategyID)
    {
        foreach (var strategy in _strategies)
        {
            if (strategy.ID == strategyID)
            {
                return strategy;
            }
        }

        return null;
    }

    // 다음 단계의 개조 요건을 반환하는 메서드.
    public ItemEnhancement GetRequireEnhancementData(int nextRank)
    {
        // Table entry 0 holds the requirement for reaching rank 2, so the index is nextRank minus
        // 2. For example, nextRank 4 reads entry 2, the last of the three default entries, while
        // nextRank 1 or 5 returns null.
        var index = nextRank - 2;

        if (index >= 0 &&
            index < this._itemEnhancementTable.Length)
        {
            return this._itemEnhancementTable[index];
        }

        return null;
    }

    [Serializable]
    public class Hero
    {
        public enum State
        {
            Playable,
            Hidden,
            Enemy,
			DongeonBoss,
        }

        public HeroID ID;
        public ClChamp prefab; //챔피온
        /// <summary>
        /// A new hero counts as Enemy until its state is set.
        /// </summary>
        public State state = State.Enemy;

        public Hero(HeroID ID)
        {
            this.ID = ID;
        }
    }

    [Serializable]
    public class Clan
    {
        public enum State
        {
            Playable,
            Enemy,
        }

        public ClanID ID;
        public BuildingID buildingID = BuildingID.EternianCastle;
        public State state = State.Enemy;
        public MinionID meleeID = MinionID.SteelKnight;
        public MinionID rangeID = MinionID.Archer;

        public Clan(ClanID ID)
        {
            this.ID = ID;
        }
    }

    [Serializable]
    public class Minion
    {
        public enum State
        {
            Playable,
            Enemy,
            Neutral,
        }

        public MinionID ID;
        public ClMinion prefab; //하수인
        public int hirePrice;
        public State state = State.Enemy;

        public Minion(MinionID ID)
        {
            this.ID = ID;
        }
    }

    [Serializable]
    public class Building
    {
        public enum State
        {
            Playable,
            Enemy,
        }

        public BuildingID ID;
        public ClNexus prefab; //빌딩
        public int buyPrice;
		public State state = State.Enemy;
        public int[] upgradePrice = new int[4];

        public Building(BuildingID ID)
        {
            this.ID = ID;
        }
    }

    [Serializable]
    public class Turret
    {
        public TurretID ID;
        public ClTurret prefab; //포탑
        public int buyPrice;

        public Turret(TurretID ID)
        {
            this.ID = ID;
        }
    }

    /// <summary>
    /// One way to pay for an item: an amount in one currency, plus a list of PID strings.
    /// </summary>
    [Serializable]
    public class Price
    {
        public Currency currency;
        public int value;

        public List<string> PID = new List<string>();
    }

    [Serializable]
    public class Item
    {
        public ItemID ID;
        public Currency sellCurrency;
        public int charge;
        public List<Price> buyPrices = new List<Price>();
        public bool isSale = true;
        public bool isAble = true;
        public bool isGain = true;
        public int[] sellPrice = new int[4];

        /// <summary>
        /// charge is set to 1 here in the constructor, not as a field default.
        /// </summary>
        public Item(ItemID ID)
        {
            this.ID = ID;

            charge = 1;
        }

        /// <summary>
        /// Returns the first listed price in the given currency. It returns 0 when no price uses
        /// that currency, so callers cannot tell a free item from one not sold for that currency.
        /// </summary>
        public int BuyPrice(Currency currency)
        {
            foreach (var price in buyPrices)
            {
                if (price.currency == currency)
                {
                    return price.value;
                }
            }

            return 0;
        }
    }

    [Serializable]
    public class Strategy
    {
        public enum Modifier
        {
            Added,
            Percent
        }

        public StrategyID ID;
        public Modifier modifier = Modifier.Added;
        public float value;

        public Strategy(StrategyID ID)
        {
            this.ID = ID;
        }

        /// <summary>
        /// Added returns value itself and ignores baseValue; Percent returns value as a percentage
        /// of baseValue. For example, value 20 with baseValue 150 gives 20 under Added and 30 under
        /// Percent.
        /// </summary>
        public float Calculate(float baseValue)
        {
            if (this.modifier == Modifier.Added)
                return this.value;

            return baseValue * this.value / 100f;
        }
    }

    /// <summary>
    /// The stone and gold cost of one enhancement step; GetRequireEnhancementData selects the step
    /// by rank.
    /// </summary>
    [Serializable]
    public class ItemEnhancement
    {
        public int requireEnhancementStone;
        public int requireGold;
    }
}
