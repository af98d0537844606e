/*
 * The OK button stays hidden until the terms checkbox is active; OK records acceptance and moves
 * on to the nickname page.
 */
using UnityEngine;

public class UIPageTerms : UIPage
{
    [SerializeField] private UIPageNick _nickUI = null;

    private Transform _transform = null;
    private Transform _button = null;
    
    public override void OnInit()
    {
        _transform = transform;
        
        _button = Utilities.Find(_transform, "Button - OK");

        Utilities.SetActive(_button, false);
    }
        
    void OnActivate(bool isActive)
    {
        Utilities.SetActive(_button, isActive);
    }
    
    void OnOK()
    {
        HQ.instance.acceptTerms = true;
        _nickUI.Show(UIPageRoot.ActivateOption.ShowOnly);
    }
}
