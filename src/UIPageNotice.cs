/*
 * Notice page: when shown, it logs in through HQ and requests the notice text, which SetNotice
 * writes into the label.
 */
using UnityEngine;

public class UIPageNotice : UIPage
{
    private Transform _transform = null;
    private UILabel _notice = null;
    private UIDraggablePanel _draggablePanel = null;

    public override void OnInit()
    {
        _transform = transform;

        _draggablePanel = Utilities.FindComponent<UIDraggablePanel>(_transform, "Text");
        _notice = Utilities.FindComponent<UILabel>(_transform, "Label - Text");
    }

    void OnEnablePage()
    {
        HQ.instance.Login();

        // The handler is set before the request so it is in place when the reply arrives.
        ClNetwork.Instance().Notice = SetNotice;
        ClNetwork.Instance().WebRequestNotice();
    }

    private void SetNotice(string notice)
    {
        if (_notice != null)
        {
            _notice.text = notice;
        }
    }
}
