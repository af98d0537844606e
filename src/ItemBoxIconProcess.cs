/*
 * One icon in the item box, showing a sprite, a count label and a cooldown slider. A click is
 * forwarded to its ItemBoxItemIconManager only when the icon is not empty, not blocked and the
 * slider is full. StartProgress runs a cooldown that greys the sprite and fills the slider from 0
 * to 1 over progressTime seconds. The manager must be set with SetItemBoxItemIconManager before
 * any click arrives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemBoxIconProcess : MonoBehaviour
{
    private ItemBoxItemIconManager manager;

    public UISlider uiSlider;
    public UILabel cntLabel;
    private UISprite uiSprite;

    public ITEMBOX_ITEM itemBoxItem;
    public float progressTime = 60f;

    private bool isEmpty = false;
    private bool isBlock = false;
    private bool isProgress = false;

    void Start()
    {
        uiSprite = GetComponent<UISprite>();
        // The castle bonus shortens the cooldown by a fraction. For example, 60 s with a bonus of
        // 0.1 becomes 54 s.
        progressTime -= progressTime * ClBuildingBonus.GetEternianCastleBonus(ETeamType.TT_BLUE);
    }

    public void SetItemBoxItemIconManager(ItemBoxItemIconManager _manager)
    {
        manager = _manager;
    }

    public void SetItemSprite(string spriteName)
    {        
        uiSprite.spriteName = spriteName;
    }    

    void OnClick()
    {
        if (isEmpty)
            return;
        if (isBlock)
            return;
        // Approximately allows for float error, so only a full slider counts as ready.
        if (Mathf.Approximately(uiSlider.sliderValue, 1f))
            manager.TouchedIcon(itemBoxItem);
    }

    public bool IsProgress()
    {
        return isProgress;
    }

    public  void StartProgress()
    {
        StartCoroutine(ProgressProcess() );
    }

    IEnumerator ProgressProcess()
    {
        // Waits one frame before marking the icon busy and resetting the slider.
        yield return null;
        isProgress = true;
        float deltaTime = 0f;

        uiSlider.sliderValue = 0f;
        uiSprite.color = new Color(0.5f, 0.5f, 0.5f);

        // With a progressTime of 0 the loop is skipped, and the slider is set to full at once.
        while (deltaTime < progressTime)
        {
            yield return new WaitForEndOfFrame();
            deltaTime += Time.deltaTime;
            uiSlider.sliderValue = deltaTime/progressTime;
        }

        uiSlider.sliderValue = 1f;

        isProgress = false;
        uiSprite.color = Color.white;
    }

    public void SetProgressTime(float sec)
    {
        progressTime = sec;
    }

    public void SetItemCount(int cnt)
    {
        // A count of zero or less hides the label instead of showing "0".
        if (cnt > 0)
        {
            cntLabel.enabled = true;
            cntLabel.text = cnt.ToString();
        }else
        {
            cntLabel.enabled = false;
        }
    }

    /// <summary>
    /// Stops any running cooldown. Nothing in this class clears isEmpty, so from then on the icon
    /// ignores clicks.
    /// </summary>
    public void EmptyItemImage()
    {
        StopAllCoroutines();
        uiSlider.sliderValue = 0f;
        isEmpty = true;
    }

    public void BlockSprite()
    {
        uiSprite.color = new Color(0.5f, 0.5f, 0.5f);
        isBlock = true;
    }

    public void UnBlockSprite()
    {
        uiSprite.color = new Color(1f, 1f, 1f);
        isBlock = false;
    }
}
