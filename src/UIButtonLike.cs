/*
 * Shows a like button only while the player has not accepted yet and the build has _isfacebook
 * set. Clicking it records acceptance in HQ, saves, hides the button, opens the stored page
 * address and grants a PowerScroll_Thunder gift.
 */
using UnityEngine;

public class UIButtonLike : MonoBehaviour
{
	Transform	_transform;
	
	UISprite sprite;
	
	string address = "https://www.social.example/pages/game-page";
	
	// Use this for initialization
	public void OnEnable()
	{
		if(_transform == null)
		{
			_transform	= transform;
			gameObject.SetActiveRecursively(false);
			Rebuild();
		}else{
			Rebuild();
		}
	}
	
	private void OnClick()
	{
		Debug.Log ("Facebook Page Like!");
		HQ.instance._acceptFacebook = true;
		HQ.instance.SaveDefault();
		Rebuild();
		if(!string.IsNullOrEmpty(address))
		{
			Application.OpenURL(address);
		}
		
		string campaign;
		
		// Example: with one or more completed campaigns the gift goes to
		// GiftData.Target.Collection, and with zero it goes to Campaign.
		if(0<HQ.instance._complatedCampaignCount)
			campaign = "collection";
		else
			campaign = "campaign";
		
		GiftData.Target toWho = "campaign" == campaign ? GiftData.Target.Campaign : GiftData.Target.Collection;
		
		HQ.instance.AddGiftItem(toWho, new ItemData[] { new ItemData(ItemID.PowerScroll_Thunder) });
	}
	

	private void Rebuild()
	{
		// Nothing changes while HQ does not exist, so the button keeps its current active state.
		if(HQ.instance != null){
			if( HQ.instance._acceptFacebook == true ){
				gameObject.SetActiveRecursively(false);
			}else{
				if(CustomBuild.instance._isfacebook == true){
					gameObject.SetActiveRecursively(true);
				}else{
					gameObject.SetActiveRecursively(false);
				}
			}
		}
	}
}
