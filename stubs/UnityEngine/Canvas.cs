// Stand-in for Unity's UnityEngine.Canvas: the root of UI, nothing laid out or drawn.
namespace UnityEngine
{
	public class Canvas : Behaviour
	{
		public static void ForceUpdateCanvases()
		{
		}
	}
}
