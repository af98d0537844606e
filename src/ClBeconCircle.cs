/*
 * Acts as a pad. When the controlled unit enters or stays in the trigger, it reveals the helix,
 * sets buttonOff and plays the clip once.
 */
using UnityEngine;

public class ClBeconCircle : MonoBehaviour {
  public GameObject helixBase;
  public AudioClip audioClip;
  [System.NonSerialized]
  public bool buttonOff = false;
	// Use this for initialization
	void Start () {
    if (helixBase)
    {
      // Hides every child while keeping the root active, so the helix appears only on activation.
      helixBase.SetActiveRecursively(false);
      helixBase.active = true;
    }
	}

  void OnTriggerEnter(Collider other)
  {
    OnButton(other);
  }
  
  void OnTriggerStay(Collider other)
  {
    OnButton(other);
  }

  void OnButton(Collider other)
  {
    if (ClGame.Instance().currentControlUnit.gameObject != other.gameObject)
      return;

    helixBase.SetActiveRecursively(true);
    buttonOff = true;
    if (audio.clip == null)
    {
      audio.clip = audioClip;
      audio.Play();
    }
  }
}
