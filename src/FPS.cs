using UnityEngine;

public class FPS : MonoBehaviour
{
	UILabel uiLabel;
	
	// Use this for initialization
	void Start () 
	{
		uiLabel = GetComponent<UILabel>();	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(ClGame.Instance().drawFPS)
		{
			// The averaged frame time keeps the readout from jumping every frame.
			float fps = 1 / Time.smoothDeltaTime;
			uiLabel.text = "fps : " + fps.ToString("#,##0.0");
		}
		else
			uiLabel.text = string.Empty;
	}
}
