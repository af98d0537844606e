/*
 * A clickable slot on a battle info panel that shows a tooltip for one item of a chosen hero when
 * clicked. Playername picks whose data is read. Player1 reads the player's own HQ. Player2 reads
 * the enemy HQ in TreasureHunt and the player's own Camp in other missions. Player3 reads the
 * enemy HQ and Player4 the enemy Camp. Player2 to Player4 do nothing in Dungeon missions. index
 * then picks either an inventory entry or a spell entry, and the item is passed to
 * Ingame_UIPageTooltip.set.
 */
using UnityEngine;

public class BattleInfo_Click_Item : MonoBehaviour {

    private Transform _transform;
 
    /// <summary>
    /// Compared against the literal strings "Player1" to "Player4" in On_Click_Item; any other
    /// value makes a click do nothing.
    /// </summary>
    public string Playername;
    /// <summary>
    /// Slot number counted from 1: slots 1 to 6 map to inventory entries 0 to 5, and slots 7 and 8
    /// map to spell entries 0 and 1. Other values show no tooltip.
    /// </summary>
    public int index;

	// Use this for initialization
	void Start () {
        if (_transform == null)
            _transform = transform;
        
	}

    /// <summary>
    /// A null item is ignored, so an empty slot produces no tooltip call.
    /// </summary>
    void Item_Show_Tooltip(ItemData itemdata)
    {
        if (itemdata != null)
            Ingame_UIPageTooltip.set(itemdata);
    }
	/// <summary>
	/// Every branch follows the same two steps: first it resolves the item array and the spell
	/// array, then it indexes one of them by index. A tooltip appears only when both arrays were
	/// found.
	/// </summary>
	void On_Click_Item()
	{
        ItemData[] itemDatas = null;
        ItemData[] itemSpells = null;
        
        // Player1 always reads the player's own HQ hero and spells, whatever the mission type.
        if (Playername == "Player1")
        {
            // GetHero is called twice, once for the null test and once to read the inventory; a
            // missing hero leaves itemDatas null.
            if(HQ.instance.playerData.placement.GetHero(Placement.CampType.HQ) != null)
                itemDatas = HQ.instance.playerData.placement.GetHero(Placement.CampType.HQ).inventory.GetItems();
            else
                itemDatas = null;

            if(HQ.instance.playerData.placement.GetSpells(Placement.CampType.HQ) != null)
                itemSpells = HQ.instance.playerData.placement.GetSpells(Placement.CampType.HQ);
            else
                itemSpells = null;

            // Both arrays must be present, so a hero with no spell array shows no inventory
            // tooltip either.
            if(itemDatas != null && itemSpells != null) 
            {
                // Example: index 3 reads itemDatas[2], and only when the array has at least 3
                // entries; a shorter array falls through to the spell test, which fails for 3.
                if (index < 7 && (index-1) < itemDatas.Length)
                {
                    // An empty inventory slot returns without showing anything.
                    if (itemDatas[index - 1] == null)
                        return;
                    Item_Show_Tooltip(itemDatas[index - 1]);
                }
                else if ((index == 7 && (index - 7) < itemSpells.Length) || (index == 8 && (index - 7) < itemSpells.Length))
                {
                    if (itemSpells[index-7] == null)
                        return;
                    Item_Show_Tooltip(itemSpells[index-7]);
                }
            }
        }
        else if (Playername == "Player2" && ClGame.Instance().missionInfo.type != MissionInfo.Type.Dungeon)
        {
            // For Player2 the source depends on the mission type: TreasureHunt shows the enemy HQ
            // hero, and any other non-Dungeon mission falls to the else branch.
            if(ClGame.Instance().missionInfo.type == MissionInfo.Type.TreasureHunt)
            {
                if (HQ.instance.enemyPlacement.GetHero(Placement.CampType.HQ) != null)
                    itemDatas = HQ.instance.enemyPlacement.GetHero(Placement.CampType.HQ).inventory.GetItems();
                else
                    itemDatas = null;

                if (HQ.instance.enemyPlacement.GetSpells(Placement.CampType.HQ) != null)
                    itemSpells = HQ.instance.enemyPlacement.GetSpells(Placement.CampType.HQ);
                else
                    itemSpells = null;

                if (itemDatas != null && itemSpells != null)
                {
                    if (index < 7 && (index - 1) < itemDatas.Length)
                    {
                        if (itemDatas[index - 1] == null)
                            return;
                        Item_Show_Tooltip(itemDatas[index - 1]);
                    }
                    else if ((index == 7 && (index - 7) < itemSpells.Length) || (index == 8 && (index - 7) < itemSpells.Length))
                    {
                        if (itemSpells[index - 7] == null)
                            return;
                        Item_Show_Tooltip(itemSpells[index - 7]);
                    }
                }

            }
            else
            {
                // Outside TreasureHunt, Player2 shows the player's own Camp hero rather than an
                // enemy.
                if (HQ.instance.playerData.placement.GetHero(Placement.CampType.Camp) != null)
                    itemDatas = HQ.instance.playerData.placement.GetHero(Placement.CampType.Camp).inventory.GetItems();
                else
                    itemDatas = null;

                if (HQ.instance.playerData.placement.GetSpells(Placement.CampType.Camp) != null)
                    itemSpells = HQ.instance.playerData.placement.GetSpells(Placement.CampType.Camp);
                else
                    itemSpells = null;

                if (itemDatas != null && itemSpells != null)
                {
                    if (index < 7 && (index - 1) < itemDatas.Length)
                    {
                        if (itemDatas[index - 1] == null)
                            return;
                        Item_Show_Tooltip(itemDatas[index - 1]);
                    }
                    else if ((index == 7 && (index - 7) < itemSpells.Length) || (index == 8 && (index - 7) < itemSpells.Length))
                    {
                        if (itemSpells[index - 7] == null)
                            return;
                        Item_Show_Tooltip(itemSpells[index - 7]);
                    }
                }
            }
        }
        else if (Playername == "Player3" && ClGame.Instance().missionInfo.type != MissionInfo.Type.Dungeon)
        {
            // Player3 reads the enemy HQ hero, the same source Player2 uses in TreasureHunt.
            if (HQ.instance.enemyPlacement.GetHero(Placement.CampType.HQ) != null)
                itemDatas = HQ.instance.enemyPlacement.GetHero(Placement.CampType.HQ).inventory.GetItems();
            else
                itemDatas = null;

            if (HQ.instance.enemyPlacement.GetSpells(Placement.CampType.HQ) != null)
                itemSpells = HQ.instance.enemyPlacement.GetSpells(Placement.CampType.HQ);
            else
                itemSpells = null;

            if (itemDatas != null && itemSpells != null)
            {
                if (index < 7 && (index - 1) < itemDatas.Length)
                {
                    if (itemDatas[index - 1] == null)
                        return;
                    Item_Show_Tooltip(itemDatas[index - 1]);
                }
                else if ((index == 7 && (index - 7) < itemSpells.Length) || (index == 8 && (index - 7) < itemSpells.Length))
                {
                    if (itemSpells[index - 7] == null)
                        return;
                    Item_Show_Tooltip(itemSpells[index - 7]);
                }
            }
        }else if(Playername == "Player4" && ClGame.Instance().missionInfo.type != MissionInfo.Type.Dungeon)
        {
            // Player4 reads the enemy Camp hero and spells.
            if (HQ.instance.enemyPlacement.GetHero(Placement.CampType.Camp) != null)
                itemDatas = HQ.instance.enemyPlacement.GetHero(Placement.CampType.Camp).inventory.GetItems();
            else
                itemDatas = null;

            if (HQ.instance.enemyPlacement.GetSpells(Placement.CampType.Camp) != null)
                itemSpells = HQ.instance.enemyPlacement.GetSpells(Placement.CampType.Camp);
            else
                itemSpells = null;

            if (itemDatas != null && itemSpells != null)
            {
                if (index < 7 && (index - 1) < itemDatas.Length)
                {
                    if (itemDatas[index - 1] == null)
                        return;
                    Item_Show_Tooltip(itemDatas[index - 1]);
                }
                else if ((index == 7 && (index - 7) < itemSpells.Length) || (index == 8 && (index - 7) < itemSpells.Length))
                {
                    if (itemSpells[index - 7] == null)
                        return;
                    Item_Show_Tooltip(itemSpells[index - 7]);
                }
            }
        }

    }


}
