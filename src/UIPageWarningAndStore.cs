using UnityEngine;

/// <summary>
/// Handles UI interaction when the player receives a warning.
/// </summary>

public class UIPageWarningAndStore : UIPage
{
	[SerializeField] private AudioClip _warningSound;
    [SerializeField] private UIPageShop _shopPage;

	private Transform _transform;
	private UILabel _message;
	public UIButtonPressedButton _yes;
	public UIButtonPressedButton _no;
    public UIButtonPressedButton _close;

	public override void OnInit()
	{
		_transform = transform;

		_message = Utilities.FindComponent<UILabel>(_transform, "Label - Message");
	}

	public void OnEnablePage()
	{
		if (_warningSound != null)
				NGUITools.PlaySound(_warningSound);
	}

	/// <summary>
	/// Yes/No mode: the close button is hidden.
	/// </summary>
	public void Set(string message)
	{
		_message.text = message;
		_yes.gameObject.SetActiveRecursively(true);
		_no.gameObject.SetActiveRecursively(true);
        _close.gameObject.SetActiveRecursively(false);
	}

    /// <summary>
    /// Close-only mode: Yes and No are hidden.
    /// </summary>
    public void Set_close(string message)
    {
        _message.text = message;
        _yes.gameObject.SetActiveRecursively(false);
        _no.gameObject.SetActiveRecursively(false);
        _close.gameObject.SetActiveRecursively(true);
    }

    /// <summary>
    /// Hides this warning first, then opens the shop on the "Others" item page as a popup.
    /// </summary>
    public void OnShop()
    {
        Show(ActivateOption.Hide);
		_shopPage.SetItemPage("Others");
        _shopPage.Show(ActivateOption.ShowPopup);
    }

}
