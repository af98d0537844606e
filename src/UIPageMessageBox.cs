/*
 * Shows a two-label message box whose text and OK action both depend on a message type string,
 * which must be set before the box is shown. setMessageType fills the labels from localization
 * keys, and OnSubmit routes to the page that the stored type names.
 */
using UnityEngine;

public class UIPageMessageBox : UIPage
{
    private Transform _transform = null;

    private string _msgType = string.Empty;

    public override void OnInit()
    {
        _transform = transform;
    }
         
    public void setMessageType(string msgType)
    {
        _msgType = msgType;

        // Labels are looked up by name on each call. If either one is missing, the text is left
        // unchanged but the type is still stored for OnSubmit.
        UILabel title = Utilities.FindComponent<UILabel>(_transform, "Label - Title - MessageBox");
        UILabel desc = Utilities.FindComponent<UILabel>(_transform, "Label - MessageBox");

        if (title != null && desc != null)
        {
            if (_msgType == "network_required")
            {
                title.text = Localization.instance.Get("NetworkRequired_Title");
                desc.text = Localization.instance.Get("NetworkRequired_Desc");
            }
            else if (_msgType == "nickname_duplicated_to_login")
            {
                title.text = Localization.instance.Get("NicknameDuplicated_Title");
                desc.text = Localization.instance.Get("NicknameDuplicated_Desc");
            }
            else if (_msgType == "nickname_duplicated_to_create")
            {
                // Same text as the login case; the two duplicate types differ only in what
                // OnSubmit does.
                title.text = Localization.instance.Get("NicknameDuplicated_Title");
                desc.text = Localization.instance.Get("NicknameDuplicated_Desc");
            }
            else
            {
                Debug.Log("[UIPageMessageBox] unknown message. " + _msgType);
            }
        }
    }

    void OnSubmit()
    {
        if (_msgType == "network_required")
        {
            // Shows the first logo selector page again, so the splash and login sequence runs once
            // more.
            UIPageLogo logo = GameObject.Find("_FirstLogoSelector").GetComponent<UIPageLogo>();
            
            if (logo != null)
            {
                logo.Show(UIPageRoot.ActivateOption.ShowOnly);
            }
        }
        else if (_msgType == "nickname_duplicated_to_login")
        {
            UIPageNick nick = GameObject.Find("Nickname").GetComponent<UIPageNick>();
            if (nick)
            {
                nick.Show(UIPageRoot.ActivateOption.ShowOnly);
                // Retry mode makes the nickname page send a retry request instead of a new-account
                // check.
                nick.SetNicknameRetryMode();
            }
        }
        else if (_msgType == "nickname_duplicated_to_create")
        {
            UIPageNick nick = GameObject.Find("Nickname").GetComponent<UIPageNick>();
            if (nick)
            {
                nick.Show(UIPageRoot.ActivateOption.ShowOnly);
            }
        }
    }
}
