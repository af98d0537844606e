/*
 * While its page is enabled, refreshes the gold and CEL labels every frame with comma-formatted
 * values. Page enable and disable events switch the refresh on and off.
 */
using UnityEngine;

public class UICoin : MonoBehaviour
{
	private Transform _transform;
	private UILabel _labelGold;
	private UILabel _labelNP;
	private bool _isActive;
	
	private void Update()
	{
		if (_isActive)
		{
			Rebuild();
		}
	}
	
	private void OnEnablePage()
	{
		_isActive = true;
	}
	
	private void OnDisablePage()
	{
		_isActive = false;
	}
	
	private void Rebuild()
	{
		// The labels are looked up on the first refresh, with _transform acting as the done flag.
		if (_transform == null)
		{
			_transform = this.transform;
			_labelGold = Utilities.FindComponent<UILabel>(_transform, "Label - Gold");
			_labelNP = Utilities.FindComponent<UILabel>(_transform, "Label - NP");
		}
		
		_labelGold.text = Utilities.ConvertToStringAddComma(HQ.instance.playerData.gold);
		_labelNP.text = Utilities.ConvertToStringAddComma(HQ.instance.CEL);
	}
}
