// Stand-in for Unity's UnityEngine.AudioListener: whether all sound is paused.
namespace UnityEngine
{
	public class AudioListener : Behaviour
	{
		public static bool pause;
	}
}
