using UnityEngine;

/// <summary>
/// Handles UI interaction when the player receives a warning.
/// </summary>

public class UIPageWarning : UIPage
{
	[SerializeField] private AudioClip _warningSound;

	private UILabel _title;
	private UILabel _message;
	private Transform myTransform;

	private GameObject _close;

	public override void OnInit()
	{
		myTransform = transform;

		_title = Utilities.FindComponent<UILabel>(Utilities.Find(myTransform, "Title"), "Label");
		_message = Utilities.FindComponent<UILabel>(myTransform, "Label - Message");

		_close = Utilities.Find(myTransform, "Button - Close").gameObject;
	}

	/// <summary>
	/// Plays the sound only when a clip is assigned in the Inspector.
	/// </summary>
	public void OnEnablePage()
	{
		if (_warningSound != null)
				NGUITools.PlaySound(_warningSound);
	}

	/// <summary>
	/// Each Set looks up its own references lazily, so it works even if called before OnInit.
	/// </summary>
	public void Set(string message, string title)
	{
		if (myTransform == null) myTransform = transform;
		if (_title == null) _title = Utilities.FindComponent<UILabel>(Utilities.Find(myTransform, "Title"), "Label");
		if (_message == null) _message = Utilities.FindComponent<UILabel>(myTransform, "Label - Message");
		if (_close == null) _close = Utilities.Find(myTransform, "Button - Close").gameObject;

		_title.text = title;
		_message.text = message;
		_close.SetActiveRecursively(true);
	}
	/// <summary>
	/// Leaves the title as it was set last time.
	/// </summary>
	public void Set(string message)
	{
		if (myTransform == null) myTransform = transform;
		if (_message == null) _message = Utilities.FindComponent<UILabel>(myTransform, "Label - Message");
		if (_close == null) _close = Utilities.Find(myTransform, "Button - Close").gameObject;
		_message.text = message;
		_close.SetActiveRecursively(true);
	}

	/// <summary>
	/// Hides the close button, so the player cannot dismiss this warning from the page.
	/// </summary>
	public void Set_notclose(string message)
	{
		if (myTransform == null) myTransform = transform;
		if (_message == null) _message = Utilities.FindComponent<UILabel>(myTransform, "Label - Message");
		if (_close == null) _close = Utilities.Find(myTransform, "Button - Close").gameObject;
		_message.text = message;
		_close.SetActiveRecursively(false);
	}

    public void Close_Active()
    {
        gameObject.SetActiveRecursively(false);
    }

}
