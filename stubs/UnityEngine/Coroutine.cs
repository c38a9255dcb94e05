// Stand-in for Unity's UnityEngine.Coroutine: a routine resumed by the engine's frames after null
// (next frame), WaitForSeconds or WaitForEndOfFrame.
using System.Collections;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		private IEnumerator routine;
		internal int frame;
		internal float until;
		internal bool endOfFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		// Runs to the next yield; false when the routine has ended.
		internal bool Step()
		{
			if (!routine.MoveNext())
				return false;
			frame = Engine.frameCount;
			until = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			endOfFrame = routine.Current is WaitForEndOfFrame;
			return true;
		}
	}
}
