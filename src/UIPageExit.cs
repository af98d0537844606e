/*
 * Quit confirmation page: it is HQ's quit listener while alive, shows as a popup on QuitConfirm
 * and quits on OK.
 */
using UnityEngine;

public class UIPageExit : UIPage
{
    public override void OnInit()
    {
        HQ.instance._quitListener = gameObject;
    }

    void OnDestroy()
    {
        HQ.instance._quitListener = null;
    }

    void QuitConfirm()
    {
        Show(UIPageRoot.ActivateOption.ShowPopup);
    }

    void OnOK()
    {
        HQ.instance.Quit();
    }
}
