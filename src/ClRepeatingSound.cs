/*
 * Plays this object's audio source over and over, waiting a random delay between delayMin and
 * delayMax before each play.
 */
using UnityEngine;

public class ClRepeatingSound : MonoBehaviour {
	
	public float delayMin;
	public float delayMax;
	
	// Use this for initialization
	void Start () {
		Invoke("PlaySound", Random.Range(delayMin, delayMax));
	}
	
	void PlaySound() {
		audio.Play();
		Invoke("PlaySound", Random.Range(delayMin, delayMax));
	}
}
