/*
 * Campaign menu that shows the continue button only when a saved mission exists, and moves the
 * main menu button to one of two marked positions to match. Starting asks for confirmation when a
 * campaign could be continued. Restarting clears the saved mission first, and continuing closes
 * the main UI and opens the HQ page in campaign mode.
 */
using UnityEngine;

public class UITitleCampaign : MonoBehaviour
{
    [SerializeField] private UIMain _main = null;
    [SerializeField] private Transform _titleMenuRoot = null;
    [SerializeField] private UIPage _confirmNewCampaignPage = null;
    [SerializeField] private UIPage _newCampaignStartPage = null;
    [SerializeField] private UIPage _HQPage = null;
    [SerializeField] private Transform _notContinueTran = null;
    [SerializeField] private Transform _ContinueTran = null;
    private Vector3 _notContinuePos;
    private Vector3 _ContinuePos;
    private Transform _transform = null;
    private Transform _continueButton = null;
    private Transform _mainmenuButton = null;

    void OnEnable()
    {
        // Setup runs only on the first enable; the marker positions are read once and then reused.
        if (_transform == null)
        {
            _transform = transform;

            _continueButton = Utilities.Find(_transform, "02 - Continue");
            _mainmenuButton = Utilities.Find(_transform, "etc1 - MainMenu");
            
            _notContinuePos = _notContinueTran.position;
            _ContinuePos = _ContinueTran.position;
        }
    }
    
    void Update()
    {
        // Checked every frame while the continue button is active.
        if(_continueButton.gameObject.active)
        {
	        if(IsContinuableCampaign()) {
	            _continueButton.gameObject.SetActiveRecursively(true);
	            _mainmenuButton.position = _ContinuePos;
	        }else{
	            _continueButton.gameObject.SetActiveRecursively(false);
	            _mainmenuButton.position = _notContinuePos;
	        }
        }

    }
    
    void OnStartCampaign()
    {
        if (IsContinuableCampaign())
        {
            _confirmNewCampaignPage.Show(UIPageRoot.ActivateOption.ShowOnly);
        }
        else
        {
            _confirmNewCampaignPage.Show(UIPageRoot.ActivateOption.Hide);
            _newCampaignStartPage.Show(UIPageRoot.ActivateOption.ShowOnly);
        }
    }

    void OnRestartCampaign()
    {
        // -1 marks no saved mission, so OnStartCampaign skips the confirmation and goes to the new
        // campaign page.
        HQ.instance.lastCampaignMission = -1;

        OnStartCampaign();
    }

    void OnContinue()
    {
        _main.Close();

        HQ.instance.gameMode = GameMode.Campaign;
        _HQPage.Show(UIPageRoot.ActivateOption.ShowOnly);
    }

    void OnBack()
    {
        _main.OpenMain();
    }

    void OnMainMenu()
    {
        _main.OpenMain();
    }


    private bool IsContinuableCampaign()
    {
        // For example, a value of 3 gives true and -1 gives false.
        return HQ.instance.lastCampaignMission > -1;
    }
}
