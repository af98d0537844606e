/*
 * Fills seven stat rows (HP, mana, attack damage, ability power, attack speed, armor, magic
 * resist), each with a base label, a per-level label and a progress bar measured against a
 * serialized maximum. Set(HeroID) shows a hero's template values from the database. Set(HeroData,
 * bool) starts from the same template and adds, in a fixed order: item bonuses, enchantment
 * effects, strategy values and, when the hero is placed, building bonuses. Both overloads call
 * Init first, so the rows exist before any Assign.
 */
using System;
using UnityEngine;

public class UIHeroStats : MonoBehaviour
{
    /// <summary>
    /// Holds the three widgets of one stat row and the maximum its bar is measured against.
    /// </summary>
    private class UIStat
    {
        private float 		_max;
        private UILabel 	_based;
        private UILabel		_addedPerLevel;
        private UISlider	_progress;

        public UIStat(Transform statTransform, float max)
        {
            _max			= max;
            // A null row transform leaves all three widgets unassigned.
            if (statTransform != null)
			{
				_based 			= Utilities.FindComponent<UILabel>(statTransform, "Label - Based");
				_addedPerLevel 	= Utilities.FindComponent<UILabel>(statTransform, "Label - Added");
				_progress 		= Utilities.FindComponent<UISlider>(statTransform, "Progress Bar");
			}
        }
        /// <summary>
        /// The per-level value is rounded to two decimals and prefixed with a plus, e.g. 3.456
        /// shows as "+3.46". The bar is filled from the base value as a percentage of _max.
        /// </summary>
        public void Assign(float basedValue, float addedPerLevelValue)
        {
            _based.text 			= basedValue.ToString();
            _addedPerLevel.text 	= string.Format("+{0:F2}", Math.Round(addedPerLevelValue, 2));
            _progress.sliderValue 	= Utilities.ToPercentage(basedValue, _max);
        }
    }

    /// <summary>
    /// Each serialized maximum is the _max of its row, the value that ToPercentage measures the
    /// base stat against.
    /// </summary>
    [SerializeField]
    private float	_maxHP 				= 1000;
    [SerializeField]
    private float 	_maxMana 			= 1000;
    [SerializeField]
    private float 	_maxAttackDamage	= 100;
    [SerializeField]
    private float 	_maxAbilityPower	= 100;
    [SerializeField]
    private float 	_maxAttackSpeed		= 2.5f;
    [SerializeField]
    private float 	_maxArmor 			= 100;
    [SerializeField]
    private float 	_maxMagicResist 	= 100;

    private Transform   _transform;
    private UIStat     	_HP;
    private UIStat     	_mana;
    private UIStat     	_attackDamage;
    private UIStat     	_abilityPower;
    private UIStat     	_attackSpeed;
    private UIStat     	_armor;
    private UIStat     	_magicResist;

    public void Init()
    {
        // Rows are built once. Later calls from either Set overload return without rebuilding.
        if (_transform == null)
        {
            _transform 			= transform;
            _HP 				= new UIStat(_transform.FindChild("HP")				, _maxHP);
            _mana				= new UIStat(_transform.FindChild("Mana")			, _maxMana);
            _attackDamage		= new UIStat(_transform.FindChild("Attack Damage")	, _maxAttackDamage);
            _abilityPower 		= new UIStat(_transform.FindChild("Ability Power")	, _maxAbilityPower);
            _attackSpeed 		= new UIStat(_transform.FindChild("Attack Speed")	, _maxAttackSpeed);
            _armor 				= new UIStat(_transform.FindChild("Armor")			, _maxArmor);
            _magicResist 		= new UIStat(_transform.FindChild("Magic Resist")	, _maxMagicResist);
        }
    }

    /// <summary>
    /// Shows template stats only: no items, enchantments, strategy values or buildings are applied.
    /// </summary>
    public void Set(HeroID heroID)
    {
        Init();
        UIDatabase.Hero hero = HQ.instance.database.GetHero(heroID);
        // With no database entry or prefab, the rows keep whatever values they showed before.
        if (hero != null && hero.prefab != null)
        {
            _HP.Assign		(hero.prefab.HPMax	, hero.prefab.HPUp);
            _mana.Assign	(hero.prefab.SPMax	, hero.prefab.SPUp);
            _attackDamage.Assign(hero.prefab.AD	, hero.prefab.ADUp);
            _abilityPower.Assign(hero.prefab.AP	, hero.prefab.APUp);
            _attackSpeed.Assign(hero.prefab.attackPerSecond, hero.prefab.attackSpeedUp);
            _armor.Assign	(hero.prefab.armor, hero.prefab.armorUp);
            _magicResist.Assign(hero.prefab.magicResist, hero.prefab.magicResistUp);
        }
    }
    public void Set(HeroData heroData, bool isPlaced)
    {
        Init();
        UIDatabase.Hero hero = HQ.instance.database.GetHero(heroData.ID);
        if (hero != null && hero.prefab != null)
        {
            // The prefab values are copied into float locals, so all the bonus arithmetic below
            // leaves the prefab unchanged.
            float HP 			= hero.prefab.HPMax;
            float HPUp 			= hero.prefab.HPUp;
            float Mana 			= hero.prefab.SPMax;
            float ManaUp 		= hero.prefab.SPUp;
            float AttackDamage 	= hero.prefab.AD;
            float AttackDamageUp = hero.prefab.ADUp;
            float AbilityPower 	= hero.prefab.AP;
            float AbilityPowerUp= hero.prefab.APUp;
            float moveSpeed 	= hero.prefab.moveSpeed;
            float AttackSpeed 	= hero.prefab.attackPerSecond;
            float AttackSpeedUp = hero.prefab.attackSpeedUp;
            float Armor 		= hero.prefab.armor;
            float ArmorUp 		= hero.prefab.armorUp;
            float MagicResist 	= hero.prefab.magicResist;
            float MagicResistUp = hero.prefab.magicResistUp;
            ItemData[] items = heroData.inventory.GetItems();
            // 같은 특성의 아이템중 높은 등급만 스텟에 반영되도록 예외처리
            System.Collections.Generic.List<ItemData> tList = new System.Collections.Generic.List<ItemData>();
            foreach (ItemData item in items)
            {
                // For Gloves, Claw, Gem and Boots, only one entry per ID is kept, at the highest
                // rank. For example, Boots rank 2 then Boots rank 3 leave one rank-3 entry. On
                // equal ranks the first item stays. Every other item is added, so two swords both
                // count.
                if( item.ID == ItemID.Gloves || item.ID == ItemID.Claw || item.ID == ItemID.Gem || item.ID == ItemID.Boots )
                {
                    // isSame stays true only when no listed item has this ID yet, and in that case
                    // the item is appended.
                    bool isSame = true;
                    for (int ij = 0; ij < tList.Count; ij++)
                    {
                        if ( tList[ij].ID == item.ID )
                        {
                            isSame = false;
                            if( item.rank > tList[ij].rank )
                            {
                                tList[ij] = item;
                            }                       
                        }
                    }
                    if( isSame )
                    {
                        tList.Add(item);
                    }
                }
                else
                {
                    tList.Add(item);
                }    
            }

            // Each kept item adds a flat bonus and a per-level bonus, both looked up by its rank.
            foreach (ItemData item in tList)
            {
                switch (item.ID)
                {
                    case ItemID.Sword:		AttackDamage 	+= ClItemBonus.GetSwordDamage(item.rank);
                        AttackDamageUp += ClItemBonus.GetSwordDamage_AddValueByLevel(item.rank);
                        break;
                    // Attack speed after a bow's bonus is capped at 200.
                    case ItemID.Bow:		AttackSpeed 	= Mathf.Min(200,AttackSpeed	+ ClItemBonus.GetBow(item.rank));
                        AttackSpeedUp 	+= ClItemBonus.GetBow_AddValueByLevel(item.rank);
                        break;
                    case ItemID.Belt:		HP 				+= ClItemBonus.GetBelt(item.rank);
                        HPUp 			+= ClItemBonus.GetBelt_AddValueByLevel(item.rank);
                        break;
                    case ItemID.Tome:		AbilityPower 	+= ClItemBonus.GetTome(item.rank);
                        AbilityPowerUp 	+= ClItemBonus.GetTome_AddValueByLevel(item.rank);
                        break;
                    case ItemID.Ring:		Mana 			+= ClItemBonus.GetRing(item.rank);
                        ManaUp 			+= ClItemBonus.GetRing_AddValueByLevel(item.rank);
                        break;
                    case ItemID.Armor:		Armor 			+= ClItemBonus.GetArmor(item.rank);
                        ArmorUp 		+= ClItemBonus.GetArmor_AddValueByLevel(item.rank);
                        break;
                    case ItemID.Robe:		MagicResist 	+= ClItemBonus.GetRobe(item.rank);
                        MagicResistUp 	+= ClItemBonus.GetRobe_AddValueByLevel(item.rank);
                        break;
                }
            }
            // 아이템 인챈트 파워스크롤 같은 옵션이 겹치면 높은 등급만 설정되도록 예외처리
            System.Collections.Generic.List<ItemEnchantment> enList = new System.Collections.Generic.List<ItemEnchantment>();
            // Enchantments are gathered from all items, not from the deduplicated list. Each kind
            // is counted once and None is skipped, so two Destruction items multiply only once.
            foreach (ItemData item in items)
            {
                if( item.enchantment != ItemEnchantment.None && !enList.Contains(item.enchantment) )
                {
                    enList.Add(item.enchantment);
                }
            }

            // Multipliers act on the template plus item values. For example, AD 50 plus a sword's
            // 10 becomes 60 before Destruction scales it. Titan and Flash add instead of
            // multiplying.
            foreach (ItemEnchantment enchant in enList)
            {
                switch (enchant)
                {
                    case ItemEnchantment.Destruction: AttackDamage 	*= ClItemBonus.GetPowerScroll_Destruction(); 	break;
                    case ItemEnchantment.Sorcery: 	AbilityPower 	*= ClItemBonus.GetPowerScroll_Socery(); break;
                    case ItemEnchantment.Titan: 	HPUp 			+= ClItemBonus.GetPowerScroll_Titan(); 	break;
                    case ItemEnchantment.Ravage: 	AttackDamage	*= ClItemBonus.GetPowerScroll_Ravage(); 	break;
                    case ItemEnchantment.Apocalypse:AbilityPower	*= ClItemBonus.GetPowerScroll_Apocalypse();break;
                    case ItemEnchantment.Adamant: 	Armor 			*= ClItemBonus.GetPowerScroll_Adamant(); 	break;
                    case ItemEnchantment.Divinity: 	MagicResist 	*= ClItemBonus.GetPowerScroll_Divinity(); 	break;
                    case ItemEnchantment.Flash: 	moveSpeed 		+= ClItemBonus.GetPowerScroll_Flash(); 	break;
                }
            }
            // ClItemBonus 를 넣을까 하다가 예제를 보이기 위해 코드내에 수식을 입력해둠.
            foreach (ItemEnchantment enchant in enList)
            {
                switch (enchant)
                {
                    case ItemEnchantment.Wisdom:	AbilityPower += Mana * ClItemBonus.GetPowerScroll_Wisdom ();break;
                }
            }
            // Strategy values are added after every item effect, so no enchantment multiplier
            // scales them.
            HPUp 		+= ClStrategyHelper.Morale_Value();
            AbilityPower+= ClStrategyHelper.Wisdom_Value();
            AttackDamage+= ClStrategyHelper.Valor_Value();

            if(isPlaced)
            {
                // Only camps that hold a building are considered. For a building whose camp holds
                // a hero with this ID, an own-building bonus applies (AuraTemple +20 AP,
                // MonkeyComplex +7 MR). Any other building gives its shared bonus (Museum +5 AD,
                // Monastery +7 armor).
                foreach (Placement.CampType t in System.Enum.GetValues(typeof(Placement.CampType)))
                {
                    BuildingData building = HQ.instance.playerData.placement.GetBuilding(t);
                    if(building != null)
                    {
                        HeroData heroinbuilding = HQ.instance.playerData.placement.GetHero(t);
                        if(heroinbuilding != null && heroData.ID == heroinbuilding.ID)
                        {
                            switch(building.ID)
                            {
                                case BuildingID.AuraTemple:		AbilityPower+=20;		break;
                                case BuildingID.MonkeyComplex:	MagicResist+=7;			break;
                            }
                        }
                        else
                        {
                            switch(building.ID)
                            {
                                case BuildingID.Museum:		AttackDamage+=5;		break;
                                case BuildingID.Monastery:	Armor+=7;				break;
                            }
                        }
                    }
                }
            }
            // Only these seven rows are written. The per-level values go to the "+" labels.
            _HP.Assign(HP, HPUp);
            _mana.Assign(Mana, ManaUp);
            _attackDamage.Assign(AttackDamage, AttackDamageUp);
            _abilityPower.Assign(AbilityPower, AbilityPowerUp);
            _attackSpeed.Assign(AttackSpeed, AttackSpeedUp);
            _armor.Assign(Armor, ArmorUp);
            _magicResist.Assign(MagicResist, MagicResistUp);
        }
    }


}
