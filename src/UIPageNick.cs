/*
 * Collects a nickname from an on-screen keyboard and sends it to the server, either as a check for
 * a new account or as a retry after a duplicate at login. NicknameResult handles the reply: it
 * creates the player, loads the main scene or shows a message box, and that box may put this page
 * into retry mode. The main scene load uses the static loading page that UIPageLogo sets.
 */
using UnityEngine;
using System.Collections;

public class UIPageNick : UIPage
{
    [SerializeField] private UIPageStartNotice _noticePage = null;
    [SerializeField] private UIPageEmail _emailAddressPage = null;
	
    private Transform _transform = null;
    [SerializeField] private UILabel label;

    public GameObject small_Char;
    public GameObject big_Char;
    /// <summary>
    /// Tracks which of the two key sets is active; OnInit and OnCapsLock keep it in step with the
    /// objects.
    /// </summary>
    private bool issmall_char=true;

    private bool isNicknameRetry = false;
    
    public UiShowHideManager keyboardShowHideMan;
    
    public override void OnInit()
    {
        _transform = transform;
		
        issmall_char=true;
        small_Char.SetActiveRecursively(true);
        big_Char.SetActiveRecursively(false);
    }

    public void SetNicknameRetryMode()
    {
        isNicknameRetry = true;
    }
	
    void OnSubmit()
    {
        
        // An empty label does nothing, so a request is only sent with at least one character.
        if(string.IsNullOrEmpty(label.text)) {
            return;
        }
        
        if(!isNickname(label.text)) {
            return;
        }
        
        if (HQ.instance && !isNicknameRetry)
        {
            // A new account's HQ state is reset before its nickname is stored.
            HQ.instance.Reset();
        }

        HQ.instance.nickname = label.text;

        // Retry mode skips the reset and uses the retry request; both kinds of request report back
        // through NicknameResult.
        if (isNicknameRetry)
        {
            ClNetwork.Instance().NicknameResult = NicknameResult;
            ClNetwork.Instance().WebRequestNicknameRetry(HQ.instance.nickname);
            return;
        }

        ClNetwork.Instance().NicknameResult = NicknameResult;
        ClNetwork.Instance().WebRequestNicknameCheck(HQ.instance.nickname);
    }

    private void NicknameResult(string result)
    {
        // found_duplicated opens the box in login mode, and its OK button puts this page into
        // retry mode.
        if (result == "found_duplicated")
        {
            UIPageMessageBox messageBox = GameObject.Find("MessageBox").GetComponent<UIPageMessageBox>();

            if (messageBox != null)
            {
                messageBox.setMessageType("nickname_duplicated_to_login");
                messageBox.Show(UIPageRoot.ActivateOption.ShowOnly);
            }
        }
        else if (result == "assign_ok")
        {
            Load();
        }
        else if (result == "check_not_exist")
        {
            // With no phone number, a fixed email is stored and saved before the create request;
            // otherwise the phone number is sent with an empty email.
            string phoneNumber = HQ.instance.GetPhoneNumber();

            // 폰번호가 없을 때
			if(string.IsNullOrEmpty(phoneNumber))
			{
				HQ.instance.email = "Default@player.example";
                HQ.instance.Save();
				ClNetwork.Instance().CreatePlayerSuccess = CreatePlayerSuccess;
				ClNetwork.Instance().WebRequestPlayerCreate(HQ.instance.GetPhoneNumber(), HQ.instance.netGuid, HQ.instance.nickname, HQ.instance.email);
			}
			else
			{
				ClNetwork.Instance().CreatePlayerSuccess = CreatePlayerSuccess;
				ClNetwork.Instance().WebRequestPlayerCreate(phoneNumber, HQ.instance.netGuid, HQ.instance.nickname, string.Empty);
			}
        }
        else if (result == "check_already_exist")
        {
            UIPageMessageBox messageBox = GameObject.Find("MessageBox").GetComponent<UIPageMessageBox>();

            if (messageBox != null)
            {
                messageBox.setMessageType("nickname_duplicated_to_create");
                messageBox.Show(UIPageRoot.ActivateOption.ShowOnly);
            }
        }
    }

    private void CreatePlayerSuccess()
    {
        // The flag is saved before the notice page opens, and that page then runs its own login.
        HQ.instance.netInfoCreatedByServer = true;
        HQ.instance.Save();
        
        _noticePage.Show(UIPageRoot.ActivateOption.ShowOnly);
    }

    private bool isNickname(string inputNickname)
    {
        return true;
    }
	
    public void ShowKeyboard()
    {
        keyboardShowHideMan.ShowWindow();
    }
    
    void Load()
    {
        StartCoroutine(LoadLevel());
    }

    IEnumerator LoadLevel()
    {
        yield return null;

        // Relies on UIPageLogo._loading_pg having been set by a logo page's OnInit.
        AsyncOperation async = Application.LoadLevelAsync("UI Main");
        while (!async.isDone)
        {
            UIPageLogo._loading_pg.Show(UIPageRoot.ActivateOption.ShowOnly);
            yield return new WaitForSeconds(0.01f);
        }
    }
    //////////////// capslock
    public void OnCapsLock(){
        // Toggles between the lowercase and uppercase key sets, so exactly one set is active after
        // each call.
        if(issmall_char){
            issmall_char=false;
            small_Char.SetActiveRecursively(false);
            big_Char.SetActiveRecursively(true);
        }else{
            issmall_char=true;
            small_Char.SetActiveRecursively(true);
            big_Char.SetActiveRecursively(false);
        }
    }
}
