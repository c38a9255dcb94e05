// Stand-in for Unity's UnityEngine.AudioSource: nothing is heard; it keeps its settings and records
// that it plays.
using UnityEngine.Audio;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public AudioMixerGroup outputAudioMixerGroup;
		public float volume = 1;
		public float pitch = 1;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}
}
