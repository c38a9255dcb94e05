// Stand-in for Unity's UnityEngine.Sprite: an image shown by UI, nothing drawn.
namespace UnityEngine
{
	public class Sprite : Object
	{
	}
}
