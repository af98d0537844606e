// Stand-in for NGUI's UIDraggablePanel: a scroll view. Scrolling is presentation, so ResetPosition moves nothing.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
	public void ResetPosition()
	{
	}
}
