/*
 * Plays a splash sequence of pages. Each page fades its child widgets in, holds them, fades them
 * out and then shows the next page. iTween callbacks named in the tween options chain Show,
 * OnCompleteIn, Hide, OnCompleteOut and OnNext. The first selector page skips the fades and jumps
 * at once to one of two pages chosen by a build flag. The page marked last registers network
 * callbacks and calls login, then either loads the main scene behind a shared loading page or
 * sends the player to the nickname page.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

public class UIPageLogo : UIPage
{
    /// <summary>
    /// The page shown after this one; OnNext and LoginFailed may replace it at run time.
    /// </summary>
    [SerializeField] private UIPage _nextPage = null;
    [SerializeField] private bool _isLast = false;
    /// <summary>
    /// Static so the nickname and notice pages can show the same loading page; it is set in OnInit
    /// and stays null until a logo page has initialised.
    /// </summary>
    [SerializeField] public static UIPage _loading_pg= null;
    [SerializeField] private bool _autoChangePage = true;
    /// <summary>
    /// Total fade time, split evenly between fade in and fade out: with 2.0 each fade takes 1.0
    /// seconds.
    /// </summary>
    [SerializeField] private float _time = 2.0f;
    /// <summary>
    /// Pause in seconds between the end of the fade in and the start of the fade out.
    /// </summary>
    [SerializeField] private float _delay = 1.0f;
    [SerializeField] private string _linkURL = null;
    
    private Transform _transform = null;
    private List<UIWidget> _widgets = null;

    public override void OnInit()
    {
        _transform = transform;

        // Only widgets under a child named "Child" are faded, and they start invisible so nothing
        // flashes before the first tween.
        Transform rootTransform = Utilities.Find(_transform, "Child");
        Transform parentTransform = Utilities.Find(_transform.parent, "Last_Loading");
        _loading_pg = Utilities.FindComponent<UIPage>(parentTransform, "Last_Loading");

        if (rootTransform)
        {
            _widgets = new List<UIWidget>(rootTransform.GetComponentsInChildren<UIWidget>());

            foreach (UIWidget widget in _widgets)
            {
                widget.alpha = 0.0f;
           }
       }
    }

    void OnEnablePage()
    {
       
        if (_transform != null)
        {
            if (this.name == "_FirstLogoSelector")
            {
                
                
            #region HQ Splash
            // The selector page picks its target by scene object name, replaces _nextPage and
            // moves on at once without fading.
            GameObject nextGO=null;
            if (CustomBuild.instance.isSplashCompanyLogoOnly)
            {
               nextGO = GameObject.Find("Nooby");
            }
            else
            {
                nextGO = GameObject.Find("Publisher");
            }
                
            if (nextGO)
            {
                _nextPage = nextGO.GetComponent<UIPage>();
                OnNext();
                    
                return;
            }
             #endregion HQ Splash
                
            }
            
            Show();
        }
    }

    void OnDisablePage()
    {
        iTween.Stop(gameObject);
    }

    /// <summary>
    /// iTween calls this by name with the current tweened value, 0 to 1 on the way in and 1 to 0 on
    /// the way out, and that value is used directly as widget alpha.
    /// </summary>
    void OnUpdate(float delta)
    {
        foreach (UIWidget widget in _widgets)
        {
            widget.alpha = delta;
        }
    }

    void OnCompleteIn()
    {
        StartCoroutine(Hide());
    }

    void Show()
    {
        foreach (UIWidget widget in _widgets)
        {
            widget.alpha = 0.0f;
        }
                
        iTween.Stop(gameObject);
        Hashtable hash = new Hashtable();

        hash.Add("from", 0.0f);
        hash.Add("to", 1.0f);
        hash.Add("time", _time * 0.5f);
        hash.Add("easetype", iTween.EaseType.linear);
        hash.Add("looptype", iTween.LoopType.none);
        hash.Add("onupdate", "OnUpdate");
        hash.Add("oncomplete", "OnCompleteIn");

        iTween.ValueTo(gameObject, hash);
    }

    IEnumerator Hide()
    {
        // Holds the fully visible logo; with the defaults a page lasts 1 + 1 + 1 = 3 seconds.
        yield return new WaitForSeconds(_delay);

        Hashtable hash = new Hashtable();

        hash.Add("from", 1.0f);
        hash.Add("to", 0.0f);
        hash.Add("time", _time * 0.5f);
        hash.Add("easetype", iTween.EaseType.linear);
        hash.Add("looptype", iTween.LoopType.none);
        hash.Add("onupdate", "OnUpdate");
        hash.Add("oncomplete", "OnCompleteOut");

        iTween.ValueTo(gameObject, hash);
    }

    void OnCompleteOut()
    {
        OnNext();
    }

    void OnNext()
    {
        // Clears any running fade or Hide coroutine, so an early call from OnEnablePage does not
        // also reach OnNext later through the tween chain.
        iTween.Stop(gameObject);
        StopAllCoroutines();

        // When CustomBuild.instance.isSplashCompanyLogoOnly is set, the page named "Nooby" ends
        // the sequence and the nickname page becomes its target, overriding the serialized values.
        if(CustomBuild.instance.isSplashCompanyLogoOnly && this.name == "Nooby") {
            _isLast = true;
            _nextPage = Utilities.FindComponent<UIPage>(this.transform.parent, "Nickname");
        }

        if (_isLast)
        {
            if (string.IsNullOrEmpty(HQ.instance.netGuid))
            {
                HQ.instance.SaveNetPrefs();
            }

            ClNetwork.Instance().LoginSuccess = LoginSuccess;
            ClNetwork.Instance().NicknameResult = NicknameResult;
            ClNetwork.Instance().LoginFailed = LoginFailed;
            HQ.instance.Login();
            
            // With a stored nickname the login callbacks decide the next step; without one, the
            // player goes straight to the next page.
            if (string.IsNullOrEmpty(HQ.instance.nickname))
            {
                HQ.instance.acceptTerms = true;
                _nextPage.Show(UIPageRoot.ActivateOption.ShowOnly);
            }
        }
        else if (_nextPage != null)
        {
           _nextPage.Show(UIPageRoot.ActivateOption.ShowOnly);
        }
    }

    void OnClickLogo()
    {
        if (!string.IsNullOrEmpty(_linkURL))
        {
            Application.OpenURL(_linkURL);
        }
    }

    void LoginSuccess()
    {
        Load();
    }

    void Load()
    {
        StartCoroutine(LoadLevel());
    }

    IEnumerator LoadLevel()
    {
        yield return null;

        // Re-shows the loading page every 0.01 seconds until the scene load reports done.
        AsyncOperation async = Application.LoadLevelAsync("UI Main");
        while (!async.isDone)
        {
            _loading_pg.Show(UIPageRoot.ActivateOption.ShowOnly);
            yield return new WaitForSeconds(0.01f);
        }
    }

    private void NicknameResult(string result)
    {
        // Only a duplicated nickname is handled here, and other results are ignored. The message
        // type is set before Show so the labels are filled when the box appears.
        if (result == "found_duplicated")
        {
            UIPageMessageBox messageBox = GameObject.Find("MessageBox").GetComponent<UIPageMessageBox>();

            if (messageBox != null)
            {
                messageBox.setMessageType("nickname_duplicated_to_login");
                messageBox.Show(UIPageRoot.ActivateOption.ShowOnly);
            }
        }
    }

    void LoginFailed()
    {
        // With the build flag set, the target is re-resolved to the nickname page, and nothing is
        // shown if that object is missing.
        if(CustomBuild.instance.isSplashCompanyLogoOnly) {
            GameObject nickNameGO= GameObject.Find("Nickname");
            if(nickNameGO) {
                _nextPage = nickNameGO.GetComponent<UIPage>();          
            } else
                return;
        }
        _nextPage.Show(UIPageRoot.ActivateOption.ShowOnly);
    }
}
