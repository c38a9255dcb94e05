// Stand-in for Unity's UnityEngine.WaitForSeconds: a coroutine resumes once that much game time passed.
namespace UnityEngine
{
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
