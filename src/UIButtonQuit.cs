using UnityEngine;

public class UIButtonQuit : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    // 종료 
    void OnClick()
    {
        // No listener means the button does nothing; the receiver need not have QuitConfirm.
        if (HQ.instance._quitListener != null)
        {
            HQ.instance._quitListener.SendMessage("QuitConfirm", SendMessageOptions.DontRequireReceiver);
        }
    }
}
