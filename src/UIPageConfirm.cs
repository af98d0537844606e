/*
 * Yes/no confirmation popup: Set fills in the title and message and stores a callback, and OnYes
 * or OnNo hides the page and then reports the answer. OnInit must run before Set, because it is
 * what finds the labels.
 */
using UnityEngine;

public class UIPageConfirm : UIPage
{
    public delegate void Callback(bool result);

    private Transform _transform = null;
    private UILabel _title = null;
    private UILabel _message = null;
    private Callback _callback = null;

    [SerializeField] private AudioClip _warningSound = null;

    public override void OnInit()
    {
        _transform = transform;

        _title = Utilities.FindComponent<UILabel>(_transform, "Label - Title");
        _message = Utilities.FindComponent<UILabel>(_transform, "Label - Message");
    }

    public void OnEnablePage()
    {
        if (_warningSound != null)
            NGUITools.PlaySound(_warningSound, 1.0f, 1.0f);
    }

    public void Set(string title, string message, Callback callback)
    {
        _title.text = title;
        _message.text = message;
        _callback = callback;
    }

    private void OnResult(bool result)
    {
        // Hidden before the callback runs, so a callback that opens another page finds this one
        // already off the stack.
        Show(UIPageRoot.ActivateOption.Hide);

        if (_callback != null)
        {
            _callback(result);
        }
    }

    public void OnYes()
    {
        OnResult(true);
    }

    public void OnNo()
    {
        OnResult(false);
    }
}
