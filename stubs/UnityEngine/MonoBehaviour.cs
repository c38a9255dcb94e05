// Stand-in for Unity's UnityEngine.MonoBehaviour: the engine calls its Awake, Start, Update and other
// messages by name (see Engine), and runs its coroutines.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine(this, routine);
			if (c.Step())
				Engine.routines.Add(c);
			return c;
		}

		internal override void Reset()
		{
			base.Reset();
			awoken = false;
			started = false;
		}
	}
}
