/*
 * Hero version of the unit HP bar manager. Init finds the child HeroHpBarProcess, the "Level"
 * sprite and the "SpBar" slider. HP updates are forwarded to that process, while SP and level are
 * written directly. Init must run before any update call, because it fills the fields that every
 * other method uses.
 */
using UnityEngine;

public class HeroHpBarManager : UnitHpBarManager
{
    private HeroHpBarProcess heroHpBarProcess;
    private UISprite levelSprite;
    private UISlider uiSlider;

    public override void Init()
    {     
        myTransform = transform;
        heroHpBarProcess = gameObject.GetComponentInChildren<HeroHpBarProcess>();
        levelSprite = myTransform.FindChild("Level").GetComponent<UISprite>();
        uiSlider = myTransform.FindChild("SpBar").GetComponent<UISlider>();

        heroHpBarProcess.Init();
    }

    public override void UpdateHpBar(float percent)
    {
        heroHpBarProcess.UpdateHpBar( percent );
    }

    public override void UpdateHpBarImmediate(float percent)
    {
        heroHpBarProcess.UpdateHpBarImmediate(percent);
    }

    public override void UpdateSpBar(float percent)
    {
        uiSlider.sliderValue = percent;
    }

    public override void UpdateLevelText(int level, float hpMax)
    {
        // Level is capped at 15 and used as the sprite name. For example, level 18 shows sprite
        // "15".
        if (level > 15)
            level = 15;
        levelSprite.spriteName = level.ToString();
        levelSprite.MakePixelPerfect();
        // hpMax is handed on before InitSeparateLine, which rebuilds the separator lines only when
        // this value has changed.
        heroHpBarProcess.hpMax = hpMax;
        heroHpBarProcess.InitSeparateLine();
    }
}
