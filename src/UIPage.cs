/*
 * Base for pages under a UIPageRoot: Show finds the nearest root among the parents once and asks
 * it to show or hide this page by GameObject name. isActive records whether the last option was
 * anything other than Hide.
 */
global using ActivateOption = UIPageRoot.ActivateOption;
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIPage : MonoBehaviour
{
	private UIPageRoot _pageRoot = null;
	private bool _isActive = false;

	public bool isActive
	{
		get { return _isActive;	}
	}

	public UIPageRoot pageRoot
	{
		get { return _pageRoot;	}
	}

	public void Show(UIPageRoot.ActivateOption option)
	{
		if (_pageRoot == null)
		{
			_pageRoot = NGUITools.FindInParents<UIPageRoot>(gameObject);
		}

		if (_pageRoot != null)
		{
			_isActive = option != UIPageRoot.ActivateOption.Hide;

			_pageRoot.ShowPage(name, option);
		}
	}

	public virtual void OnInit()
	{
	}
}
