// Stand-in for Unity's UnityEngine.AudioClip: a sound asset, no samples.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
