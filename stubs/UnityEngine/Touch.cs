// Stand-in for Unity's UnityEngine.Touch: one finger on the screen.
namespace UnityEngine
{
	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
	}
}
