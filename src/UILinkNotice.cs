/*
 * Responds to a click by declaring an empty local address string.
 */
using UnityEngine;


public class UILinkNotice : MonoBehaviour
{
	private void OnClick()
	{
		string address = string.Empty;
	}
}
