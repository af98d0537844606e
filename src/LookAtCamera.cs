/*
 * Each frame, points this object's camera at the average of the last 30 positions of a footsteps
 * object, found under either of two names, raised one unit; when neither name is found the frame
 * is skipped.
 */
using UnityEngine;
using System.Collections.Generic;

public class LookAtCamera : MonoBehaviour {

	void Start () {
	
	}
	
	private List<Vector3> smoothPos = new List<Vector3>();
	
	// Update is called once per frame
	void Update () {
		GameObject target = GameObject.Find("Bip01 Footsteps");
		if (target == null)
			target = GameObject.Find("Bip001 Footsteps");
		if (target == null)
			return;
		
		smoothPos.Add(target.transform.position);
		
		if (smoothPos.Count > 30)
			smoothPos.RemoveAt(0);
		
		Vector3 smoothedPos = new Vector3(0,0,0);
		foreach(Vector3 pos in smoothPos)
		{
			smoothedPos += pos;
		}
		
		transform.camera.transform.LookAt(smoothedPos/smoothPos.Count + Vector3.up * 1);
	}
}
