/*
 * Logs a message, then starts Facebook login through FBManager.FBLogin when OnLogin runs.
 */
using UnityEngine;

public class TempFacebookLogin : MonoBehaviour {
	Transform _transform;
	
	void OnLogin()
	{
		Debug.Log("Temp_Login Button Active");
		
		FBManager.FBLogin();
	}
}
