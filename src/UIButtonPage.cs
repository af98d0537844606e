/*
 * On click, shows the assigned page with the chosen activate option, falling back to the nearest
 * UIPage above this object.
 */
using UnityEngine;

public class UIButtonPage : MonoBehaviour
{
	public UIPage _page;
	public UIPageRoot.ActivateOption _activateOption;
	
	void OnClick ()
	{
		if (_page == null)
		{
			_page = NGUITools.FindInParents<UIPage>(gameObject);
		}
		
		if (_page != null)
		{
			_page.Show(_activateOption);
		}
	}
}
