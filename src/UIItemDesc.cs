/*
 * Fills a description panel with an icon, an enhancement mark, a name, a description and an
 * amount, and shows a hero-info button for heroes only. Each setter first calls Init, which looks
 * up the child widgets once and then clears every field, so values from an earlier call never
 * carry over. Null or empty arguments leave their field cleared. SetHeroData uses the separate
 * hero icon and turns on the hero-info button.
 */
using UnityEngine;

public class UIItemDesc : MonoBehaviour
{
    private Transform _transform;
    private UISprite _icon; // 아이콘.
    public UISprite _icon_hero; // 영웅 아이콘.
    private UISprite _enchantment; // 강화 표시 아이콘.
    private UILabel _name; // 이름.
    private UILabel _desc; // 설명.
    private UILabel _amount; // 수량.
    /// <summary>
    /// Init does not look this up, so it must be assigned before Init runs.
    /// </summary>
    public UIButtonMessage _hero_info; // 영웅 정보창 호출버튼.
    public void Init()
    {
        // The children are found by name only once; Init then uses them without null checks, so
        // each named child must exist.
        if (_transform == null)
        {
            _transform = transform;
            _icon = Utilities.FindComponent<UISprite>(_transform, "Icon");
            _icon_hero = Utilities.FindComponent<UISprite>(_transform, "Icon - Hero");
            _enchantment = Utilities.FindComponent<UISprite>(_transform, "Enchantment");
            _name = Utilities.FindComponent<UILabel>(_transform, "Label - Name");
            _desc = Utilities.FindComponent<UILabel>(_transform, "Label - Desc");
            _amount = Utilities.FindComponent<UILabel>(_transform, "Label - Amount");
        }

        // Icons are hidden here by alpha 0 and shown again by the setters with alpha 1.
        _icon.alpha = 0.0f;
        _icon_hero.alpha = 0.0f;
        _enchantment.alpha = 0.0f;
        _name.text = string.Empty;
        _desc.text = string.Empty;
        _amount.text = string.Empty;
        _hero_info.gameObject.SetActiveRecursively(false);
    }

    public void SetItemData(string iconName, string enchantmentIconName, string amount, string name, string desc)
    {
        Init();

        if (string.IsNullOrEmpty(iconName) == false)
        {
            _icon.alpha = 1.0f;
            _icon.spriteName = iconName;
        }

        if (string.IsNullOrEmpty(enchantmentIconName) == false)
        {
            _enchantment.alpha = 1.0f;
            _enchantment.spriteName = enchantmentIconName;
        }

        if (string.IsNullOrEmpty(name) == false)
        {
            _name.text = name;
        }

        if (string.IsNullOrEmpty(desc) == false)
        {
            _desc.text = desc;
        }

        if (string.IsNullOrEmpty(amount) == false)
        {
            _amount.text = amount;
        }
    }

    /// <summary>
    /// Like SetItemData, but the icon goes on the hero sprite while the item icon stays hidden, and
    /// the hero-info button is turned on.
    /// </summary>
    public void SetHeroData(string iconName, string enchantmentIconName, string amount, string name, string desc,HeroID heroId)
    {
        Init();

        if (string.IsNullOrEmpty(iconName) == false)
        {
            _icon_hero.alpha = 1.0f;
            _icon_hero.spriteName = iconName;
        }

        if (string.IsNullOrEmpty(enchantmentIconName) == false)
        {
            _enchantment.alpha = 1.0f;
            _enchantment.spriteName = enchantmentIconName;
        }

        if (string.IsNullOrEmpty(name) == false)
        {
            _name.text = name;
        }

        if (string.IsNullOrEmpty(desc) == false)
        {
            _desc.text = desc;
        }

        if (string.IsNullOrEmpty(amount) == false)
        {
            _amount.text = amount;
        }

        _hero_info.gameObject.SetActiveRecursively(true);
    }
}
