// Stand-in for Unity's UnityEngine.RectTransform.
namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
	}
}
