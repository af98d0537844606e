/*
 * Caches its transform and sprite on the first enable and calls Rebuild on every enable; a click
 * only writes a log message.
 */
using UnityEngine;

public class UIMainEvent : MonoBehaviour
{
	
	private Transform _transform;
	UISprite sprite;
	
	public Transform frame;
	
	// Use this for initialization
	public void OnEnable()
	{
		if(_transform == null)
		{
			_transform	= transform;
			sprite		= GetComponent<UISprite>();

			Rebuild();
		}else{
			Rebuild();
		}
	}
	
	private void OnClick()
	{
		Debug.Log ("MainEvent Page Click");
	}
	
	private void Rebuild(){
	}
}
