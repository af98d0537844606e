// Stand-in for Unity audio: AudioSource, AudioClip and AudioListener hold what is set and play nothing.
namespace UnityEngine
{
	public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

	public sealed class AudioClip : Object
	{
		// A placeholder clip has no sound, so no length.
		public float length { get; set; }
	}

	public sealed class AudioSource : Behaviour
	{
		bool m_Playing;
		float m_StartedAt;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public float maxDistance { get; set; } = 500f;
		public AudioRolloffMode rolloffMode { get; set; }

		// Playing lasts the clip's length (real time, as audio ignores timeScale), or until Stop when looping.
		public bool isPlaying
		{
			get { return m_Playing && clip != null && (loop || Time.realtimeSinceStartup - m_StartedAt < clip.length); }
		}

		public void Play()
		{
			m_Playing = clip != null;
			m_StartedAt = Time.realtimeSinceStartup;
		}

		public void Stop() { m_Playing = false; }

		public void PlayOneShot(AudioClip clip) { }

		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}
