// Stand-in for NGUI's UIAnchor: pins a widget to a screen side; keeps its camera and offset, moves nothing.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public Camera uiCamera;
	public Vector2 relativeOffset;
}
