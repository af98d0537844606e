/*
 * Root that keeps its direct child UIPages in a name cache and a stack of shown pages, with the
 * top as the front page. Pages stay active throughout: they are shown by moving to the origin or
 * in front of it, and hidden by moving _hideOffset along z or y. Each page is then told through
 * the OnEnablePage and OnDisablePage broadcasts. UIPage.Show reaches here through ShowPage, which
 * picks one of four stack operations.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPageRoot : MonoBehaviour
{
    public enum ActivateOption
    {
        ShowOnly,
        ShowPopup,
        Hide,
        HideAll,
    }

    public enum HideDirection
    {
        Bottom,
        Back,
    };

    private Transform _transform = null;

    /// <summary>
    /// Back hides pages along z, and Bottom hides them along y.
    /// </summary>
    public HideDirection _hideDirection = HideDirection.Back;
    public bool _useDefaultPage = true;
    public string _defaultPage = string.Empty;
    public float _hideOffset = 1000f;
    public float _showOffset = 10f;

    /// <summary>
    /// Child pages keyed by GameObject name, so page names must be unique.
    /// </summary>
    private Dictionary<string, UIPage> _cashedPages = new Dictionary<string, UIPage>();
    /// <summary>
    /// Names of the shown pages, with the top being the frontmost.
    /// </summary>
    private Stack<string> _pageStack = new Stack<string>();

    void Awake()
    {
        Init();
    }

    public void Init()
    {
        // Runs once, from Awake or from an earlier explicit call, since _transform is set on the
        // first pass.
        if (_transform == null)
        {
            _transform = transform;

            List<UIPage> childPages = new List<UIPage>();

            // find child UIPage
            foreach (Transform child in transform)
            {
                UIPage page = child.GetComponent<UIPage>();

                if (page != null)
                {
                    childPages.Add(page);
                }
            }

            if (childPages.Count > 0)
            {
                // hide all and cash
                foreach (var page in childPages)
                {
                    // Each page is activated once here and from then on only moved, so its
                    // components keep running while hidden.
                    Utilities.SetActive(page.transform, true);

                    if (_hideDirection == HideDirection.Back)
                    {
                        page.transform.localPosition = new Vector3(0, 0, _hideOffset);
                    }
                    else
                    {
                        page.transform.localPosition = new Vector3(0, -_hideOffset, 0);
                    }

                    page.OnInit();

                    // A second child with the same name makes Add throw.
                    _cashedPages.Add(page.name, page);
                }

                // set default page
                if (_useDefaultPage)
                {
                    // A default name that is not among the cached pages falls back to the first
                    // child page found.
                    if (_cashedPages.ContainsKey(_defaultPage) == false)
                    {
                        _defaultPage = childPages[0].name;
                    }

                    ShowPage(_defaultPage, ActivateOption.ShowOnly);
                }
            }
        }
    }

    public UIPage FindPage(string pageName)
    {
        return _cashedPages.ContainsKey(pageName) ? _cashedPages[pageName] : null;
    }

    public void ShowPage(string pageName, ActivateOption option)
    {
        // Unknown names are ignored for every option, HideAll included.
        if (_cashedPages.ContainsKey(pageName) == false)
        {
            return;
        }

        switch (option)
        {
            case ActivateOption.ShowOnly:
                {
                    ShowOnly(pageName);
                }
                break;
            case ActivateOption.ShowPopup:
                {
                    ShowPopup(pageName);
                }
                break;
            case ActivateOption.Hide:
                {
                    Hide(pageName);
                }
                break;
            case ActivateOption.HideAll:
                {
                    HideAll();
                }
                break;
        }
    }

    private void ShowOnly(string pageName)
    {
        // Clears every shown page first; a page that was already on the stack is disabled and then
        // enabled again.
        while (_pageStack.Count > 0)
        {
            var page = _cashedPages[_pageStack.Pop()];

            if (_hideDirection == HideDirection.Back)
            {
                page.transform.localPosition = new Vector3(0, 0, _hideOffset);
            }
            else
            {
                page.transform.localPosition = new Vector3(0, _hideOffset, 0);
            }

            page.BroadcastMessage("OnDisablePage", SendMessageOptions.DontRequireReceiver);
        }

        var newPage = _cashedPages[pageName];
        newPage.transform.localPosition = Vector3.zero;
        newPage.BroadcastMessage("OnEnablePage", SendMessageOptions.DontRequireReceiver);

        _pageStack.Push(newPage.name);
    }

    private void ShowPopup(string pageName)
    {
        // Reopening a page already on the stack pops the pages above it until it is on top,
        // without enabling it again.
        if (_pageStack.Contains(pageName))
        {
            while (true)
            {
                var page = _cashedPages[_pageStack.Peek()];

                if (page.name == pageName)
                {
                    return;
                }
                else
                {
                    _pageStack.Pop();

                    if (_hideDirection == HideDirection.Back)
                    {
                        page.transform.localPosition = new Vector3(0, 0, _hideOffset);
                    }
                    else
                    {
                        page.transform.localPosition = new Vector3(0, _hideOffset, 0);
                    }

                    page.BroadcastMessage("OnDisablePage", SendMessageOptions.DontRequireReceiver);
                }
            }
        }
        else
        {
            var nextPage = _cashedPages[pageName];
            // Each popup sits one step further in front. Example: with two pages shown and
            // _showOffset 10, the new page goes to z = -20.
            nextPage.transform.localPosition = new Vector3(0, 0, -_showOffset * _pageStack.Count);
            nextPage.BroadcastMessage("OnEnablePage", SendMessageOptions.DontRequireReceiver);
            _pageStack.Push(nextPage.name);
        }
    }

    private void Hide(string pageName)
    {
        // Pops down through the named page inclusive, so popups above it close too; a name not on
        // the stack does nothing.
        if (_pageStack.Contains(pageName))
        {
            while (true)
            {
                var page = _cashedPages[_pageStack.Pop()];

                if (_hideDirection == HideDirection.Back)
                {
                    page.transform.localPosition = new Vector3(0, 0, _hideOffset);
                }
                else
                {
                    page.transform.localPosition = new Vector3(0, _hideOffset, 0);
                }

                page.BroadcastMessage("OnDisablePage", SendMessageOptions.DontRequireReceiver);

                if (page.name == pageName)
                {
                    break;
                }
            }
        }
    }

    public void HideAll()
    {
        // Empties the stack without showing a default page.
        while (_pageStack.Count != 0)
        {
            var page = _cashedPages[_pageStack.Pop()];

            if (_hideDirection == HideDirection.Back)
            {
                page.transform.localPosition = new Vector3(0, 0, _hideOffset);
            }
            else
            {
                page.transform.localPosition = new Vector3(0, _hideOffset, 0);
            }

            page.BroadcastMessage("OnDisablePage", SendMessageOptions.DontRequireReceiver);
        }
    }
}
