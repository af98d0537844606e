/*
 * Dialog page that pins its Left dialog to the bottom-left corner of the camera's pixel rect, and
 * opens the information page as a popup whenever it is hidden.
 */
using UnityEngine;

public class UIPageDialog : UIPage
{
    [SerializeField] private Camera _camera = null;
    [SerializeField] UIPage _informationPage = null;

    private Transform _transform = null;
    private UIDialog _dialog = null;

    public override void OnInit()
    {
        _transform = transform;
        _dialog = Utilities.FindComponent<UIDialog>(_transform, "Left");

        Rect rect = _camera.pixelRect;

        Vector3 pos = new Vector3(Mathf.RoundToInt(rect.xMin), Mathf.RoundToInt(rect.yMin));

        _dialog.transform.position = _camera.ScreenToWorldPoint(pos);

        Vector3 v = _dialog.transform.localPosition;
        // Drops the depth produced by ScreenToWorldPoint, keeping the dialog in its parent's
        // plane.
        v.z = 0;
        _dialog.transform.localPosition = v;
    }

    private void OnDisablePage()
    {
        _informationPage.Show(UIPageRoot.ActivateOption.ShowPopup);
    }
}
