/*
 * Shows one camp's placement: a hero illustration with its inventory, plus six minion slots, all
 * read from the player's current placement for the camp in _camp. Awake finds the widgets by child
 * name and subscribes OnEnablePage to HQ's placement-update event, so the view redraws each time
 * that event fires. OnDestroy unsubscribes the same method. Every refresh reads
 * HQ.instance.playerData.placement directly and keeps no copy of the data.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICamp : MonoBehaviour
{
    /// <summary>
    /// Chooses which camp this view reads; it is set from outside and never changed here.
    /// </summary>
    public Placement.CampType _camp;

	UISprite _illustration;
    UIInventory _inventory;
	List<UIMinion> _minions = new List<UIMinion>();

	void Awake()
	{
        Transform root = transform;
		_illustration = Utilities.FindComponent<UISprite>(root, "Hero Illustration");
		_inventory = Utilities.FindComponent<UIInventory>(root, "Inventory");
		// Expects children named "Minion 0" through "Minion 5". List index i matches the slot
		// index later passed to GetMinion, so _minions[i] always shows slot i.
		for(int i=0; i<6; ++i)
		{
            UIMinion minion = new UIMinion();
            Transform minionRoot = Utilities.Find(root, "Minion " + i);
            minion.illustration = Utilities.FindComponent<UISprite>(minionRoot, "Illustration");
            minion.rank = Utilities.FindComponent<UILabel>(minionRoot, "Label");
            minion.background = Utilities.FindComponent<UISprite>(minionRoot, "Background");
            _minions.Add(minion);
		}

        HQ.RegistEvent(HQ.EventType.UpdatePlamcement, new HQ.EventListener(OnEnablePage));
    }

    void OnDestroy()
    {
        // A new delegate built from the same instance method compares equal to the one registered
        // in Awake, so it identifies the same listener.
        HQ.RemoveEvent(HQ.EventType.UpdatePlamcement, new HQ.EventListener(OnEnablePage));
    }

    void OnEnablePage()
    {
        PlayerPlacement placement = HQ.instance.playerData.placement;
        // With no placement the method returns before touching any widget, so the previous display
        // stays.
        if (placement == null)
        {
            return;
        }

        HeroData heroData = placement.GetHero(_camp);
        if (heroData != null)
        {
            _illustration.color = Color.white;
            _illustration.spriteName = Utilities.CheckSpriteName(_illustration, heroData.ID.ToString(), "no_illustrations");
            _inventory.inventory = heroData.inventory;
        }
        else
        {
            // With no hero, the illustration is tinted black instead of hidden, and the inventory
            // view is emptied.
            _illustration.color = Color.black;
            _inventory.inventory = null;
        }

        Localization localization = Localization.instance;
        // Minion slots are refreshed only when Localization exists, because the rank text needs
        // its "Rank" format string. Without it the slots keep their old state.
        if (localization != null)
        {
            for (int i = 0; i < 6; ++i)
            {
                MinionData minionData = placement.GetMinion(_camp, i);
                if (minionData != null)
                {
                    _minions[i].illustration.gameObject.active = true;
                    _minions[i].illustration.spriteName = Utilities.CheckSpriteName(_minions[i].illustration, minionData.ID.ToString(), "no_illustrations");
                    _minions[i].rank.gameObject.active = true;
                    _minions[i].rank.text = string.Format(localization.Get("Rank"), minionData.rank);
                }
                else
                {
                    _minions[i].illustration.gameObject.active = false;
                    _minions[i].rank.gameObject.active = false;
                }
                // The background is set to black for every slot, filled or empty.
                _minions[i].background.color = Color.black;
            }
        }
    }

    /// <summary>
    /// Holds the three widgets of one minion slot; filled once in Awake.
    /// </summary>
    class UIMinion
    {
        public UISprite illustration;
        public UILabel rank;
        public UISprite background;
    }
}
