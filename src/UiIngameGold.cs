/*
 * Singleton label that shows gold as a plain number. Init registers the instance and resets the
 * display to 0, so Instance() returns null until Init has run.
 */
using UnityEngine;

public class UiIngameGold : MonoBehaviour {
	
	private static UiIngameGold instance = null;
	
	public static UiIngameGold Instance()
	{
		return instance;	
	}
	
	public Transform 	myTransform;
	public UILabel 		goldLabel;

    public void Init()
	{
		instance = this;
		myTransform = transform;
		
		UpdateGold(0);
	}
	
	private void ChangeParent()
	{
		myTransform.parent = ClGame.Instance().inGameUiEtcPanelTransform;
		gameObject.SetActiveRecursively(true);
		
		ClGame.Instance().SetScaleByResolution(myTransform, 0.9f, 0.9f, 0.65f, 0.55f, 0.5f);
	}
	
	public void UpdateGold(int gold)
	{
		goldLabel.text = gold.ToString();
	}
}
