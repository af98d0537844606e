using UnityEngine;
using System.Collections;

/// <summary>
/// Registers the title screen's network callbacks with the shared ClNetwork instance for as long as
/// this object exists.
/// </summary>
public class UITitleNetwork : MonoBehaviour
{
    void Start()
    {
        ClNetwork.Instance().ItemDiscount = HQ.instance.SetItemDiscountForNetwork;
        ClNetwork.Instance().ExistGift = HQ.instance.CheckGiftInNetwork;
        ClNetwork.Instance().OpenGift = HQ.instance.AddGiftFromNetwork;
		ClNetwork.Instance().RequestFailed = RequestFailed;
		ClNetwork.Instance().LoginRequired = HQ.instance.Login;
    }

    /// <summary>
    /// ClearCallbacks drops the pages' handlers, including RequestFailed. The two gift handlers are then
    /// set again so gift checks still work after this screen is gone.
    /// </summary>
    private void OnDestroy()
    {
        ClNetwork.Instance().ClearCallbacks();

        ClNetwork.Instance().ExistGift = HQ.instance.CheckGiftInNetwork;
        ClNetwork.Instance().OpenGift = HQ.instance.AddGiftFromNetwork;
    }
    
    /// <summary>
    /// If the network info was created by the server, any failure reloads the main scene. Otherwise
    /// it shows a "network_required" message box.
    /// </summary>
    private void RequestFailed(string text)
    {
		if( HQ.instance.netInfoCreatedByServer )
		{
			Load();
			return;
		}
		
		// GameObject.Find returns null when no active object is named "MessageBox". GetComponent
		// is then skipped and no message is shown.
		GameObject _msg_obj = GameObject.Find("MessageBox");
		UIPageMessageBox _msg_box = _msg_obj != null ? _msg_obj.GetComponent<UIPageMessageBox>() : null;
		if( _msg_box != null)
		{
			_msg_box.setMessageType("network_required");
        	_msg_box.Show(UIPageRoot.ActivateOption.ShowOnly);		
		}
        
    }  
    
    void Load ()
	{
		StartCoroutine(LoadLevel());
	}
	
	IEnumerator LoadLevel() 
	{
	    // Waiting one frame lets the current frame finish before the scene load starts.
	    yield return null; // <-- Skip 1 frame
	 
	    // Start loading the scene
	    var async = Application.LoadLevelAsync("UI Main");
	 
	    // While waiting :
	    while (!async.isDone)
	    {
	        // CAUTION : don't overload this behaviour with extra loading animations or you'll have opposite (i.e. badly reduced) performance...
			UIPageLogo._loading_pg.Show(UIPageRoot.ActivateOption.ShowOnly);
	 
	        // Polls about every 10 ms. The loading page's Show is called again on each poll until
	        // the load is done.
	        yield return new WaitForSeconds(.01f);
	    }    
	}
}
