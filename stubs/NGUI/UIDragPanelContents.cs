// Stand-in for NGUI's UIDragPanelContents: marks an item that drags its scroll view; keeps which one.
using UnityEngine;

public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;
}
