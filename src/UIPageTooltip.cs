using UnityEngine;

/// <summary>
/// Responsible for showing information about a certain item.
/// </summary>

public class UIPageTooltip : UIPage
{
    private Transform _transform;
    private static Transform _title;
    private UISprite _icon;
    private UISprite _enchantment;
    private UILabel _name;
    public UILabel _desc;
    private UILabel _question;
    private static UIButtonPressedButton _AttachButton;
    private static UIButtonPressedButton _DetachButton;
    private static UIButtonPressedButton _NoButton;

    public static bool step_isstone = false;
    public static bool step_ispowerscroll = false;
    private static ItemData temp;
    private static UIStoreInventorySlot uistoreInv;
    public UIInventory uiinv;
    public UIPageEnhancement uipageEnhancement;
    public UIHeroItemSlot _heroItemSlot;
    public UIEnhancementStoneSlot _enhancementStoneSlot;
    public UIPowerScrollSlot _powerScrollSlot;

    private static UIPageTooltip _instance = null;

    private void Awake()
    {
        _instance = this;
    }

    private void OnDestroy()
    {
        _instance = null;
    }

    public override void OnInit()
    {
        _transform = base.transform;

        _title = Utilities.Find(_transform, "Title");
        _title.gameObject.SetActiveRecursively(false);
        _icon = Utilities.FindComponent<UISprite>(_transform, "Icon");
        _enchantment = Utilities.FindComponent<UISprite>(_transform, "Enchantment");
        _name = Utilities.FindComponent<UILabel>(_transform, "Label - Name");
        _question = Utilities.FindComponent<UILabel>(_transform, "Label - Desc");
        _question.text = string.Empty;

        _AttachButton = Utilities.FindComponent<UIButtonPressedButton>(_transform, "Button - Attach");
        _AttachButton.gameObject.SetActiveRecursively(false);

        _DetachButton = Utilities.FindComponent<UIButtonPressedButton>(_transform, "Button - Detach");
        _DetachButton.gameObject.SetActiveRecursively(false);

        _NoButton = Utilities.FindComponent<UIButtonPressedButton>(_transform, "Button - No");
        _NoButton.gameObject.SetActiveRecursively(false);


    }
    /// <summary>
    /// Static so other pages can call it without a reference; stores the item and the slot it came
    /// from for OnAttach, and hides Detach so only one action button shows.
    /// </summary>
    public static void Enable__AttachButton(ItemData itemData, UIStoreInventorySlot slot)
    {
        temp = itemData;
        uistoreInv = slot;
        _AttachButton.gameObject.SetActiveRecursively(true);
        _DetachButton.gameObject.SetActiveRecursively(false);
    }
    public static void Disable__AttachButton()
    {
        _AttachButton.gameObject.SetActiveRecursively(false);
    }
    /// <summary>
    /// Detach needs no slot: OnDetach resets the enhancement page instead of putting the item back
    /// into a store slot.
    /// </summary>
    public static void Enable__DetachButton(ItemData itemData)
    {
        temp = itemData;
        _DetachButton.gameObject.SetActiveRecursively(true);
        _AttachButton.gameObject.SetActiveRecursively(false);

    }
    public static void Disable__DetachButton()
    {
        _DetachButton.gameObject.SetActiveRecursively(false);
    }
    /// <summary>
    /// Detaching a weapon clears scroll and stone as well, and detaching a stone also clears the
    /// scroll, so no lower-tier piece stays attached without what it depends on.
    /// </summary>
    public void OnDetach()
    {
        if (temp.GetItemType() == ItemType.Weapon)
        {
            uipageEnhancement.ResetPowerScroll();
            uipageEnhancement.ResetEnhancementStone();
            uipageEnhancement.ResetTargetItem();
        }
        else if (temp.GetItemType() == ItemType.PowerScroll)
        {
            uipageEnhancement.ResetPowerScroll();
        }
        else if (temp.ID == ItemID.EnhancementStone)
        {
            uipageEnhancement.ResetPowerScroll();
            uipageEnhancement.ResetEnhancementStone();
        }
        uipageEnhancement._playerInventory.Rebuild();
    }
    public void OnAttach()
    {
        if (temp != null)
        {
            if (temp.GetItemType() == ItemType.Weapon)
            {
                // The hero slot hands back whatever it held, and that goes into the store slot the
                // new weapon came from, so the two swap places.
                uistoreInv.ReplaceItem(_heroItemSlot.ReplaceItem(temp));
                uipageEnhancement.SetTargetItem(temp);
                uipageEnhancement._playerInventory.Rebuild();
                // When step_isstone is set, the stones are pulled in right after the weapon is
                // attached.
                if (step_isstone) OnAttach_stone();
            }
            else if (temp.GetItemType() == ItemType.PowerScroll)
            {
                uistoreInv.ReplaceItem(_powerScrollSlot.ReplaceItem(temp));
                uipageEnhancement.SetPowerScroll(temp);
                uipageEnhancement._playerInventory.Rebuild();
            }
            else if (temp.ID == ItemID.EnhancementStone)
            {
                OnAttach_stone();
            }
        }
    }

    /// <summary>
    /// Gathers every enhancement stone in the store inventory into one stack and attaches it.
    /// Example: slots holding 3 and 2 stones give one stack of 5, and both slots are emptied.
    /// </summary>
    public void OnAttach_stone()
    {
        ItemData temp_stone = new ItemData(ItemID.EnhancementStone);
        // The new stack starts at zero and counts only the stones found in the loop.
        temp_stone.amount = 0;
        if (temp_stone == null)
        {
            Debug.Log("temp_stone is null");
        }

        foreach (UIStoreInventorySlot slot in uiinv._slots)
        {
            if (slot.GetItemData_inStoreInventory() != null && slot.GetItemData_inStoreInventory().ID == temp_stone.ID)
            {
                // uistoreInv ends up as the last slot holding stones, so whatever the stone slot
                // held before goes back there.
                uistoreInv = slot;
                temp_stone.amount += slot.GetItemData_inStoreInventory().amount;
                uistoreInv.ReplaceItem(null);
            }
        }

        // If no slot held stones, uistoreInv keeps the slot from the last attach call and the new
        // stack has amount 0.
        uistoreInv.ReplaceItem(_enhancementStoneSlot.ReplaceItem(temp_stone));
        uipageEnhancement.SetEnhancementStone(temp_stone);
        uipageEnhancement._playerInventory.Rebuild();

    }

    public static void Set(ItemData itemData)
    {
        _title.gameObject.SetActiveRecursively(false);
        _AttachButton.gameObject.SetActiveRecursively(false);
        _DetachButton.gameObject.SetActiveRecursively(false);
        _NoButton.gameObject.SetActiveRecursively(false);

        // _instance is read here before the null check below, so Set assumes the page has already
        // woken.
        _instance._question.text = string.Empty;
        if (_instance != null && itemData != null)
        {
            string icon_name = itemData.GetIconName();
            _instance._icon.spriteName = _instance._icon.CheckSpriteName(icon_name, "no_icon");

            // Only weapons of rank 4 or higher show an enchantment overlay; any other item hides
            // it by setting alpha to 0.
            if (itemData.GetItemType() != ItemType.Weapon || itemData.rank < 4)
            { 
                _instance._enchantment.alpha = 0f; 
            }
            else
            {
                string enchantment_name = "Enchantment_" + itemData.enchantment.ToString();
                _instance._enchantment.spriteName = _instance._enchantment.CheckSpriteName(enchantment_name, "no_icon");
                // A missing enchantment sprite is shown at half alpha instead of being hidden.
                _instance._enchantment.alpha = (_instance._enchantment.spriteName == "no_icon") ? 0.5f : 1f;
            }
            _instance._desc.text = Localization.instance.Get(icon_name + "_Desc");

            
                // Only rank exactly 4 gets the enchanted name and the extra enchantment
                // description; higher ranks show the overlay but use the plain name.
                if (itemData.GetItemType() == ItemType.Weapon && itemData.rank == 4)
                {
                    string enchantment_name = "Enchantment_" + itemData.enchantment.ToString();
                    
                    _instance._name.text = string.Format(Localization.instance.Get("EnchantedItem"),
                                                            Localization.instance.Get(enchantment_name), 
                                                            Localization.instance.Get(icon_name));
                    _instance._desc.text = Localization.instance.Get(icon_name + "_Desc") + "\n" +
                                            Localization.instance.Get(enchantment_name + "_Desc");
                }
                else
                {
                    _instance._name.text = Localization.instance.Get(icon_name);
                    _instance._desc.text = Localization.instance.Get(icon_name + "_Desc");
                }
            
  
           
            _instance.Show(ActivateOption.ShowPopup);
        }
    }

    /// <summary>
    /// The weapon, scroll or stone offer prompt: shows the title, Attach and No, and asks the
    /// player to confirm selecting the item.
    /// </summary>
    public static void Set_case_Upgrade(ItemData itemData, UIStoreInventorySlot slot)
    {
        _title.gameObject.SetActiveRecursively(true);
        Enable__AttachButton(itemData, slot);
        Disable__DetachButton();
        _NoButton.gameObject.SetActiveRecursively(true);

        if (_instance != null && itemData != null)
        {
            string icon_name = itemData.GetIconName();
            _instance._icon.spriteName = _instance._icon.CheckSpriteName(icon_name, "no_icon");

            // Unlike Set, a qualifying weapon keeps the enchantment alpha it had from the last
            // call.
            if (itemData.GetItemType() != ItemType.Weapon || itemData.rank < 4)
            {
                _instance._enchantment.alpha = 0f;
            }

            _instance._desc.text = Localization.instance.Get(icon_name + "_Desc");


            _instance._name.text = Localization.instance.Get(icon_name);
            _instance._question.text = Localization.instance.Get("Upgrade_Item_Select");
 

            _instance.Show(ActivateOption.ShowPopup);
        }
    }

    /// <summary>
    /// Same steps and prompt text as Set_case_Upgrade.
    /// </summary>
    public static void Set_case_Enhancement(ItemData itemData, UIStoreInventorySlot slot)
    {
        _title.gameObject.SetActiveRecursively(true);
        Enable__AttachButton(itemData, slot);
        Disable__DetachButton();
        _NoButton.gameObject.SetActiveRecursively(true);

        if (_instance != null && itemData != null)
        {
            string icon_name = itemData.GetIconName();
            _instance._icon.spriteName = _instance._icon.CheckSpriteName(icon_name, "no_icon");

            if (itemData.GetItemType() != ItemType.Weapon || itemData.rank < 4)
            {
                _instance._enchantment.alpha = 0f;
            }

            _instance._desc.text = Localization.instance.Get(icon_name + "_Desc");


            _instance._name.text = Localization.instance.Get(icon_name);
            _instance._question.text = Localization.instance.Get("Upgrade_Item_Select");

            _instance.Show(ActivateOption.ShowPopup);
        }
    }
    /// <summary>
    /// Shows Detach with the deselect prompt; the item is kept for OnDetach.
    /// </summary>
    public static void Set_case_Detach(ItemData itemData)
    {
        _title.gameObject.SetActiveRecursively(true);
        Enable__DetachButton(itemData);
        Disable__AttachButton();
        _NoButton.gameObject.SetActiveRecursively(true);

        if (_instance != null && itemData != null)
        {
            string icon_name = itemData.GetIconName();
            _instance._icon.spriteName = _instance._icon.CheckSpriteName(icon_name, "no_icon");

            if (itemData.GetItemType() != ItemType.Weapon || itemData.rank < 4)
            {
                _instance._enchantment.alpha = 0f;
            }

            _instance._desc.text = Localization.instance.Get(icon_name + "_Desc");


            _instance._name.text = Localization.instance.Get(icon_name);
            _instance._question.text = Localization.instance.Get("Upgrade_Item_Deselect");

            _instance.Show(ActivateOption.ShowPopup);
        }
    }
}
