/*
 * Holds the item numbers and item effects for heroes in combat. The HQ getters read equipped item
 * arrays from the HQ singleton. The rank helpers turn an item rank into a base bonus, capped by
 * CheckRank, or into an uncapped per-level increment. The PowerScroll and Item getters return
 * fixed constants. On a hit, ApplyPowerScrollBonus passes the attacker's items and then the
 * target's items to ApplyGameItemPowerScroll. That method adds debuffs, buffs, extra damage,
 * shields or healing, depending on which side holds the enchanted item. ApplyGameItem applies one
 * consumable or spell to a champion or to team lists from ClGame.Instance(). The class has no
 * fields, so every change lands on the units and objects passed in or looked up.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClItemBonus
{
    public ClItemBonus(){}
    
    /// <summary>
    /// Returns the items of the player's hero in the Placement.CampType.HQ slot. Returns null
    /// whenever HQ.instance is null, so every caller must null-check the result.
    /// </summary>
    public static ItemData[] GetBlueTeamPlayerItemList()
    {
        if (HQ.instance == null)
        {
            return null;
        }
        
        return HQ.instance.playerData.placement.GetHero(Placement.CampType.HQ).inventory.GetItems();
    }
    
    /// <summary>
    /// Same lookup as the previous getter, but for the player's hero in the Camp slot. It also
    /// returns null without an HQ instance.
    /// </summary>
    public static ItemData[] GetBlueTeamAiItemList()
    {
        if (HQ.instance == null)
        {
            return null;
        }
        
        return HQ.instance.playerData.placement.GetHero(Placement.CampType.Camp).inventory.GetItems();
    }
    
    /// <summary>
    /// Reads the enemy placement rather than the player's placement, taking the hero in the HQ
    /// slot. Returns null when HQ.instance is null.
    /// </summary>
    public static ItemData[] GetRedTeamMainAiItemList()
    {
        if (HQ.instance == null)
        {
            return null;
        }

        return HQ.instance.enemyPlacement.GetHero(Placement.CampType.HQ).inventory.GetItems();
    }
    
    /// <summary>
    /// Enemy placement, Camp slot. Returns null when HQ.instance is null.
    /// </summary>
    public static ItemData[] GetRedTeamSecondAiItemList()
    {
        if (HQ.instance == null)
        {
            return null;
        }

        return HQ.instance.enemyPlacement.GetHero(Placement.CampType.Camp).inventory.GetItems();
    }

    /// <summary>
    /// Clamps only the upper end of the rank: 5 becomes 3, while 0 and negative ranks pass through
    /// unchanged. Every base-value helper calls it, so each base bonus peaks at three times its
    /// per-rank value.
    /// </summary>
    static int CheckRank(int rank)
    {
        if (rank > 3)  // 3레벨 이상이면 3을 되돌리기.
        {
            rank = 3;
        }

        return rank;
    }

    /// <summary>
    /// Dispatches on item ID to the matching base-value helper, widening the int results to float.
    /// Example: a Sword of rank 2 returns 4*2 = 8, and rank 5 is clamped to 3 and returns 12. Any
    /// ID without a case returns 0.
    /// </summary>
    public static float GetHeroItemValue(ItemData itemData)
    {
        int rank = itemData.rank;

        switch (itemData.ID)
        {
            case ItemID.Sword:
                return GetSwordDamage(rank);
            case ItemID.Gloves:
                return GetGloves(rank);
            case ItemID.Bow:
                return GetBow(rank);
            case ItemID.Belt:
                return GetBelt(rank);
            case ItemID.Claw:
                return GetClaw(rank);
            case ItemID.Lifestone:
                return GetLifeStone(rank);
            case ItemID.Tome:
                return GetTome(rank);
            case ItemID.Ring:
                return GetRing(rank);
            case ItemID.Crystal:
                return GetCristal(rank);
            case ItemID.Gem:
                return GetGem(rank);
            case ItemID.Armor:
                return GetArmor(rank);
            case ItemID.Robe:
                return GetRobe(rank);
            case ItemID.Boots:
                return GetBoots(rank);
        }

        return 0.0f;
    }

    /// <summary>
    /// Per-level increments exist for only eight IDs; Gloves, Claw, Crystal, Gem, Boots and all
    /// others return 0. None of these helpers calls CheckRank, so a Sword of rank 5 yields 5 here,
    /// not 3.
    /// </summary>
    public static float GetHeroItemValueByLevel(ItemData itemData)
    {
        int rank = itemData.rank;

        switch (itemData.ID)
        {
            case ItemID.Sword:
                return GetSwordDamage_AddValueByLevel(rank);
            case ItemID.Bow:
                return GetBow_AddValueByLevel(rank);
            case ItemID.Belt:
                return GetBelt_AddValueByLevel(rank);
            case ItemID.Lifestone:
                return GetLifeStone_AddValueByLevel(rank);
            case ItemID.Tome:
                return GetTome_AddValueByLevel(rank);
            case ItemID.Ring:
                return GetRing_AddValueByLevel(rank);
            case ItemID.Armor:
                return GetArmor_AddValueByLevel(rank);
            case ItemID.Robe:
                return GetRobe_AddValueByLevel(rank);
        }

        return 0.0f;
    }

    /// <summary>
    /// 4 per rank, clamped: ranks 1, 2 and 3 or more give 4, 8 and 12.
    /// </summary>
    public static int GetSwordDamage(int rank)
    {
        rank = CheckRank(rank);
        return 4 * rank;
    }

    /// <summary>
    /// Unclamped, 1 per rank.
    /// </summary>
    public static int GetSwordDamage_AddValueByLevel(int rank)
    {
        return 1 * rank;
    }

    /// <summary>
    /// 0.15 per rank, reaching about 0.45 at the cap, subject to float rounding.
    /// </summary>
    public static float GetGloves(int rank)
    {
        rank = CheckRank(rank);
        return 0.15f * rank;
    }

    /// <summary>
    /// 0.1 per rank, about 0.3 at rank 3.
    /// </summary>
    public static float GetBow(int rank)
    {
        rank = CheckRank(rank);
        return 0.1f * rank;
    }

    /// <summary>
    /// Unclamped, 0.005 per rank: rank 4 gives 0.02.
    /// </summary>
    public static float GetBow_AddValueByLevel(int rank)
    {
        return 0.005f * rank;
    }

    /// <summary>
    /// 200 per rank, 600 at the cap.
    /// </summary>
    public static int GetBelt(int rank)
    {
        rank = CheckRank(rank);
        return 200 * rank;
    }

    /// <summary>
    /// Unclamped, 10 per rank.
    /// </summary>
    public static int GetBelt_AddValueByLevel(int rank)
    {
        return 10 * rank;
    }

    /// <summary>
    /// 0.08 per rank, about 0.24 at the cap.
    /// </summary>
    public static float GetClaw(int rank)
    {
        rank = CheckRank(rank);
        return 0.08f * rank;
    }

    /// <summary>
    /// 2*rank*5 is 10 per rank: rank 2 gives 20, and the cap gives 30.
    /// </summary>
    public static int GetLifeStone(int rank)
    {
        rank = CheckRank(rank);
        return 2 * rank * 5;
    }

    /// <summary>
    /// Unclamped, 1*rank*5 is 5 per rank.
    /// </summary>
    public static int GetLifeStone_AddValueByLevel(int rank)
    {
        return 1 * rank * 5;
    }

    /// <summary>
    /// Same curve as the Sword: 4 per rank, 12 at the cap.
    /// </summary>
    public static int GetTome(int rank)
    {
        rank = CheckRank(rank);
        return 4 * rank;
    }

    /// <summary>
    /// Unclamped, 1 per rank.
    /// </summary>
    public static int GetTome_AddValueByLevel(int rank)
    {
        return 1 * rank;
    }

    /// <summary>
    /// 100 per rank, 300 at the cap.
    /// </summary>
    public static int GetRing(int rank)
    {
        rank = CheckRank(rank);
        return 100 * rank;
    }

    /// <summary>
    /// Unclamped, 10 per rank.
    /// </summary>
    public static int GetRing_AddValueByLevel(int rank)
    {
        return 10 * rank;
    }

    /// <summary>
    /// 5*rank*5 is 25 per rank: rank 3 or more gives 75.
    /// </summary>
    public static int GetCristal(int rank)
    {
        rank = CheckRank(rank);
        return 5 * rank * 5;
    }

    /// <summary>
    /// 0.1 per rank, about 0.3 at the cap.
    /// </summary>
    public static float GetGem(int rank)
    {
        rank = CheckRank(rank);
        return 0.1f * rank;
    }

    /// <summary>
    /// 10 per rank, 30 at the cap.
    /// </summary>
    public static int GetArmor(int rank)
    {
        rank = CheckRank(rank);
        return 10 * rank;
    }

    /// <summary>
    /// Unclamped, 1 per rank.
    /// </summary>
    public static int GetArmor_AddValueByLevel(int rank)
    {
        return 1 * rank;
    }

    /// <summary>
    /// Same numbers as Armor: 10 per rank, 30 at the cap.
    /// </summary>
    public static int GetRobe(int rank)
    {
        rank = CheckRank(rank);
        return 10 * rank;
    }

    /// <summary>
    /// Unclamped, 1 per rank.
    /// </summary>
    public static int GetRobe_AddValueByLevel(int rank)
    {
        return 1 * rank;
    }

    /// <summary>
    /// 0.5 per rank, 1.5 at the cap.
    /// </summary>
    public static float GetBoots(int rank)
    {
        rank = CheckRank(rank);
        return 0.5f * rank;
    }

    /// <summary>
    /// The power-scroll constants are plain numbers whose meaning comes from where they are used.
    /// In this file, the Gravity, Frost, Weaken and Curse values go to MakeDebuff and the Talent
    /// value goes to MakeBuff. The Enchantment, Vengeance and WitchCraft values multiply the hit's
    /// damage. Protection is shield HP, Assasin and Archmage are flat stat gains, and Thunder is
    /// flat magical damage.
    /// </summary>
    public static float GetPowerScroll_Destruction()
    {
        return 1.2f;
    }

    public static float GetPowerScroll_Gravity()
    {
        return 0.7f;
    }

    /// <summary>
    /// A private stack limit passed to CanAddDebuffBySuperpositionCnt: Gravity can stack on one
    /// target up to 3 times.
    /// </summary>
    static int GetPowerScroll_GravityMax()
    {
        return 3;
    }

    public static float GetPowerScroll_Vengeance()
    {
        return 0.1f;
    }

    public static float GetPowerScroll_Enchantment()
    {
        return 0.3f;
    }

    public static float GetPowerScroll_Frost()
    {
        return 0.5f;
    }

    /// <summary>
    /// Frost allows one stack, so a slowed target is not slowed again until that debuff is gone.
    /// </summary>
    static int GetPowerScroll_FrostMax()
    {
        return 1;
    }

    public static float GetPowerScroll_Socery()
    {
        return 1.2f;
    }

    public static float GetPowerScroll_Weaken()
    {
        return 0.5f;
    }

    /// <summary>
    /// Weaken allows a single stack of its armor debuff.
    /// </summary>
    static int GetPowerScroll_WeakenMax()
    {
        return 1;
    }

    public static float GetPowerScroll_Piercing()
    {
        return 0.3f;
    }

    public static float GetPowerScroll_Curse()
    {
        return 0.5f;
    }

    /// <summary>
    /// Curse allows a single stack of its magic-resist debuff.
    /// </summary>
    static int GetPowerScroll_CurseMax()
    {
        return 1;
    }

    public static float GetPowerScroll_MagicPenetration()
    {
        return 0.45f;
    }
    
    public static int GetPowerScroll_Protection()
    {
        return 500;
    }
    
    public static int GetPowerScroll_Assasin()
    {
        return 20;
    }
    
    public static int GetPowerScroll_Archmage()
    {
        return 20;
    }
    
    /// <summary>
    /// Silence allows one stack, checked before the 5-second silence is applied.
    /// </summary>
    static int GetPowerScroll_SilenceMax()
    {
        return 1;
    }
    
    public static int GetPowerScroll_Titan()
    {
        return 50;
    }
    
    public static float GetPowerScroll_Fortune()
    {
        return 0.3f;
    }
    
    // Saint (최대체력 정비례하여 회복)
    public static int GetPowerScroll_Saint()
    {
        return 10;
    }
    
    /// <summary>
    /// A fixed 2, not scaled by any rank argument.
    /// </summary>
    public static int GetPowerScroll_Saint_AddValueByLevel()
    {
        return 2;
    }
    
    // Commander (아군 미니언 15미터 이내에서 공격시 추가데미지)
    public static int GetPowerScroll_Commander()
    {
        return 5;
    }
    
    /// <summary>
    /// A fixed 2, like the Saint increment.
    /// </summary>
    public static int GetPowerScroll_Commander_AddValueByLevel()
    {
        return 2;
    }
    
    public static int GetPowerScroll_Thunder()
    {
        return 100;
    }

    public static float GetPowerScroll_Purification()
    {
        return 0.5f;
    }
    
    public static float GetPowerScroll_Savage()
    {
        return 0.03f;
    }

    /// <summary>
    /// 8 * 60 = 480, giving the value in seconds.
    /// </summary>
    public static float GetPowerScroll_Phoenix()
    {
        return 8.0f * 60.0f;    // 8분
    }
    
    public static float GetPowerScroll_Talent()
    {
        return 0.05f;
    }
    
    /// <summary>
    /// Talent's limit applies to a buff on the holder, not a debuff on the target, and allows up to
    /// 8 stacks.
    /// </summary>
    static int GetPowerScroll_TalentMax()
    {
        return 8;
    }
    
    public static float GetPowerScroll_WitchCraft()
    {
        return 0.2f;
    }

    public static float GetPowerScroll_Wisdom()
    {
        return 0.05f;     // 5%
    }

    public static float GetPowerScroll_Ravage()
    {
        return 1.3f;
    }

    public static float GetPowerScroll_Apocalypse()
    {
        return 1.3f;
    }

    public static float GetPowerScroll_Adamant()
    {
        return 1.3f;
    }

    public static float GetPowerScroll_Divinity()
    {
        return 1.3f;
    }

    public static float GetPowerScroll_Flash()
    {
        return 0.5f;    // 50%
    }
    
    /// <summary>
    /// Runs enchantments from both sides of one hit. The attacker's items go first, then the
    /// target's items, and each cast is tested with the implicit bool conversion, so a unit that is
    /// not a ClChamp is skipped. Both passes see the same attacker, target and damage. Each
    /// enchantment case compares the holder with the attacker to decide whether it fires, so one
    /// call can trigger on-hit effects for the striker and on-being-hit effects for the victim.
    /// </summary>
    public static void ApplyPowerScrollBonus(ClUnit attacker, ClUnit target, ref float damage)
    {
        ClChamp champ = attacker as ClChamp;
        
        if (champ)
        {
            PowerScrollItemProcess(champ, target, attacker, ref damage);
        }

        champ = target as ClChamp;
        
        if (champ)
        {
            PowerScrollItemProcess(champ, target, attacker, ref damage);
        }
    }
    
    
    /// <summary>
    /// Does nothing when haveItems is null and skips empty slots. It applies every item's
    /// enchantment in array order, so two items with the same enchantment apply that effect twice.
    /// </summary>
    private static void PowerScrollItemProcess(ClChamp haveItemUnit, ClUnit target, ClUnit attacker, ref float damage)
    {
        if (haveItemUnit.haveItems == null)
        {
            return;
        }
        
        for (int i = 0; i < haveItemUnit.haveItems.Length; ++i)
        {
            if (haveItemUnit.haveItems[i] == null)
            {
                continue;
            }
            
            ApplyGameItemPowerScroll(haveItemUnit.haveItems[i].enchantment, haveItemUnit, target, attacker, ref damage);
        }
    }

    // DES : 게임 아이템 추가기능
    public static void ApplyGameItemPowerScroll(ItemEnchantment enchantment, ClChamp haveItemUnit, ClUnit target, ClUnit attacker, ref float damage)
    {
        // Cases that return when haveItemUnit != attacker fire only on the holder's own hits.
        // Vengeance and Protection return when the holder is the attacker, so they fire only when
        // the holder is hit. A return leaves the whole method. The holder's skillAttack flag
        // separates skill hits from basic attacks, and most on-hit effects skip skill hits.
        switch (enchantment)
        {
            // 없음
            case ItemEnchantment.None:
            {

            }
            break;

            // 그래비티
            case ItemEnchantment.Gravity:
            {
                if (haveItemUnit != attacker)
                {
                    return;
                }

                if (haveItemUnit.skillAttack) return;

                // Adds an attack-speed debuff only while the target has fewer than 3 Gravity
                // stacks. The fifth MakeDebuff argument, 2, sits in the slot that ApplyGameItem
                // fills with its lifeTime values, and 0.7 goes in the next slot.
                if (target.CanAddDebuffBySuperpositionCnt(EUnitDebuffType.UDB_DECREASE_ATTACK_SPEED_POWERSCROLL,
                        GetPowerScroll_GravityMax()))
                {
                    target.MakeDebuff(EUnitDebuffType.UDB_DECREASE_ATTACK_SPEED_POWERSCROLL, haveItemUnit.ID, 0, 0, 2,
                        GetPowerScroll_Gravity(), 0, 0);
                }

            }
            break;

            // 프로스트
            case ItemEnchantment.Frost:
            {
                if (haveItemUnit != attacker)
                {
                    return;
                }

                // 시전자가 스킬 시전중이면 공격시 슬로우 발생 X
                if (haveItemUnit.skillAttack) return;

                // 피격자가 스킬 시전중이면 공격시 슬로우 발생 X
                if (target.skillAttack) return;

                // At most one Frost slow can be on a target. 3 goes in the lifeTime slot and 0.5
                // as the amount.
                if (target.CanAddDebuffBySuperpositionCnt(EUnitDebuffType.UDB_DECREASE_MOVE_POWERSCROLL,
                        GetPowerScroll_FrostMax()))
                {
                    target.MakeDebuff(EUnitDebuffType.UDB_DECREASE_MOVE_POWERSCROLL, haveItemUnit.ID, 0, 0, 3,
                        GetPowerScroll_Frost(), 0, 0);
                }
            }
            break;

            // 위큰
            case ItemEnchantment.Weaken:
            {
                if (haveItemUnit != attacker)
                {
                    return;
                }

                if (haveItemUnit.skillAttack) return;

                // One armor-reduction stack, with 4 in the lifeTime slot and 0.5 as the amount.
                if (target.CanAddDebuffBySuperpositionCnt(EUnitDebuffType.UDB_DECREASE_ARMOR_POWERSCROLL,
                        GetPowerScroll_WeakenMax()))
                {
                    target.MakeDebuff(EUnitDebuffType.UDB_DECREASE_ARMOR_POWERSCROLL, haveItemUnit.ID, 0, 0, 4,
                        GetPowerScroll_Weaken(), 0, 0);
                }
            }
            break;

            // 커스
            case ItemEnchantment.Curse:
            {
                if (haveItemUnit != attacker)
                {
                    return;
                }

                // 마법공격만 처리
                if (!haveItemUnit.skillAttack) return;

                // Unlike Gravity, Frost and Weaken, this runs only when the holder's skillAttack
                // is true. It allows one stack, with 4 in the lifeTime slot.
                if (target.CanAddDebuffBySuperpositionCnt(EUnitDebuffType.UDB_DECREASE_MAGICRESIST_POWERSCROLL,
                        GetPowerScroll_CurseMax()))
                {
                    target.MakeDebuff(EUnitDebuffType.UDB_DECREASE_MAGICRESIST_POWERSCROLL, haveItemUnit.ID, 0, 0, 4,
                        GetPowerScroll_Curse(), 0, 0);
                }
            }
            break;

            // 엔쳔트
            case ItemEnchantment.Enchantment:
            {
                if (haveItemUnit != attacker)
                {
                    return;
                }

                if (haveItemUnit.skillAttack) return;

                // Runs only when target.magicalDamage is false, the opposite of the Witchcraft
                // test, so Enchantment acts on the hits Witchcraft ignores.
                if (target.magicalDamage) return;

                // Extra magical damage of 30% of the incoming value, credited to the holder: a
                // 100-damage hit adds 30.
                target.TakeMagicalDamage(damage * GetPowerScroll_Enchantment(), haveItemUnit);
            }
            break;

            // 벤젼스
            case ItemEnchantment.Vengeance:
            {
                // Fires only when the holder is hit and the holder's own magicalDamage flag is
                // set.
                if (haveItemUnit == attacker) return;

                if (haveItemUnit.magicalDamage == false)
                {
                    return;
                }

                // A 2-second particle, placed 1 unit in front of the holder and facing the same
                // way.
                GameObject go = ClHelper.CreateItemParticleForUnit(haveItemUnit.myTransform, "effect/items effect/heros item/vengeance", 2.0f);
                go.transform.position = haveItemUnit.myTransform.position + haveItemUnit.myTransform.forward * 1;
                go.transform.rotation = haveItemUnit.myTransform.rotation;

                // Adds 10% of each qualifying hit to a running total on the holder: hits of 200
                // and 50 add 20 and then 5.
                haveItemUnit.vengeanceDamage += damage * GetPowerScroll_Vengeance();
            }
            break;

            // 프로텍션
            case ItemEnchantment.Protection:
            {
                if (haveItemUnit == attacker) return;

                if (haveItemUnit.IsDead() == true) return;

                // Triggers below 30% HP when no protection lock is present. With HPMax 1000, HP
                // 299 triggers and HP 300 does not.
                if (haveItemUnit.HP < haveItemUnit.HPMax *.3f && haveItemUnit.CanAddDebuffBySuperpositionCnt(EUnitDebuffType.UDB_LOCK_SHIELD_PROTECTION, 1))
                {
                    // Puts a lock debuff on the holder itself, with 50 in the lifeTime slot, the
                    // same duration as the particle below. While the lock exists the check above
                    // fails, so the shield cannot retrigger.
                    haveItemUnit.MakeDebuff(EUnitDebuffType.UDB_LOCK_SHIELD_PROTECTION, haveItemUnit.ID, 0, 0, 50, 0, 0, 0);

                    // The maximum is set before the current value, so nanoshieldHP copies the 500.
                    // Regen is zeroed so the shield does not refill.
                    haveItemUnit.nanoshieldMaxHP = GetPowerScroll_Protection();
                    haveItemUnit.nanoshieldHP = haveItemUnit.nanoshieldMaxHP;
                    haveItemUnit.nanoshieldHPRegen = 0;

                    GameObject go = ClHelper.CreateItemParticleForUnit(haveItemUnit.myTransform, "effect/items effect/heros item/protection shield", 50.0f);
                    // The particle is sized to half the unit's height, raised by that amount to
                    // sit at mid-body, and scaled up a further 9%.
                    float size = haveItemUnit.unitHeight * 0.5f;
                    go.transform.position = haveItemUnit.myTransform.position + new Vector3(0, size, 0);
                    go.transform.localScale = new Vector3(size, size, size) *1.09f;
                    go.transform.rotation = haveItemUnit.myTransform.rotation;
                    // If the particle carries a DestroyParticleByUnitState component, its shield
                    // flag is set; a particle without one is left as it is.
                    DestroyParticleByUnitState destroyScript = go.GetComponent(typeof(DestroyParticleByUnitState)) as DestroyParticleByUnitState;
                    if (destroyScript != null) destroyScript.shield = true;
  
                }
            }
            break;

            // 어쌔신
            case ItemEnchantment.Assasin:
            {
                // Only on the holder's hits. The target must be a champion, tested with exact
                // equality, and already dead when this runs. Each kill adds 20 AD with no upper
                // limit.
                if (haveItemUnit != attacker) return;

                if (target.unitType == EUnitType.UT_CHAMP && target.IsDead())
                {
                    haveItemUnit.AD += GetPowerScroll_Assasin();
                }
            }
            break;

            // 아크메이지
            case ItemEnchantment.Archmage:
            {
                // Same kill test as Assasin, but each champion kill adds 20 AP.
                if (haveItemUnit != attacker) return;

                if (target.unitType == EUnitType.UT_CHAMP && target.IsDead())
                {
                    haveItemUnit.AP += GetPowerScroll_Archmage();
                }
            }
            break;

            // 사일런스
            case ItemEnchantment.Silence:
            {
                if (haveItemUnit != attacker) return;

                // Proceeds when either the holder or the target is using a skill.
                if (!haveItemUnit.skillAttack && !target.skillAttack) return;

                if (target == null) return;
                
                // 현재 스킬 4번하고 사일런스 걸기, 지속시간 5초
                if ((haveItemUnit.skillUseCnt % 4) == 0 && haveItemUnit.skillUseCnt >= 4)
                {
                    // The counter is reset whenever it reaches a positive multiple of 4, such as 4
                    // or 8, even when the target cannot take another silence stack.
                    haveItemUnit.skillUseCnt = 0;

                    if (target.CanAddDebuffBySuperpositionCnt(EUnitDebuffType.UDB_SILENCE, GetPowerScroll_SilenceMax()))
                    {
                        float lifeTime = 5.0f;

                        GameObject go = ClHelper.CreateItemParticleForUnit(target.myTransform, "effect/items effect/heros item/silence", lifeTime);

                        // The silence particle floats 1.5 units above the target's head.
                        go.transform.position = target.myTransform.position + new Vector3(0, target.unitHeight + 1.5f, 0);

                        target.MakeDebuff(EUnitDebuffType.UDB_SILENCE, haveItemUnit.ID, 0, 0, lifeTime, 0, 0, 0);
                    }
                }
            }
            break;

            // 썬더봄
            case ItemEnchantment.Thunder:
            {
                if (haveItemUnit != attacker) return;

                // No proc while the target is using a skill. Otherwise a hit with positive damage
                // procs when Random.value falls below 0.2.
                if (target.skillAttack) return;

                if( damage > 0.0f && Random.value < 0.2f /*20% 확률 발생*/)
                {
                    bool first = true;
                    
                    // Searches around the holder, with 0 and 3 as the distance arguments, for
                    // units with UT_LIFE on the target's team. The captured first flag means only
                    // the first unit the callback receives takes 100 magical damage and gets the
                    // effect; later units are passed over.
                    haveItemUnit.GetAreaUnit(haveItemUnit.myTransform.position, 0.0f, 3.0f, EUnitType.UT_LIFE, target.teamType,
                        (unit, dist) =>
                        {
                            if (first)
                            {
                                ParticleHelper.StartParticleEffect(unit.myTransform, "effect/items effect/heros item/thunder", new Vector3(0, unit.unitHeight, 0));

                                unit.TakeMagicalDamage(GetPowerScroll_Thunder(), haveItemUnit);

                                first = false;
                            }
                        });
                    
                }
            }
            break;
            
            // 탤런트
            case ItemEnchantment.Talent:
            {
                if (haveItemUnit != attacker) return;

                if (haveItemUnit.skillAttack) return;
                
                // Buffs the holder, which is also the attacker here, on basic attacks only. The
                // buff stacks up to 8 times, with 2 in the lifeTime slot and 0.05 per buff.
                if (attacker.CanAddBuffBySuperpositionCnt(EUnitBuffType.UB_INCREASE_ATTACK_SPEED_POWERSCROLL,
                        GetPowerScroll_TalentMax()))
                {
                    attacker.MakeBuff(EUnitBuffType.UB_INCREASE_ATTACK_SPEED_POWERSCROLL, attacker.ID, 0, 0, 2,
                        GetPowerScroll_Talent(), 0, 0);
                }
            }
            break;
            
            // 위치크래프트
            case ItemEnchantment.Witchcraft:
            {
                if (haveItemUnit != attacker)
                {
                    return;
                }

                // 마법공격만 피흡
                if (target.magicalDamage == false) return;
                
                // The flag stays set until the ToggleWitchCraftEffect call invoked 2 seconds later
                // runs. While it is set, heals still happen, but no new particle spawns.
                if(haveItemUnit.bProcessWitchCraftEffect == false)
                {
                    haveItemUnit.bProcessWitchCraftEffect = true;
                    
                    GameObject go = ClHelper.CreateItemParticleForUnit(haveItemUnit.myTransform, "effect/items effect/witchcraft",2.0f);
                    go.transform.position = haveItemUnit.myTransform.position + new Vector3(0, haveItemUnit.unitHeight+1.0f, 0);
                 
                    haveItemUnit.Invoke("ToggleWitchCraftEffect", 2.0f);
                }

                // Heals 20% of the hit's damage: 150 damage restores 30 HP to the attacker, who is
                // the holder.
                float healValue = damage * GetPowerScroll_WitchCraft();

                attacker.RecoverHp(healValue, true);
            }
            break;

            default:
            {

            }
            break;
        }

    }

    // ConsumableItem
    public static int GetItem_HealPotion()
    {
        // ApplyGameItem multiplies this by the potion's lifeTime: 50 * 5 = 250.
        return 50;
    }

    public static int GetItem_ManaPotion()
    {
        return 50;
    }

    /// <summary>
    /// Passed unscaled as the first argument to both OnHPPotion and OnManaPotion.
    /// </summary>
    public static float GetItem_RejuvenationPotion()
    {
        return 400.0f;
    }

    /// <summary>
    /// Multiplied by the Healing spell's lifeTime: 50 * 8 = 400.
    /// </summary>
    public static int GetItem_Healing()
    {
        return 50;
    }

    public static float GetItem_Escape()
    {
        return 2.0f;
    }

    public static float GetItem_Strength()
    {
        return 20.0f;
    }

    public static float GetItem_Protection()
    {
        return 20.0f;
    }

    public static float GetItem_Punishment()
    {
        return 50.0f;
    }

    public static float GetItem_Weakness()
    {
        return 0.5f;
    }

    /// <summary>
    /// Assigned directly as the shield's maximum and current HP.
    /// </summary>
    public static float GetItem_Shield()
    {
        return 300.0f;
    }

    // ApplyGameItem
    public static bool ApplyGameItem(ClChamp champ, ItemID itemId)
    {
        // Returns false only when champ fails its bool test. Every other call returns true,
        // including item IDs that have no case.
        if (!champ)
        {
            return false;
        }

        switch (itemId)
        {
            // 포션
            case ItemID.HealthPotion:
            {
                // The particle and the potion both last 5. The first argument is 50 * 5 = 250.
                int lifeTime = 5;
                ClHelper.CreateItemParticleForUnit(champ.myTransform, "effect/items effect/potions/heal Potion", lifeTime);
                champ.OnHPPotion(GetItem_HealPotion()*lifeTime, 1.0f, lifeTime);
            }
            break;

            // 마나 포션
            case ItemID.ManaPotion:
            {
                int lifeTime = 5;
                ClHelper.CreateItemParticleForUnit(champ.myTransform, "effect/items effect/potions/mana Potion", lifeTime);
                champ.OnManaPotion(GetItem_ManaPotion()*lifeTime, 1.0f, lifeTime);
            }
            break;

            // 젊음의 포션
            case ItemID.RejuvenationPotion:
            {
                ClHelper.CreateItemParticleForUnit(champ.myTransform, "effect/items effect/potions/rejuvenation Potion", 1.0f);
                // The same 400 goes to both potions with a single-second length, but the second
                // arguments differ: 0.0001 for HP and 0.1 for mana.
                champ.OnHPPotion(GetItem_RejuvenationPotion(),0.0001f, 1);
                champ.OnManaPotion(GetItem_RejuvenationPotion(),0.1f, 1);
            }
            break;

            // 부활
            case ItemID.Spell_Resurrection:
            {
                champ.unitStateEndTime = 0.0f;  // 당장부활
            }
            break;

            // 치료
            case ItemID.Spell_Healing:
            {
                int lifeTime = 8;

                // Defaults to the blue unit list and switches to the red list when the caster is
                // red, so the spell affects the caster's own team.
                List<ClUnit> listAllUnit = ClGame.Instance().listUnitTeamBlue;
                
                if (champ.teamType == ETeamType.TT_RED)
                {
                    listAllUnit = ClGame.Instance().listUnitTeamRed;
                }
                
                foreach (ClUnit data in listAllUnit)
                {
                    // 지하철 미션에서 딜린은 치료불가
                    if ((ClGame.Instance().missionInfo.type == MissionInfo.Type.TreasureHunt) && (champ.teamType == ETeamType.TT_BLUE) && (data.unitID == EUnitID.UIDC_Dahlia))
                    {     
                        continue;
                    }

                    // Only units with the UT_LIFE bit are healed. Each gets an 8-second particle
                    // at mid-height and 50 * 8 = 400 as the first OnHPPotion argument.
                    if ((data.unitType & EUnitType.UT_LIFE) != 0)
                    {
                        GameObject go = ClHelper.CreateItemParticleForUnit(data.myTransform, "effect/items effect/healing1", lifeTime);
                        go.transform.position = data.myTransform.position + new Vector3(0, data.unitHeight * 0.5f, 0);
                        data.OnHPPotion(GetItem_Healing() * lifeTime, 1.0f, lifeTime);
                    }
                }
            }
            break;

            // 이스케이프
            case ItemID.Spell_Escape:
            {
                // The controller switch happens only when the caster is the unit currently under
                // control.
                if (champ == ClGame.Instance().currentControlUnit)
                {
                    champ.controller.SetBehavior(new ClAIBehaviorControlled(champ));    // 현재 조종중이면 조종 AI로 변경
                }

                // The caster's position is stored before the coroutine starts, with 2.0 passed to
                // it.
                champ.spellEscapeUsePosition = champ.myTransform.position;

                champ.StartCoroutine(champ.ItemSpellEscape(GetItem_Escape()));
            }
            break;

            // 스트랭스
            case ItemID.Spell_Strength:
            {                
                float lifeTime = 10.0f;
                float addValue = GetItem_Strength();

                // Only minions on the caster's team get an AD buff, with 10 in the lifeTime slot
                // and 20 as a later argument. The team is taken from champ.game, and a caster
                // whose team is neither blue nor red affects no one.
                if (champ.teamType == ETeamType.TT_BLUE)
                {
                    foreach (ClUnit unit in champ.game.listUnitTeamBlue)
                    {
                        if (unit.unitType == EUnitType.UT_MINION || unit.unitType == EUnitType.UT_MINION_RANGE)
                        {
                            unit.MakeBuff(EUnitBuffType.UB_INCREASE_AD, champ.ID, 0, 0, lifeTime, 1, addValue, 0);

                            GameObject go = ClHelper.CreateItemParticleForUnit(unit.myTransform, "effect/items effect/strength", lifeTime);
                            go.transform.position = unit.myTransform.position + new Vector3(0, unit.unitHeight * 0.2f, 0);
                        }
                    }
                }
                else if (champ.teamType == ETeamType.TT_RED)
                {
                    foreach (ClUnit unit in champ.game.listUnitTeamRed)
                    {
                        if (unit.unitType == EUnitType.UT_MINION || unit.unitType == EUnitType.UT_MINION_RANGE)
                        {
                            unit.MakeBuff(EUnitBuffType.UB_INCREASE_AD, champ.ID, 0, 0, lifeTime, 1, addValue, 0);

                            GameObject go = ClHelper.CreateItemParticleForUnit(unit.myTransform, "effect/items effect/strength", lifeTime);
                            go.transform.position = unit.myTransform.position + new Vector3(0, unit.unitHeight * 0.2f, 0);
                        }
                    }
                }
            }
            break;

			// 프로텍션
            case ItemID.Spell_Protection:
            {
                float lifeTime = 10.0f;
                float addValue = GetItem_Protection();

                // Same minion selection as Strength, but each minion gets two 10-second buffs,
                // armor and magic resist, at 20 each. The particle height is taken from the
                // caster's unitHeight, not the minion's.
                if (champ.teamType == ETeamType.TT_BLUE)
                {
                    foreach (ClUnit unit in champ.game.listUnitTeamBlue)
                    {
                        if (unit.unitType == EUnitType.UT_MINION || unit.unitType == EUnitType.UT_MINION_RANGE)
                        {
                            unit.MakeBuff(EUnitBuffType.UB_INCREASE_ARMOR, champ.ID, 0, 0, lifeTime, 1, addValue, 0);
                            
                            unit.MakeBuff(EUnitBuffType.UB_INCREASE_MR, champ.ID, 0, 0, lifeTime, 1, addValue, 0);

                            GameObject go = ClHelper.CreateItemParticleForUnit(unit.myTransform, "effect/items effect/protection", lifeTime);
                            go.transform.position = unit.myTransform.position + new Vector3(0, champ.unitHeight * 0.5f,0);
                        }
                    }
                }
                else if (champ.teamType == ETeamType.TT_RED)
                {
                    foreach (ClUnit unit in champ.game.listUnitTeamRed)
                    {
                        if (unit.unitType == EUnitType.UT_MINION || unit.unitType == EUnitType.UT_MINION_RANGE)
                        {
                            unit.MakeBuff(EUnitBuffType.UB_INCREASE_ARMOR, champ.ID, 0, 0, lifeTime, 1, addValue, 0);
                            
                            unit.MakeBuff(EUnitBuffType.UB_INCREASE_MR, champ.ID, 0, 0, lifeTime, 1, addValue, 0);

                            GameObject go = ClHelper.CreateItemParticleForUnit(unit.myTransform, "effect/items effect/protection", lifeTime);
                            go.transform.position = unit.myTransform.position + new Vector3(0, champ.unitHeight * 0.5f,0);
                        }
                    }
                }
            }
            break;

            // 펀니쉬먼트
            case ItemID.Spell_Punishment:
            {
                int lifeTime = 4;
                float time = 1.0f;

                // Starts with the red champion list and switches to the blue list for a red
                // caster, so the opposing champions are hit.
                List<ClChamp> listAllChamp = ClGame.Instance().listChampTeamRed;

                if (champ.teamType == ETeamType.TT_RED)
                {
                    listAllChamp = ClGame.Instance().listChampTeamBlue;
                }

                foreach (ClChamp data in listAllChamp)
                {                    
                    GameObject go1 = ClHelper.CreateItemParticleForUnit(data.myTransform, "effect/items effect/punishment arrow", lifeTime);
                    go1.transform.position = data.myTransform.position + new Vector3(0, champ.unitHeight * 0.5f, 0);

                    GameObject go2 = ClHelper.CreateItemParticleForUnit(data.myTransform, "effect/items effect/punishment blood", lifeTime);
                    go2.transform.position = data.myTransform.position + new Vector3(0, data.unitHeight + 1.0f, 0);

                    // Applies a true-damage-over-time debuff with 4 in the third slot, 1.0 in both
                    // the fifth and sixth slots, and 50 as the damage value.
                    data.MakeDebuff(EUnitDebuffType.UDB_DOT_TRUE_DAMAGE, champ.ID, lifeTime, 0, time, time, GetItem_Punishment(), 0);
                }
            }
            break;

            // 정화
            case ItemID.Spell_Purification:
            {
                ClGame game = ClGame.Instance();
                List<ClUnit> list = game.listUnitTeamBlue;

                if (champ.teamType == ETeamType.TT_RED)
                {
                    list = game.listUnitTeamRed;
                }

                foreach (ClUnit unit in list)
                {
                    // For every life unit on the caster's team, clears all debuffs, whether from
                    // items or otherwise, and resets the CC state. The single particle plays at
                    // the caster only.
                    if ((unit.unitType & EUnitType.UT_LIFE) != 0)
                    {
                        unit.listDebuff.Clear();
                        unit.CCState = ECCStatus.CC_NONE;
                    }
                }

                GameObject go = ClHelper.CreateItemParticleForUnit(champ.myTransform, "effect/items effect/purification", 1.0f);
                go.transform.position = champ.myTransform.position;
            }
            break;

            // 구원
            case ItemID.Spell_Salvation:
            {
                if (HQ.instance)
                {
                    //블루팀
                    if (champ.teamType == ETeamType.TT_BLUE)
                    {
                        //현재 플레이어가 가지고 있는 히어로 데이터를 가져온다.
                        HeroData[] heroDatas = HQ.instance.playerData.GetHeroDatas();
                                                
                        //나와 팀Ai를 제외한 히어로들. 오른쪽으로 나타나야 하니까 1명은 꼭 나타난다.
                        int myId = (int)ClGame.Instance().currentControlUnit.unitID;
                        // Stays -1 when there is no team AI champion, so it can never match a real
                        // hero ID.
                        int teamAiId = -1;
                        if (ClGame.Instance().myTeamAiChamp != null)
                        {
                            teamAiId = (int)ClGame.Instance().myTeamAiChamp.unitID;
                        }

                        // Starts equal to myId, so the reroll loop below always runs at least once
                        // when it is entered.
                        int waitLoopSpawnID = myId;     // 초기값은 나 자신
                        int bonusHeroID = 0;

                        // The Exists check guarantees the loop can end. Example: hero IDs {me,
                        // teamAI, C} reroll until index 2 is drawn. If every hero is me or the
                        // team AI, the loop is skipped and index 0 is used.
                        if (System.Array.Exists(heroDatas, h => (int)h.ID != myId && (int)h.ID != teamAiId))
                        {
                            // 나자신이거나 팀Ai 일경우 루프
                            while (myId == waitLoopSpawnID || teamAiId == waitLoopSpawnID)
                            {
                                bonusHeroID = UnityEngine.Random.Range(0, heroDatas.Length);
                                waitLoopSpawnID = (int)heroDatas[bonusHeroID].ID;
                            }
                        }

                        ClGame.Instance().SpawnBonusHero((EUnitID)heroDatas[bonusHeroID].ID, champ.teamType, champ.lev);
                    }
                    //레드팀
                    else
                    {
                        // Casts a random integer from 0 to 49 to EUnitID and spawns that hero at
                        // the caster's level.
                        int randValue = UnityEngine.Random.Range(0, 50);
                        ClGame.Instance().SpawnBonusHero((EUnitID)randValue, champ.teamType, champ.lev);
                    }
                }
                else //광고 컷신에선 게임안의 히어로 아이템의 레벨값 등이 주어지지 않으므로 처리한다.
                {
                    // Without an HQ instance, blue always spawns UIDC_Pele, while red uses a
                    // random 0 to 49 cast to EUnitID.
                    int randValue = UnityEngine.Random.Range(0, 50);
                    
                    if (champ.teamType == ETeamType.TT_BLUE)
                    {
                        ClGame.Instance().SpawnBonusHero(EUnitID.UIDC_Pele, champ.teamType, champ.lev);                        
                    }
                    else
                    {
                        ClGame.Instance().SpawnBonusHero((EUnitID)randValue, champ.teamType, champ.lev);
                    }
                }
                
                //레드팀 AI도 히어로 2명이 나왔을 경우 2번째 인공지능 히어로를 따로 설정한다.
                ClGame.Instance().Invoke("SettingSecondHeroAi", 0.1f);
            }
            break;

            // 리인포스먼트
            case ItemID.Spell_Reinforcement:
            {
                // 3 is used when there is no HQ. Otherwise the capacity comes from the HQ
                // building's prefab at its current level.
                int unitCapacity = 3;
                
                if (HQ.instance)
                {             
                    BuildingData data = HQ.instance.playerData.placement.GetBuilding(Placement.CampType.HQ);
                    unitCapacity = HQ.instance.database.GetBuilding(data.ID).prefab.GetUnitCapacity(data.level);
                }
                
                // Staggers the spawns 0.2 seconds apart: a capacity of 3 schedules them at 0, 0.2
                // and 0.4 seconds. A capacity of 0 spawns nothing.
                for(int i =0; i<unitCapacity; ++i)
                {
                    champ.Invoke("SpawnSteelKnight", 0.2f * i);
                }
            }
            break;

            // 웨이큰스
            case ItemID.Spell_Weakness:
            {      
                float lifeTime = 3.0f;

                // Targets opposing champions, each getting a movement debuff with 3 in the
                // lifeTime slot and 0.5 as the amount.
                List<ClChamp> listAllChamp = ClGame.Instance().listChampTeamRed;

                if (champ.teamType == ETeamType.TT_RED)
                {
                    listAllChamp = ClGame.Instance().listChampTeamBlue;
                }

                foreach (ClChamp data in listAllChamp)
                {                    
                    GameObject go = ClHelper.CreateItemParticleForUnit(data.myTransform, "effect/items effect/weakness", lifeTime);
                    go.transform.position = data.myTransform.position + new Vector3(0, data.unitHeight * 0.5f, 0);

                    data.MakeDebuff(EUnitDebuffType.UDB_DECREASE_MOVE, champ.ID, 0, 0, lifeTime, GetItem_Weakness(), 0, 0);
                }
            }
            break;

            // 블라인드
            case ItemID.Spell_Blind:
            {        
                float lifeTime = 5.0f;

                // Targets opposing champions, each getting a 5-second blind.
                List<ClChamp> listAllChamp = ClGame.Instance().listChampTeamRed;

                if (champ.teamType == ETeamType.TT_RED)
                {
                    listAllChamp = ClGame.Instance().listChampTeamBlue;
                }

                foreach (ClChamp data in listAllChamp)
                {                    
                    GameObject go = ClHelper.CreateItemParticleForUnit(data.myTransform, "effect/items effect/blind", lifeTime);
                    go.transform.position = data.myTransform.position + new Vector3(0, data.unitHeight * 0.5f, 0);

                    data.MakeDebuff(EUnitDebuffType.UDB_BLIND, champ.ID, 0, 0, lifeTime, 0, 0, 0);
                }
            }
            break;

            // 쉴드
            case ItemID.Spell_Shield:
            {
                List<ClUnit> listAllUnit = ClGame.Instance().listUnitTeamBlue;

                if (champ.teamType == ETeamType.TT_RED)
                {
                    listAllUnit = ClGame.Instance().listUnitTeamRed;
                }

                float lifeTime = 6.0f;

                foreach (ClUnit data in listAllUnit)
                {
                    // Overwrites any shield a life unit on the caster's team already has with a
                    // fresh 300-point shield, with regen zeroed.
                    if ((data.unitType & EUnitType.UT_LIFE) != 0)
                    {
                        data.nanoshieldMaxHP = GetItem_Shield();
                        data.nanoshieldHP = data.nanoshieldMaxHP;
                        data.nanoshieldHPRegen = 0;

                        GameObject go = ClHelper.CreateItemParticleForUnit(data.myTransform, "effect/items effect/shield", lifeTime);
                        go.transform.position = data.myTransform.position + new Vector3(0, data.unitHeight * 0.1f, 0);

                        // The particle is stored on the unit, and DestroyShield is invoked after
                        // the same 6 seconds.
                        data.shieldEffect = go;
                        data.Invoke("DestroyShield", lifeTime);
                    }

                }
            }
            break;

            // 떨이
            case ItemID.Spell_Thief:
            {
                float lifeTime = 5.0f;

                // Always uses the blue champion list, whatever the caster's team, and blocks
                // inventory use for 5 seconds.
                List<ClChamp> listAllChamp = ClGame.Instance().listChampTeamBlue;

                foreach (ClChamp data in listAllChamp)
                {
                    GameObject go = ClHelper.CreateItemParticleForUnit(data.myTransform, "effect/items effect/heros item/thief", lifeTime);
                    go.transform.position = data.myTransform.position + new Vector3(0, data.unitHeight * 0.5f, 0);

                    data.MakeDebuff(EUnitDebuffType.UDB_DONT_USE_INVENTORY, champ.ID, 0, 0, lifeTime, 0, 0, 0);
                }
            }
            break;

            // 둔함
            case ItemID.Spell_Dullness:
            {
                float lifeTime = 10.0f;
                float addValue = 2.0f;

                // Also always targets blue champions, putting 2.0 in the mana-cost debuff for 10
                // seconds.
                List<ClChamp> listAllChamp = ClGame.Instance().listChampTeamBlue;

                foreach (ClChamp data in listAllChamp)
                {
                    GameObject go = ClHelper.CreateItemParticleForUnit(data.myTransform, "effect/items effect/heros item/dullness", lifeTime);
                    go.transform.position = data.myTransform.position + new Vector3(0, data.unitHeight * 0.5f, 0);

                    data.MakeDebuff(EUnitDebuffType.UDB_INCREASE_MANA_COST, champ.ID, 0, 0, lifeTime, addValue, 0, 0);
                }
            }
            break;

            // 무기력
            case ItemID.Spell_Clumsiness:
            {
                float lifeTime = 10.0f;
                float addValue = 2.0f;

                // Blue champions again, with 2.0 as the cooldown-increase amount for 10 seconds.
                List<ClChamp> listAllChamp = ClGame.Instance().listChampTeamBlue;

                foreach (ClChamp data in listAllChamp)
                {
                    GameObject go = ClHelper.CreateItemParticleForUnit(data.myTransform, "effect/items effect/heros item/clumsiness", lifeTime);
                    go.transform.position = data.myTransform.position + new Vector3(0, data.unitHeight * 0.5f, 0);

                    data.MakeDebuff(EUnitDebuffType.UDB_INCREASE_COOLDOWN, champ.ID, 0, 0, lifeTime, addValue, 0, 0);
                }
            }
            break;

        }

        // Reached for every non-null champion, whether or not a case matched.
        return true;
    }
}
