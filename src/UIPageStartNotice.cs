/*
 * Calls login when shown, then fetches a notice text into its label. Closing the page, or a failed
 * login, loads the main scene behind the loading page that UIPageLogo sets.
 */
using UnityEngine;
using System.Collections;

public class UIPageStartNotice : UIPage
{
    private Transform _transform = null;
    private UILabel _notice = null;
    
    public override void OnInit()
    {
        _transform = transform;

        _notice = Utilities.FindComponent<UILabel>(_transform, "Label - Notice");
    }
    
    void OnEnablePage()
    {
        ClNetwork.Instance().LoginSuccess = LoginSuccess;
        ClNetwork.Instance().LoginFailed = LoginFailed;
        HQ.instance.Login();
        
    }

    void OnClick()
    {
    }

    void OnClose()
    {
        Load();
    }

    void SetNotice(string text)
    {
        _notice.text = text;
    }

    void LoginSuccess()
    {
        // The notice is only requested after a successful login, and its handler is set before the
        // request is sent.
        ClNetwork.Instance().Notice = SetNotice;
        ClNetwork.Instance().WebRequestNotice();
    }

    void LoginFailed()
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

        AsyncOperation async = Application.LoadLevelAsync("UI Main");
        while (!async.isDone)
        {
            UIPageLogo._loading_pg.Show(UIPageRoot.ActivateOption.ShowOnly);
            yield return new WaitForSeconds(0.01f);
        }
    }
}
