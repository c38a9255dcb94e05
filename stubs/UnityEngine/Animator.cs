// Stand-in for Unity's UnityEngine.Animator: nothing animates; it keeps the state last played.
namespace UnityEngine
{
	public class Animator : Behaviour
	{
		// Host side: the state last played, null after StopPlayback.
		public string state { get; private set; }

		public void Play(string stateName)
		{
			state = stateName;
		}

		public void StopPlayback()
		{
			state = null;
		}
	}
}
