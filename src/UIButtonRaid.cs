/*
 * Raid mission button. On the first page enable it caches its background sprite and label and sets
 * the localized mission title. When activated, it passes its portrait sprite and mission index to
 * the raid page.
 */
using UnityEngine;

public class UIButtonRaid : MonoBehaviour
{
	[SerializeField] private UIPageRaid _raidPage;
	
	[SerializeField] private int _missionIndex;
	
	private Transform _transform;
	
	private UISprite _portait;
	private UILabel _label;
	
	void OnEnablePage()
	{
		// The caching runs only while _transform is null, so the title is written once and not on
		// later enables.
		if (_transform == null)
		{
			_transform = transform;
			
			_portait = Utilities.FindComponent<UISprite>(_transform, "Background");
			_label = Utilities.FindComponent<UILabel>(_transform, "Label");
			
			_label.text = Localization.instance.Get("Mission_"+_missionIndex+"_Title");
		}
	}
	
	void OnActivate(bool isActivate)
	{
		if (isActivate)
		{
			// _missionIndex is one-based, so subtracting one gives the raid page a zero-based
			// index; for example, 3 becomes 2.
			_raidPage.SetMissionInfo(_portait.spriteName, _missionIndex-1);
		}
	}
}
