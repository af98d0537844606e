// Stands in for Prime31's MonoBehaviourGUI, the demo-GUI base class FBManager derives from.
// FBManager uses none of its GUI helpers, so it is a plain MonoBehaviour.
using UnityEngine;

namespace Prime31
{
	public class MonoBehaviourGUI : MonoBehaviour
	{
	}
}
