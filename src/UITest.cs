using UnityEngine;

public class UITest : MonoBehaviour
{
	/// <summary>
	/// Only logs when the object is enabled.
	/// </summary>
	private void OnEnable()
	{
		Debug.Log( "Enable" );
	}
}
