/*
 * Small wrapper around the UISlider on the same object: it starts the slider full and sets it to
 * any ratio it is given.
 */
using UnityEngine;

public class ItemBoxSlideProcess : MonoBehaviour
{
    public UISlider sliderBar;

    void Start()
    {
        // Replaces whatever slider was assigned in the Inspector with the one on this object.
        sliderBar = GetComponent<UISlider>();
        sliderBar.sliderValue = 1f;
    }

    public void UpdateSliderBar(float ratioValue)
    {
        sliderBar.sliderValue = ratioValue;
    }
}
