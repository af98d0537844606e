/*
 * Hero info panel with an experience slider, a kill/death text and the hero portrait. It also
 * counts hero kills, minion kills and deaths. The counters only rise through the Add methods, and
 * each of them rewrites the text. Experience changes are either tweened with iTween, which reports
 * each intermediate value to OnUpdate, or set at once. Showing and hiding are handed to a
 * UiShowHideManager on the same object.
 */
using UnityEngine;
using System.Collections;

public class HeroInfoUiManager : MonoBehaviour
{
    private Transform myTransform;
    public UISlider expSliderBar;
    public UILabel killDeathText;
    public UISprite heroImgSprite;

    private UiShowHideManager uiShowHideManager;

    /// <summary>
    /// NonSerialized keeps these counters out of the Inspector and out of saved scene data, so they
    /// start from 0 at runtime.
    /// </summary>
    [System.NonSerialized]
    public int killHeroCnt = 0;
    [System.NonSerialized]
    public int killMinionCnt = 0;
    [System.NonSerialized]
    public int deathCnt = 0;

	// Use this for initialization
	void Start ()
    {
        myTransform = transform;
        expSliderBar.sliderValue = 0f;

        uiShowHideManager = GetComponent<UiShowHideManager>();

        UpdateKillDeathText();
	}

    public void UpdateExp( float ratio )
    {
        // If the new ratio is below the shown value, the bar is reset to 0 first, so the tween
        // always fills upward. For example, 0.8 followed by 0.2 animates from 0 to 0.2.
        if (expSliderBar.sliderValue > ratio)
            expSliderBar.sliderValue = 0f;

        // Stops a running tween so two tweens don't write the slider at once.
        iTween.Stop(gameObject);

        Hashtable iTweenHashTable = new Hashtable();
        iTweenHashTable.Add("from", expSliderBar.sliderValue);
        iTweenHashTable.Add("to", ratio);
        iTweenHashTable.Add("time", .5f);
        iTweenHashTable.Add("easetype", iTween.EaseType.easeOutExpo);
        // iTween sends "OnUpdate" to this object with the tweened float value on each update.
        iTweenHashTable.Add("onupdate", "OnUpdate");

        iTween.ValueTo(gameObject, iTweenHashTable);
    }

    public void UpdateExpImmediate(float ratio)
    {
        if (expSliderBar.sliderValue > ratio)
            expSliderBar.sliderValue = 0f;

        expSliderBar.sliderValue = ratio;
    }

    void OnUpdate(float value)
    {
        expSliderBar.sliderValue = value;
    }

    public void AddHeroKillCnt()
    {
        killHeroCnt += 1;
        UpdateKillDeathText();
    }
    public void AddMinionKillCnt()
    {
        killMinionCnt += 1;
        UpdateKillDeathText();
    }
    public void AddDeathCnt()
    {
        deathCnt += 1;
        UpdateKillDeathText();
    }

    void UpdateKillDeathText()
    {
        // Shows hero kills, then deaths in red, then minion kills, using NGUI colour tags.
        killDeathText.text = "[ffffff]" + killHeroCnt + " /  [ff0000]" + deathCnt + " [ffffff] /  " + killMinionCnt;
    }

    public void UpdateHeroImg(EUnitID heroID)
    {
        // The unit ID is cast to HeroID, and its enum name becomes the sprite name, with "no_icon"
        // passed as the fallback.
        HeroID heroType = (HeroID)heroID;
        heroImgSprite.spriteName = Utilities.CheckSpriteName(heroImgSprite, heroType.ToString() ,"no_icon");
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
