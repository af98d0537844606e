/*
 * Shows a "gift box on" sprite while HQ's gift list is non-empty, and on click opens either the
 * gift page or the empty page. LateUpdate compares HQ's new-gift flag with the snapshot taken in
 * Start and rebuilds only when the flag changes.
 */
using UnityEngine;

public class UIButtonGift : MonoBehaviour
{
	private Transform _transform;
	private UISprite _giftSprite;
	[SerializeField]
	private UIPage _page;
	[SerializeField]
	private UIPage _nonepage;
	[SerializeField]
	private UISprite _giftBoxOn;

	private bool _hasNewGift;

	private void Start()
	{
		_hasNewGift = HQ.instance.hasNewGift;

		if(_transform == null)
		{
			_transform		= transform;
			_giftSprite		= Utilities.FindComponent<UISprite>(_transform, "Gift");
		}

		Rebuild();
	}

	private void LateUpdate()
	{
		if(_hasNewGift != HQ.instance.hasNewGift)
		{
			Rebuild();
			_hasNewGift = HQ.instance.hasNewGift;
		}
	}

	private void OnClick()
	{
		if(HQ.instance.giftList.Length>0){
			_page.Show(UIPageRoot.ActivateOption.ShowOnly);
		}else{
			_nonepage.Show(UIPageRoot.ActivateOption.ShowOnly);
		}
	}

	void Rebuild()
	{
		// Visibility follows the list length; the flag only decides when to check again.
		if(HQ.instance.giftList.Length>0){
			_giftBoxOn.gameObject.SetActiveRecursively(true);
		}else{
			_giftBoxOn.gameObject.SetActiveRecursively(false);
		}
	}
}
