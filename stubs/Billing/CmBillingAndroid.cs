// Stands in for the carrier store SDK's Android bridge (HQ.Update: the Escape key on the T store build).
// ExitWithUI is the carrier's exit dialog; the player's answer is to leave, so the application quits.
using UnityEngine;

public class CmBillingAndroid
{
	static CmBillingAndroid _instance;

	public static CmBillingAndroid Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new CmBillingAndroid();
			}
			return _instance;
		}
	}

	public void ExitWithUI()
	{
		Application.Quit();
	}
}
