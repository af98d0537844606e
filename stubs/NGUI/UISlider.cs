// Stand-in for NGUI's UISlider: a progress bar or slider whose value is kept in 0..1. A change of value sends
// functionName ("OnSliderChange") with the new value to eventReceiver, when one is set.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public static UISlider current;

	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";

	float mValue = 1f;

	public float sliderValue
	{
		get { return mValue; }
		set
		{
			float v = value < 0f ? 0f : (value > 1f ? 1f : value);
			if (mValue == v) return;
			mValue = v;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			{
				UISlider previous = current;
				current = this;
				eventReceiver.SendMessage(functionName, mValue, SendMessageOptions.DontRequireReceiver);
				current = previous;
			}
		}
	}
}
