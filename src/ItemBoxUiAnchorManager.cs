/*
 * Item box panel showing the hero's HP and SP as numbers and sliders, plus a hero attribute icon.
 * Each update method writes the label text and passes the ratio to its ItemBoxSlideProcess.
 * Showing and hiding go through the UiShowHideManager found in Start.
 */
using UnityEngine;

public class ItemBoxUiAnchorManager : MonoBehaviour
{
    private Transform myTransform;
    public UILabel hpLabel;
    public UILabel spLabel;

    public ItemBoxSlideProcess hpSliderProcess;
    public ItemBoxSlideProcess spSliderProcess;

    public  UISprite heroAttribute;
    public UiAttributeDesc attributeDesc;

    public UISprite showButton;

    public UiShowHideManager uiShowHideManager;
   

    void Start()
    {
        myTransform = transform;
        uiShowHideManager = GetComponent<UiShowHideManager>();
    }

    void LateUpdate()
    {
        // The attribute description is closed on every frame in which the show button is active.
        if (showButton.active)
            attributeDesc.HideDesc();
    }

    public void UpdateItemBoxHp(int hp, float hpRatio)
    {
        hpLabel.text = hp.ToString();
        hpSliderProcess.UpdateSliderBar(hpRatio);
        
    }

    public void UpdateItemBoxSp(int sp, float spRatio)
    {
        spLabel.text = sp.ToString();
        spSliderProcess.UpdateSliderBar(spRatio);
    }
    public void UpdateItemBoxHeroAttribute(EUnitID unitID)
    {
        HeroID heroType = (HeroID)unitID;
        // The sprite name is the HeroID enum name followed by "_Attribute", with "no_icon" passed
        // as the fallback.
        string attribute = heroType.ToString() + "_Attribute";
        heroAttribute.spriteName = Utilities.CheckSpriteName(heroAttribute, attribute.ToString() ,"no_icon");
    }

    public void HideWindow()
    {
        uiShowHideManager.HideWindow();
    }

    public void ShowWindow()
    {
        uiShowHideManager.ShowWindow();
    }
}
