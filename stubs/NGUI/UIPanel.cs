// Stand-in for NGUI's UIPanel: collects and draws the widgets below it; here a plain component.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
}
