/*
 * Singleton background-music player that switches looping clips on its AudioSource, either at once
 * or by fading the old clip out and the new one in. It keeps the replaced clip in _prevClip. Clips
 * named by string are looked up in the HQ sound database when HQ exists, otherwise in its own.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour {

	[SerializeField]
	private CelBgSoundDB 	celBgSoundDB;

	[SerializeField]
	private AudioClip		_prevClip;

	[SerializeField]
	private float			_fadeSpeed = 2.0f;

	private float _volumeBGM = 1.0f;
	public float volumeBGM
 	{
		set {
			_volumeBGM = Mathf.Clamp(value, 0.0f, 1.0f);
			
			if (audio != null)
				audio.volume = _volumeBGM;
		}
		get { return _volumeBGM; }
	}

	public AudioClip prevClip {
		get { return _prevClip; }
	}

	static SoundManager instance = null;

	public static SoundManager Instance()
	{
		return instance;
	}

	void Awake()
	{	
		// The first instance becomes the singleton. Later ones are destroyed unless they sit
		// directly under an object named _HQ.
		if( instance == null )
		{
			instance = this;
			
			if( celBgSoundDB == null )
			{
				GameObject go = (GameObject)Instantiate(Resources.Load("Script/_CelBgSoundDB"));
				celBgSoundDB = go.GetComponent<CelBgSoundDB>();
			}
		}
		else if( transform.parent == null || transform.parent.name != "_HQ" )
		{
			Destroy(gameObject);	
		}
	}

	public void PlayAudioProcess(string audioClipName)
	{
		PlayAudioProcess(audioClipName, false);
	}
	public void PlayAudioProcess(AudioClip clip)
	{
		PlayAudioProcess(clip, false);
	}

	public void PlayAudioProcess(string audioClipName, bool immediate)
	{
		AudioClip clip = null;
		if( HQ.instance != null )
			clip = HQ.instance.celBgSoundDB.GetAudioClip( audioClipName);
		else
			clip = celBgSoundDB.GetAudioClip( audioClipName);

		if( clip != null )	PlayAudioProcess(clip, immediate);
	}

	public void PlayAudioProcess(AudioClip clip, bool immediate)
	{
		// A request for the clip already assigned does nothing.
		if( 	clip != null 
			&& 	audio != null 
			&& 	audio.clip != clip )
		{
			// Cancels any fade in progress so that two fades never change the volume at once.
			StopAllCoroutines();

			if( immediate )
			{
				audio.Stop();
				_prevClip = audio.clip;

				audio.clip = clip;
				audio.loop = true;
				audio.volume = _volumeBGM;
				audio.Play();
			}
			else
				StartCoroutine(CrossFadeSound(clip, _fadeSpeed));
		}
	}

	IEnumerator CrossFadeSound(AudioClip playClip, float fadeSpeed)
	{
		yield return null;
		
		// Each step lowers the volume by 0.01 × fadeSpeed, so with the default 2 a full-volume
		// clip fades out in 50 steps. A clip that is not playing stops at once.
		while( audio.isPlaying && audio.volume > 0.0f )
		{
			audio.volume -= 0.01f * fadeSpeed;
			yield return new WaitForSeconds(0.01f);
		}
		
		_prevClip = audio.clip;
		audio.Stop();

		// A null clip, as StopAudio passes, ends the coroutine after the fade-out.
		if( playClip != null )
		{
			audio.clip = playClip;
			audio.loop = true;
			audio.volume = 0;
			audio.Play();
			
			while( audio.volume < _volumeBGM )
			{
				audio.volume += 0.01f * fadeSpeed;
				yield return new WaitForSeconds(0.01f);
			}
		}
	}

	public void StopAudio(bool immediate)
	{
		if( audio )
		{
			if( immediate )
			{
				StopAllCoroutines();
				audio.Stop();
			}
			else
			{
				StopAllCoroutines();
				StartCoroutine(CrossFadeSound(null, 2.0f));
			}
		}
	}

	public void PlayBGM()
	{
		if( audio )	audio.Play();
	}
}
