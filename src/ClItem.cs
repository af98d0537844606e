/*
 * A MonoBehaviour whose Start, OnDestroy and Update hooks have empty bodies.
 */
using UnityEngine;

public class ClItem : MonoBehaviour
{
	void Start ()
	{
	}
	
	void OnDestroy ()
	{
	}
	
	void Update () {
	}
}
