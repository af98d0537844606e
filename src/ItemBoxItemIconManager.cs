/*
 * Manages the five item box icons: health, mana and rejuvenation potions in slots 0 to 2, and two
 * spells from the HQ placement in slots 3 and 4. Start links each icon to this manager, sets the
 * potion cooldowns and schedules InitItemBoxIcons, which reads counts from the player inventory.
 * Every LateUpdate blocks or unblocks icons based on the controlled champion and spell-specific
 * rules, then refreshes the spell sprites and counts. A click on a ready icon returns through
 * TouchedIcon, which applies the item, lowers the counts and starts that icon's cooldown while
 * items remain.
 */
using UnityEngine;

public class ItemBoxItemIconManager : MonoBehaviour
{
    public ItemBoxIconProcess[] itemIcons;

    private ItemBoxUiAnchorManager itemBoxUiAnchorManager;

    /// <summary>
    /// Hero data list of the player, used only to decide whether Salvation can be unblocked.
    /// </summary>
    private HeroData[] herodatas;

    /// <summary>
    /// Local potion counts. In Challenge mode they can be capped below the inventory amount, which
    /// is lowered alongside them on each use.
    /// </summary>
    private int _healthPotionCnt;
    private int _manaPotionCnt;
    private int _rejuvenationPotionCnt;

    private ItemData testPotionData1;
    private ItemData testPotionData2;
    private ItemData testPotionData3;
    private ItemData testData1;
    private ItemData testData2;

    void Start()
    {
        itemBoxUiAnchorManager = GetComponent<ItemBoxUiAnchorManager>();

        for (int i = 0; i < itemIcons.Length; i++)
            itemIcons[i].SetItemBoxItemIconManager(this);

        // Health and mana get a 5-second cooldown and rejuvenation none; the spell icons keep
        // their own progressTime.
        itemIcons[0].SetProgressTime(5f);
        itemIcons[1].SetProgressTime(5f);
        itemIcons[2].SetProgressTime(0f);

        if (HQ.instance != null)
            Invoke("InitItemBoxIcons", 0.01f);

        if (HQ.instance)
            herodatas = HQ.instance.playerData.GetHeroDatas();
    }
    void LateUpdate()
    {
        // The cast yields null when the controlled unit is not a ClChamp, and then all five icons
        // are blocked.
        ClChamp myChamp = ClGame.Instance().currentControlUnit as ClChamp;

        // First pass over all five icons: a dead champion blocks them. A living one unblocks them,
        // unless a UDB_DONT_USE_INVENTORY debuff is present, which blocks them again.
        for (int i = 0; i < 5; i++)
        {
            if (myChamp)
            {
                if (myChamp.IsDead())
                    itemIcons[i].BlockSprite();
                else
                {
                    itemIcons[i].UnBlockSprite();
                    foreach (ClDebuff debuff in myChamp.listDebuff)
                    {
                        if (debuff.type == EUnitDebuffType.UDB_DONT_USE_INVENTORY)
                            itemIcons[i].BlockSprite();
                    }
                }
            }
            else
                itemIcons[i].BlockSprite();
        }
        // Second pass for the spell icons can override the first pass. For example, a Resurrection
        // icon is blocked again while the champion is alive.
        ItemData itemDataMira1 = GetSpell(Placement.CampType.HQ, 0);
        CheckIconStateToBlockOrNot(myChamp, itemIcons[3], itemDataMira1);
        ItemData itemDataMira2 = GetSpell(Placement.CampType.HQ, 1);
        CheckIconStateToBlockOrNot(myChamp, itemIcons[4], itemDataMira2);
        
        UpdateSpellIcon();

    }

    public void InitItemBoxIcons()
    {
        // A count of 0 empties the icon, which then ignores clicks for the rest of its life.
        _healthPotionCnt = GetPotionCnt(ItemID.HealthPotion);
        if (_healthPotionCnt == 0)
            itemIcons[0].EmptyItemImage();

        // Challenge mode caps the usable counts at 20 health, 20 mana and 10 rejuvenation. For
        // example, 35 health potions show as 20.
        if (HQ.instance != null && 
            HQ.instance.gameMode == GameMode.Challenge &&
            _healthPotionCnt > 20)
            _healthPotionCnt = 20;
        itemIcons[0].SetItemCount(_healthPotionCnt);

        _manaPotionCnt = GetPotionCnt(ItemID.ManaPotion);
        if (_manaPotionCnt == 0)
            itemIcons[1].EmptyItemImage();

        if (HQ.instance != null && 
            HQ.instance.gameMode == GameMode.Challenge &&
            _manaPotionCnt > 20)
            _manaPotionCnt = 20;
        itemIcons[1].SetItemCount(_manaPotionCnt);

        _rejuvenationPotionCnt = GetPotionCnt(ItemID.RejuvenationPotion);
        if (_rejuvenationPotionCnt == 0)
            itemIcons[2].EmptyItemImage();

        if (HQ.instance != null && 
            HQ.instance.gameMode == GameMode.Challenge &&
            _rejuvenationPotionCnt > 10)
            _rejuvenationPotionCnt = 10;
        itemIcons[2].SetItemCount(_rejuvenationPotionCnt);

        UpdateSpellIcon();
    }

    /// <summary>
    /// A missing spell or one with 0 left hides the count and empties the icon. Otherwise the
    /// sprite is named after the item ID and the amount is shown.
    /// </summary>
    void UpdateSpellIcon()
    {
        ItemData itemDataMiracle1 = GetSpell(Placement.CampType.HQ, 0);

        if (itemDataMiracle1 == null || itemDataMiracle1.amount == 0)
        {
            itemIcons[3].SetItemCount(0);
            itemIcons[3].EmptyItemImage();

        }
        else
        {
            itemIcons[3].SetItemSprite(itemDataMiracle1.ID.ToString());
            itemIcons[3].SetItemCount(itemDataMiracle1.amount);
        }

        ItemData itemDataMiracle2 = GetSpell(Placement.CampType.HQ, 1);

        if (itemDataMiracle2 == null || itemDataMiracle2.amount == 0)
        {
            itemIcons[4].EmptyItemImage();
            itemIcons[4].SetItemCount(0);
        }
        else
        {
            itemIcons[4].SetItemSprite(itemDataMiracle2.ID.ToString());
            itemIcons[4].SetItemCount(itemDataMiracle2.amount);
        }
    }

    

    /// <summary>
    /// Ignored while the game waits to start. Each branch starts the cooldown only when the item
    /// was applied and some remain.
    /// </summary>
    public void TouchedIcon( ITEMBOX_ITEM item )
    {
        if (ClGame.Instance().isWaitForStart )
            return;

        ClChamp myChamp = ClGame.Instance().currentControlUnit as ClChamp;

        if (item == ITEMBOX_ITEM.HEALTHPOTION)
        {
            // Passed by ref so the helper can lower the local count directly.
            if (ItemPotionProcess(myChamp, ItemID.HealthPotion, itemIcons[0], ref _healthPotionCnt))
                itemIcons[0].StartProgress();
        }
        else if (item == ITEMBOX_ITEM.MANAPOTION)
        {
            if (ItemPotionProcess(myChamp, ItemID.ManaPotion, itemIcons[1], ref _manaPotionCnt))
                itemIcons[1].StartProgress();
        }
        else if (item == ITEMBOX_ITEM.REJUVENATIONPOTION)
        {
            if (ItemPotionProcess(myChamp, ItemID.RejuvenationPotion, itemIcons[2], ref _rejuvenationPotionCnt))
                itemIcons[2].StartProgress();
        }
        else if (item == ITEMBOX_ITEM.MIRACLEITEM_1)
        {
            if (ItemMiracleProcess(myChamp, 0, itemIcons[3]))
                itemIcons[3].StartProgress();
        }

        else if (item == ITEMBOX_ITEM.MIRACLEITEM_2)
        {
            if (ItemMiracleProcess(myChamp, 1, itemIcons[4]))                
                itemIcons[4].StartProgress();
        }
    }

    private int GetPotionCnt(ItemID potionId)
    {
        if ( !HQ.instance )
            return 0;

        ItemData itemData = HQ.instance.playerData.inventory.GetItem(potionId);
        if (itemData != null)
            return itemData.amount;
        else
            return 0;
    }

    private ItemData GetSpell(Placement.CampType camp, int itemSlot)
    {
        if ( !HQ.instance )
            return null;

        return HQ.instance.playerData.placement.GetSpell(camp, itemSlot); 
    }

    /// <summary>
    /// Fetches the inventory entry for the potion. Without an HQ it returns false and leaves the
    /// icon untouched.
    /// </summary>
    private bool ItemPotionProcess(ClChamp champ,ItemID potionID, ItemBoxIconProcess itemIcon, ref int itemAmount)
    {
        if (HQ.instance == null)
            return false;
        ItemData itemData = HQ.instance.playerData.inventory.GetItem(potionID);

        return ItemPotionProcess(champ, potionID, itemIcon, itemData, ref itemAmount);
    }
    /// <summary>
    /// If the local count is positive and the item applies to the champion, both counts drop by
    /// one; a failed apply returns false with nothing changed. True is returned only while some
    /// remain. Example: a count of 1 is applied, drops to 0, the icon is emptied and no cooldown
    /// starts.
    /// </summary>
    private bool ItemPotionProcess(ClChamp champ, ItemID potionID, ItemBoxIconProcess itemIcon, ItemData itemData, ref int itemAmount)
    {
        if (itemData != null)
        {
            if( itemAmount > 0 )
            {
                if( ClItemBonus.ApplyGameItem( champ, potionID ))
                {
                    itemAmount -= 1;
                    itemData.amount--;
                }
                else
                {
                    return false;
                }
            }

            if (itemAmount > 0)
            {
                itemIcon.SetItemCount(itemAmount);
                return true;
            }
           
        }
       

        itemIcon.SetItemCount(0);
        itemIcon.EmptyItemImage();
        return false;
    }

    public bool ItemMiracleProcess(ClChamp champ, int itemSlot, ItemBoxIconProcess itemIcon)
    {
        ItemData itemData = HQ.instance.playerData.placement.GetSpell( Placement.CampType.HQ, itemSlot);

        return ItemMiracleProcess(champ, itemIcon, itemData);

    }


    /// <summary>
    /// Same flow as the potion helper, but it counts on itemData.amount alone, since there is no
    /// separate local count.
    /// </summary>
    public bool ItemMiracleProcess(ClChamp champ, ItemBoxIconProcess itemIcon, ItemData itemData)
    {   
        if( itemData != null  )
        {
            if (itemData.amount > 0)
            {
                if (ClItemBonus.ApplyGameItem(champ, itemData.ID))
                {
                    itemData.amount -= 1;
                }
                else
                {
                    return false;
                }
            }

            if (itemData.amount > 0)
            {
                itemIcon.SetItemCount(itemData.amount);

                return true;
            }            
        }

        itemIcon.SetItemCount(0);
        itemIcon.EmptyItemImage();
        return false;
    }

    /// <summary>
    /// Does nothing without a spell or a champion. An icon in cooldown stays blocked. Salvation and
    /// Reinforcement are always blocked in Dungeon and TreasureHunt. Resurrection and Salvation are
    /// blocked while the champion lives, and other spells keep the state from the first pass.
    /// </summary>
    void CheckIconStateToBlockOrNot(ClChamp champ, ItemBoxIconProcess itemIcon, ItemData itemData)
    {
        if (itemData == null)
            return;
        if (champ == null)
            return;
        if (itemIcon.IsProgress())
        {
            itemIcon.BlockSprite();
            return;
        }
        if (ClGame.Instance().missionInfo.type == MissionInfo.Type.Dungeon || ClGame.Instance().missionInfo.type == MissionInfo.Type.TreasureHunt)
        {
            switch (itemData.ID)
            {
                case ItemID.Spell_Salvation:
                case ItemID.Spell_Reinforcement:
                    itemIcon.BlockSprite();
                    return;
            }
        }

        switch (itemData.ID)
        {
            case ItemID.Spell_Resurrection:
            case ItemID.Spell_Salvation:
                if (!champ.IsDead())
                    itemIcon.BlockSprite();
                else
                {
                    if (herodatas != null)
                    {
                        if (itemData.ID == ItemID.Spell_Salvation)
                        {
                            // The first pass already blocked the icons for the dead champion, so
                            // Salvation stays blocked unless there is more than one hero datum, or
                            // more than two when a team AI champion exists.
                            if (ClGame.Instance().myTeamAiChamp == null)
                            {
                                if (herodatas.Length > 1)
                                    itemIcon.UnBlockSprite();
                            }
                            else
                            {
                                if (herodatas.Length > 2)
                                    itemIcon.UnBlockSprite();
                            }
                        }
                        else
                            itemIcon.UnBlockSprite();
                    }
                    else
                        itemIcon.UnBlockSprite();
                }
                break;
           
        }
    }

    

    /// <summary>
    /// Builds one of each potion with amount 1 and two spells with charge 2, and puts the spell
    /// sprites on icons 3 and 4.
    /// </summary>
    private void CreateDebugData()
    {
        testPotionData1 = new ItemData(ItemID.HealthPotion);
        testPotionData1.amount = 1;

        testPotionData2 = new ItemData(ItemID.ManaPotion);
        testPotionData2.amount = 1;

        testPotionData3 = new ItemData(ItemID.RejuvenationPotion);
        testPotionData3.amount = 1;

        UIDatabase.Item itemSpell = new UIDatabase.Item(ItemID.Spell_Shield);
        itemSpell.charge = 2;
        testData1 = new ItemData(itemSpell);
        itemIcons[3].SetItemSprite(testData1.ID.ToString());

        UIDatabase.Item itemSpell1 = new UIDatabase.Item(ItemID.Spell_Blind);
        itemSpell1.charge = 2;
        testData2 = new ItemData(itemSpell1);
        itemIcons[4].SetItemSprite(testData2.ID.ToString());
    }
}
