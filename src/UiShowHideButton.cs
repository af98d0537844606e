/*
 * Forwards a click to the linked manager, showing its window when showState is SHOW and hiding it
 * otherwise.
 */
using UnityEngine;

public class UiShowHideButton : MonoBehaviour {
    public UiShowHideManager itemBoxUiAnchorManager;
    public UISHOWSTATE showState;
    void OnClick()
    {
        if (showState == UISHOWSTATE.SHOW)
        {
            itemBoxUiAnchorManager.ShowWindow();
        }
        else
        {
            itemBoxUiAnchorManager.HideWindow();  
        }
    }
}
