/*
 * Drives a hero HP bar made of two sliders. The HP slider jumps to the new value, while a Damage
 * slider trails behind and shrinks toward it. Separator lines split the bar into 100-HP segments.
 * Init must be called first to find the "HP", "Damage" and "SeparateGroup" children. After that,
 * InitSeparateLine builds the lines from hpMax, and each animated HP update switches on a number
 * of lines in proportion to the HP percent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeroHpBarProcess : MonoBehaviour
{
    /// <summary>
    /// Width in local units across which the separator lines are spread.
    /// </summary>
    private const float heroHpBarMaxWidth = 77f;

    private UISlider damageBar;
    private UISlider hpBar;

    public float hpMax = 400f;
    public int separateLineMax = 25;

    private Transform separateGroupTransform;
    private List<GameObject> listSeparateLine = new List<GameObject>();

    private Transform myTransform;

    private float beforeHpMax;
    private int hpDepth;
    private int beforeShowSeparateLine;

    public void  Init()
    {
        myTransform = transform;
        GameObject damageGO = myTransform.FindChild("Damage").gameObject;
        GameObject hpGO = myTransform.FindChild("HP").gameObject;

        separateGroupTransform = (Transform)myTransform.FindChild("SeparateGroup");

        damageBar = damageGO.GetComponent<UISlider>();
        hpBar = hpGO.GetComponent<UISlider>();

        damageBar.sliderValue = 1f;
        hpBar.sliderValue = 1f;

        UISlicedSprite slicedSprite = hpBar.GetComponentInChildren<UISlicedSprite>();
        hpDepth = slicedSprite.depth;
    }

    public void UpdateHpBar( float percent )
    {        
        // Stopping the previous run means only one coroutine moves the damage bar at a time.
        StopAllCoroutines();
        StartCoroutine(HpBarProcess(percent));
    }
    public void UpdateHpBarImmediate( float percent )
    {
        damageBar.sliderValue = hpBar.sliderValue = percent;
    }

    /// <summary>
    /// When HP rises, the damage bar jumps up with it. While the damage bar is higher, each step
    /// removes a fixedDeltaTime fraction of the gap every 0.01 s. For example, with a step of 0.02
    /// and a gap of 0.5, the gap becomes 0.49.
    /// </summary>
    private IEnumerator HpBarProcess(float percent)
    {
        hpBar.sliderValue = percent;
        if (hpBar.sliderValue > damageBar.sliderValue)
            damageBar.sliderValue = hpBar.sliderValue;
        UpdateHpSeparateLine(percent);
        while (damageBar.sliderValue > hpBar.sliderValue)
        {            
            damageBar.sliderValue -= (damageBar.sliderValue - (hpBar.sliderValue)) * Time.fixedDeltaTime;
            yield return new WaitForSeconds(.01f);            
        }        
        yield return null;
    }

    public void InitSeparateLine()
    {
        // beforeHpMax starts at 0, so the first call always builds the lines; later calls rebuild
        // only on a new hpMax.
        if (beforeHpMax == hpMax)
            return;
        beforeHpMax = hpMax;

        listSeparateLine.Clear();

        // 이전 구분선 모두 삭제
        foreach (Transform child in separateGroupTransform)
            Destroy(child.gameObject);

        // 1칸의 hp 바의 크기
        int hpCnt = (int)(hpMax / 100);
        // Example: hpMax 400 gives hpCnt 4 and a spacing of 19.25, so lines sit at 19.25, 38.5 and
        // 57.75. Below 100 HP, hpCnt is 0 and the loop creates no lines.
        float oneOfHp =  ( heroHpBarMaxWidth / hpCnt);       

        for (int i = 1; i < hpCnt; i++)
        {
            GameObject separateLine = (GameObject)GameObject.Instantiate(Resources.Load("SeparateLine"));
            UISprite separateLine_Icon = separateLine.GetComponent<UISprite>();
            // Drawn one depth above the HP fill so the lines show on top of it.
            separateLine_Icon.depth = hpDepth + 1;
            Transform childSeparateLineTm = separateLine.transform;
            childSeparateLineTm.parent = separateGroupTransform;
            childSeparateLineTm.localScale = new Vector3(1f, 6f, 1f);
            childSeparateLineTm.localPosition = new Vector3(oneOfHp * i, 0f, -1f);
            listSeparateLine.Add(separateLine);
        }

        // A value just under 1 makes the count formula show every line. For example, with 3 lines:
        // (int)(3 × 0.9999999) + 1 = 3.
        UpdateHpSeparateLine(0.9999999f);
    }

    private void UpdateHpSeparateLine(float percent)
    {
        // Example: 3 lines at 50% HP gives (int)1.5 + 1 = 2 visible lines. At 0% one line stays
        // visible, and the count is capped at the list size.
        int cnt = (int)(listSeparateLine.Count * percent) + 1;
        if (cnt > listSeparateLine.Count)
            cnt = listSeparateLine.Count;

        // If the visible count is unchanged, the lines are left alone instead of being toggled
        // again.
        if (beforeShowSeparateLine == cnt)
            return;
        beforeShowSeparateLine = cnt;

        foreach (GameObject line in listSeparateLine)
            line.active = false;

        for (int i = 0; i < cnt; i++)
            listSeparateLine[i].active = true;        
    }    
}
