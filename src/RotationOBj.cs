/*
 * Spins its object each frame by speed degrees per second around its local right axis and the
 * world up axis.
 */
using UnityEngine;

public class RotationOBj : MonoBehaviour {
	Transform myTransform;
	public float speed =10;
	
	
	void Start () {
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		myTransform.Rotate(Vector3.right, Time.deltaTime * speed);
    	myTransform.Rotate(Vector3.up, Time.deltaTime * speed, Space.World);
	}
}
