// Stand-in for Unity's UnityEngine.Audio.AudioMixerGroup: a mixer channel that sources play through.
namespace UnityEngine.Audio
{
	public class AudioMixerGroup : Object
	{
	}
}
