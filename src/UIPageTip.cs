/*
 * Tip carousel page: each entry in _pages pairs a sprite with a localization key for its text.
 * OnPrev and OnNext step through the entries with wrap-around, and each showing of the page starts
 * at the first tip.
 */
using UnityEngine;

public class UIPageTip : UIPage
{
    [System.Serializable]
    public class Page
    {
        public UIAtlas atlas;
        public string spriteName;
        public string key;
    }

    [SerializeField] private Page[] _pages = null;

    private Transform _transform = null;
    public GameObject HomPageSlot = null;
    private UISprite _image = null;
    private UILabel _desc = null;
    private int _currentPage = 0;

    public override void OnInit()
    {
        _transform = transform;

        _image = Utilities.FindComponent<UISprite>(_transform, "Tip Image");
        _desc = Utilities.FindComponent<UILabel>(_transform, "Label - Desc");
    }

    void OnEnablePage()
    {
        _currentPage = 0;

        Rebuild();
    }

    void OnPrev()
    {
        --_currentPage;

        // Wraps to the last tip. Example: with 3 tips, Prev from 0 gives 2.
        if (_currentPage < 0)
        {
            _currentPage = _pages.Length - 1;
        }

        Rebuild();
    }

    void OnNext()
    {
        ++_currentPage;

        if (_currentPage >= _pages.Length)
        {
            _currentPage = 0;
        }

        Rebuild();
    }

    void Rebuild()
    {
        if (_pages != null && _pages.Length > 0)
        {
            _image.atlas = _pages[_currentPage].atlas;
            _image.spriteName = _pages[_currentPage].spriteName;
            _desc.text = Localization.instance.Get(_pages[_currentPage].key);
        }
        else
        {
            // With no tips configured, the image and text are cleared.
            _image.atlas = null;
            _desc.text = string.Empty;
        }

        // When the build's store ID is TStoreLight, HomPageSlot is switched off on every rebuild.
        if(CustomBuild.instance.storeID == StoreID.TStoreLight)
        {
            HomPageSlot.SetActiveRecursively(false);
        }
    }
}
