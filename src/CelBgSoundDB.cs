/*
 * Holds a list of audio clips and returns the first clip whose name matches exactly, or null when
 * none does.
 */
using UnityEngine;
using System.Collections.Generic;

public class CelBgSoundDB : MonoBehaviour 
{
    public List<AudioClip> listAudioClip = new List<AudioClip>();

    public AudioClip GetAudioClip(string audioClipName)
    {
        foreach (AudioClip clip in listAudioClip)
        {
            if (clip.name == audioClipName)
                return clip;
        }
        return null;
    }
}
