/*
 * Dismissing this page shows the first logo selector page again, which restarts the splash and
 * login sequence.
 */
using UnityEngine;

public class UIPageNetworkRequired : UIPage
{
    public override void OnInit()
    {
    }

    void OnSubmit()
    {
        UIPageLogo logo = GameObject.Find("_FirstLogoSelector").GetComponent<UIPageLogo>();

        if (logo != null)
        {
            logo.Show(UIPageRoot.ActivateOption.ShowOnly);
        }
    }
}
