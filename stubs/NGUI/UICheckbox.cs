// Stand-in for NGUI's UICheckbox: a checkbox or, with radioButtonRoot, one option of a radio group. A change of
// isChecked sends functionName ("OnActivate") with the new state to eventReceiver (the checkbox itself when none is
// set). Before its Start a checkbox only records the state; Start then sends it once. A click toggles it.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public static UICheckbox current;

	public UISprite checkSprite;
	public bool startsChecked = true;
	public Transform radioButtonRoot;
	public bool optionCanBeNone = false;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";

	bool mChecked = true;
	bool mStarted = false;

	public bool isChecked
	{
		get { return mChecked; }
		set
		{
			if (radioButtonRoot == null || value || optionCanBeNone || !mStarted) Set(value);
		}
	}

	void Awake()
	{
		mChecked = startsChecked;
	}

	void Start()
	{
		if (eventReceiver == null) eventReceiver = gameObject;
		mChecked = !startsChecked;
		mStarted = true;
		Set(startsChecked);
	}

	void OnClick()
	{
		if (enabled) isChecked = !isChecked;
	}

	void Set(bool state)
	{
		if (!mStarted)
		{
			mChecked = state;
			startsChecked = state;
			if (checkSprite != null) checkSprite.alpha = state ? 1f : 0f;
		}
		else if (mChecked != state)
		{
			if (radioButtonRoot != null && state)
			{
				foreach (UICheckbox cb in radioButtonRoot.GetComponentsInChildren<UICheckbox>())
				{
					if (cb != this && cb.radioButtonRoot == radioButtonRoot) cb.Set(false);
				}
			}

			mChecked = state;
			if (checkSprite != null) checkSprite.alpha = state ? 1f : 0f;

			GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
			if (!string.IsNullOrEmpty(functionName))
			{
				UICheckbox previous = current;
				current = this;
				receiver.SendMessage(functionName, mChecked, SendMessageOptions.DontRequireReceiver);
				current = previous;
			}
		}
	}
}
