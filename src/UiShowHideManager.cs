/*
 * Slides a panel between a shown anchor and a hidden anchor with iTween, and swaps which of the
 * two buttons is visible. When a show button exists, its active state records the current state:
 * active means hidden. ShowWindow therefore returns early while it is inactive, and HideWindow
 * returns early while it is active, so repeated clicks do not restart the tween. Awake picks the
 * starting state: firstShow hides the show button, otherwise the panel snaps straight to the
 * hidden anchor.
 */
using UnityEngine;
using System.Collections;

public class UiShowHideManager : MonoBehaviour {
    public GameObject moveObject;
    public Transform showTransform;
    public Transform hideTransform;
    public UISprite showButton;
    public UISprite hideButton;
    public bool firstShow = true;
    public float time = 0.5f;
    void Awake()
    {
        if(firstShow)
        {
            if(showButton != null)
            {
                showButton.gameObject.active = false;
            }
        }
        else
        {
            HideImmediate();
        }
    }
    void MoveEvent(Transform moveTarget)
    {
        // Stops any running tween so a quick toggle does not leave two moves competing.
        iTween.Stop(moveObject);
        Hashtable ht = new Hashtable();
        // The target is a Transform, so iTween moves the panel to that object's position.
        ht.Add("position",moveTarget);
        ht.Add("time",time);
        ht.Add("easetype", iTween.EaseType.easeOutExpo);
        ht.Add("loop", iTween.LoopType.none); 
        iTween.MoveTo(moveObject,ht);
    }
    public void ShowWindow()
    {
        if(showButton != null)
        {
            if(showButton.gameObject.active == false)
            {
                return;
            }
        }
        MoveEvent(showTransform);
        if(showButton != null)
        {
            showButton.gameObject.active = false;
        }
        if(hideButton != null)
        {
            hideButton.gameObject.active = true;
        }
    }
    public void HideWindow()
    {
        if(showButton != null)
        {
            if(showButton.gameObject.active == true)
            {
                return;
            }
        }
        
        MoveEvent(hideTransform);
        if(showButton != null)
        {
            showButton.gameObject.active = true;
        }
        if(hideButton != null)
        {
            hideButton.gameObject.active = false;
        }
    }
    public void HideImmediate()
    {
        iTween.Stop(moveObject);
        // Snaps without animation, for the starting state.
        moveObject.transform.position = hideTransform.position;
        if(showButton != null)
        {
            showButton.gameObject.active = true;
        }
        if(hideButton != null)
        {
            hideButton.gameObject.active = false;
        }       
    }
}
