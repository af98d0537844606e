/*
 * Toggles a description popup (a label and its sliced background) on each click. It starts hidden.
 * Showing it loads the localized text keyed by the controlled hero's ID name followed by
 * "_Attribute_Desc".
 */
using UnityEngine;

public class UiAttributeDesc : MonoBehaviour {
    public UILabel label;
    public UISlicedSprite sliceSprite;
    void Start()
    {
        HideDesc();
    }
    void OnClick()
    {
        // The label's enabled state serves as the popup's open flag.
        if (label.enabled == true)
        {
            HideDesc();
        }
        else
        {
            ShowDesc();
        }
    }
    void ShowDesc()
    {
        label.enabled = true;
        sliceSprite.enabled = true;
        HeroID heroid = (HeroID)ClGame.Instance().currentControlUnit.unitID;
        label.text = Localization.instance.Get(heroid + "_Attribute_Desc");
    }
    public void HideDesc()
    {
        label.enabled = false;
        sliceSprite.enabled = false;
    }
}
