/*
 * Collects an email address, stores it in HQ and asks the server to create the player record.
 * OnSubmit does nothing on empty input or on input that fails the pattern in isEmail. Otherwise it
 * saves, registers CreatePlayerSuccess as the network callback and sends the request. On success
 * the created flag is saved and the start notice page is shown.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class UIPageEmail : UIPage
{
    [SerializeField]
    private UIPageStartNotice _noticePage;

    private Transform _transform;
    private UIInput _input;

    public override void OnInit()
    {
        _transform = transform;
        _input = Utilities.FindComponent<UIInput>(_transform, "Input - EmailAddress");
    }

    private void OnSubmit()
    {
        if (string.IsNullOrEmpty(_input.text) == true)
        {
            return;
        }

        if (isEmail(_input.text) == false)
        {
            return;
        }

        HQ.instance.email = _input.text;
        HQ.instance.Save();

        // The callback is set before the request so it is already in place when the response
        // arrives.
        ClNetwork.Instance().CreatePlayerSuccess = CreatePlayerSuccess;
        ClNetwork.Instance().WebRequestPlayerCreate(HQ.instance.GetPhoneNumber(), HQ.instance.netGuid, HQ.instance.nickname, HQ.instance.email);
    }

    private void CreatePlayerSuccess()
    {
        HQ.instance.netInfoCreatedByServer = true;
        HQ.instance.Save();

        _noticePage.Show(ActivateOption.ShowOnly);
    }

    private bool isEmail(string inputEmail)
    {
        // Returns whether the whole input matches this fixed regular expression.
        return Regex.IsMatch(inputEmail, @"^(?(\"")(\""[^\""]+?\""@)|(([0-9a-zA-Z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-zA-Z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-zA-Z][-\w]*[0-9a-zA-Z]*\.)+[a-z0-9A-Z]{2,17}))$");
    }
}
