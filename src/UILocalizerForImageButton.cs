/*
 * Localizes the sprite names of the UIImageButton on the same object: each key is looked up in
 * Localization, and the result becomes the normal, hover or pressed sprite. It runs at Start,
 * again on each re-enable after Start, and from OnLocalize only when the language has changed.
 */
using UnityEngine;

[RequireComponent(typeof(UIImageButton))]
public class UILocalizerForImageButton : MonoBehaviour
{
    public string _normalKey;
    public string _hoverKey;
    public string _pressedKey;

    private string _language;
    private bool _started = false;

    // This function is called when the localization file changes
    void OnLocalize(Localization loc)
    {
        if (_language != loc.currentLanguage)
        {
            Localize();
        }
    }

    void OnEnable()
    {
        if (_started && Localization.instance != null)
        {
            Localize();
        }
    }

    void Start()
    {
        _started = true;

        if (Localization.instance != null)
        {
            Localize();
        }
    }

    public void Localize()
    {
        Localization loc = Localization.instance;
        UIImageButton btn = gameObject.GetComponent<UIImageButton>();

        // On the first run with no keys set, the button's current sprite names are taken as the
        // keys, so the sprites chosen in the editor double as localization keys.
        if (string.IsNullOrEmpty(_language) && string.IsNullOrEmpty(_normalKey) && string.IsNullOrEmpty(_hoverKey) && string.IsNullOrEmpty(_pressedKey))
        {
            if (btn != null)
            {
                _normalKey = btn.normalSprite;
                _hoverKey = btn.hoverSprite;
                _pressedKey = btn.pressedSprite;
            }
        }

        if (btn != null)
        {
            btn.normalSprite = string.IsNullOrEmpty(_normalKey) ? btn.normalSprite : loc.Get(_normalKey);
            btn.hoverSprite = string.IsNullOrEmpty(_hoverKey) ? btn.hoverSprite : loc.Get(_hoverKey);
            btn.pressedSprite = string.IsNullOrEmpty(_pressedKey) ? btn.pressedSprite : loc.Get(_pressedKey);

            if (btn.target != null)
            {
                btn.target.spriteName = btn.normalSprite;
            }
        }

        // Remembered so that OnLocalize skips repeat calls for the same language.
        _language = loc.currentLanguage;
    }
}
